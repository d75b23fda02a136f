// Stands in for Amazon.SimpleEmailV2.AmazonSimpleEmailServiceV2Client of the AWS SDK: sends a raw
// message through the SES v2 API (POST /v2/email/outbound-emails at email.<region>.amazonaws.com,
// or at the config's ServiceURL), signed with AWS Signature Version 4 from the access key and secret.
using System.Net;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Amazon.SimpleEmailV2.Model;

namespace Amazon.SimpleEmailV2;

public class AmazonSimpleEmailServiceV2Client : IDisposable
{
    private const string ServiceName = "ses";
    private const string SendEmailPath = "/v2/email/outbound-emails";

    private readonly string _accessKeyId;
    private readonly string _secretAccessKey;
    private readonly RegionEndpoint _region;
    private readonly string? _serviceUrl;
    private readonly HttpClient _httpClient = new HttpClient();

    public AmazonSimpleEmailServiceV2Client(string awsAccessKeyId, string awsSecretAccessKey, RegionEndpoint region)
    {
        _accessKeyId = awsAccessKeyId;
        _secretAccessKey = awsSecretAccessKey;
        _region = region;
    }

    public AmazonSimpleEmailServiceV2Client(string awsAccessKeyId, string awsSecretAccessKey, AmazonSimpleEmailServiceV2Config clientConfig)
        : this(awsAccessKeyId, awsSecretAccessKey, clientConfig.RegionEndpoint)
    {
        _serviceUrl = clientConfig.ServiceURL;
    }

    /// <summary>
    /// A refused request throws with the service's answer. No await resumes on the caller's
    /// context, so a caller that blocks on the result (the SES dispatcher in a Blazor circuit) does
    /// not deadlock.
    /// </summary>
    public async Task<SendEmailResponse> SendEmailAsync(SendEmailRequest request, CancellationToken cancellationToken = default)
    {
        var endpoint = new Uri(_serviceUrl ?? $"https://email.{_region.SystemName}.amazonaws.com");
        var host = endpoint.Authority;
        var body = JsonSerializer.Serialize(new
        {
            Content = new { Raw = new { Data = Convert.ToBase64String(request.Content.Raw.Data.ToArray()) } }
        });

        var now = DateTime.UtcNow;
        var amzDate = now.ToString("yyyyMMdd'T'HHmmss'Z'");
        var dateStamp = now.ToString("yyyyMMdd");
        var payloadHash = Hex(SHA256.HashData(Encoding.UTF8.GetBytes(body)));

        var canonicalRequest = $"POST\n{SendEmailPath}\n\ncontent-type:application/json\nhost:{host}\nx-amz-date:{amzDate}\n\ncontent-type;host;x-amz-date\n{payloadHash}";
        var credentialScope = $"{dateStamp}/{_region.SystemName}/{ServiceName}/aws4_request";
        var stringToSign = $"AWS4-HMAC-SHA256\n{amzDate}\n{credentialScope}\n{Hex(SHA256.HashData(Encoding.UTF8.GetBytes(canonicalRequest)))}";

        var signingKey = HmacSha256(HmacSha256(HmacSha256(HmacSha256(Encoding.UTF8.GetBytes("AWS4" + _secretAccessKey), dateStamp), _region.SystemName), ServiceName), "aws4_request");
        var signature = Hex(HmacSha256(signingKey, stringToSign));

        using var httpRequest = new HttpRequestMessage(HttpMethod.Post, new Uri(endpoint, SendEmailPath))
        {
            Content = new StringContent(body, Encoding.UTF8)
        };
        httpRequest.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
        httpRequest.Headers.Add("x-amz-date", amzDate);
        httpRequest.Headers.TryAddWithoutValidation("Authorization",
            $"AWS4-HMAC-SHA256 Credential={_accessKeyId}/{credentialScope}, SignedHeaders=content-type;host;x-amz-date, Signature={signature}");

        using var response = await _httpClient.SendAsync(httpRequest, cancellationToken).ConfigureAwait(false);
        var responseBody = await response.Content.ReadAsStringAsync(cancellationToken).ConfigureAwait(false);
        if (!response.IsSuccessStatusCode)
        {
            throw new HttpRequestException($"SES refused the email ({(int)response.StatusCode}): {responseBody}", null, response.StatusCode);
        }

        using var json = JsonDocument.Parse(responseBody);
        return new SendEmailResponse
        {
            HttpStatusCode = response.StatusCode,
            MessageId = json.RootElement.TryGetProperty("MessageId", out var messageId) ? messageId.GetString() : null
        };
    }

    public void Dispose()
    {
        _httpClient.Dispose();
    }

    private static byte[] HmacSha256(byte[] key, string data) => HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(data));

    private static string Hex(byte[] bytes) => Convert.ToHexString(bytes).ToLowerInvariant();
}

/// <summary>
/// The client's settings: the region, and the service's address when it is not the region's own.
/// </summary>
public class AmazonSimpleEmailServiceV2Config
{
    public RegionEndpoint RegionEndpoint { get; set; }
    public string? ServiceURL { get; set; }
}
