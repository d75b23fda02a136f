/*
 * Error kinds of a service status, spaced by tens, with NoError as zero.
 */
namespace PelveTix.Shared.Core.Models
{
    public enum ServiceStatusErrorType
    {
        NoError = 0,
        UndefiniedError = 10,
        CommunicationError = 20,
        NotValidToLoginError = 30
    }
}
