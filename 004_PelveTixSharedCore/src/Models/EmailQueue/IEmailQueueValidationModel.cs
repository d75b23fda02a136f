/*
 * The fields of a queued email that validation checks: id, sender address and name, recipient,
 * subject, body, copy and blind copy addresses held as one string each, and tenant.
 */
namespace PelveTix.Shared.Core.Models.EmailQueue
{
    public interface IEmailQueueValidationModel
    {
        string EmailQueueId { get; set; }
        string From { get; set; }
        string FromName { get; set; }
        string To { get; set; }
        string Subject { get; set; }
        string Message { get; set; }
        string CopiesToEmailAddresses { get; set; }
        string BlindCopiesToEmailAddresses { get; set; }
        string TenantId { get; set; }
    }
}
