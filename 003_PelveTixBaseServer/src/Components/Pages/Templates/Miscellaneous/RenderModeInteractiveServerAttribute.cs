/*
 * Gives every class it decorates interactive server rendering: its Mode always returns
 * RenderMode.InteractiveServer.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.Pages.Templates.Miscellaneous
{
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class RenderModeInteractiveServerAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
