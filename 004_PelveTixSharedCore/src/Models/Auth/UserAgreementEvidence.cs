namespace PelveTix.Shared.Core.Models.Auth;

/// <summary>
/// The agreement documents (terms and privacy) a registering user was shown, and, once accepted,
/// the id and time of the acceptance; stored as the evidence of that acceptance.
/// </summary>
public class UserAgreementEvidence
{
    public string? AcceptanceId { get; set; }
    public DateTime AcceptedUtc { get; set; }
    public string? AuthMode { get; set; }
    public string? ModuleName { get; set; }
    public string? Culture { get; set; }
    public string? TermsVersion { get; set; }
    public string? TermsUrl { get; set; }
    public string? TermsText { get; set; }
    public string? PrivacyVersion { get; set; }
    public string? PrivacyUrl { get; set; }
    public string? PrivacyText { get; set; }
    public string? AcceptanceText { get; set; }
}
