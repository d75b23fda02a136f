/*
 * Builds the side menu in code: a title item, then one list item wrapping a NavLink to the weather
 * page, with the link text passed as its child content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace PelveTix.Base.Server.Components.Layout.Partials;

public class MainMenu : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<li class=\"side-nav-title\" data-lang=\"menu-title\">Menu</li>\r\n\r\n");

        // Blazor diffing relies on each sequence number staying fixed for its call position, so a
        // new menu item needs new literal numbers.
        builder.OpenElement(1, "li");
        builder.AddAttribute(2, "class", "side-nav-item");

        builder.OpenComponent<NavLink>(3);
        builder.AddComponentParameter(4, "href", "/blazor/Weather");
        builder.AddComponentParameter(5, "class", "side-nav-link");
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(linkContent =>
        {
            linkContent.AddMarkupContent(7, "<span class=\"menu-text\" data-lang=\"pages-weather\">Weather</span>");
        }));
        builder.CloseComponent();

        // Closes the li opened above; every Open must have a matching Close.
        builder.CloseElement();
    }
}
