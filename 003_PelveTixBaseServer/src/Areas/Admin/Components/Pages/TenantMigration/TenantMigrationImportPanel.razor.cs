/*
 * Renders the admin panel for importing tenant migration data. It has three parts: an actions card
 * with Import and Paste buttons, a card for picking or deleting a saved export, and a JSON editor
 * with a validity badge and a Format button. The panel holds no state of its own. Every value
 * arrives as a parameter, and every user action is raised through an EventCallback, so the parent
 * does the import, paste, delete and clear and passes the new values back. Edits to the JSON and
 * the dropdown selection flow up through ImportJsonChanged and SelectedSavedDataIdChanged in the
 * usual two-way binding pattern.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models.TenantMigration;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration
{
    public class TenantMigrationImportPanel : ComponentBase
    {
        /// <summary>
        /// Bare attribute name written onto every element and into every static markup string here,
        /// so styles keyed on this text reach all of them. It has to stay identical in both places.
        /// </summary>
        private const string Scope = "b-s2pcq4236l";

        /// <summary>
        /// Current import text. The panel reads it but never assigns it: FormatJson and the editor
        /// only report a new value through ImportJsonChanged, so it changes only when the parent
        /// passes it back.
        /// </summary>
        [Parameter] public string ImportJson { get; set; }
        [Parameter] public EventCallback<string> ImportJsonChanged { get; set; }
        [Parameter] public string SelectedSavedDataId { get; set; }
        [Parameter] public EventCallback<string> SelectedSavedDataIdChanged { get; set; }
        /// <summary>
        /// Shown as tenant, update time and entity filter under the dropdown whenever it is
        /// non-null. It is read independently of SelectedSavedDataId, so whether the two match is
        /// up to the parent.
        /// </summary>
        [Parameter] public TenantMigrationSaveDataGetModel SelectedSavedData { get; set; }
        [Parameter] public bool IsImporting { get; set; }
        [Parameter] public bool IsDeletingSavedData { get; set; }
        [Parameter] public bool IsPasting { get; set; }
        /// <summary>
        /// The four action callbacks are forwarded unchanged to the buttons; the panel itself
        /// performs none of the actions.
        /// </summary>
        [Parameter] public EventCallback<MouseEventArgs> Import { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> Paste { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> DeleteSavedData { get; set; }
        [Parameter] public EventCallback<MouseEventArgs> ClearImport { get; set; }
        /// <summary>
        /// Defaults to an empty list so the Any() checks in SavedDataPlaceholder and
        /// BuildRenderTree have something to enumerate when the parent never sets it.
        /// </summary>
        [Parameter] public IReadOnlyList<TenantMigrationSaveDataGetModel> SavedDatas { get; set; } = Array.Empty<TenantMigrationSaveDataGetModel>();

        private string SavedDataPlaceholder => SavedDatas.Any() ? "Load existing data" : "No saved data";

        private static string GetEntityCheckboxName(string entityName) => "entity-" + entityName;

        /// <summary>
        /// Pretty-prints the import text by parsing it and re-serializing the root element with
        /// indentation, then hands the result to ImportJsonChanged. For example, {"a":1} comes back
        /// as three lines with the property indented by two spaces. Blank or unparseable text
        /// changes nothing and raises no callback; the badge driven by IsInvalidJson is what tells
        /// the user.
        /// </summary>
        private Task FormatJson()
        {
            if (string.IsNullOrWhiteSpace(ImportJson))
            {
                return Task.CompletedTask;
            }

            try
            {
                // The document is disposed when the try block ends, after Serialize has already
                // written the root element into the string.
                using var document = JsonDocument.Parse(ImportJson);
                var formatted = JsonSerializer.Serialize(document.RootElement, new JsonSerializerOptions { WriteIndented = true });
                return ImportJsonChanged.InvokeAsync(formatted);
            }
            catch
            {
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// True only for non-blank text that fails to parse. Empty or whitespace text counts as
        /// valid, so a cleared editor shows no error. It re-parses the whole text on every read,
        /// and BuildRenderTree reads it twice per render.
        /// </summary>
        private bool IsInvalidJson
        {
            get
            {
                if (string.IsNullOrWhiteSpace(ImportJson))
                {
                    return false;
                }

                try
                {
                    using var document = JsonDocument.Parse(ImportJson);
                    return false;
                }
                catch
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Sequence numbers are fixed literals tied to each call site, including inside the
        /// conditional blocks, so the renderer can match frames between renders. They must stay
        /// constant and must not be reused when elements are added.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Computed once here and used to disable the dropdown; SavedDataPlaceholder runs its
            // own Any() check.
            var hasSavedData = SavedDatas.Any();

            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "d-flex flex-column gap-3");
            builder.AddAttribute(2, Scope);

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row g-3");
            builder.AddAttribute(5, Scope);

            // Actions card
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-12 col-lg-6");
            builder.AddAttribute(8, Scope);
            builder.OpenElement(9, "section");
            builder.AddAttribute(10, "class", "vp-admin-surface p-3 h-100");
            builder.AddAttribute(11, Scope);
            // Static markup is inserted as raw HTML, so only constant text and Scope go into these
            // strings; data values go through AddContent instead.
            builder.AddMarkupContent(12,
                "<div class=\"vp-admin-section-head mb-3\" " + Scope + "><div " + Scope + ">" +
                "<div class=\"vp-admin-section-title\" " + Scope + ">Actions</div>" +
                "<div class=\"vp-admin-section-description\" " + Scope + ">Import data from clipboard or execute the import from the loaded JSON.</div>" +
                "</div></div>");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "d-flex flex-wrap align-items-center gap-2");
            builder.AddAttribute(15, Scope);

            builder.OpenComponent<VPButton>(16);
            builder.AddComponentParameter(17, "Icon", "arrow-down");
            builder.AddComponentParameter(18, "Text", "Import");
            builder.AddComponentParameter(19, "Class", "btn-primary btn-sm");
            builder.AddComponentParameter(20, "Click", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<MouseEventArgs>(this, Import)));
            builder.AddComponentParameter(21, "IsBusy", RuntimeHelpers.TypeCheck(IsImporting));
            builder.CloseComponent();

            builder.AddMarkupContent(22, " ");

            builder.OpenComponent<VPButton>(23);
            builder.AddComponentParameter(24, "Icon", "clipboard");
            builder.AddComponentParameter(25, "Text", "Paste text");
            builder.AddComponentParameter(26, "Class", "btn-light btn-sm");
            builder.AddComponentParameter(27, "Click", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<MouseEventArgs>(this, Paste)));
            builder.AddComponentParameter(28, "IsBusy", RuntimeHelpers.TypeCheck(IsPasting));
            builder.CloseComponent();

            // Closes the button row, the card section and the column div, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Saved data card
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-12 col-lg-6");
            builder.AddAttribute(32, Scope);
            builder.OpenElement(33, "section");
            builder.AddAttribute(34, "class", "vp-admin-surface p-3 h-100");
            builder.AddAttribute(35, Scope);
            builder.AddMarkupContent(36,
                "<div class=\"vp-admin-section-head mb-3\" " + Scope + "><div " + Scope + ">" +
                "<div class=\"vp-admin-section-title\" " + Scope + ">Load import data</div>" +
                "<div class=\"vp-admin-section-description\" " + Scope + ">Pick a saved export to review or delete before importing.</div>" +
                "</div></div>");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "tenant-migration-import-load-row");
            builder.AddAttribute(39, Scope);

            // The dropdown lists SavedDatas by their Name property and binds the Id of the chosen
            // entry. The selection is raised through SelectedSavedDataIdChanged rather than stored
            // here, and the control is disabled when the list is empty.
            builder.OpenComponent<VPDropdown<string>>(40);
            builder.AddComponentParameter(41, "Name", "SavedDataId");
            builder.AddComponentParameter(42, "DataItems", RuntimeHelpers.TypeCheck<IEnumerable>(SavedDatas));
            builder.AddComponentParameter(43, "TextProperty", "Name");
            builder.AddComponentParameter(44, "ValueProperty", "Id");
            builder.AddComponentParameter(45, "Value", RuntimeHelpers.TypeCheck(SelectedSavedDataId));
            builder.AddComponentParameter(46, "ValueChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<string>(this, SelectedSavedDataIdChanged)));
            builder.AddComponentParameter(47, "Placeholder", RuntimeHelpers.TypeCheck(SavedDataPlaceholder));
            builder.AddComponentParameter(48, "Disabled", RuntimeHelpers.TypeCheck(!hasSavedData));
            builder.CloseComponent();

            builder.AddMarkupContent(49, " ");

            builder.OpenComponent<VPButton>(50);
            builder.AddComponentParameter(51, "Icon", "trash");
            builder.AddComponentParameter(52, "Text", "Delete");
            builder.AddComponentParameter(53, "Class", "btn-danger");
            builder.AddComponentParameter(54, "Click", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<MouseEventArgs>(this, DeleteSavedData)));
            builder.AddComponentParameter(55, "IsBusy", RuntimeHelpers.TypeCheck(IsDeletingSavedData));
            // Delete needs a selected id. Clear below stays enabled while either the JSON or the
            // selection is non-blank: blank JSON with id "7" still enables it, and only both blank
            // disables it.
            builder.AddComponentParameter(56, "Disabled", RuntimeHelpers.TypeCheck(string.IsNullOrWhiteSpace(SelectedSavedDataId)));
            builder.CloseComponent();

            builder.AddMarkupContent(57, " ");

            builder.OpenComponent<VPButton>(58);
            builder.AddComponentParameter(59, "Icon", "x");
            builder.AddComponentParameter(60, "Text", "Clear");
            builder.AddComponentParameter(61, "Class", "btn-light");
            builder.AddComponentParameter(62, "Click", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<MouseEventArgs>(this, ClearImport)));
            builder.AddComponentParameter(63, "Disabled", RuntimeHelpers.TypeCheck(string.IsNullOrWhiteSpace(ImportJson) && string.IsNullOrWhiteSpace(SelectedSavedDataId)));
            builder.CloseComponent();

            builder.CloseElement();

            // The contents of this block use sequence numbers distinct from the rest, so the
            // renderer can tell when the block appears or disappears.
            if (SelectedSavedData != null)
            {
                builder.OpenElement(64, "div");
                builder.AddAttribute(65, "class", "tenant-migration-import-meta text-muted small");
                builder.AddAttribute(66, Scope);

                builder.OpenElement(67, "span");
                builder.AddAttribute(68, Scope);
                builder.AddMarkupContent(69, "<strong " + Scope + ">Tenant:</strong> ");
                // AddContent writes the values as text, so tenant ids and the filter JSON are
                // HTML-encoded rather than treated as markup.
                builder.AddContent(70, SelectedSavedData.SourceTenantId);
                builder.CloseElement();

                builder.AddMarkupContent(71, " ");

                builder.OpenElement(72, "span");
                builder.AddAttribute(73, Scope);
                builder.AddMarkupContent(74, "<strong " + Scope + ">Updated:</strong> ");
                // The UTC timestamp is formatted as is, with no conversion to local time.
                builder.AddContent(75, SelectedSavedData.ModifiedDateUtc.ToString("yyyy-MM-dd HH:mm"));
                builder.CloseElement();

                // The Entities line appears only when a filter was saved, and the raw filter JSON
                // is shown without parsing.
                if (!string.IsNullOrWhiteSpace(SelectedSavedData.FilterJson))
                {
                    builder.OpenElement(76, "span");
                    builder.AddAttribute(77, Scope);
                    builder.AddMarkupContent(78, "<strong " + Scope + ">Entities:</strong> ");
                    builder.AddContent(79, SelectedSavedData.FilterJson);
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            // Closes the card section, its column div and the shared row div opened at the top.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // JSON editor card
            builder.OpenElement(81, "section");
            builder.AddAttribute(82, "class", "vp-admin-surface p-3 d-flex flex-column gap-3");
            builder.AddAttribute(83, Scope);

            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "vp-admin-section-head justify-content-between align-items-center flex-wrap gap-3");
            builder.AddAttribute(86, Scope);
            builder.AddMarkupContent(87,
                "<div " + Scope + ">" +
                "<div class=\"vp-admin-section-title\" " + Scope + ">Import JSON</div>" +
                "<div class=\"vp-admin-section-description\" " + Scope + ">Paste a payload or format the current text before importing.</div>" +
                "</div>");

            builder.OpenElement(88, "div");
            builder.AddAttribute(89, "class", "d-flex align-items-center flex-wrap gap-2");
            builder.AddAttribute(90, Scope);

            // The error badge sits before the Format button in the same flex row and appears only
            // for non-blank text that fails to parse.
            if (IsInvalidJson)
            {
                builder.AddMarkupContent(91, "<span class=\"tenant-migration-status tenant-migration-status-error\" " + Scope + ">Invalid JSON format</span>");
            }

            builder.OpenElement(92, "button");
            builder.AddAttribute(93, "type", "button");
            builder.AddAttribute(94, "class", "btn btn-link btn-sm p-0");
            // FormatJson is wrapped in an EventCallback with this component as receiver, so the
            // component re-renders after the returned task completes.
            builder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FormatJson));
            // A false value omits the disabled attribute entirely, so the button is enabled for
            // any non-blank text, including invalid JSON.
            builder.AddAttribute(96, "disabled", string.IsNullOrWhiteSpace(ImportJson));
            builder.AddAttribute(97, Scope);
            builder.AddContent(98, "Format JSON");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // The editor gets the same text and the same change callback as the panel, so typing
            // there updates the parent directly, and IsInvalid mirrors the badge above.
            builder.OpenComponent<TenantMigrationJsonEditor>(100);
            builder.AddComponentParameter(101, "Value", RuntimeHelpers.TypeCheck(ImportJson));
            builder.AddComponentParameter(102, "ValueChanged", RuntimeHelpers.TypeCheck(EventCallback.Factory.Create<string>(this, ImportJsonChanged)));
            builder.AddComponentParameter(103, "IsInvalid", RuntimeHelpers.TypeCheck(IsInvalidJson));
            builder.AddComponentParameter(104, "AriaLabel", "Import JSON");
            builder.CloseComponent();

            // Closes the editor card and then the outer section opened first.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
