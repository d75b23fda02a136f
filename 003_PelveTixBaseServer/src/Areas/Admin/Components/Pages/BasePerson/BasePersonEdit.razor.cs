/*
 * Serves an admin page that loads one person by the route Id for the active tenant, shows the
 * person in a form and saves the edits. OnParametersSetAsync resets the page state, reads the
 * tenant from the circuit context, fetches the page model through BasePersonWebAppService and sets
 * translations before keeping the person. BuildRenderTree then picks one view from _isLoading,
 * _tenantIsMissing, _loadErrors and _model. Submitting the form runs Submit, which trims and
 * validates the model and then calls Save. Save sends the model with the tenant id captured at
 * load time, and then either shows the returned errors or goes back to the list.
 */
using System.Security.Claims;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.BasePerson;

[Authorize]
[StreamRendering(true)]
[Layout(typeof(MainAdminLayout))]
[Route("/admin/blazor/base-person/edit/{Id}")]
public class BasePersonEdit : BasePersonPageBase
{
    /// <summary>
    /// Written as a valueless attribute on each element this class emits, including inside the raw
    /// markup strings, so every element carries the same marker for styles keyed to it.
    /// </summary>
    private const string CssScope = "b-56m8n7e1md";
    /// <summary>
    /// Target of the Back links. Save navigates to the same path written out as a literal, so the
    /// two must be changed together.
    /// </summary>
    private const string ListUrl = "/admin/blazor/base-person/list";

    /// <summary>
    /// Kept apart from _model.Errors because a failed load leaves no model to hold errors. When
    /// this list is not empty, its entries are shown instead of the form.
    /// </summary>
    private readonly List<string> _loadErrors = [];
    /// <summary>
    /// Starts true so the first render, which can stream before loading finishes, shows the
    /// progress bar rather than the not-found message for a null _model.
    /// </summary>
    private bool _isLoading = true;
    private BasePersonAddOrEditViewModel _model;
    /// <summary>
    /// Tenant captured at load time, or empty when none was active. Save sends this value rather
    /// than reading the context again, so the save targets the tenant the person was loaded under.
    /// </summary>
    private string _activeTenantId;
    /// <summary>
    /// Bound to the save button's IsBusy while Save awaits the service.
    /// </summary>
    private bool _isSaving;
    private bool _tenantIsMissing;

    #region Class parameters

    /// <summary>
    /// Route segment. A change of Id runs OnParametersSetAsync again on the same component
    /// instance.
    /// </summary>
    [Parameter] public string Id { get; set; }

    #endregion

    #region "Injections"

    [Inject] protected BasePersonWebAppService BasePersonWebAppService { get; set; }
    [Inject] protected ICurrentBaseContext CurrentTenantContext { get; set; }
    [Inject] protected NavigationManager NavigationManager { get; set; }
    [Inject] protected ILogger<BasePersonEdit> Logger { get; set; }

    #endregion

    #region Initialization

    /// <summary>
    /// Runs on the first load and again whenever parameters are set. Every field is reset first, so
    /// a previous person's model or errors never show while the next one loads.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        _isLoading = true;
        _tenantIsMissing = false;
        _model = null;
        _loadErrors.Clear();

