/*
 * Renders a dialog for creating or editing one stored setting value, written with
 * RenderTreeBuilder calls instead of Razor markup. The page supplies the model and the Submit,
 * Delete and Cancel callbacks, and the editor closes the dialog only when a callback reports
 * success. Translation settings can switch between a TranslationEditor table and a raw JSON
 * textarea. Model.Json holds the value whenever the raw view is active; the table view keeps it
 * inside the captured TranslationEditor until ToggleMode or Save copies it back. The page passes
 * its own Error, while _error holds failures raised inside this component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Base.Server.Components.VP.Dialogs;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Settings;

/// <summary>
/// Editor for a stored setting value. Translation rows render editable fields;
/// other setting types fall back to JSON without losing the stored value.
/// </summary>
public class SettingValueEditor : ComponentBase
{
    /// <summary>
    /// Attribute added to the elements rendered here, so that styles scoped by this attribute apply
    /// to this component's markup.
    /// </summary>
    private const string Scope = "b-ghiu0wxdiq";

    /// <summary>
    /// Set by the reference capture in BuildRenderTree while the translation table is shown;
    /// ToggleMode and Save read the table's JSON through it.
    /// </summary>
    private TranslationEditor _translations;
    /// <summary>
    /// _raw is true while a translation setting is shown as plain JSON; _confirmDelete controls
    /// whether the inline delete confirmation is rendered.
    /// </summary>
    private bool _raw, _confirmDelete;
    /// <summary>
    /// Error produced by this component's own handlers, shown separately from the page-owned Error
    /// parameter.
    /// </summary>
    private string _error;

    /// <summary>
    /// Gets the stored value being edited or created.
    /// </summary>
    [Parameter] public SettingAdminEdit Model { get; set; }
    /// <summary>
    /// Gets the effective tenants available when creating a tenant override.
    /// </summary>
    [Parameter] public List<SettingAdminChoice> Tenants { get; set; } = [];
    /// <summary>
    /// Gets a value indicating whether the JSON value can be edited as fields.
    /// </summary>
    [Parameter] public bool IsTranslation { get; set; }
    /// <summary>
    /// Gets a value indicating whether the current form is being saved or deleted.
    /// </summary>
    [Parameter] public bool Busy { get; set; }
    /// <summary>
    /// Gets any persistence error owned by the page.
    /// </summary>
    [Parameter] public string Error { get; set; }
    /// <summary>
    /// Gets the page-resolved text lookup.
    /// </summary>
    [Parameter] public Func<string, string> Text { get; set; }
    /// <summary>
    /// Gets the dialog reference used to close the editor.
    /// </summary>
    [Parameter] public VPDialogReference DialogReference { get; set; }
    /// <summary>
    /// Gets the save callback invoked by the page.
    /// </summary>
    [Parameter] public Func<SettingAdminEdit, Task<bool>> Submit { get; set; }
    /// <summary>
    /// Gets the delete callback invoked by the page.
    /// </summary>
    [Parameter] public Func<SettingAdminEdit, Task<bool>> Delete { get; set; }
    /// <summary>
    /// Gets the close callback invoked by Cancel.
    /// </summary>
    [Parameter] public EventCallback Cancel { get; set; }

    /// <summary>
    /// The entity ids belong to the previous level, so they are cleared to keep a tenant id from
    /// being saved under a user or module override.
    /// </summary>
    private void LevelChanged(ChangeEventArgs args)
    {
        // A missing selection value falls back to the tenant level.
        Model.Level = args.Value?.ToString() ?? "SDT_TENANT";
        Model.EntityId = null;
        Model.EntityId2 = null;
        _error = null;
    }

    /// <summary>
    /// Switches a translation setting between the table and the raw JSON textarea.
    /// </summary>
    private void ToggleMode()
    {
        _error = null;
        try
        {
            // Leaving the table copies its current JSON into the model so the textarea shows the
            // edits. Going back needs no copy because the textarea binding has already written
            // Model.Json, which is passed to the table as its Json parameter.
            if (!_raw) Model.Json = _translations.GetJson();
            // The catch can only fire from GetJson in the table-to-raw direction; it forces raw
            // mode so the stored value stays editable as text.
            _raw = !_raw;
        }
        catch { _raw = true; }
    }

    private void ShowDeleteConfirmation() => _confirmDelete = true;
    private void HideDeleteConfirmation() => _confirmDelete = false;

    /// <summary>
    /// Table edits are not in Model.Json until GetJson is called, so the JSON is pulled first. The
    /// dialog closes only when Submit returns true; a false result keeps it open for the page's
    /// Error, and an exception message is shown through _error.
    /// </summary>
    private async Task Save()
    {
        _error = null;
        try
        {
            if (IsTranslation && !_raw) Model.Json = _translations.GetJson();
            if (await Submit(Model)) DialogReference?.Close(true);
        }
        catch (Exception e) { _error = e.Message; }
    }

    /// <summary>
    /// Runs from the confirmation's Confirm button and closes the dialog only if the page's Delete
    /// callback returns true; exceptions are shown as the local error.
    /// </summary>
    private async Task DeleteValue()
    {
        _error = null;
        try { if (await Delete(Model)) DialogReference?.Close(true); }
        catch (Exception e) { _error = e.Message; }
    }

    /// <summary>
    /// The page's Cancel callback runs before the dialog is cancelled.
    /// </summary>
    private async Task CancelEdit()
    {
        await Cancel.InvokeAsync();
        DialogReference?.Cancel();
    }

    /// <summary>
    /// Sequence numbers are fixed per source position so the renderer's diffing can match elements
    /// between renders; conditional branches use distinct ranges.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A model with an Id is already stored; its level and entity selectors are disabled below
        // so the identity of the stored row cannot change while editing.
        var isExisting = Model.Id != null;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "setting-value-editor-dialog");
        builder.AddAttribute(2, "aria-label", Text("Edit stored value"));
        builder.AddAttribute(3, Scope);

        builder.OpenElement(4, "h5");
        builder.AddAttribute(5, Scope);
        builder.AddContent(6, Text(Model.Id == null ? "New override" : "Edit stored value"));
        builder.CloseElement();

        builder.OpenElement(8, "p");
        builder.AddAttribute(9, "class", "text-muted");
        builder.AddAttribute(10, Scope);
        builder.AddContent(11, Text("Saving changes the database only. Memory changes through the existing refresh or restart flow."));
        builder.CloseElement();

        if (Error != null)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "alert alert-danger");
            builder.AddAttribute(14, "role", "alert");
            builder.AddAttribute(15, Scope);
            builder.AddContent(16, Error);
            builder.CloseElement();
        }

        if (_error != null)
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "alert alert-danger");
            builder.AddAttribute(19, "role", "alert");
            builder.AddAttribute(20, Scope);
            builder.AddContent(21, _error);
            builder.CloseElement();
        }

        // Every input and button rendered up to the matching close is inside this fieldset, so a
        // Busy page disables the whole form, including the action buttons and the delete
        // confirmation.
        builder.OpenElement(22, "fieldset");
        builder.AddAttribute(23, "disabled", Busy);
        builder.AddAttribute(24, Scope);

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "d-flex flex-wrap gap-3 mb-3");
        builder.AddAttribute(27, Scope);

        builder.OpenElement(28, "label");
        builder.AddAttribute(29, Scope);
        builder.AddContent(30, Text("Level"));
        // Uses a manual onchange handler rather than a binder so LevelChanged can reset the entity
        // ids along with the level.
        builder.OpenElement(32, "select");
        builder.AddAttribute(33, "class", "form-select");
        builder.AddAttribute(34, "value", Model.Level);
        builder.AddAttribute(35, "disabled", isExisting);
        builder.AddAttribute(36, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, LevelChanged));
        builder.AddAttribute(37, Scope);
        builder.OpenElement(38, "option");
        builder.AddAttribute(39, "value", "SDT_DEFAULT");
        builder.AddAttribute(40, Scope);
        builder.AddContent(41, Text("Default"));
        builder.CloseElement();
        builder.OpenElement(43, "option");
        builder.AddAttribute(44, "value", "SDT_MODULE");
        builder.AddAttribute(45, Scope);
        builder.AddContent(46, Text("Module"));
        builder.CloseElement();
        builder.OpenElement(48, "option");
        builder.AddAttribute(49, "value", "SDT_TENANT");
        builder.AddAttribute(50, Scope);
        builder.AddContent(51, Text("Tenant"));
        builder.CloseElement();
        builder.OpenElement(53, "option");
        builder.AddAttribute(54, "value", "SDT_USER");
        builder.AddAttribute(55, Scope);
        builder.AddContent(56, Text("User"));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The entity input depends on the level: tenants pick from the supplied list, module and
        // user levels take free text, and the default level has no entity.
        if (Model.Level == "SDT_TENANT")
        {
            builder.OpenElement(57, "label");
            builder.AddAttribute(58, Scope);
            builder.AddContent(59, Text("Tenant"));
            builder.OpenElement(61, "select");
            builder.AddAttribute(62, "class", "form-select");
            builder.AddAttribute(63, "disabled", isExisting);
            builder.AddAttribute(64, "value", BindConverter.FormatValue(Model.EntityId));
            builder.AddAttribute(65, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.EntityId = value, Model.EntityId));
            // Marks value as the attribute that the onchange binder updates, so the renderer keeps
            // the element's current value in step during diffing.
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(66, Scope);
            builder.OpenElement(67, "option");
            // The empty option stands for no tenant chosen yet.
            builder.AddAttribute(68, "value");
            builder.AddAttribute(69, Scope);
            builder.AddContent(70, Text("Select"));
            builder.CloseElement();
            // Each tenant option reuses the same sequence numbers, which is expected for elements
            // produced inside a loop.
            foreach (var tenant in Tenants)
            {
                builder.OpenElement(71, "option");
                builder.AddAttribute(72, "value", tenant.Id);
                builder.AddAttribute(73, Scope);
                builder.AddContent(74, tenant.Label);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        else if (Model.Level != "SDT_DEFAULT")
        {
            builder.OpenElement(75, "label");
            builder.AddAttribute(76, Scope);
            builder.AddContent(77, Text("Entity"));
            builder.OpenElement(79, "input");
            builder.AddAttribute(80, "class", "form-control");
            builder.AddAttribute(81, "disabled", isExisting);
            builder.AddAttribute(82, "value", BindConverter.FormatValue(Model.EntityId));
            builder.AddAttribute(83, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.EntityId = value, Model.EntityId));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(84, Scope);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        if (Model.Level == "SDT_DEFAULT")
        {
            builder.OpenElement(85, "p");
            builder.AddAttribute(86, "class", "alert alert-warning");
            builder.AddAttribute(87, Scope);
            builder.AddContent(88, Text("Code-owned defaults may be restored during initialisation. Prefer an override."));
            builder.CloseElement();
        }

        // The mode switch is offered only for translation settings; its label names the view that
        // a click switches to.
        if (IsTranslation)
        {
            builder.OpenElement(89, "button");
            builder.AddAttribute(90, "type", "button");
            builder.AddAttribute(91, "class", "btn btn-light btn-sm mb-2");
            builder.AddAttribute(92, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleMode));
            builder.AddAttribute(93, Scope);
            builder.AddContent(94, Text(_raw ? "Translation table" : "Advanced JSON"));
            builder.CloseElement();
        }

        if (IsTranslation && !_raw)
        {
            // Only the table is rendered in table mode; the captured reference lets Save and
            // ToggleMode read its JSON.
            builder.OpenComponent<TranslationEditor>(95);
            builder.AddComponentParameter(96, "Json", Model.Json);
            builder.AddComponentParameter(97, "Text", Text);
            builder.AddComponentReferenceCapture(98, value => _translations = (TranslationEditor)value);
            builder.CloseComponent();
        }
        else
        {
            // Raw JSON textarea, used for non-translation settings and for translation settings in
            // raw mode; changes are written to Model.Json on change.
            builder.OpenElement(99, "label");
            builder.AddAttribute(100, "class", "d-block");
            builder.AddAttribute(101, Scope);
            builder.AddContent(102, Text("JSON value"));
            builder.OpenElement(104, "textarea");
            builder.AddAttribute(105, "class", "form-control font-monospace");
            builder.AddAttribute(106, "rows", "12");
            builder.AddAttribute(107, "value", BindConverter.FormatValue(Model.Json));
            builder.AddAttribute(108, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Json = value, Model.Json));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(109, Scope);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "class", "setting-value-editor-actions d-flex gap-2 mt-3");
        builder.AddAttribute(112, Scope);
        builder.OpenElement(113, "button");
        builder.AddAttribute(114, "type", "button");
        builder.AddAttribute(115, "class", "btn btn-primary");
        builder.AddAttribute(116, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
        builder.AddAttribute(117, Scope);
        builder.AddContent(118, Text("Save to database"));
        builder.CloseElement();
        builder.OpenElement(120, "button");
        builder.AddAttribute(121, "type", "button");
        builder.AddAttribute(122, "class", "btn btn-light");
        builder.AddAttribute(123, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelEdit));
        builder.AddAttribute(124, Scope);
        builder.AddContent(125, Text("Cancel"));
        builder.CloseElement();
        // Delete is offered only for stored rows, and it first opens a confirmation instead of
        // deleting at once.
        if (isExisting)
        {
            builder.OpenElement(126, "button");
            builder.AddAttribute(127, "type", "button");
            builder.AddAttribute(128, "class", "btn btn-danger ms-auto");
            builder.AddAttribute(129, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowDeleteConfirmation));
            builder.AddAttribute(130, Scope);
            builder.AddContent(131, Text("Delete stored value"));
            builder.CloseElement();
        }
        builder.CloseElement();

        // Confirm runs DeleteValue; the second button only hides the confirmation again.
        if (_confirmDelete)
        {
            builder.OpenElement(132, "div");
            builder.AddAttribute(133, "class", "alert alert-warning mt-3");
            builder.AddAttribute(134, Scope);
            builder.AddContent(135, Text("Delete this stored override?"));
            builder.OpenElement(137, "button");
            builder.AddAttribute(138, "class", "btn btn-danger btn-sm");
            builder.AddAttribute(139, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteValue));
            builder.AddAttribute(140, Scope);
            builder.AddContent(141, Text("Confirm delete"));
            builder.CloseElement();
            builder.OpenElement(143, "button");
            builder.AddAttribute(144, "class", "btn btn-light btn-sm");
            builder.AddAttribute(145, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HideDeleteConfirmation));
            builder.AddAttribute(146, Scope);
            builder.AddContent(147, Text("Cancel"));
            builder.CloseElement();
            builder.CloseElement();
        }

        // Closes the fieldset first, then the outer dialog container.
        builder.CloseElement();
        builder.CloseElement();
    }
}
