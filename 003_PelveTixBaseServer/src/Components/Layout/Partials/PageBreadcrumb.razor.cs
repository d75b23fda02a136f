/*
 * Code-behind for a breadcrumb partial, taking a required Title and SubTitle from its parent and
 * injecting the JS runtime.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Layout.Partials;

public partial class PageBreadcrumb : ComponentBase
{
    [Parameter]
    public required string Title { get; set; }
    [Parameter]
    public required string SubTitle { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = null!;
}
