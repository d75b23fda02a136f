/*
 * Wrapper that nests one CustomResponseError under an Error property.
 */
namespace PelveTix.Shared.Server.Authorization
{
    public class CustomResponseErrorMessage
    {
        public CustomResponseError Error { get; set; }
    }
}
