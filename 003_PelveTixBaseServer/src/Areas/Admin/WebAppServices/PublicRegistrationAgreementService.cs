/*
 * Builds the public registration agreement (terms, privacy and the acceptance sentence) from the
 * request's translation settings in the current UI culture. When configured, it substitutes
 * example texts for documents that are left empty. The form round trip works in two steps.
 * IssueDocumentToken protects the shown document with a timestamp. Accept then rebuilds the
 * current document and, only if it is identical, issues a second protected ticket carrying a new
 * acceptance id. Validate unprotects that ticket on submission and compares it with the current
 * document once more.
 */
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;
using PelveTix.Base.Server.Code.Assemblys;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices;

public class PublicRegistrationAgreementService
{
    private readonly AppSettings _settings;
    private readonly IDataProtector _documentProtector;
    private readonly IDataProtector _acceptanceProtector;
    private readonly IHttpContextAccessor _http;
    private readonly IAssemblyService _assembly;
    private readonly IAccountWebAppService _account;
    public const string ExampleVersion = "EXAMPLE-NOT-FOR-PRODUCTION-v1";

    public PublicRegistrationAgreementService(
        AppSettings settings,
        IDataProtectionProvider protection,
        IHttpContextAccessor http,
        IAssemblyService assembly,
        IAccountWebAppService account)
    {
        _settings = settings;
        // The two protectors use different purpose strings, so a document token cannot be
        // unprotected as an acceptance token, or the reverse; Read then fails with a
        // CryptographicException and returns null.
        _documentProtector = protection.CreateProtector("PelveTix.PublicRegistration.Document.v1");
        _acceptanceProtector = protection.CreateProtector("PelveTix.PublicRegistration.Acceptance.v1");
        _http = http;
        _assembly = assembly;
        _account = account;
    }
    /// <summary>
    /// Accept and Validate both return null unless this is true.
    /// </summary>
    public bool Required => _settings.RegisterPublicUserSettings.Enabled &&
                            _settings.RegisterPublicUserSettings.RequireAgreementAcceptance;

    public UserAgreementEvidence Current()
    {
        var context = _http.HttpContext ?? throw new InvalidOperationException("An HTTP request is required.");
        // Falls back to the thread's UI culture when the request has no culture feature.
        var culture = context.Features.Get<IRequestCultureFeature>()?.RequestCulture.UICulture.Name
            ?? System.Globalization.CultureInfo.CurrentUICulture.Name;
        var json = context.GetSettingTranslationAreaJsonValue(
            PelveTix.Shared.Core.Definitions.SharedSettingsDefinition.Translation.RegisterPublicUser.Key);
        string Text(string key)
        {
            var value = TranslationHelper.GetTranslation(json, key, culture);
            // A result that is the key itself (no translation) or "[error]" counts as missing text, so
            // the document then fails validation instead of showing the placeholder.
            return value == key || value == "[error]" ? "" : value ?? "";
        }

        var document = new UserAgreementEvidence
        {
            AuthMode = _settings.AuthSettings.AuthModeType.ToString(),
            ModuleName = _assembly.GetExecutingModuleName(),
            Culture = culture,
            TermsVersion = Text("AgreementTermsVersion"),
            TermsUrl = Text("AgreementTermsUrl"), TermsText = Text("AgreementTermsText"),
            PrivacyVersion = Text("AgreementPrivacyVersion"),
            PrivacyUrl = Text("AgreementPrivacyUrl"), PrivacyText = Text("AgreementPrivacyText"),
            AcceptanceText = Text("AgreementAcceptPrefix") + " " + Text("AgreementTermsTitle") + " " +
                             Text("AgreementAcceptBetween") + " " + Text("AgreementPrivacyTitle") +
                             Text("AgreementAcceptSuffix")
        };
        // An example text is used for a document only when its version, URL and text are all
        // blank. A partly configured document is left as it is and may fail validation.
        if (_settings.RegisterPublicUserSettings.UseExampleAgreementDocuments)
        {
            if (string.IsNullOrWhiteSpace(document.TermsVersion) &&
                string.IsNullOrWhiteSpace(document.TermsUrl) &&
                string.IsNullOrWhiteSpace(document.TermsText))
            {
                document.TermsVersion = ExampleVersion;
                document.TermsText = Text("AgreementExampleTermsText");
            }
            if (string.IsNullOrWhiteSpace(document.PrivacyVersion) &&
                string.IsNullOrWhiteSpace(document.PrivacyUrl) &&
                string.IsNullOrWhiteSpace(document.PrivacyText))
            {
                document.PrivacyVersion = ExampleVersion;
                document.PrivacyText = Text("AgreementExamplePrivacyText");
            }
        }
        return document;
    }
    public bool IsAvailable(UserAgreementEvidence document) =>
        _account.SupportsRegistrationAgreements && IsValidDocument(document);

