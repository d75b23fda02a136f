/*
 * Shows an admin page, limited to the email-queue management policy, that reports the current
 * outbound email delivery mode and its settings. On initialization the page asks the email service
 * once for a mode view model. The static helpers turn its values into display text, icons, titles
 * and descriptions, with a fallback for any mode not listed.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Email;

[Authorize(Policy = "PelveTix_Base_Policy_EmailQueueManage")]
[StreamRendering]
[Layout(typeof(MainAdminLayout))]
[Route("/admin/blazor/email/mode")]
public partial class EmailMode : PelveTixAdminPageBase
{
    #region Injects

    [Inject] protected EmailWebAppService EmailWebAppService { get; set; } = default!;

    #endregion
    
    #region Properties

    /// <summary>
    /// Null until OnInitializedAsync assigns it; holds the model the service built for this page
    /// instance.
    /// </summary>
    private EmailModeViewModel? _model;

    #endregion

    #region LifeCycle

    protected override Task OnInitializedAsync()
    {
        // BuildModeModel is synchronous, so the method returns a completed task instead of being
        // marked async.
        _model = EmailWebAppService.BuildModeModel();
        return Task.CompletedTask;
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Whitespace-only strings count as empty, so "  " shows as "(empty)".
    /// </summary>
    private static string DisplayValue(string? value) => string.IsNullOrWhiteSpace(value) ? "(empty)" : value;
    /// <summary>
    /// Any non-blank value becomes the same fixed eight asterisks, so the page shows only whether a
    /// value is set, never its content or length.
    /// </summary>
    private static string MaskedValue(string? value) => string.IsNullOrWhiteSpace(value) ? "(empty)" : "********";
    private static string GetBooleanDisplay(bool value) => value ? "Enabled" : "Disabled";

    /// <summary>
    /// Modes without a case get the generic mail icon.
    /// </summary>
    private static string GetModeIcon(PelveTix.Shared.Core.Types.EmailModeType mode) => mode switch
    {
        PelveTix.Shared.Core.Types.EmailModeType.Aws => "ti-cloud-upload",
        PelveTix.Shared.Core.Types.EmailModeType.Smtp => "ti-server",
        PelveTix.Shared.Core.Types.EmailModeType.MockMode => "ti-file-text",
        PelveTix.Shared.Core.Types.EmailModeType.MicrosoftGraph => "ti-brand-windows",
        _ => "ti-mail-cog"
    };

    /// <summary>
    /// Unlisted modes show their enum member name.
    /// </summary>
    private static string GetModeTitle(PelveTix.Shared.Core.Types.EmailModeType mode) => mode switch
    {
        PelveTix.Shared.Core.Types.EmailModeType.Aws => "AWS SES",
        PelveTix.Shared.Core.Types.EmailModeType.Smtp => "SMTP",
        PelveTix.Shared.Core.Types.EmailModeType.MockMode => "Log only",
        PelveTix.Shared.Core.Types.EmailModeType.MicrosoftGraph => "Microsoft Graph",
        _ => mode.ToString()
    };

    /// <summary>
    /// Unlisted modes get a generic sentence rather than an empty description.
    /// </summary>
    private static string GetModeDescription(PelveTix.Shared.Core.Types.EmailModeType mode) => mode switch
    {
        PelveTix.Shared.Core.Types.EmailModeType.Aws => "Outbound email is delivered through Amazon Simple Email Service.",
        PelveTix.Shared.Core.Types.EmailModeType.Smtp => "Outbound email is delivered through a configured SMTP server.",
        PelveTix.Shared.Core.Types.EmailModeType.MockMode => "Messages are written to the log for diagnostics instead of being delivered.",
        PelveTix.Shared.Core.Types.EmailModeType.MicrosoftGraph => "Outbound email is delivered through Microsoft Graph API credentials.",
        _ => "Outbound email uses the configured delivery provider."
    };

    #endregion
}
