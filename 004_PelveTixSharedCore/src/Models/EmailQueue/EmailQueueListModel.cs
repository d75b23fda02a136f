/*
 * Presents a queued email for a list view, with formatted text for tries and dates and a status
 * derived from the try count, the attempt limit and the sent date.
 */
namespace PelveTix.Shared.Core.Models.EmailQueue;

public class EmailQueueListModel
{
    public string? EmailQueueId { get; set; } 
    public string? From { get; set; } 
    public string? FromName { get; set; } 
    public string To { get; set; }  
    public string Subject { get; set; }  
    public string Message { get; set; } 
    public int Tries { get; set; } 
    public int MaxAttempts { get; set; }
    /// <summary>
    /// For example 2 tries of a limit of 5 gives "2/5".
    /// </summary>
    public string TriesText => Tries.ToString() + "/" + MaxAttempts.ToString();
    /// <summary>
    /// Checked in order: unsent with Tries at or above MaxAttempts is Error, unsent with some tries
    /// below the limit is Warning, unsent with zero tries is NotSent, and any set SentDateUtc is
    /// Sent. With MaxAttempts 0 and no sent date, zero tries gives Error, not NotSent, because the
    /// first check wins.
    /// </summary>
    public EmailQueueModeType EmailQueueMode 
    {
        get
        {
            if (Tries >= MaxAttempts && !SentDateUtc.HasValue)
            {
                return EmailQueueModeType.Error;
            }
            if (Tries > 0 && Tries < MaxAttempts && !SentDateUtc.HasValue)
            {
                return EmailQueueModeType.Warning;
            }
            if (Tries == 0 && !SentDateUtc.HasValue)
            {
                return EmailQueueModeType.NotSent;
            }

            return EmailQueueModeType.Sent;
        } 
    }
    public DateTime? SentDateUtc { get; set; } 

    public string SentDateUtcString => SentDateUtc.HasValue ? SentDateUtc.Value.ToString("yyyy-MM-dd HH:mm:ss") : "";

    public string? SenderReferenceId { get; set; } 
    public string? SenderReference { get; set; } 
    public string? LatestException { get; set; } 
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
    public string CreatedUtcString => CreatedUtc.ToString("yyyy-MM-dd HH:mm:ss");
    public string? Bcc { get; set; }
    public string? CC { get; set; }

    public int NumOfAttachments { get; set; }
}
