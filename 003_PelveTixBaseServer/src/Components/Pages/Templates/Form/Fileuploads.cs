/*
 * Serves a static page of file-upload demo markup (one Dropzone form and several FilePond inputs)
 * at its route, then uses JS interop to hand that markup to browser scripts. The render tree
 * carries no state, bindings or handlers. Any upload behaviour comes from the scripts, which can
 * find the elements by their classes, ids and data attributes. Those scripts run only once the
 * markup is in the browser DOM: `OnAfterRenderAsync` loads a script module, then calls three
 * global functions in a fixed sequence.
 */
#pragma warning disable 1591

namespace PelveTix.Base.Server.Components.Pages.Templates.Form
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
#nullable restore
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using static Microsoft.AspNetCore.Components.Web.RenderMode;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components;
using PelveTix.Base.Core.Models;
using Microsoft.Extensions.FileProviders;
using System.Text.Json;
using System.Xml.Serialization;
using PelveTix.Base.Server.Components.Layout;
using PelveTix.Base.Server.Components.Pages;
using System.Security.Cryptography;

/// <summary>
/// Makes the component reachable as a page at this path; the attribute below sets how it is
/// rendered there.
/// </summary>
[global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/templates/form-fileuploads")]
    [__PrivateComponentRenderModeAttribute]
    public class Fileuploads : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Emits the whole page as a single markup frame at sequence 0. Nothing in it reads
        /// component state, so every render produces the same output and there is nothing for
        /// Blazor to update afterwards.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // The Dropzone form's `data-previews-container` and `data-upload-preview-template`
            // name the ids `file-previews` and `uploadPreviewTemplate` in this same block, so
            // renaming either side means changing the other. Each multiple FilePond input declares
            // a 3MB per-file size and five files through data attributes, for whatever script
            // initialises it.
            __builder.AddMarkupContent(0, "<div class=\"container\"><div class=\"row mt-3\"><div class=\"col-12\"><div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Dropzone</h4></div>\r\n\r\n                <div class=\"card-body\"><p class=\"text-muted mb-2\">\r\n                        DropzoneJS is an open source library that provides drag’n’drop file uploads with image previews.\r\n                    </p>\r\n\r\n                    <a class=\"btn btn-link p-0 fw-semibold\" href=\"https://www.dropzone.dev/\" target=\"_blank\">\r\n                        Dropzone on View Official Website\r\n                        <i class=\"ti ti-chevron-right ms-1\"></i></a></div>\r\n\r\n                <div class=\"card-body pt-0\"><form action=\"/\" method=\"post\" class=\"dropzone\" id=\"myAwesomeDropzone\" data-plugin=\"dropzone\" data-previews-container=\"#file-previews\" data-upload-preview-template=\"#uploadPreviewTemplate\"><div class=\"fallback\"><input name=\"file\" type=\"file\"></div>\r\n\r\n                        <div class=\"dz-message needsclick\"><div class=\"avatar-lg mx-auto mb-3\"><span class=\"avatar-title bg-info-subtle text-info rounded-circle\"><i class=\"fs-24 ti ti-cloud-upload\"></i></span></div>\r\n                            <h4 class=\"mb-2\">Drop files here or click to upload.</h4>\r\n                            <p class=\"text-muted fst-italic mb-3\">You can drag images here, or browse files via the\r\n                                button below.</p>\r\n                            <button type=\"button\" class=\"btn btn-sm shadow btn-default\">Browse Images</button></div></form>\r\n\r\n                    \r\n                    <div class=\"dropzone-previews mt-3\" id=\"file-previews\"></div>\r\n\r\n                    \r\n                    <div class=\"d-none\" id=\"uploadPreviewTemplate\"><div class=\"card mt-1 mb-0 border-dashed border\"><div class=\"p-2\"><div class=\"row align-items-center\"><div class=\"col-auto\"><img data-dz-thumbnail src=\"#\" class=\"avatar-sm rounded bg-light\" alt></div>\r\n                                    <div class=\"col ps-0\"><a href=\"javascript:void(0);\" class=\"fw-semibold\" data-dz-name></a>\r\n                                        <p class=\"mb-0 text-muted\" data-dz-size></p></div>\r\n                                    <div class=\"col-auto\"><a href class=\"btn btn-link btn-lg text-danger\" data-dz-remove><i class=\"ti ti-x\"></i></a></div></div></div></div></div></div></div> \r\n\r\n            <div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Filepond</h4></div>\r\n\r\n                <div class=\"card-body\"><p class=\"text-muted mb-2\">\r\n                        A JavaScript library that can upload anything you throw at it, optimizes images for faster\r\n                        uploads, and offers a great, accessible, silky smooth user experience.\r\n                    </p>\r\n\r\n                    <a class=\"btn btn-link p-0 fw-semibold\" href=\"https://pqina.nl/filepond/\" target=\"_blank\">\r\n                        Filepond on View Official Website\r\n                        <i class=\"ti ti-chevron-right ms-1\"></i></a></div>\r\n\r\n                <div class=\"card-body pt-0\"><div class=\"mb-3\"><h5 class=\"mb-3\">Basic Example</h5>\r\n                        <div class=\"filepond-uploader\"><input type=\"file\" class=\"filepond filepond-input-multiple\" multiple name=\"filepond\" data-allow-reorder=\"true\" data-max-file-size=\"3MB\" data-max-files=\"5\"></div></div>\r\n\r\n                    <div class=\"mb-3\"><h5 class=\"mb-3\">Two Grid Example</h5>\r\n                        <div class=\"filepond-uploader two-grid\"><input type=\"file\" class=\"filepond filepond-input-multiple\" multiple name=\"filepond\" data-allow-reorder=\"true\" data-max-file-size=\"3MB\" data-max-files=\"5\"></div></div>\r\n\r\n                    <div><h5 class=\"mb-3\">Three Grid Example</h5>\r\n                        <div class=\"filepond-uploader three-grid\"><input type=\"file\" class=\"filepond filepond-input-multiple\" multiple name=\"filepond\" data-allow-reorder=\"true\" data-max-file-size=\"3MB\" data-max-files=\"5\"></div></div></div> \r\n\r\n                <div class=\"border-top border-dashed\"></div>\r\n\r\n                <div class=\"card-body\"><h4 class=\"card-title mb-2\">Profile Picture</h4>\r\n\r\n                    <p class=\"text-muted\">FilePond is a JavaScript library with profile picture-shaped file upload\r\n                        variation.</p>\r\n\r\n                    <div class=\"row\"><div class=\"col-sm-6\"><div class=\"avatar-xxl\"><input type=\"file\" class=\"filepond filepond-input-circle\" name=\"filepond\" accept=\"image/png, image/jpeg, image/gif\"></div></div>\r\n                        <div class=\"col-sm-6\"><div class=\"avatar-xxl\"><input type=\"file\" class=\"filepond filepond-input-circle rounded\" name=\"filepond\" accept=\"image/png, image/jpeg, image/gif\"></div></div></div></div></div></div></div></div>");
        }
        #pragma warning restore 1998
#nullable restore
 
    /// <summary>
    /// Null until the first render completes, then holds the reference returned by the module
    /// import.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Runs after every render, but the first-render check limits the import and the script calls
    /// to once per component instance. Because the page is interactive, this runs after the markup
    /// exists in the browser, so the scripts can locate their target elements.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // Invoking the identifier `import` loads the script as a module. Awaiting it means the
            // module has finished loading before the global calls below are made.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/form-fileupload.js");

            // These three functions are looked up by name on the browser's global scope and
            // awaited one after another, so they run in this order. If one is missing or throws,
            // the awaited call raises and the calls after it do not run.
            await JsRuntime.InvokeVoidAsync("loadFormFileUpload");
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

#nullable disable
        /// <summary>
        /// Filled in by dependency injection before any lifecycle method runs; `default !` only
        /// silences the nullable warning for the property initialiser.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; } = default !;

        /// <summary>
        /// Pins the page to interactive server rendering. Under plain static server rendering
        /// `OnAfterRenderAsync` would not be called, so the upload scripts would never be started.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl => InteractiveServer;

            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
#pragma warning restore 1591