    /// <summary>
    /// All checks must pass, including the length caps of 128, 32 and 64 characters for module,
    /// culture and auth mode.
    /// </summary>
    public static bool IsValidDocument(UserAgreementEvidence? d)
        => d is not null
           && !string.IsNullOrWhiteSpace(d.ModuleName) && d.ModuleName.Length <= 128
           && !string.IsNullOrWhiteSpace(d.Culture) && d.Culture.Length <= 32
           && !string.IsNullOrWhiteSpace(d.AuthMode) && d.AuthMode.Length <= 64
           && ValidVersion(d.TermsVersion) && ValidVersion(d.PrivacyVersion)
           && ValidSource(d.TermsUrl, d.TermsText) && ValidSource(d.PrivacyUrl, d.PrivacyText)
           && !string.IsNullOrWhiteSpace(d.AcceptanceText);

    private static bool ValidVersion(string? value)
        => !string.IsNullOrWhiteSpace(value) && value.Length <= 128;

    /// <summary>
    /// When a URL is given it decides the result alone, and the body is ignored. It must be
    /// absolute https, at most 2048 characters and without user info. Otherwise the body must be
    /// non-blank and at most 32768 characters.
    /// </summary>
    private static bool ValidSource(string? url, string? body)
    {
        if (!string.IsNullOrWhiteSpace(url))
            return url.Length <= 2048 && Uri.TryCreate(url, UriKind.Absolute, out var u)
                   && u.Scheme == Uri.UriSchemeHttps && string.IsNullOrEmpty(u.UserInfo);
        return !string.IsNullOrWhiteSpace(body) && body.Length <= 32 * 1024;
    }

    /// <summary>
    /// The timestamp starts the one-hour window that Read enforces.
    /// </summary>
    public string IssueDocumentToken(UserAgreementEvidence document) =>
        _documentProtector.Protect(JsonSerializer.Serialize(new Ticket(document, DateTime.UtcNow)));

    // Only the document issued in a still-valid form round trip may be confirmed.
    public string? Accept(string? documentToken, bool accepted)
    {
        // An unchecked box or a disabled requirement yields no token.
        if (!Required || !accepted) return null;
        var seen = Read(documentToken, _documentProtector);
        var current = Current();
        // If the translations, culture or settings change between showing and accepting the form,
        // the documents differ and acceptance is refused.
        if (seen is null || !IsAvailable(current) || !SameDocument(seen.Document, current)) return null;
        // Validate rejects tickets without an id, so only tickets issued here count as
        // acceptances.
        current.AcceptanceId = Guid.NewGuid().ToString("N");
        current.AcceptedUtc = DateTime.UtcNow;
        // The new timestamp restarts the one-hour window from the moment of acceptance.
        return _acceptanceProtector.Protect(JsonSerializer.Serialize(new Ticket(current, DateTime.UtcNow)));
    }

    public UserAgreementEvidence? Validate(string? token)
    {
        var t = Read(token, _acceptanceProtector);
        if (t is null || string.IsNullOrWhiteSpace(t.Document.AcceptanceId)) return null;
        // Acceptance is reread from the protected ticket and checked against the current
        // document again on submission.
        var current = Current();
        if (!Required || !IsAvailable(current) || !SameDocument(t.Document, current)) return null;
        return t.Document;
    }

    private static Ticket? Read(string? token, IDataProtector protector)
    {
        // Blank or oversized tokens (over 262144 characters) are refused before any decryption.
        if (string.IsNullOrWhiteSpace(token) || token.Length > 256 * 1024) return null;
        try
        {
            var t = JsonSerializer.Deserialize<Ticket>(protector.Unprotect(token));
            // IssuedUtc must lie in (now − 1 hour, now]. A ticket issued 59 minutes ago passes,
            // one issued exactly an hour ago fails, and a future timestamp fails.
            return t?.Document is not null && t.IssuedUtc <= DateTime.UtcNow && t.IssuedUtc > DateTime.UtcNow.AddHours(-1) ? t : null;
        }
        // A malformed or now-undecryptable token is indistinguishable from a tampered one.
        catch (Exception e) when (e is CryptographicException or JsonException or FormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// AcceptanceId and AcceptedUtc are left out of the comparison, so an acceptance ticket can be
    /// compared against a freshly built document that has neither.
    /// </summary>
    private static bool SameDocument(UserAgreementEvidence a, UserAgreementEvidence b)
        => a.AuthMode == b.AuthMode && a.ModuleName == b.ModuleName && a.Culture == b.Culture
           && a.TermsVersion == b.TermsVersion && a.TermsUrl == b.TermsUrl
           && a.TermsText == b.TermsText && a.PrivacyVersion == b.PrivacyVersion
           && a.PrivacyUrl == b.PrivacyUrl && a.PrivacyText == b.PrivacyText
           && a.AcceptanceText == b.AcceptanceText;

    private record Ticket(UserAgreementEvidence Document, DateTime IssuedUtc);
}
