/*
 * Renders the tenant-migration export panel as a stateless view. Everything it shows arrives as a
 * parameter: the entity list, the selection set, the JSON payload, the file and save names, and
 * the busy flags. Every user action goes back to the parent through event callbacks. The parent
 * owns the selection: checkbox toggles, Select all and Clear each raise EntitySelectionChanged
 * once per entity that needs to change, and the panel shows the new state only after the parent
 * updates SelectedEntityNames and re-renders it. Non-blank ExportJson turns on the copy, file and
 * database controls, so Export normally runs before Copy, Save to file or Save to db.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models.TenantMigration;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration;

public class TenantMigrationExportPanel : ComponentBase
{
    /// <summary>
    /// Added as a valueless attribute to every element this component opens, and also written
    /// literally inside the static markup strings, so a change here must also be made in every
    /// markup literal.
    /// </summary>
    private const string ScopeId = "b-lrrlbsqeil";

    [Parameter]
    public IReadOnlyList<TenantMigrationEntityInfo> AvailableEntities { get; set; } = [];

    [Parameter]
    public IReadOnlyList<TenantMigrationSaveDataGetModel> SavedDatas { get; set; } = [];

    /// <summary>
    /// Only read by this component, which never adds or removes names; its Count is shown in the
    /// entities header.
    /// </summary>
    [Parameter]
    public HashSet<string> SelectedEntityNames { get; set; } = new();

    /// <summary>
    /// Payload shown in the read-only editor; when it is null, empty or whitespace, the copy, file
    /// and database controls are disabled.
    /// </summary>
    [Parameter]
    public string? ExportJson { get; set; }

    [Parameter]
    public string? FileName { get; set; }

    /// <summary>
    /// Paired with FileName for two-way binding: the panel keeps no copy of the typed text, so the
    /// box shows a new value only after the parent stores it and passes it back.
    /// </summary>
    [Parameter]
    public EventCallback<string> FileNameChanged { get; set; }

    [Parameter]
    public string? SaveName { get; set; }

    [Parameter]
    public EventCallback<string> SaveNameChanged { get; set; }

    [Parameter]
    public bool IsExporting { get; set; }

    [Parameter]
    public bool IsSaving { get; set; }

    /// <summary>
    /// Raised once per entity whose checked state should change; the parent is expected to update
    /// SelectedEntityNames in response.
    /// </summary>
    [Parameter]
    public EventCallback<TenantMigrationEntitySelection> EntitySelectionChanged { get; set; }

    [Parameter]
    public EventCallback<MouseEventArgs> Export { get; set; }

    [Parameter]
    public EventCallback<MouseEventArgs> Copy { get; set; }

    [Parameter]
    public EventCallback<MouseEventArgs> Download { get; set; }

    [Parameter]
    public EventCallback<MouseEventArgs> Save { get; set; }

    /// <summary>
    /// The null-conditional makes a null set count as "nothing selected"; Contains uses whatever
    /// comparer the passed-in set was built with.
    /// </summary>
    private bool IsSelected(string entityName)
    {
        return SelectedEntityNames?.Contains(entityName) == true;
    }

    /// <summary>
    /// Gives each checkbox a distinct name, for example entity "Orders" becomes "entity-Orders".
    /// </summary>
    private static string GetEntityCheckboxName(string entityName)
    {
        return $"entity-{entityName}";
    }

    /// <summary>
    /// Forwards a single checkbox change to the parent without touching SelectedEntityNames itself.
    /// </summary>
    private Task ToggleEntity(string entityName, bool isSelected)
    {
        return EntitySelectionChanged.InvokeAsync(new TenantMigrationEntitySelection
        {
            EntityName = entityName,
            IsSelected = isSelected
        });
    }

    /// <summary>
    /// Awaits each callback before checking the next entity, so the parent can update the set
    /// between calls. For example, with entities A, B and C where only B is selected, two events go
    /// out: A true, then C true. An empty list raises nothing.
    /// </summary>
    private async Task SelectAll()
    {
        foreach (var entity in AvailableEntities)
        {
            if (!IsSelected(entity.Name))
            {
                await EntitySelectionChanged.InvokeAsync(new TenantMigrationEntitySelection
                {
                    EntityName = entity.Name,
                    IsSelected = true
                });
            }
        }
    }

    /// <summary>
    /// Mirror of SelectAll that only walks AvailableEntities, so a selected name missing from that
    /// list is not cleared here.
    /// </summary>
    private async Task ClearSelection()
    {
        foreach (var entity in AvailableEntities)
        {
            if (IsSelected(entity.Name))
            {
                await EntitySelectionChanged.InvokeAsync(new TenantMigrationEntitySelection
                {
                    EntityName = entity.Name,
                    IsSelected = false
                });
            }
        }
    }

    /// <summary>
    /// Sequence numbers are fixed literals that the renderer uses to diff between renders, so they
    /// must stay constant and in increasing source order. Every Open call must be matched by a
    /// Close in the same nesting order.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Computed once per render and reused for every control that needs an export payload.
        var hasExport = !string.IsNullOrWhiteSpace(ExportJson);

        builder.OpenElement(0, "section");
        builder.AddAttribute(1, "class", "d-flex flex-column gap-3");
        builder.AddAttribute(2, ScopeId);

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "row g-3");
        builder.AddAttribute(5, ScopeId);

        // Actions
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12 col-lg-6");
        builder.AddAttribute(8, ScopeId);
        builder.OpenElement(9, "section");
        builder.AddAttribute(10, "class", "vp-admin-surface p-3 h-100");
        builder.AddAttribute(11, ScopeId);
        builder.AddMarkupContent(12,
            "<div class=\"vp-admin-section-head mb-3\" b-lrrlbsqeil><div b-lrrlbsqeil>" +
            "<div class=\"vp-admin-section-title\" b-lrrlbsqeil>Actions</div>\r\n                    " +
            "<div class=\"vp-admin-section-description\" b-lrrlbsqeil>Export the selected entities or copy the current export payload.</div>" +
            "</div></div>\r\n\r\n            ");
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "d-flex flex-wrap align-items-end gap-2");
        builder.AddAttribute(15, ScopeId);

        builder.OpenComponent<VPButton>(16);
        builder.AddComponentParameter(17, "Icon", "arrow-up");
        builder.AddComponentParameter(18, "Text", "Export");
        builder.AddComponentParameter(19, "Class", "btn-primary btn-sm");
        // Export is never disabled here; only IsExporting changes its state, so it can be pressed
        // before any payload exists.
        builder.AddComponentParameter(20, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Export));
        builder.AddComponentParameter(21, "IsBusy", IsExporting);
        builder.CloseComponent();

        builder.AddMarkupContent(22, "\r\n\r\n                ");

        builder.OpenComponent<VPButton>(23);
        builder.AddComponentParameter(24, "Icon", "copy");
        builder.AddComponentParameter(25, "Text", "Copy");
        builder.AddComponentParameter(26, "Class", "btn-light btn-sm");
        builder.AddComponentParameter(27, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Copy));
        // Copy has no busy state; it is simply unavailable until a payload exists.
        builder.AddComponentParameter(28, "Disabled", !hasExport);
        builder.CloseComponent();

        // Closes, in order, the button row, the Actions section and its column div.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(29, "\r\n\r\n        ");

        // File and database
        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "col-12 col-lg-6");
        builder.AddAttribute(32, ScopeId);
        builder.OpenElement(33, "section");
        builder.AddAttribute(34, "class", "vp-admin-surface p-3 h-100");
        builder.AddAttribute(35, ScopeId);
        builder.AddMarkupContent(36,
            "<div class=\"vp-admin-section-head mb-3\" b-lrrlbsqeil><div b-lrrlbsqeil>" +
            "<div class=\"vp-admin-section-title\" b-lrrlbsqeil>File and database</div>\r\n                    " +
            "<div class=\"vp-admin-section-description\" b-lrrlbsqeil>Save the export locally or register it in the database.</div>" +
            "</div></div>\r\n\r\n            ");
        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "tenant-migration-save-actions");
        builder.AddAttribute(39, ScopeId);

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, ScopeId);
        builder.OpenComponent<VPLabel>(42);
        builder.AddComponentParameter(43, "Text", "File name");
        builder.AddComponentParameter(44, "Component", "FileName");
        builder.CloseComponent();
        builder.AddMarkupContent(45, "\r\n                    ");
        builder.OpenElement(46, "div");
        builder.AddAttribute(47, "class", "input-group");
        builder.AddAttribute(48, ScopeId);
        builder.OpenComponent<VPTextBox>(49);
        builder.AddComponentParameter(50, "Name", "FileName");
        builder.AddComponentParameter(51, "Value", FileName);
        builder.AddComponentParameter(52, "ValueChanged", EventCallback.Factory.Create<string>(this, FileNameChanged));
        // Supplies a field expression pointing at this component's own parameter, as bound input
        // components commonly expect alongside Value and ValueChanged.
        builder.AddComponentParameter(53, "ValueExpression", (Expression<Func<string?>>)(() => FileName));
        builder.AddComponentParameter(54, "Disabled", !hasExport);
        builder.AddComponentParameter(55, "Class", "tenant-migration-input");
        builder.CloseComponent();
        builder.AddMarkupContent(56, "\r\n                        ");
        builder.OpenComponent<VPButton>(57);
        builder.AddComponentParameter(58, "Icon", "download");
        builder.AddComponentParameter(59, "Text", "Save to file");
        builder.AddComponentParameter(60, "Class", "btn-success");
        builder.AddComponentParameter(61, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Download));
        builder.AddComponentParameter(62, "Disabled", !hasExport);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(63, "\r\n\r\n                ");

        builder.OpenElement(64, "div");
        builder.AddAttribute(65, ScopeId);
        builder.OpenComponent<VPLabel>(66);
        builder.AddComponentParameter(67, "Text", "Name");
        builder.AddComponentParameter(68, "Component", "SaveName");
        builder.CloseComponent();
        builder.AddMarkupContent(69, "\r\n                    ");
        builder.OpenElement(70, "div");
        builder.AddAttribute(71, "class", "input-group");
        builder.AddAttribute(72, ScopeId);
        builder.OpenComponent<VPTextBox>(73);
        builder.AddComponentParameter(74, "Name", "SaveName");
        builder.AddComponentParameter(75, "Value", SaveName);
        builder.AddComponentParameter(76, "ValueChanged", EventCallback.Factory.Create<string>(this, SaveNameChanged));
        builder.AddComponentParameter(77, "ValueExpression", (Expression<Func<string?>>)(() => SaveName));
        builder.AddComponentParameter(78, "Disabled", !hasExport);
        builder.AddComponentParameter(79, "Class", "tenant-migration-input");
        builder.CloseComponent();
        builder.AddMarkupContent(80, "\r\n                        ");
        builder.OpenComponent<VPButton>(81);
        builder.AddComponentParameter(82, "Icon", "database");
        builder.AddComponentParameter(83, "Text", "Save to db");
        builder.AddComponentParameter(84, "Class", "btn-primary");
        builder.AddComponentParameter(85, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Save));
        // Save to db takes both a busy flag and the no-payload gate, so it can show progress while
        // still being blocked without an export.
        builder.AddComponentParameter(86, "IsBusy", IsSaving);
        builder.AddComponentParameter(87, "Disabled", !hasExport);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // Closes the save-actions div, the File and database section, its column div and the row
        // div opened near the top.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(88, "\r\n\r\n    ");

        // Entities to include
        builder.OpenElement(89, "section");
        builder.AddAttribute(90, "class", "vp-admin-surface p-3 d-flex flex-column gap-3");
        builder.AddAttribute(91, ScopeId);
        builder.OpenElement(92, "div");
        builder.AddAttribute(93, "class", "vp-admin-section-head justify-content-between align-items-center flex-wrap gap-3");
        builder.AddAttribute(94, ScopeId);
        builder.AddMarkupContent(95,
            "<div b-lrrlbsqeil><div class=\"vp-admin-section-title\" b-lrrlbsqeil>Entities to include</div>\r\n                " +
            "<div class=\"vp-admin-section-description\" b-lrrlbsqeil>Select which entities should be part of the export payload.</div>" +
            "</div>\r\n\r\n            ");
        builder.OpenElement(96, "div");
        builder.AddAttribute(97, "class", "d-flex align-items-center flex-wrap gap-2");
        builder.AddAttribute(98, ScopeId);
        builder.OpenElement(99, "span");
        builder.AddAttribute(100, "class", "text-muted small");
        builder.AddAttribute(101, ScopeId);
        // Counts every name in the set, including names that may not appear in AvailableEntities.
        builder.AddContent(102, SelectedEntityNames.Count);
        builder.AddContent(103, " selected");
        builder.CloseElement();
        builder.AddMarkupContent(104, "\r\n                ");
        builder.OpenElement(105, "button");
        builder.AddAttribute(106, "type", "button");
        builder.AddAttribute(107, "class", "btn btn-link btn-sm p-0");
        builder.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SelectAll));
        builder.AddAttribute(109, ScopeId);
        builder.AddContent(110, "Select all");
        builder.CloseElement();
        builder.AddMarkupContent(111, "\r\n                ");
        builder.OpenElement(112, "button");
        builder.AddAttribute(113, "type", "button");
        builder.AddAttribute(114, "class", "btn btn-link btn-sm p-0");
        builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearSelection));
        builder.AddAttribute(116, ScopeId);
        builder.AddContent(117, "Clear");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(118, "\r\n\r\n        ");

        builder.OpenElement(119, "div");
        builder.AddAttribute(120, "class", "tenant-migration-entity-list");
        builder.AddAttribute(121, ScopeId);
        // Each iteration reuses sequence numbers 122–138 and sets no key, so rows are matched to
        // earlier renders by position; reordering the list re-binds existing rows rather than
        // moving them.
        foreach (var entity in AvailableEntities)
        {
            builder.OpenElement(122, "label");
            builder.AddAttribute(123, "class", "tenant-migration-entity-item");
            builder.AddAttribute(124, ScopeId);
            builder.OpenComponent<VPCheckbox>(125);
            builder.AddComponentParameter(126, "Name", GetEntityCheckboxName(entity.Name));
            builder.AddComponentParameter(127, "Value", IsSelected(entity.Name));
            // The lambda captures the current loop variable, which is a fresh variable each
            // iteration, so each checkbox reports its own entity name.
            builder.AddComponentParameter(128, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => ToggleEntity(entity.Name, value)));
            builder.CloseComponent();
            builder.AddMarkupContent(129, "\r\n                    ");
            builder.OpenElement(130, "span");
            builder.AddAttribute(131, "class", "tenant-migration-entity-name");
            builder.AddAttribute(132, ScopeId);
            builder.AddContent(133, entity.Name);
            builder.CloseElement();
            builder.AddMarkupContent(134, "\r\n                    ");
            builder.OpenElement(135, "span");
            builder.AddAttribute(136, "class", "badge bg-light text-dark tenant-migration-entity-count");
            builder.AddAttribute(137, ScopeId);
            // Shows the entity's Count as a badge next to its name.
            builder.AddContent(138, entity.Count);
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(139, "\r\n\r\n    ");

        // Export JSON
        builder.OpenElement(140, "section");
        builder.AddAttribute(141, "class", "vp-admin-surface p-3 d-flex flex-column gap-3");
        builder.AddAttribute(142, ScopeId);
        builder.OpenElement(143, "div");
        builder.AddAttribute(144, "class", "vp-admin-section-head justify-content-between align-items-center flex-wrap gap-3");
        builder.AddAttribute(145, ScopeId);
        builder.AddMarkupContent(146,
            "<div b-lrrlbsqeil><div class=\"vp-admin-section-title\" b-lrrlbsqeil>Export JSON</div>\r\n                " +
            "<div class=\"vp-admin-section-description\" b-lrrlbsqeil>Review the generated payload before copying, saving or downloading it.</div>" +
            "</div>");
        // The saved-exports count appears only when SavedDatas is non-null and has at least one
        // item.
        if (SavedDatas?.Any() == true)
        {
            builder.OpenElement(147, "span");
            builder.AddAttribute(148, "class", "text-muted small");
            builder.AddAttribute(149, ScopeId);
            builder.AddContent(150, SavedDatas.Count);
            builder.AddContent(151, " saved exports");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(152, "\r\n\r\n        ");

        // The editor is fixed read-only; the payload can only change through the parent's
        // ExportJson.
        builder.OpenComponent<TenantMigrationJsonEditor>(153);
        builder.AddComponentParameter(154, "Value", ExportJson);
        builder.AddComponentParameter(155, "IsReadOnly", true);
        builder.AddComponentParameter(156, "AriaLabel", "Export JSON");
        builder.CloseComponent();
        builder.CloseElement();

        // Closes the outermost section opened first in this method.
        builder.CloseElement();
    }
}
