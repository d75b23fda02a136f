/*
 * Renders an admin test page for editing a FileActionPanelOptionalSettings model and then showing
 * the FileActionPanel view component built from that same model. ExecuteAsync writes the page top
 * to bottom. It sets the layout and title, looks up the "BaseGeneral" file transformation so its
 * id and name can appear as example values, and writes a loading spinner. It then writes a table
 * of settings inside a form that posts to TestRoom/FileActionPanelComponent, a warning when file
 * storage is disabled, and finally the component, given the active tenant id. The injected
 * properties must be set before ExecuteAsync runs. The label tag helper uses a scope manager that
 * is built on first use and then reused.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Builder;
    using global::Microsoft.AspNetCore.Hosting;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.Extensions.Configuration;
    using global::Microsoft.Extensions.DependencyInjection;
    using global::Microsoft.Extensions.Logging;
    using PelveTix.Shared.Core;
    using PelveTix.Shared.Core;
    using PelveTix.Auth.Client;
    using PelveTix.Auth.Client.Types;
    using PelveTix.Auth.Client.Types.FileStorage;
    using PelveTix.Shared.Core.Models.FileTransformation;
    using PelveTix.Shared.Core;
    using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;
    using PelveTix.Shared.Server.Configuration;
    using PelveTix.Shared.Server.Helpers;
    using PelveTix.Shared.Server.Models.ViewModels;
#nullable restore
#line (2,1)-(2,48) 13 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;

#line default
#line hidden
    /// <summary>
    /// These RazorSourceChecksumAttribute entries pair a SHA-256 digest with the view and with the
    /// area's _ViewImports, tying this page type to the exact sources it was built from. The
    /// metadata identifier below repeats the view path, and CreateNewOnMetadataUpdate asks for a
    /// new type instead of patching this one in place on a metadata update.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"53276c9e8cbd95a2cbb712ed4f0d3a24cb9ad448e77f846b5ce2b5d21cbb0b9d", @"/Areas/Admin/Views/TestRoom/FileActionPanelComponent.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e235527e3f428396c87b2a4dc54bc2ffceed4f918c3c017ffac17dacd7f5838a", @"/Areas/Admin/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Admin/Views/TestRoom/FileActionPanelComponent.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Admin_Views_TestRoom_FileActionPanelComponent : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload.FileActionPanelOptionalSettings>
    {
        /// <summary>
        /// Holds the execution context of the tag helper currently being processed. Begin replaces
        /// it and End restores the previous one, so each label element gets its own context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Stays null until the scope manager property below is first read.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Built on first access with this page's StartTagHelperWritingScope and
        /// EndTagHelperWritingScope, so a tag helper's child content is captured into a buffer
        /// instead of going straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Only the first read creates the manager. Later reads return the same instance,
                // so nested Begin and End calls share one stack of contexts.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Set to a new LabelTagHelper each time the label element is processed. This page has one
        /// such element, the FileStorageType label.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.LabelTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_LabelTagHelper;
        /// <summary>
        /// Properties marked RazorInject are filled from dependency injection when the page is
        /// activated, before ExecuteAsync. This service supplies the transformation lookup by name.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::PelveTix.Base.Server.Areas.Admin.Interfaces.IFileStorageFetchWebAppService FileStorageFetchWebAppService { get; private set; }
        /// <summary>
        /// Gives the system name for the title and the FileStorageSettings whose Enabled flag
        /// controls the warning box.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::PelveTix.Shared.Server.Configuration.AppSettings AppSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Hosting.IWebHostEnvironment HostingEnvironment { get; private set; }
        /// <summary>
        /// Turns the lambda for FileStorageType into the ModelExpression that the label tag helper
        /// needs as its For value.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// Used at the end of the page to invoke the FileActionPanel view component.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed to FileActionPanelOptionalSettings, so every m =&gt; m.X lambda below is checked
        /// against that model's properties.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload.FileActionPanelOptionalSettings> Html { get; private set; }
        /// <summary>
        /// One runner is shared by every tag helper run on this page. It runs each helper in the
        /// context it is given.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Writes the whole body in document order, so moving any Write or WriteLiteral call moves
        /// its markup. The scripts section is registered last and is written out by the layout, not
        /// here.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
#nullable restore
#line (3,3)-(3,66) 4 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
  
    // The body written below is wrapped in this admin layout. The layout is also where the
    // "scripts" section defined at the end appears.
    Layout = "~/Areas/Admin/Views/Shared/_Layout.cshtml";
    var headingText = "File Action Panel Component Test";
    // Joins the configured system name and the heading. For example, with SystemName "Portal" the
    // title becomes "Portal - File Action Panel Component Test".
    ViewBag.Title = AppSettings.MenuSettings.SystemName + " - " + headingText;
    var fileStorageSettings = AppSettings.FileStorageSettings;
    // Reads the active tenant id from the current HttpContext through a cookie helper extension.
    // It is only passed on, as TenantId, to the view component at the end.
    var tenantId = Context.GetActiveTenantIdCookie();

    // Both start empty, so if the lookup below finds nothing, the example cells for the
    // transformation id and name are written empty.
    var fileTransformationId = string.Empty;
    var fileTransformationName = string.Empty;

    // The lookup always uses the fixed name "BaseGeneral". A null result leaves both example
    // values empty, and the page still renders.
    var transformation = FileStorageFetchWebAppService.GetFileTransformationByName("BaseGeneral");
    if (transformation != null)
    {
        fileTransformationId = transformation.FileTransformationId;
        fileTransformationName = transformation.Name;
    }

#line default
#line hidden
#nullable disable
            // The first class tints the rows that belong to the entity and transformation group.
            // The second italicises every cell in the Example column.
            WriteLiteral("\r\n<style>\r\n    .entitytransformation-background {\r\n        background-color: lightgoldenrodyellow; \r\n    }\r\n\r\n    .example-column {\r\n        font-style: italic;\r\n    }\r\n</style>\r\n");
            WriteLiteral("\r\n");
#nullable restore
#line (30,2)-(30,112) 3 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// Writes the shared page-heading partial with the same heading text that was used in the title.
Write(await Html.PartialAsync("~/Areas/Admin/Views/Shared/_PageHeading.cshtml", new PageHeading(headingText)));

#line default
#line hidden
#nullable disable
            // The spinner goes into load-content. The real content follows in page-content, which
            // is written hidden with display: none.
            WriteLiteral("\r\n\r\n<div class=\"wrapper wrapper-content animated fadeIn\">\r\n\r\n    <div id=\"load-content\">\r\n        ");
#nullable restore
#line (35,9)-(35,88) 3 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
   Write(await Html.PartialAsync("~/Areas/Admin/Views/Shared/_DefaultSpinner.cshtml"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n    </div>\r\n\r\n    <div id=\"page-content\" style=\"display: none;\">\r\n\r\n        <div class=\"row\">\r\n\r\n            <div class=\"page-container\">\r\n\r\n");
#nullable restore
#line (43,17)-(150,17) 23 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
                // The using block writes the opening form tag now, and its disposal writes the
                // closing tag after the last table row. That keeps every input below inside the
                // form, so all of them are posted to the FileActionPanelComponent action of
                // TestRoom.
                using (Html.BeginForm("FileActionPanelComponent", "TestRoom", FormMethod.Post))
                {

#line default
#line hidden
#nullable disable
            // Writes a back link to /Admin/TestRoom, the first submit button and the table's
            // header row of Property, Value, Description and Example.
            WriteLiteral(@"                    <div class=""row"">

                        <div class=""col-md-12"">

                            <div>
                                <a class=""btn btn-default m-b-sm"" href=""/Admin/TestRoom""> Back</a>
                            </div>

                            <button type=""submit"">Save Settings and Reload Page</button>

                            <table class=""table table-bordered"">
                                <tbody>
                                    <tr>
                                        <td>Property</td>
                                        <td>Value</td>
                                        <td>Description</td>
                                        <td>Example</td>
                                    </tr>
                                    <tr>
                                        <td>");
                // Starts a label element whose child content is the literal text FileStorageType.
                // The unique id string keys this tag helper's cached content.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("label", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "53276c9e8cbd95a2cbb712ed4f0d3a24cb9ad448e77f846b5ce2b5d21cbb0b9d9032", async() => {
                    WriteLiteral("FileStorageType");
                }
                );
                // A new LabelTagHelper is created and added to the context, so the runner below
                // will run it.
                __Microsoft_AspNetCore_Mvc_TagHelpers_LabelTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.LabelTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_LabelTagHelper);
                // Binding For to FileStorageType is how the label gets its for attribute. That
                // attribute matches the id of the dropdown written just after.
                __Microsoft_AspNetCore_Mvc_TagHelpers_LabelTagHelper.For = ModelExpressionProvider.CreateModelExpression(ViewData, __model => __model.FileStorageType);
                // Records asp-for in the context's attribute list with double-quote style,
                // alongside the bound For value.
                __tagHelperExecutionContext.AddTagHelperAttribute("asp-for", __Microsoft_AspNetCore_Mvc_TagHelpers_LabelTagHelper.For, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // When the helper left the content unchanged, the captured child text
                // "FileStorageType" is copied into the output. The label therefore shows that text
                // rather than a display name taken from metadata.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                // Writes the finished label. End then pops this context so the outer scope is
                // restored before the next literal.
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("</td>\r\n                                        <td>\r\n                                            ");
#nullable restore
#line (65,45)-(65,270) 5 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The options are the three FileStorageType names as strings, in the order Public, AdminHidden,
// AdminHiddenEncrypted. The model's current value picks the selected option. An enum member left
// out of this list cannot be chosen here.
Write(Html.DropDownListFor(m => m.FileStorageType,
                                    new SelectList(new List<string> { FileStorageType.Public.ToString(), FileStorageType.AdminHidden.ToString(), FileStorageType.AdminHiddenEncrypted.ToString() })));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                        </td>
                                        <td>Set type of file storage</td>
                                        <td class=""example-column"">Public, AdminHidden and AdminHiddenEncrypted</td>
                                    </tr>
                                    <tr>
                                        <td>");
#nullable restore
#line (70,45)-(70,90) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// Each CheckBoxFor below writes a checkbox and a hidden input set to false. An unchecked box
// therefore still posts a value, and the model binds false instead of keeping a missing field.
Write(Html.LabelFor(m => m.ShowPropertiesInfo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (71,45)-(71,91) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.CheckBoxFor(m => m.ShowPropertiesInfo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Use this property to show property values set in the component</td>
                                        <td class=""example-column"">true/false</td>
                                    </tr>
                                    <tr>
                                        <td>");
#nullable restore
#line (75,45)-(75,86) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.PreviewEnabled));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (76,45)-(76,87) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.CheckBoxFor(m => m.PreviewEnabled));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Use this property to preview file result and show connected files</td>
                                        <td class=""example-column"">true/false</td>
                                    </tr>
                                    <tr>
                                        <td><label>DropzoneSettings.AcceptedFileTypes</label></td>
                                        <td>");
#nullable restore
#line (81,45)-(81,96) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The label cell is hard-coded text naming DropzoneSettings. The input itself binds directly to
// the model's AcceptedFileTypes, and the example value is a comma-separated list of extensions.
Write(Html.TextBoxFor(m => m.AcceptedFileTypes));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Accepted file types. Checked both at client and server side</td>
                                        <td class=""example-column"">.png,.jpeg,.jpg,.gif,.tif,.tiff</td>
                                    </tr>
                                    <tr>
                                        <td><label>DropzoneSettings.MaxFiles</label></td>
                                        <td>");
#nullable restore
#line (86,45)-(86,93) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// MaxFiles is edited in a plain text box. The posted text is bound to the model property on the
// next request.
Write(Html.TextBoxFor(m => m.MaxFiles));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Max number of files to upload at same time</td>
                                        <td class=""example-column"">3</td>
                                    </tr>
                                    <tr>
                                        <td>");
#nullable restore
#line (90,45)-(90,92) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The HeadingInfo and Description rows are free-text extras shown with the panel.
Write(Html.LabelFor(m => m.HeadingInfo));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (91,45)-(91,95) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.HeadingInfo));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Extra heading info</td>
                                        <td class=""example-column"">Attach Files Example</td>
                                    </tr>
                                    <tr>
                                        <td>");
#nullable restore
#line (95,45)-(95,90) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.Description));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (96,45)-(96,93) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.Description));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Extra description info</td>
                                        <td class=""example-column"">This is a test example</td>
                                    </tr>

");
            // The tinted rows group EntityId, EntityName, FileTransformationId,
            // FileTransformationName and EntityFilesCleanupBeforeAdd. The notes in them say
            // EntityId and FileTransformationId each need the other to be set.
            WriteLiteral("                                    <tr class=\"entitytransformation-background\">\r\n                                        <td>");
#nullable restore
#line (103,45)-(103,88) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The note appended after this label says this field needs FileTransformationId as well.
Write(Html.LabelFor(m => m.EntityId));

#line default
#line hidden
#nullable disable
            WriteLiteral("<br />FileTransformationId must be set to use this!</td>\r\n                                        <td>");
#nullable restore
#line (104,45)-(104,93) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.EntityId));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Connected entity identification</td>
                                        <td class=""example-column"">VP_Base_Auth_ASUADMIN001</td>
                                    </tr>
                                    <tr class=""entitytransformation-background"">
                                        <td>");
#nullable restore
#line (108,45)-(108,92) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.EntityName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (109,45)-(109,97) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.EntityName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Connected entity identification name</td>
                                        <td class=""example-column"">Sample User Admin</td>
                                    </tr>
                                    <tr class=""entitytransformation-background"">
                                        <td>");
#nullable restore
#line (113,45)-(113,101) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The note appended after this label says this field needs EntityId as well.
Write(Html.LabelFor(m => m.FileTransformationId));

#line default
#line hidden
#nullable disable
            WriteLiteral("<br />EntityId must be set to use this!</td>\r\n                                        <td>");
#nullable restore
#line (114,45)-(114,106) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.FileTransformationId));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>File transformation identifier</td>\r\n                                        <td class=\"example-column\">");
#nullable restore
#line (116,70)-(116,99) 1 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The Example cell shows the id found by the "BaseGeneral" lookup, or nothing if the lookup
// failed. Write HTML-encodes the value.
Write(fileTransformationId);

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                    </tr>\r\n                                    <tr class=\"entitytransformation-background\">\r\n                                        <td>");
#nullable restore
#line (119,45)-(119,105) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.FileTransformationName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (120,45)-(120,110) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.FileTransformationName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>File transformation identifier name</td>\r\n                                        <td class=\"example-column\">");
#nullable restore
#line (122,70)-(122,103) 1 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// Shows the name from the same lookup, HTML-encoded, or nothing if the lookup found no
// transformation.
Write(fileTransformationName);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                    </tr>
                                    <tr class=""entitytransformation-background"">
                                        <td>");
#nullable restore
#line (124,45)-(124,122) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.EntityFilesCleanupBeforeAdd));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (125,45)-(125,128) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The description beside this box says it clears an entity's earlier files before adding new ones,
// as in a single profile-image upload.
Write(Html.CheckBoxFor(m => m.EntityFilesCleanupBeforeAdd));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Clean up of old entities before add. Useful in a single profile image upload scenario.</td>
                                        <td class=""example-column"">true/false</td>
                                    </tr>
");
            // The rows from here on are outside the tinted group and do not depend on EntityId.
            WriteLiteral("\r\n                                    <tr>\r\n                                        <td>");
#nullable restore
#line (129,45)-(129,105) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.UseUniqueFilePrefix));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (130,45)-(130,111) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The description beside this box says it puts a unique prefix in front of each file name so it
// does not clash with earlier uploads.
Write(Html.CheckBoxFor(m => m.UseUniqueFilePrefix));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Adds unique file prefix in front of the filename to preserve its uniqueness and avoid conflict
                                            from previous uploads
                                        </td>
                                        <td class=""example-column"">true/false</td>
                                    </tr>
                                    <tr>
                                        <td>");
#nullable restore
#line (135,45)-(135,106) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.SimulateSaveFilesError));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (136,45)-(136,112) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The description beside this box says it makes the panel simulate a save-error exception.
Write(Html.CheckBoxFor(m => m.SimulateSaveFilesError));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>Simulates an save error exception</td>\r\n                                        <td class=\"example-column\">true/false</td>\r\n                                    </tr>\r\n\r\n");
            WriteLiteral("                                    <tr>\r\n                                        <td>");
#nullable restore
#line (141,45)-(141,89) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// ReferenceId and ReferenceName are free-text reference fields, written as text boxes.
Write(Html.LabelFor(m => m.ReferenceId));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (142,45)-(142,94) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.ReferenceId));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Extra reference identification</td>
                                        <td class=""example-column"">1234</td>
                                    </tr>
                                    <tr>
                                        <td>");
#nullable restore
#line (146,45)-(146,93) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.ReferenceName));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (147,45)-(147,98) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.TextBoxFor(m => m.ReferenceName));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</td>
                                        <td>Extra reference identification name</td>
                                        <td class=""example-column"">Test 1234</td>
                                    </tr>
");
            WriteLiteral("\r\n                                    <tr>\r\n                                        <td>");
#nullable restore
#line (151,45)-(151,100) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
Write(Html.LabelFor(m => m.ExtraRelativePath));

#line default
#line hidden
#nullable disable
            WriteLiteral("</td>\r\n                                        <td>");
#nullable restore
#line (152,45)-(152,103) 2 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
// The description says this path is added to the transformation's relative path when one is used.
// The example value is USR0001.
Write(Html.TextBoxFor(m => m.ExtraRelativePath));

#line default
#line hidden
#nullable disable
            // The second submit button closes the table. It is still inside the form because the
            // using block has not ended yet.
            WriteLiteral(@"</td>
                                        <td>Extra relative path to use added to the transformation releative path if used</td>
                                        <td class=""example-column"">USR0001</td>
                                    </tr>

                                    
                                </tbody>
                            </table>

                            <button type=""submit"">Save Settings and Reload Page</button>
                        </div>
                    </div>
");
#nullable restore
#line (165,17)-(165,18) 1 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
                }

#line default
#line hidden
#nullable disable
            // This markup comes after the form has closed, so nothing below it is posted.
            WriteLiteral("\r\n                <div style=\"width:100%\">\r\n");
#nullable restore
#line (168,21)-(174,21) 7 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
                    // Only writes a warning when file storage is disabled in settings. The
                    // component below is still invoked either way.
                    if (!fileStorageSettings.Enabled)
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <div class=\"alert alert-danger\" role=\"alert\">\r\n                            File Storage is not enabled! Check your settings!\r\n                        </div>\r\n");
#nullable restore
#line (173,21)-(176,21) 7 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                </div>\r\n\r\n                ");
#nullable restore
#line (179,17)-(179,96) 3 "...\Areas\Admin\Views\TestRoom\FileActionPanelComponent.cshtml"
           // The anonymous object's property names TenantId and Settings are matched to the
           // FileActionPanel component's invoke parameters by name, so renaming either one breaks
           // the binding. Model passes the same settings instance that filled the form above.
           Write(await Component.InvokeAsync("FileActionPanel", new { TenantId = tenantId, Settings = Model }));

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
            </div>
        </div>
    </div>
</div>

");
            // Defines the "scripts" section that the layout writes out. Its document-ready handler
            // is empty.
            DefineSection("scripts", async() => {
                WriteLiteral(@"
    <script>
        $(document).ready(function () {
           
        });
    </script>
");
            }
            );
        }
    }
}
#pragma warning restore 1591
