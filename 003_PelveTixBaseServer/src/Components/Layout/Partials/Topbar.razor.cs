/*
 * Renders the application's top bar as an interactive server component: a header with logo links,
 * a sidebar toggle that calls into browser script, an optional button that switches between the
 * main and example-templates menus, and a large block of constant markup. Only the sidebar button
 * and the templates button are bound to .NET handlers. The rest of the bar is static HTML whose
 * dropdowns and toggles run in the browser through Bootstrap data attributes or page script. The
 * templates button's label reads shared MenuState. OnInitialized subscribes to that state's
 * OnChange event so that a menu switch made from anywhere re-renders this bar through InvokeAsync.
 * AppSettings decides on each render whether the templates button exists at all.
 */
#nullable enable
#nullable disable warnings

using System;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using PelveTix.Base.Core;
using PelveTix.Base.Server;
using PelveTix.Base.Server.Components;
using PelveTix.Base.Server.Components.Layout;
using PelveTix.Shared.Core;
using PelveTix.Shared.Server.Configuration;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Models.Blazor;

namespace PelveTix.Base.Server.Components.Layout.Partials
{
    /// <summary>
    /// Runs the component interactively over a server connection, so the onclick callbacks below
    /// execute as .NET code on the server; under static server rendering alone, ToggleSidebar and
    /// ToggleTemplatesMenu would never be invoked.
    /// </summary>
    [Topbar.InteractiveServerRenderMode]
    public class Topbar : ComponentBase
    {
        /// <summary>
        /// Filled by the DI container when the component is created, before OnInitialized; a
        /// missing registration makes creation fail. Only BlazorSettings.EnableExampleTemplates is
        /// read, and it is read afresh on every render rather than cached.
        /// </summary>
        [Inject]
        AppSettings AppSettings { get; set; }
        /// <summary>
        /// Shared menu state: the component reads CurrentMenu for the button label, calls
        /// ToggleMenu on click and listens to OnChange. Components that receive the same instance
        /// from DI see the same menu; how widely that instance is shared follows from its service
        /// registration.
        /// </summary>
        [Inject]
        MenuState MenuState { get; set; }
        /// <summary>
        /// Used only by ToggleSidebar to call a global browser function; in server mode that call
        /// crosses the connection to the browser, which is why it is awaited.
        /// </summary>
        [Inject]
        IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Builds the render tree by hand. Every OpenElement must be matched by a CloseElement in
        /// nesting order. Each sequence number is a fixed literal tied to its place in the code,
        /// because the diff matches frames across renders by these numbers. They must stay
        /// constant, unique and rising in code order, and must never be computed or reused.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Outer header, closed by the last CloseElement of this method; everything else is
            // nested inside it.
            __builder.OpenElement(0, "header");
            // Attribute frames must come directly after their OpenElement and before any child
            // content of that element, or the builder throws.
            __builder.AddAttribute(1, "class", "app-topbar");

            // Wrapper holding both the left-hand group and the right-hand markup block; closed by
            // the second-to-last CloseElement.
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "container-fluid topbar-menu");

