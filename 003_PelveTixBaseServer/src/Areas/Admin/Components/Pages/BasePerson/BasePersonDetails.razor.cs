/*
 * Shows one person's profile for the active tenant at a routed admin URL. OnParametersSetAsync
 * resets the page state, checks the tenant context, asks BasePersonWebAppService for the details
 * page, applies its translations and keeps the person only when a tenant is present.
 * BuildRenderTree draws a fixed header with a back link, then exactly one body chosen in priority
 * order: progress bar, missing-tenant warning, error list, not-found notice, or the
 * BasePersonProfile component. RenderAlert is the shared builder for the three alert cases.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models.BasePerson;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.BasePerson
{
    /// <summary>
    /// Streaming rendering lets the progress bar reach the browser first, with the loaded content
    /// following once OnParametersSetAsync completes.
    /// </summary>
    [Authorize]
    [StreamRendering(enabled: true)]
    [Layout(typeof(MainAdminLayout))]
    [Route("/admin/blazor/base-person/details/{Id}")]
    public class BasePersonDetails : BasePersonPageBase
    {
        /// <summary>
        /// Route value taken from the URL and passed as given to BuildDetailsAsync and to the error
        /// log.
        /// </summary>
        [Parameter]
        public string Id { get; set; } = default!;

        [Inject]
        protected BasePersonWebAppService BasePersonWebAppService { get; set; } = default!;

        [Inject]
        protected ICurrentBaseContext CurrentTenantContext { get; set; } = default!;

        [Inject]
        protected ILogger<BasePersonDetails> Logger { get; set; } = default!;

        /// <summary>
        /// Stays null both when loading fails and when the service returns no person; the render
        /// order tells these cases apart using _errors and _tenantIsMissing.
        /// </summary>
        private BasePersonDetailsModel? _model;
        private List<string> _errors = [];
        private bool _isLoading = true;
        private bool _tenantIsMissing = false;

        /// <summary>
        /// Runs on every parameter change, so all state is reset first; without the reset, moving
        /// to another Id could show the previous person or stale errors.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            _isLoading = true;
            _tenantIsMissing = false;
            _errors = [];
            _model = null;

            try
            {
                // A tenant counts as missing when the context is uninitialised or its id is blank.
                _tenantIsMissing = !CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId);
                // The service is still called with an empty tenant id so that its translations can
                // be applied; only the person is discarded.
                var tenantId = _tenantIsMissing ? string.Empty : CurrentTenantContext.TenantId;
                var principal = await GetCurrentUserAsync();

                var page = await BasePersonWebAppService.BuildDetailsAsync(Id, principal, tenantId);
                SetTranslations(page);

                if (!_tenantIsMissing)
                {
                    _model = page.Person;
                }
            }
            catch (Exception ex)
            {
                // If the tenant check ran before the failure and found no tenant, the tenant
                // warning is shown instead of this error, because it comes first in the render
                // order.
                Logger.LogError(ex, "Failed to load details for person {PersonId}.", Id);
                // A generic message replaces the exception text on screen, and it is passed
                // through T when rendered.
                _errors = ["The person profile could not be loaded. Please try again."];
            }
            finally
            {
                // Cleared in finally so the progress bar goes away whether loading succeeded or
                // failed.
                _isLoading = false;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, T("Person profile"))));
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "container-fluid vp-admin-page base-person-details-page");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "page-title-head vp-admin-page-title d-flex align-items-center gap-2 mb-3");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "flex-grow-1");
            builder.OpenElement(8, "h4");
            builder.AddAttribute(9, "class", "page-main-title mb-0");
            builder.AddContent(10, T("Person profile"));
            builder.CloseElement();
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "text-muted small");
            builder.AddContent(13, T("View profile and contact information."));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "vp-admin-page-actions");
            builder.OpenElement(16, "a");
            builder.AddAttribute(17, "href", "/admin/blazor/base-person/list");
            builder.AddAttribute(18, "class", "btn btn-light btn-sm");
            builder.AddAttribute(19, "title", T("Back to persons"));
            builder.AddMarkupContent(20, "<i class=\"ti ti-arrow-left me-1\" aria-hidden=\"true\"></i>");
            builder.AddContent(21, T("Back"));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Branches are checked in order, so the profile appears only when loading has
            // finished, a tenant exists, no error was recorded and a person was returned.
            if (_isLoading)
            {
                builder.OpenComponent<VPProgressBar>(22);
                builder.CloseComponent();
            }
            else if (_tenantIsMissing)
            {
                // The region gives RenderAlert its own sequence space, so each alert call can
                // reuse its fixed numbers 0 to 4.
                builder.OpenRegion(23);
                RenderAlert(builder, VPAlertStyle.Warning,
                    content => content.AddContent(0, T("An active tenant must be selected before viewing the person profile.")));
                builder.CloseRegion();
            }
            else if (_errors.Any())
            {
                builder.OpenElement(24, "div");
                builder.AddAttribute(25, "class", "vp-admin-alerts");
                builder.OpenRegion(26);
                RenderAlert(builder, VPAlertStyle.Danger, content =>
                {
                    foreach (var error in _errors)
                    {
                        content.OpenElement(0, "div");
                        // Each error is translated at render time, so a stored message doubles as
                        // its translation key.
                        content.AddContent(1, T(error));
                        content.CloseElement();
                    }
                });
                builder.CloseRegion();
                builder.CloseElement();
            }
            else if (_model == null)
            {
                builder.OpenElement(27, "section");
                builder.AddAttribute(28, "class", "vp-admin-surface base-person-details-not-found");
                builder.OpenRegion(29);
                RenderAlert(builder, VPAlertStyle.Warning,
                    content => content.AddContent(0, T("Person was not found for the active tenant.")));
                builder.CloseRegion();
                builder.OpenElement(30, "a");
                builder.AddAttribute(31, "href", "/admin/blazor/base-person/list");
                builder.AddAttribute(32, "class", "btn btn-light btn-sm");
                builder.AddContent(33, T("Back to persons"));
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                // The profile component receives the page's translation JSON so it can translate
                // its own labels.
                builder.OpenComponent<BasePersonProfile>(34);
                builder.AddComponentParameter(35, "Person", _model);
                builder.AddComponentParameter(36, "TranslationAreaJson", TranslationAreaJson);
                builder.AddComponentParameter(37, "SharedTranslationAreaJson", SharedTranslationAreaJson);
                builder.CloseComponent();
            }

            builder.CloseElement();
        }

        /// <summary>
        /// Builds a flat alert that cannot be closed; callers supply only the style and the body.
        /// </summary>
        private static void RenderAlert(RenderTreeBuilder builder, VPAlertStyle style, RenderFragment content)
        {
            builder.OpenComponent<VPAlert>(0);
            builder.AddComponentParameter(1, "AlertStyle", style);
            builder.AddComponentParameter(2, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(3, "AllowClose", false);
            builder.AddAttribute(4, "ChildContent", content);
            builder.CloseComponent();
        }
    }
}