        try
        {
            // A tenant counts as missing when the context is not initialized or its TenantId is
            // null, empty or whitespace, such as "  ".
            _tenantIsMissing = !CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(CurrentTenantContext.TenantId);
            _activeTenantId = _tenantIsMissing ? string.Empty : CurrentTenantContext.TenantId;

            // The page model is still fetched when no tenant is set, with an empty tenant id, so
            // translations are loaded and the warning can be localized. Only Person is dropped in
            // that case.
            var user = await GetCurrentUserAsync();
            var pageModel = await BasePersonWebAppService.BuildEditAsync(Id, user, _activeTenantId);
            SetTranslations(pageModel);
            if (!_tenantIsMissing)
            {
                _model = pageModel.Person;
            }
        }
        catch (Exception ex)
        {
            // The exception goes only to the log. The user sees a fixed message, and _model stays
            // null.
            Logger.LogError(ex, "Failed to load person {PersonId} for editing.", Id);
            _loadErrors.Add("The person details could not be loaded. Please try again.");
        }
        finally
        {
            // Runs after an exception too. Without it the progress bar would stay up for good.
            _isLoading = false;
        }
    }

    #endregion

    #region FormSubmit

    /// <summary>
    /// EditForm's OnSubmit does not validate by itself, so validation is started here. TrimValues
    /// runs before Validate, so the rules check the model in the state that Save will send.
    /// </summary>
    private async Task Submit(EditContext editContext)
    {
        _model.Errors.Clear();
        _model.TrimValues();

        // When validation fails, the ValidationSummary shows the messages and Save is not called.
        if (!editContext.Validate())
        {
            return;
        }

        await Save();
    }

    #endregion

    #region Methods

    private async Task Save()
    {
        // The finally block resets this flag on every exit, including the early returns, so the
        // button never stays busy.
        _isSaving = true;
        _model.Errors.Clear();

        try
        {
            // Checked again at save time: the context must still be initialized, and the id
            // captured at load must not be blank.
            if (!CurrentTenantContext.IsInitialized || string.IsNullOrWhiteSpace(_activeTenantId))
            {
                _model.Errors.Add("Active tenant is missing. Select a tenant before editing the person.");
                return;
            }

            // Errors returned by the service are copied onto _model.Errors and shown above the
            // form. Only a valid result leaves the page.
            var result = await BasePersonWebAppService.EditAsync(_model, _activeTenantId);
            if (!result.IsValid)
            {
                foreach (var error in result.Errors)
                {
                    _model.Errors.Add(error);
                }

                return;
            }

            // Navigation happens only on success. On any failure the page keeps the edited model
            // so the user can retry.
            NavigationManager.NavigateTo("/admin/blazor/base-person/list");
        }
        catch (Exception ex)
        {
            // Logs both ids. The generic message goes into _model.Errors, so it appears above the
            // form, which stays open.
            Logger.LogError(ex, "Failed to save person {PersonId} for tenant {TenantId}.", Id, _activeTenantId);
            _model.Errors.Add("The person could not be saved. Please try again.");
        }
        finally
        {
            _isSaving = false;
        }
    }

    #endregion

    #region Rendering

    /// <summary>
    /// Sequence numbers are fixed per source position, as Blazor's diffing expects. A new element
    /// needs its own new number, not a renumbering of the rest. The tests run in a set order:
    /// loading, missing tenant, load errors, null model, then the form. A missing tenant therefore
    /// hides any load errors.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, T("Edit person"))));
        builder.CloseComponent();

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "container-fluid vp-admin-page base-person-edit-page");
        builder.AddAttribute(5, CssScope);

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "page-title-head vp-admin-page-title d-flex align-items-center gap-2 mb-3");
        builder.AddAttribute(8, CssScope);

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "flex-grow-1");
        builder.AddAttribute(11, CssScope);
        builder.OpenElement(12, "h4");
        builder.AddAttribute(13, "class", "page-main-title mb-0");
        builder.AddAttribute(14, CssScope);
        builder.AddContent(15, T("Edit person"));
        builder.CloseElement();
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "text-muted small");
        builder.AddAttribute(18, CssScope);
        builder.AddContent(19, T("Update the person's name and contact information."));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "vp-admin-page-actions");
        builder.AddAttribute(22, CssScope);
        builder.OpenElement(23, "a");
        builder.AddAttribute(24, "href", ListUrl);
        builder.AddAttribute(25, "class", "btn btn-light btn-sm");
        builder.AddAttribute(26, "title", T("Back to persons"));
        builder.AddAttribute(27, CssScope);
        // Raw markup cannot take AddAttribute, so the scope marker is written into the string
        // itself.
        builder.AddMarkupContent(28, "<i class=\"ti ti-arrow-left me-1\" aria-hidden=\"true\" " + CssScope + "></i> ");
        builder.AddContent(29, T("Back"));
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        if (_isLoading)
        {
            builder.OpenComponent<VPProgressBar>(30);
            builder.CloseComponent();
        }
        else if (_tenantIsMissing)
        {
            builder.OpenComponent<VPAlert>(31);
            builder.AddComponentParameter(32, "AlertStyle", VPAlertStyle.Warning);
            builder.AddComponentParameter(33, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(34, "AllowClose", false);
            builder.AddAttribute(35, "ChildContent", (RenderFragment)(alert =>
                alert.AddContent(36, T("An active tenant must be selected before editing a person."))));
            builder.CloseComponent();
        }
        else if (_loadErrors.Any())
        {
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "vp-admin-alerts");
            builder.AddAttribute(39, CssScope);
            builder.OpenComponent<VPAlert>(40);
            builder.AddComponentParameter(41, "AlertStyle", VPAlertStyle.Danger);
            builder.AddComponentParameter(42, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(43, "AllowClose", false);
            builder.AddAttribute(44, "ChildContent", (RenderFragment)(alert =>
            {
                foreach (var error in _loadErrors)
                {
                    alert.OpenElement(45, "div");
                    alert.AddAttribute(46, CssScope);
                    // Error strings pass through T, so each message is also looked up as a
                    // translation key.
                    alert.AddContent(47, T(error));
                    alert.CloseElement();
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }
        else if (_model == null)
        {
            // Reached when loading worked with a tenant set but the page model carried no Person.
            builder.OpenElement(48, "section");
            builder.AddAttribute(49, "class", "vp-admin-surface base-person-edit-form-surface");
            builder.AddAttribute(50, CssScope);
            builder.OpenComponent<VPAlert>(51);
            builder.AddComponentParameter(52, "AlertStyle", VPAlertStyle.Warning);
            builder.AddComponentParameter(53, "Variant", VPAlertVariant.Flat);
            builder.AddComponentParameter(54, "AllowClose", false);
            builder.AddAttribute(55, "ChildContent", (RenderFragment)(alert =>
                alert.AddContent(56, T("The person was not found or cannot be edited."))));
            builder.CloseComponent();
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, CssScope);
            builder.OpenElement(59, "a");
            builder.AddAttribute(60, "href", ListUrl);
            builder.AddAttribute(61, "class", "btn btn-light");
            builder.AddAttribute(62, CssScope);
            builder.AddContent(63, T("Back"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            // Shows errors that Save added, from the service or an exception, above the form.
            if (_model.Errors.Any())
            {
                builder.OpenElement(64, "div");
                builder.AddAttribute(65, "class", "vp-admin-alerts");
                builder.AddAttribute(66, CssScope);
                builder.OpenComponent<VPAlert>(67);
                builder.AddComponentParameter(68, "AlertStyle", VPAlertStyle.Danger);
                builder.AddComponentParameter(69, "Variant", VPAlertVariant.Flat);
                builder.AddComponentParameter(70, "AllowClose", false);
                builder.AddAttribute(71, "ChildContent", (RenderFragment)(alert =>
                {
                    foreach (var error in _model.Errors)
                    {
                        alert.OpenElement(72, "div");
                        alert.AddAttribute(73, CssScope);
                        alert.AddContent(74, T(error));
                        alert.CloseElement();
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<EditForm>(75);
            builder.AddComponentParameter(76, "Model", _model);
            // OnSubmit is used instead of OnValidSubmit, so Submit can clear and trim the model
            // before validating.
            builder.AddComponentParameter(77, "OnSubmit", EventCallback.Factory.Create<EditContext>(this, Submit));
            builder.AddAttribute(78, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                // Registers data-annotation rules with the EditContext, which editContext.Validate
                // in Submit then applies.
                form.OpenComponent<DataAnnotationsValidator>(79);
                form.CloseComponent();

                form.OpenComponent<ValidationSummary>(80);
                form.AddAttribute(81, "class", "vp-admin-validation-summary text-danger small");
                form.CloseComponent();

                form.OpenElement(82, "section");
                form.AddAttribute(83, "class", "vp-admin-surface base-person-edit-form-surface");
                form.AddAttribute(84, CssScope);

                form.OpenElement(85, "div");
                form.AddAttribute(86, "class", "vp-admin-section-head");
                form.AddAttribute(87, CssScope);
                form.AddMarkupContent(88, "<div class=\"vp-admin-section-icon\" " + CssScope + "><i class=\"ti ti-user-edit\" aria-hidden=\"true\" " + CssScope + "></i></div>");
                form.OpenElement(89, "div");
                form.AddAttribute(90, CssScope);
                form.OpenElement(91, "h5");
                form.AddAttribute(92, "class", "vp-admin-section-title");
                form.AddAttribute(93, CssScope);
                form.AddContent(94, T("Person information"));
                form.CloseElement();
                form.OpenElement(95, "p");
                form.AddAttribute(96, "class", "vp-admin-section-description");
                form.AddAttribute(97, CssScope);
                form.AddContent(98, T("Edit the name and contact information for this person."));
                form.CloseElement();
                form.CloseElement();
                form.CloseElement();

                // The same _model instance is passed down, so edits in the child fields land on
                // the object Save sends.
                form.OpenComponent<BasePersonAddEditForm>(99);
                form.AddComponentParameter(100, "Model", _model);
                form.CloseComponent();

                form.CloseElement();

                form.OpenElement(101, "div");
                form.AddAttribute(102, "class", "vp-admin-actions base-person-edit-actions");
                form.AddAttribute(103, CssScope);

                form.OpenElement(104, "div");
                form.AddAttribute(105, "class", "vp-admin-actions-copy");
                form.AddAttribute(106, CssScope);
                form.OpenElement(107, "div");
                form.AddAttribute(108, "class", "vp-admin-actions-title");
                form.AddAttribute(109, CssScope);
                form.AddContent(110, T("Save person"));
                form.CloseElement();
                form.OpenElement(111, "div");
                form.AddAttribute(112, "class", "text-muted small");
                form.AddAttribute(113, CssScope);
                form.AddContent(114, T("Changes are saved for the active tenant."));
                form.CloseElement();
                form.CloseElement();

                form.OpenElement(115, "div");
                form.AddAttribute(116, "class", "vp-admin-actions-buttons");
                form.AddAttribute(117, CssScope);
                form.OpenElement(118, "a");
                form.AddAttribute(119, "href", ListUrl);
                form.AddAttribute(120, "class", "btn btn-light");
                form.AddAttribute(121, CssScope);
                form.AddContent(122, T("Back"));
                form.CloseElement();
                form.OpenComponent<VPButton>(123);
                form.AddComponentParameter(124, "Text", T("Save changes"));
                form.AddComponentParameter(125, "Icon", "device-floppy");
                form.AddComponentParameter(126, "Class", "btn-primary");
                form.AddComponentParameter(127, "ButtonType", "Submit");
                // Rebuilt from _isSaving on each render, so the button shows as busy while the
                // save is awaited.
                form.AddComponentParameter(128, "IsBusy", _isSaving);
                form.CloseComponent();
                form.CloseElement();

                form.CloseElement();
            }));
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    #endregion
}