            // Left-hand group with the logo, the sidebar button, the topnav button and the
            // optional templates button. It is closed only after the conditional block, so the
            // templates button stays inside this group.
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "d-flex align-items-center gap-2");
            // Logo links as one raw markup frame. The string is inserted without HTML encoding and
            // is not diffed element by element. Because the text never changes, re-renders leave
            // these DOM nodes untouched. Both logo variants, each with a large and a small image,
            // are always emitted; CSS classes on them decide which one shows.
            __builder.AddMarkupContent(6, "<div class=\"logo-topbar\"><a href=\"/blazor/\" class=\"logo-light\"><span class=\"logo-lg\"><img src=\"/base/inspinia-blazor/images//logo.png\" alt=\"logo\"></span>\r\n                    <span class=\"logo-sm\"><img src=\"/base/inspinia-blazor/images//logo-sm.png\" alt=\"small logo\"></span></a>\r\n\r\n                \r\n                <a href=\"/blazor/\" class=\"logo-dark\"><span class=\"logo-lg\"><img src=\"/base/inspinia-blazor/images//logo-black.png\" alt=\"dark logo\"></span>\r\n                    <span class=\"logo-sm\"><img src=\"/base/inspinia-blazor/images//logo-sm.png\" alt=\"small logo\"></span></a></div>\r\n\r\n            \r\n            ");

            // Bootstrap's d-none d-md-flex hides this wrapper below the md breakpoint, so the
            // sidebar button appears only on medium and wider screens.
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "topbar-item d-none d-md-flex");
            // Built with OpenElement instead of markup so that the onclick attribute can be
            // attached; markup frames can't carry .NET event handlers.
            __builder.OpenElement(9, "button");
            __builder.AddAttribute(10, "class", "sidenav-toggle-button btn btn-primary btn-icon");
            // The callback targets this component, so ComponentBase re-renders it once
            // ToggleSidebar's task completes. The JS call can fail, for example when toggleSidebar
            // isn't defined in the page. That failure surfaces as an unhandled event-handler
            // exception, which in interactive server mode ends the user's circuit.
            __builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ToggleSidebar));
            // The icon sits inside the button, so a click on the icon bubbles up and still reaches
            // the button's handler.
            __builder.AddMarkupContent(12, "<i class=\"ti ti-menu-4 fs-22\"></i>");
            // Closes the button first and then its wrapper div, matching the two OpenElement calls
            // in reverse order.
            __builder.CloseElement();
            __builder.CloseElement();

            // Whitespace-only text between sibling elements; it carries no content.
            __builder.AddMarkupContent(13, "\r\n\r\n            \r\n            ");

            // A second menu toggle with no .NET handler. Bootstrap's collapse plugin reads
            // data-bs-toggle and data-bs-target in the browser and toggles the element whose id is
            // topnav-menu-content. That element must exist in the rendered page for the click to
            // do anything.
            __builder.AddMarkupContent(14, "<button class=\"topnav-toggle-button px-2\" data-bs-toggle=\"collapse\" data-bs-target=\"#topnav-menu-content\"><i class=\"ti ti-menu-4 fs-22\"></i></button>");

            // Evaluated on every render, so the button appears or disappears when the flag changes
            // between renders. Sequence numbers 15 to 21 belong only to this block, and when it is
            // skipped the builder goes straight to 22. A null BlazorSettings throws
            // NullReferenceException here and aborts the render.
            if (AppSettings.BlazorSettings.EnableExampleTemplates)
            {
                // Same d-none d-md-flex wrapper as the sidebar button, so this button is hidden on
                // small screens too.
                __builder.OpenElement(15, "div");
                __builder.AddAttribute(16, "class", "topbar-item d-none d-md-flex");

                // Built with builder calls rather than markup because both its click handler and
                // its text depend on component state.
                __builder.OpenElement(17, "button");
                __builder.AddAttribute(18, "class", "topbar-link btn fw-medium btn-link");
                // An explicit type of button keeps it from submitting an enclosing form, since a
                // button without a type defaults to submit.
                __builder.AddAttribute(19, "type", "button");
                // Targeting this component means it re-renders after ToggleTemplatesMenu returns,
                // so the label below updates even without OnChange. If MenuState also raises
                // OnChange, HandleMenuChange queues one more render with the same output.
                __builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ToggleTemplatesMenu));
                // The label depends only on whether CurrentMenu equals MenuType.Main: Main gives
                // "Example Templates", and every other value gives "Main Menu". AddContent writes
                // it as an HTML-encoded text node.
                __builder.AddContent(21, MenuState.CurrentMenu == MenuType.Main ? "Example Templates" : "Main Menu");
                // Closes the button and then the wrapper opened at sequence 15. Both closes stay
                // inside the if, so the tree balances whether or not the block runs.
                __builder.CloseElement();
                __builder.CloseElement();
            }

            // Closes the left-hand group opened at sequence 4, after the optional block, so the
            // templates button is that group's last child.
            __builder.CloseElement(); 

            __builder.AddMarkupContent(22, " \r\n\r\n        ");

            // Right-hand controls as one constant markup string: language picker, message and
            // notification dropdowns, theme settings button, light/dark switch and user menu.
            // Nothing in it is bound to component state or .NET handlers. Its dropdowns and
            // offcanvas open through Bootstrap data-bs-* attributes, and several wrappers carry
            // display classes such as d-none. CSS therefore decides what shows, not this method.
            // Anything here that needs server data or a click handler has to be rebuilt with
            // builder calls.
            __builder.AddMarkupContent(23, @"<div class=""d-flex align-items-center gap-2 d-none""><div class=""topbar-item""><div class=""dropdown""><button class=""topbar-link fw-bold"" data-bs-toggle=""dropdown"" data-bs-offset=""0,21"" type=""button"" aria-haspopup=""false"" aria-expanded=""false""><img src=""/base/inspinia-blazor/images//flags/us.svg"" alt=""user-image"" class=""w-100 rounded me-2"" height=""18"" id=""selected-language-image"">
                        <span id=""selected-language-code""> EN </span></button>
                    <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item"" data-translator-lang=""en"" title=""English""><img src=""/base/inspinia-blazor/images//flags/us.svg"" alt=""English"" class=""me-1 rounded"" height=""18"" data-translator-image>
                            <span class=""align-middle"">English</span></a>
                        <a href=""javascript:void(0);"" class=""dropdown-item"" data-translator-lang=""de"" title=""German""><img src=""/base/inspinia-blazor/images//flags/de.svg"" alt=""German"" class=""me-1 rounded"" height=""18"" data-translator-image>
                            <span class=""align-middle"">Deutsch</span></a>
                        <a href=""javascript:void(0);"" class=""dropdown-item"" data-translator-lang=""it"" title=""Italian""><img src=""/base/inspinia-blazor/images//flags/it.svg"" alt=""Italian"" class=""me-1 rounded"" height=""18"" data-translator-image>
                            <span class=""align-middle"">Italiano</span></a>
                        <a href=""javascript:void(0);"" class=""dropdown-item"" data-translator-lang=""es"" title=""Spanish""><img src=""/base/inspinia-blazor/images//flags/es.svg"" alt=""Spanish"" class=""me-1 rounded"" height=""18"" data-translator-image>
                            <span class=""align-middle"">Español</span></a>
                        <a href=""javascript:void(0);"" class=""dropdown-item"" data-translator-lang=""ru"" title=""Russian""><img src=""/base/inspinia-blazor/images//flags/ru.svg"" alt=""Russian"" class=""me-1 rounded"" height=""18"" data-translator-image>
                            <span class=""align-middle"">Русский</span></a>
                        <a href=""javascript:void(0);"" class=""dropdown-item"" data-translator-lang=""hi"" title=""Hindi""><img src=""/base/inspinia-blazor/images//flags/in.svg"" alt=""Hindi"" class=""me-1 rounded"" height=""18"" data-translator-image>
                            <span class=""align-middle"">हिन्दी</span></a></div></div></div> 

            
            <div class=""topbar-item d-none""><div class=""dropdown""><button class=""topbar-link dropdown-toggle drop-arrow-none"" data-bs-toggle=""dropdown"" data-bs-offset=""0,22"" type=""button"" data-bs-auto-close=""outside"" aria-haspopup=""false"" aria-expanded=""false""><i data-lucide=""mails"" class=""fs-xxl""></i>
                        <span class=""badge text-bg-success badge-circle topbar-badge"">7</span></button>

                    <div class=""dropdown-menu p-0 dropdown-menu-end dropdown-menu-lg""><div class=""px-3 py-2 border-bottom""><div class=""row align-items-center""><div class=""col""><h6 class=""m-0 fs-md fw-semibold"">Messages</h6></div>
                                <div class=""col text-end""><a href=""#!"" class=""badge badge-soft-success badge-label py-1"">09 Notifications</a></div></div></div>

                        <div style=""max-height: 300px;"" data-simplebar><div class=""dropdown-item notification-item py-2 text-wrap active"" id=""message-1""><span class=""d-flex gap-3""><span class=""flex-shrink-0""><img src=""/base/inspinia-blazor/images//users/user-1.jpg"" class=""avatar-md rounded-circle"" alt=""User Avatar""></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Liam Carter</span> uploaded a new document to <span class=""fw-medium text-body"">Project Phoenix</span>
                                        <br>
                                        <span class=""fs-xs"">5 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#message-1""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""message-2""><span class=""d-flex gap-3""><span class=""flex-shrink-0""><img src=""/base/inspinia-blazor/images//users/user-2.jpg"" class=""avatar-md rounded-circle"" alt=""User Avatar""></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Ava Mitchell</span> commented on <span class=""fw-medium text-body"">Marketing Campaign Q3</span>
                                        <br>
                                        <span class=""fs-xs"">12 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#message-2""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""message-3""><span class=""d-flex gap-3""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title text-bg-info rounded-circle fs-22""><i data-lucide=""shield-user"" class=""fs-22 fill-white""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Noah Blake</span> updated the status of <span class=""fw-medium text-body"">Client Onboarding</span>
                                        <br>
                                        <span class=""fs-xs"">30 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#message-3""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""message-4""><span class=""d-flex gap-3""><span class=""flex-shrink-0""><img src=""/base/inspinia-blazor/images//users/user-4.jpg"" class=""avatar-md rounded-circle"" alt=""User Avatar""></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Sophia Taylor</span> sent an invoice for <span class=""fw-medium text-body"">Service Renewal</span>
                                        <br>
                                        <span class=""fs-xs"">1 hour ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#message-4""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""message-5""><span class=""d-flex gap-3""><span class=""flex-shrink-0""><img src=""/base/inspinia-blazor/images//users/user-5.jpg"" class=""avatar-md rounded-circle"" alt=""User Avatar""></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Ethan Moore</span> completed the task <span class=""fw-medium text-body"">UI Review</span>
                                        <br>
                                        <span class=""fs-xs"">2 hours ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#message-5""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""message-6""><span class=""d-flex gap-3""><span class=""flex-shrink-0""><img src=""/base/inspinia-blazor/images//users/user-6.jpg"" class=""avatar-md rounded-circle"" alt=""User Avatar""></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Olivia White</span> assigned you a task in <span class=""fw-medium text-body"">Sales Pipeline</span>
                                        <br>
                                        <span class=""fs-xs"">Yesterday</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#message-6""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div></div>

                        
                        <a href=""javascript:void(0);"" class=""dropdown-item text-center text-reset text-decoration-underline link-offset-2 fw-bold notify-item border-top border-light py-2"">
                            Read All Messages
                        </a></div></div></div> 

            
            <div class=""topbar-item d-none""><div class=""dropdown""><button class=""topbar-link dropdown-toggle drop-arrow-none"" data-bs-toggle=""dropdown"" data-bs-offset=""0,22"" type=""button"" data-bs-auto-close=""outside"" aria-haspopup=""false"" aria-expanded=""false""><i data-lucide=""bell"" class=""fs-xxl""></i>
                        <span class=""badge badge-square text-bg-warning topbar-badge"">14</span></button>

                    <div class=""dropdown-menu p-0 dropdown-menu-end dropdown-menu-lg""><div class=""px-3 py-2 border-bottom""><div class=""row align-items-center""><div class=""col""><h6 class=""m-0 fs-md fw-semibold"">Notifications</h6></div>
                                <div class=""col text-end""><a href=""#!"" class=""badge text-bg-light badge-label py-1"">14 Alerts</a></div></div></div>

                        <div style=""max-height: 300px;"" data-simplebar><div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-1""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-danger-subtle text-danger rounded fs-22""><i data-lucide=""server-crash"" class=""fs-xl fill-danger""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Critical alert: Server crash detected</span>
                                        <br>
                                        <span class=""fs-xs"">30 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-1""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-2""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-warning-subtle text-warning rounded fs-22""><i data-lucide=""alert-triangle"" class=""fs-xl fill-warning""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">High memory usage on Node A</span>
                                        <br>
                                        <span class=""fs-xs"">10 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-2""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-3""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-success-subtle text-success rounded fs-22""><i data-lucide=""check-circle"" class=""fs-xl fill-success""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Backup completed successfully</span>
                                        <br>
                                        <span class=""fs-xs"">1 hour ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-3""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-4""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-primary-subtle text-primary rounded fs-22""><i data-lucide=""user-plus"" class=""fs-xl fill-primary""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">New user registration: Sarah Miles</span>
                                        <br>
                                        <span class=""fs-xs"">Just now</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-4""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-5""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-danger-subtle text-danger rounded fs-22""><i data-lucide=""bug"" class=""fs-xl fill-danger""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Bug reported in payment module</span>
                                        <br>
                                        <span class=""fs-xs"">20 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-5""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-6""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-info-subtle text-info rounded fs-22""><i data-lucide=""message-circle"" class=""fs-xl fill-info""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">New comment on Task #142</span>
                                        <br>
                                        <span class=""fs-xs"">15 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-6""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-7""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-warning-subtle text-warning rounded fs-22""><i data-lucide=""battery-warning"" class=""fs-xl fill-warning""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Low battery on Device X</span>
                                        <br>
                                        <span class=""fs-xs"">45 minutes ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-7""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-8""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-success-subtle text-success rounded fs-22""><i data-lucide=""cloud-upload"" class=""fs-xl fill-success""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">File upload completed</span>
                                        <br>
                                        <span class=""fs-xs"">1 hour ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-8""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-9""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-primary-subtle text-primary rounded fs-22""><i data-lucide=""calendar"" class=""fs-xl fill-primary""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Team meeting scheduled at 3 PM</span>
                                        <br>
                                        <span class=""fs-xs"">2 hours ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-9""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-10""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-secondary-subtle text-secondary rounded fs-22""><i data-lucide=""download"" class=""fs-xl fill-secondary""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Report ready for download</span>
                                        <br>
                                        <span class=""fs-xs"">3 hours ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-10""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-11""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-danger-subtle text-danger rounded fs-22""><i data-lucide=""lock"" class=""fs-xl fill-danger""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Multiple failed login attempts</span>
                                        <br>
                                        <span class=""fs-xs"">5 hours ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-11""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-12""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-info-subtle text-info rounded fs-22""><i data-lucide=""bell-ring"" class=""fs-xl fill-info""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Reminder: Submit your timesheet</span>
                                        <br>
                                        <span class=""fs-xs"">Today, 9:00 AM</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-12""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-13""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-warning-subtle text-warning rounded fs-22""><i data-lucide=""database-zap"" class=""fs-xl fill-warning""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">Database nearing capacity</span>
                                        <br>
                                        <span class=""fs-xs"">Yesterday</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-13""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div>

                            
                            <div class=""dropdown-item notification-item py-2 text-wrap"" id=""notification-14""><span class=""d-flex gap-2""><span class=""avatar-md flex-shrink-0""><span class=""avatar-title bg-success-subtle text-success rounded fs-22""><i data-lucide=""check-square"" class=""fs-xl fill-success""></i></span></span>
                                    <span class=""flex-grow-1 text-muted""><span class=""fw-medium text-body"">System check completed</span>
                                        <br>
                                        <span class=""fs-xs"">2 days ago</span></span>
                                    <button type=""button"" class=""flex-shrink-0 text-muted btn btn-link p-0"" data-dismissible=""#notification-14""><i class=""ti ti-xbox-x-filled fs-xxl""></i></button></span></div></div> 

                        
                        <a href=""javascript:void(0);"" class=""dropdown-item text-center text-reset text-decoration-underline link-offset-2 fw-bold notify-item border-top border-light py-2"">
                            View All Alerts
                        </a></div></div></div>

            
            <div class=""topbar-item d-none d-sm-flex""><button class=""topbar-link"" data-bs-toggle=""offcanvas"" data-bs-target=""#theme-settings-offcanvas"" type=""button""><i data-lucide=""settings"" class=""fs-xxl""></i></button></div>

            
            <div class=""topbar-item d-none d-sm-flex""><button class=""topbar-link"" id=""light-dark-mode"" type=""button""><i data-lucide=""moon"" class=""fs-xxl mode-light-moon""></i>
                    <i data-lucide=""sun"" class=""fs-xxl mode-light-sun""></i></button></div>

            
            <div class=""topbar-item nav-user""><div class=""dropdown""><a class=""topbar-link dropdown-toggle drop-arrow-none px-2"" data-bs-toggle=""dropdown"" data-bs-offset=""0,16"" href=""#!"" aria-haspopup=""false"" aria-expanded=""false""><img src=""/base/inspinia-blazor/images//users/user-2.jpg"" width=""32"" class=""rounded-circle me-lg-2 d-flex"" alt=""user-image"">
                        <div class=""d-lg-flex align-items-center gap-1 d-none""><h5 class=""my-0"">Damian D.</h5>
                            <i class=""ti ti-chevron-down align-middle""></i></div></a>
                    <div class=""dropdown-menu dropdown-menu-end""><div class=""dropdown-header noti-title""><h6 class=""text-overflow m-0"">Welcome back!</h6></div>

                        
                        <a href=""/templates/pages-profile"" class=""dropdown-item""><i class=""ti ti-user-circle me-2 fs-17 align-middle""></i>
                            <span class=""align-middle"">Profile</span></a>

                        
                        <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-bell-ringing me-2 fs-17 align-middle""></i>
                            <span class=""align-middle"">Notifications</span></a>

                        
                        <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-credit-card me-2 fs-17 align-middle""></i>
                            <span class=""align-middle"">Balance: <span class=""fw-semibold"">$985.25</span></span></a>

                        
                        <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-settings-2 me-2 fs-17 align-middle""></i>
                            <span class=""align-middle"">Account Settings</span></a>

                        
                        <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-headset me-2 fs-17 align-middle""></i>
                            <span class=""align-middle"">Support Center</span></a>

                        
                        <div class=""dropdown-divider""></div>

                        
                        <a href=""/templates/auth-lock-screen"" class=""dropdown-item""><i class=""ti ti-lock me-2 fs-17 align-middle""></i>
                            <span class=""align-middle"">Lock Screen</span></a>

                        
                        <a href=""javascript:void(0);"" class=""dropdown-item text-danger fw-semibold""><i class=""ti ti-logout-2 me-2 fs-17 align-middle""></i>
                            <span class=""align-middle"">Log Out</span></a></div></div></div></div>");

            // Closes the container-fluid wrapper opened at sequence 2.
            __builder.CloseElement();

            // Closes the header opened at sequence 0; after this call the builder must have no
            // open elements left.
            __builder.CloseElement();
        }

        /// <summary>
        /// Runs once per component instance before its first render, so each instance adds exactly
        /// one handler to MenuState.OnChange.
        /// </summary>
        protected override void OnInitialized()
        {
            // Subscribing here rather than in BuildRenderTree keeps the handler from being added
            // again on each render.
            MenuState.OnChange += HandleMenuChange;
        }
        /// <summary>
        /// Called whenever MenuState raises OnChange. That can happen from a call path outside this
        /// component's dispatcher, for example another component's click handler.
        /// </summary>
        private void HandleMenuChange()
        {
            // StateHasChanged must run on this component's renderer dispatcher and throws when
            // called from a foreign context. InvokeAsync schedules it there instead, and the
            // render then rebuilds the label from the current CurrentMenu.
            InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// The sidebar's open or closed state lives only in the browser; no field here tracks it,
        /// so server-side code can't read it back.
        /// </summary>
        private async Task ToggleSidebar()
        {
            // Calls the global toggleSidebar function with no arguments and takes no return value.
            // The await covers the round trip to the browser, so a script error or a dropped
            // connection surfaces as an exception from this call.
            await JsRuntime.InvokeVoidAsync("toggleSidebar");
        }
        /// <summary>
        /// Only this component re-renders because of the click itself. Other components that show
        /// the menu update only through their own OnChange subscriptions.
        /// </summary>
        private void ToggleTemplatesMenu()
        {
            MenuState.ToggleMenu();
        }

        /// <summary>
        /// Render-mode attribute applied to Topbar above. It is private, so only this class can
        /// apply it, and sealed, so no subclass can override the mode.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// Returns the framework's InteractiveServer mode, so handlers run on the server.
            /// Switching to a WebAssembly mode would move them into the browser, where MenuState
            /// and AppSettings would need their own registrations.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
