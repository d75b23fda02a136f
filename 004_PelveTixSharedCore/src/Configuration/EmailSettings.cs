/*
 * Plain holder for email settings with no logic: server host, port, SSL and credential fields, a
 * retry count for queued emails, the no-reply sender, an EmailModeType, and region and external id
 * strings.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Configuration;

public class EmailSettings
{
    public string Host { get; set; }
    public int Port { get; set; }
    public bool UseDefaultCredentials { get; set; }
    public bool EnableSsl { get; set; }
    public string CredentialsUsername { get; set; }
    public string CredentialsPassword { get; set; }
    
    public int EmailSendQueuedEmailRetryCount { get; set; }
    public string NoReplyFromAddress { get; set; }
    public string NoReplyFromName { get; set; }

    public EmailModeType EmailMode { get; set; }
    
    public string RegionName { get; set; }
    public string ExternalTenantId { get; set; }
    public string ExternalFromUserId { get; set; }
}
