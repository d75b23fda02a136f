/*
 * Holds one email in the send queue for a tenant: addresses, content, sender reference, send
 * tracking (tries, last attempt, sent time, latest exception) and attached files. The constructor
 * fixes the tenant id and starts the file list empty; EmailQueueFiles is virtual, so a derived
 * type can override it.
 */
namespace PelveTix.Shared.Core.Models.EmailQueue;

public class EmailQueueModel : IEmailQueueValidationModel
{
    public EmailQueueModel(string tenantId)
    {
        TenantId = tenantId;
        EmailQueueFiles = new List<EmailQueueFileModel>();
    }

    public string? EmailQueueId { get; set; } 
    public string? From { get; set; } 
    public string? FromName { get; set; } 
    public string To { get; set; }  
    public string Subject { get; set; }  
    public string Message { get; set; } 
    public string? SenderReferenceId { get; set; } 
    public string? SenderReference { get; set; } 
    public int Tries { get; set; } 
    public DateTime? SentDateUtc { get; set; } 
    public string? LatestException { get; set; } 
    public DateTime? LastTriedSendDateUtc { get; set; }
    public virtual IList<EmailQueueFileModel> EmailQueueFiles { get; set; }
    public string TenantId { get; set; }
    public string? CopiesToEmailAddresses { get; set; }
    public string? BlindCopiesToEmailAddresses { get; set; }
}
