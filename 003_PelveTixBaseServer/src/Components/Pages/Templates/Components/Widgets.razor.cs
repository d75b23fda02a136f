/*
 * Blazor page at the widgets route that, once its first render is done, uses JavaScript interop to
 * scroll the chat container to its bottom and then calls two global script functions in sequence.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Components;

[Route("/blazor/templates/widgets")]
public partial class Widgets : ComponentBase
{
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once per component instance, so later re-renders never scroll the chat again or
        // re-invoke the theme scripts.
        if (firstRender)
        {
            // Setting scrollTop to scrollHeight pins the view to the newest content, through the
            // SimpleBar instance's scroll element when one is attached, or else through its
            // content wrapper.
            await JsRuntime.InvokeVoidAsync("eval", @"
                (function () {
                    const container = document.querySelector('#chat-container');
                    if (container && container.SimpleBar) {
                        container.SimpleBar.getScrollElement().scrollTop = container.SimpleBar.getScrollElement().scrollHeight;
                    } else {
                        const scrollElement = container.querySelector('.simplebar-content-wrapper');
                        if (scrollElement) {
                            scrollElement.scrollTop = scrollElement.scrollHeight;
                        }
                    }
                })();
            ");

            // Each call is awaited, so loadApps starts only after loadConfig has returned.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
            
        }
    }

}
