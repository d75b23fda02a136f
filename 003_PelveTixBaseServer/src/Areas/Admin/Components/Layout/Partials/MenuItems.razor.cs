/*
 * Provides two menu components. MenuItems wraps each given item in a div with the caller's class.
 * MenuNavLink draws one item as a link with an icon, a label and optional raw Html, using a plain
 * anchor for external targets and the framework NavLink for in-app routes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Components.Layout.Partials;

public class MenuItems : ComponentBase
{
    /// <summary>
    /// The same class goes on every wrapper div.
    /// </summary>
    [Parameter] public string ItemClass { get; set; } = null!;
    [Parameter] public IEnumerable<MenuItem> Items { get; set; } = [];

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        foreach (var item in Items)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", ItemClass);
            __builder.AddAttribute(2, "b-pm8bxclbja");
            __builder.OpenComponent<MenuNavLink>(3);
            __builder.AddComponentParameter(4, "Item", item);
            __builder.CloseComponent();
            __builder.CloseElement();
        }
    }
}

public class MenuNavLink : ComponentBase
{
    /// <summary>
    /// Required: the render reads Item's Href, Target, Icon, Label and Html directly.
    /// </summary>
    [Parameter] public MenuItem Item { get; set; } = null!;

    /// <summary>
    /// An item counts as external when it has any non-blank Target, or an href starting with "http"
    /// in any case. So "/admin" with no target is internal, while "/admin" with target "_blank" is
    /// external.
    /// </summary>
    private bool IsExternal =>
        !string.IsNullOrWhiteSpace(Item.Target) ||
        Item.Href?.StartsWith("http", StringComparison.OrdinalIgnoreCase) == true;

    /// <summary>
    /// Same mapping as the main menu: "ti"-prefixed names keep the "ti" base class, others get
    /// "fa", and a blank name gives "ti ti-circle".
    /// </summary>
    private static string GetIcon(string icon)
    {
        return !string.IsNullOrWhiteSpace(icon) ?  icon.StartsWith("ti") ? "ti " + icon : "fa " + icon : "ti ti-circle";
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // External items become plain anchors that carry the item's target and get no active-link
        // styling. The return ends rendering here.
        if (IsExternal)
        {
            __builder.OpenElement(0, "a");
            __builder.AddAttribute(1, "href", Item.Href);
            __builder.AddAttribute(2, "class", "side-nav-link");
            __builder.AddAttribute(3, "target", Item.Target);
            __builder.OpenElement(4, "span");
            __builder.AddAttribute(5, "class", "menu-icon");
            __builder.OpenElement(6, "i");
            __builder.AddAttribute(7, "class", GetIcon(Item.Icon));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(8, "\r\n        ");
            __builder.OpenElement(9, "span");
            __builder.AddAttribute(10, "class", "menu-text");
            __builder.AddContent(11, Item.Label);
            __builder.CloseElement();
            if (!string.IsNullOrWhiteSpace(Item.Html))
            {
                // Html is inserted after the label as raw markup, without encoding.
                __builder.AddContent(12, (MarkupString)Item.Html);
            }
            __builder.CloseElement();
            return;
        }

        // Internal routes use NavLink, which adds the "active" class itself when the current URL
        // matches its href.
        __builder.OpenComponent<NavLink>(13);
        __builder.AddComponentParameter(14, "href", Item.Href);
        __builder.AddComponentParameter(15, "class", "side-nav-link");
        __builder.AddAttribute(16, "ChildContent", (RenderFragment)((__builder2) => {
            __builder2.OpenElement(17, "span");
            __builder2.AddAttribute(18, "class", "menu-icon");
            __builder2.OpenElement(19, "i");
            __builder2.AddAttribute(20, "class", GetIcon(Item.Icon));
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(21, "\r\n        ");
            __builder2.OpenElement(22, "span");
            __builder2.AddAttribute(23, "class", "menu-text");
            __builder2.AddContent(24, Item.Label);
            __builder2.CloseElement();
            if (!string.IsNullOrWhiteSpace(Item.Html))
            {
                __builder2.AddContent(25, (MarkupString)Item.Html);
            }
        }
        ));
        __builder.CloseComponent();
    }
}
