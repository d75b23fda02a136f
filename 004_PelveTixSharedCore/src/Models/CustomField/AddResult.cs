/*
 * Pairs an optional save model with an error message; IsValid holds only when SaveModel is set and
 * ErrorMessage is null or empty.
 */
namespace PelveTix.Shared.Core.Models.CustomField
{
    public class AddResult
    {
        public AddResult()
        {
        }

        public AddCustomFieldModel? SaveModel { get; set; }
        public string? ErrorMessage { get; set; }
        
        public bool IsValid => SaveModel != null && string.IsNullOrEmpty(ErrorMessage);
    }
}
