// Stands in for the request and response models of the AWS SDK's SES v2 client
// (Amazon.SimpleEmailV2.Model): a raw MIME message to send, and the service's answer.
using System.Net;

namespace Amazon.SimpleEmailV2.Model;

public class SendEmailRequest
{
    public EmailContent Content { get; set; }
}

public class EmailContent
{
    public RawMessage Raw { get; set; }
}

public class RawMessage
{
    /// <summary>
    /// The whole MIME message, headers included.
    /// </summary>
    public MemoryStream Data { get; set; }
}

public class SendEmailResponse
{
    public HttpStatusCode HttpStatusCode { get; set; }
    public string MessageId { get; set; }
}
