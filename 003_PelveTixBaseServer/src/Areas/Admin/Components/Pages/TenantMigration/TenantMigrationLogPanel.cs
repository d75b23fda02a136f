/*
 * Renders a log section that lists tenant-migration log entries, each with its local time, an
 * optional entity name and a message, styled by whether the entry is an error. The Items parameter
 * drives the whole layout. When it is null or empty, the list is replaced by placeholder text and
 * the Clear log button is disabled. The button only forwards its click to the parent's Clear
 * callback. The panel never modifies Items itself, so emptying the list is up to the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration;

public class TenantMigrationLogPanel : ComponentBase
{
    /// <summary>
    /// Defaults to an empty array so the panel renders before a parent sets it. A parent may still
    /// pass null, which the null-conditional checks below treat the same as empty.
    /// </summary>
    [Parameter]
    public IReadOnlyList<SharedLogItem> Items { get; set; } = Array.Empty<SharedLogItem>();

    /// <summary>
    /// Raised by the Clear log button; the panel holds no log state of its own to clear.
    /// </summary>
    [Parameter]
    public EventCallback<MouseEventArgs> Clear { get; set; }

    /// <summary>
    /// Only IsError decides the style, so every entry that is not an error gets the success class.
    /// </summary>
    private static string GetLogItemClass(SharedLogItem item)
    {
        return item.IsError
            ? "tenant-migration-log-item tenant-migration-log-item-error"
            : "tenant-migration-log-item tenant-migration-log-item-success";
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "section");
        __builder.AddAttribute(1, "class", "vp-admin-surface tenant-migration-log-surface");
        __builder.AddAttribute(2, "b-dgq5uns14e");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", "vp-admin-section-head tenant-migration-log-header");
        __builder.AddAttribute(5, "b-dgq5uns14e");
        __builder.AddMarkupContent(6, "<div b-dgq5uns14e><div class=\"vp-admin-section-title\" b-dgq5uns14e>Log</div>\r\n            <div class=\"vp-admin-section-description\" b-dgq5uns14e>Review actions, warnings and errors recorded during tenant migration operations.</div></div>\r\n\r\n        ");
        __builder.OpenComponent<VPButton>(7);
        __builder.AddComponentParameter(8, "Icon", "trash");
        __builder.AddComponentParameter(9, "Text", "Clear log");
        __builder.AddComponentParameter(10, "Class", "btn-light btn-sm");
        __builder.AddComponentParameter(11, "Click", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<EventCallback<MouseEventArgs>>(EventCallback.Factory.Create<global::Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Clear)));
        // Disabled is the negation of Items?.Any() == true, so a null list and an empty list both
        // disable the button.
        __builder.AddComponentParameter(12, "Disabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Items?.Any() != true));
        __builder.CloseComponent();
        __builder.CloseElement();
        if (Items?.Any() == true)
        {
            __builder.OpenElement(13, "ul");
            __builder.AddAttribute(14, "class", "tenant-migration-log-list");
            __builder.AddAttribute(15, "b-dgq5uns14e");
            foreach (var logItem in Items)
            {
                __builder.OpenElement(16, "li");
                __builder.AddAttribute(17, "class", GetLogItemClass(logItem));
                __builder.AddAttribute(18, "b-dgq5uns14e");
                __builder.OpenElement(19, "span");
                __builder.AddAttribute(20, "class", "tenant-migration-log-time");
                __builder.AddAttribute(21, "b-dgq5uns14e");
                // DateTimeUtc is converted to the local time zone of the process running the
                // component and shown as 24-hour HH:mm:ss with no date, so entries from different
                // days show only their time of day.
                __builder.AddContent(22, logItem.DateTimeUtc.ToLocalTime().ToString("HH:mm:ss"));
                __builder.CloseElement();
                // An entity name that is only whitespace is treated like a missing one and gets no
                // entity span.
                if (!string.IsNullOrWhiteSpace(logItem.EntityName))
                {
                    __builder.OpenElement(23, "span");
                    __builder.AddAttribute(24, "class", "tenant-migration-log-entity");
                    __builder.AddAttribute(25, "b-dgq5uns14e");
                    __builder.AddContent(26, logItem.EntityName);
                    __builder.CloseElement();
                }
                __builder.OpenElement(27, "span");
                __builder.AddAttribute(28, "b-dgq5uns14e");
                __builder.AddContent(29, logItem.Message);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
        else
        {
            // Shown whenever Items is null or empty, which is the same condition that disables the
            // Clear log button.
            __builder.AddMarkupContent(30, "<div class=\"tenant-migration-log-empty\" b-dgq5uns14e>\r\n            No tenant migration actions have been run in this view yet.\r\n        </div>");
        }
        __builder.CloseElement();
    }
}
