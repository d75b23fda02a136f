[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Areas_Admin_Views_TenantMigration_Index), @"mvc.1.0.view", @"/Areas/Admin/Views/TenantMigration/Index.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
#nullable restore
#line (1,2)-(1,29) "F:\PelveTix\Base.Server\Areas\Admin\Views\_ViewImports.cshtml"
using PelveTix.Base.Server

#line default
#line hidden
;
#nullable disable
#nullable restore
#line (2,2)-(2,34) "F:\PelveTix\Base.Server\Areas\Admin\Views\_ViewImports.cshtml"
using PelveTix.Shared.Server.Models

#line default
#line hidden
;
#nullable disable
#nullable restore
#line (3,2)-(3,30) "F:\PelveTix\Base.Server\Areas\Admin\Views\_ViewImports.cshtml"
using PelveTix.Auth.Client

#line default
#line hidden
;
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2f03ec1032f7d0b873faa2a9877c890efb17eeda41ae8c246a087db3e8d7508e", @"/Areas/Admin/Views/TenantMigration/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e235527e3f428396c87b2a4dc54bc2ffceed4f918c3c017ffac17dacd7f5838a", @"/Areas/Admin/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Admin/Views/TenantMigration/Index.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Admin_Views_TenantMigration_Index : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TenantMigration.TenantMigrationModel>
    {
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("value", "", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line (3,1)-(3,47) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
  
    Layout = "~/Areas/Admin/Views/Shared/_Layout.cshtml";
    var pageHeading = "Tenant data migrations";
    
    ViewBag.Title = AppSettings.MenuSettings.SystemName + " - " + pageHeading;
    
    var dateString = DateTime.Now.ToString("yy-MM-dd");

#line default
#line hidden
#nullable disable

            WriteLiteral("\r\n");
#nullable restore
#line (13,1)-(13,67) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
Write(await Html.PartialAsync("~/Areas/Admin/Views/Shared/_PageHeading.cshtml", new PelveTix.Shared.Server.Models.ViewModels.PageHeading(pageHeading)));

#line default
#line hidden
#nullable disable

            WriteLiteral(@"

<style>

    .btn-toolbar {
        margin-bottom: 10px;
    }

    #exterminate-btn {
        margin-top: 10px;
    }

    .sweet-alert p {
        word-break: break-word;
        white-space: normal;
    }

    .text-container {
        display: flex;
        border: 1px solid rgb(203 213 225);
        min-height: 500px;
    }

    .container-lines {
        border-right: 1px solid rgb(203 213 225);
        color: lightgray;
        background-color: #eeeeee;
        min-width: 35px;
    }

    textarea {
        resize: none;
    }

    .no-left-radius {
        border-top-left-radius: 0;
        border-bottom-left-radius: 0;
    }

    .no-right-radius {
        border-bottom-right-radius: 0;
        border-top-right-radius: 0;
    }

    #log-notification-count {
        margin-left: 3px;
        border-radius: 40px;
        width: 20px;
        text-align: center;
    }

    ");
            WriteLiteral(@"@keyframes flash {
        0%, 100% {
            opacity: 0;
        }

        50% {
            opacity: 1;
        }
    }

    .flash-animation {
        animation: flash 1s ease-in-out 2;
    }

</style>

<div class=""wrapper wrapper-content animated fadeIn"">
    <div class=""row"">
        <div class=""col-sm-12"">
            <div class=""ibox"">
                <div class=""tabs-container"">
                    <ul id=""page-tabs"" class=""nav nav-tabs"" role=""tablist"">
                        <li class=""active""><a class=""nav-link active"" data-toggle=""tab"" href=""#import""> <i class=""fa fa-arrow-down text-info""></i> Import</a></li>
                        <li><a class=""nav-link"" data-toggle=""tab"" href=""#export""> <i class=""fa fa-arrow-up text-warning""></i> Export</a></li>
                        <li><a class=""nav-link"" data-toggle=""tab");
            WriteLiteral(@""" href=""#exterminate""> <i class=""fa fa-ban text-danger""></i> Exterminate</a></li>
                        <li id=""log-tab""><a class=""nav-link"" data-toggle=""tab"" href=""#log"" style=""display: flex; align-items: center;""><i class=""fa fa-comment"" style=""color:gray""></i> Log <div id=""log-notification-count"" class=""alert-info"">0</div></a></li>
                    </ul>
                    <div class=""tab-content"" id=""tab-content"">
                        <div role=""tabpanel"" id=""import"" class=""tab-pane active"">
                            <div class=""panel-body"">
                                <div class=""row"">
                                    <div class=""col-md-12"">

                                        <div style=""display: flex; justify-content: space-between; align-items: center;"">
                                            <div>
                                                <label>Actions</label>
                       ");
            WriteLiteral(@"                         <div class=""btn-toolbar"">
                                                    <button id=""import-btn"" class=""btn btn-primary"" onclick=""importData()"">Import</button>
                                                    <button id=""paste-import-txt-btn"" class=""btn btn-default"" onclick=""pasteImportText()""><i class=""fa fa-clipboard""></i> Paste text</button>
                                                </div>
                                            </div>

                                            <div class=""m-b"">

                                                <label>Load import data</label>

                                                <div style=""display: flex;"">

                                                    <select ");
#nullable restore
#line (58,60)-(58,129) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
Write(Model.SavedDatas.Any() ? "" : "disabled");

#line default
#line hidden
#nullable disable
            WriteLiteral(" class=\"form-control no-right-radius\" id=\"saved-data-select\">\r\n\r\n");
#nullable restore
#line (60,52)-(64,56) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                                                        if (!Model.SavedDatas.Any())
                                                        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                            ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f03ec1032f7d0b873faa2a9877c890efb17eeda41ae8c246a087db3e8d7508e10202", async() => {
                WriteLiteral("No saved data");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line (65, 53)-(69, 56) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                                                        }
                                                        else
                                                        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                            ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f03ec1032f7d0b873faa2a9877c890efb17eeda41ae8c246a087db3e8d7508e11657", async() => {
                WriteLiteral("Load existing data");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line (70, 52)-(71, 58) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                                                        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line (72, 52)-(76, 56) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                                                        foreach (var item in Model.SavedDatas)
                                                        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                            ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f03ec1032f7d0b873faa2a9877c890efb17eeda41ae8c246a087db3e8d7508e13526", async() => {
#nullable restore
#line (74, 79)-(74, 88) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
Write(item.Name);

#line default
#line hidden
#nullable disable
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral(item.Id);
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            BeginWriteTagHelperAttribute();
            Write(item.JsonData);
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __tagHelperExecutionContext.AddHtmlAttribute("data-json", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line (75, 51)-(76, 58) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                                                        }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                                                    </select>

                                                    <button class=""btn btn-danger no-left-radius"" onclick=""deleteImportData()""><i class=""fa fa-trash""></i></button>
                                                </div>
                                            </div>

                                        </div>

                                        <div class=""text-container"">
                                            <div class=""container-lines"" id=""import-line-numbers""></div>
                                            <textarea id=""import-textarea"" class=""form-control container-textarea"" rows=""25""></textarea>
                                        </div>
                                    </div>
                                </div>
                            </div>
                        </div>

                        <div role=""tabpanel"" id=""export"" class=""tab-pane"">
                            <div class=""pa");
            WriteLiteral(@"nel-body"">
                                <div class=""row"">
                                    <div class=""col-md-12"">

                                        <div style=""display: flex; justify-content: space-between; align-items: center;"">
                                            <div>
                                                <label>Actions</label>
                                                <div class=""btn-toolbar"">
                                                    <button id=""export-btn"" class=""btn btn-primary"" onclick=""exportData()"">Export</button>
                                                    <button id=""copy-export-txt-btn"" class=""btn btn-default disabled-until-export"" onclick=""copyExportText()""><i class=""fa fa-copy""></i> Copy text</button>
                                                </div>
                                            </div>

                                            <div style=""display: flex;"" class=""disabled-until-export"">

                ");
            WriteLiteral(@"                                <div style=""display:flex; flex-direction: column;"">

                                                    <label>File name</label>

                                                    <div style=""display:flex;"">
                                                        <input type=""text"" id=""file-name-input"" placeholder=""export.json"" class=""form-control no-right-radius"">

                                                        <div class=""btn-toolbar"" style=""margin-right: 5px;"">
                                                            <button id=""save-to-file-btn"" class=""btn btn-success no-left-radius"" onclick=""exportToFile()""><i class=""fa fa-download""></i> Save to file</button>
                                                        </div>
                                                    </div>
                                                </div>

                                                <div style=""display:flex; flex-direction: column;"">

          ");
            WriteLiteral(@"                                          <label>Name</label>

                                                    <div style=""display:flex;"">
                                                        <input type=""text"" id=""db-name-input""");
            BeginWriteAttribute("placeholder", " placeholder=\"", 8473, "\"", 8505, 2);
            WriteAttributeValue("", 8487, "Export", 8487, 6, true);
#nullable restore
#line (143, 97)-(143, 111) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
WriteAttributeValue(" ", 8493, dateString, 8494, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@" class=""form-control no-right-radius"">

                                                        <div class=""btn-toolbar"" style=""margin-right: 5px;"">
                                                            <button id=""save-to-file-btn"" class=""btn btn-primary"" onclick=""saveToDb()""><i class=""fa fa-database""></i> Save to db</button>
                                                        </div>
                                                    </div>
                                                </div>

                                            </div>
                                        </div>

                                        <div class=""m-b"">

                                            <label>Entities to include</label>

                                            <select class=""form-control pull-right""");
            BeginWriteAttribute("name", " name=\"", 9355, "\"", 9362, 0);
            EndWriteAttribute();
            WriteLiteral(" multiple=\"multiple\" id=\"export-filter-values\" data-placeholder=\"Select one or more entities\">\r\n\r\n");
#nullable restore
#line (158, 52)-(160, 53) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                                                        foreach (var item in Model.Info.AvailableEntities)
                                                        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                                    ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f03ec1032f7d0b873faa2a9877c890efb17eeda41ae8c246a087db3e8d7508e21716", async() => {
#nullable restore
#line (159, 76)-(159, 85) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
Write(item.Name);

#line default
#line hidden
#nullable disable
                WriteLiteral(" (");
#nullable restore
#line (159, 89)-(159, 98) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
Write(item.Count);

#line default
#line hidden
#nullable disable
                WriteLiteral(")");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral(item.Name);
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line (160, 53)-(161, 58) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                                                        }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                                            </select>
                                        </div>

                                        <div class=""text-container"">
                                            <div class=""container-lines"" id=""export-line-numbers""></div>
                                            <textarea id=""export-textarea"" class=""form-control container-textarea"" rows=""25"" readonly=""readonly""></textarea>
                                        </div>

                                    </div>
                                </div>
                            </div>
                        </div>

                        <div role=""tabpanel"" id=""exterminate"" class=""tab-pane"">
                            <div class=""panel-body"">
                                <div class=""row"">
                                    <div class=""col-md-12"">
                                        <p class=""text-danger""><strong>Warning:</strong> This action is irreversible.</p>
         ");
            WriteLiteral(@"                               <button id=""exterminate-btn"" class=""btn btn-danger"" onclick=""confirmExterminate()""><i class=""fa fa-ban""></i> Exterminate tenant data</button>
                                    </div>
                                </div>
                            </div>
                        </div>

                        <div role=""tabpanel"" id=""log"" class=""tab-pane"">
                            <div class=""panel-body"">
                                <div class=""row"">
                                    <div class=""col-md-12"">
                                        <label>Info and errors</label>
                                        <div class=""text-container"" id=""log-text-container"">
                                            <ol id=""log-error-messages"">
                                                <li class=""alert-info text-info"">This log will be filled after an import has completed or failed</li>
                                            </ol>
               ");
            WriteLiteral(@"                         </div>
                                    </div>
                                </div>
                            </div>
                        </div>

                    </div>
                </div>
            </div>
        </div>
    </div>
</div>

");
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2f03ec1032f7d0b873faa2a9877c890efb17eeda41ae8c246a087db3e8d7508e26718", async() => {
                    WriteLiteral(@"

        toastr.options = {
            ""preventDuplicates"": true,
            ""preventOpenDuplicates"": true
        };

        $(document).ready(function () {
            $('#export-filter-values').chosen({ width: '100%', disable_search: true });
            $('#export-filter-values option').prop('selected', true);
            $('#export-filter-values').trigger('chosen:updated');

            var textarea = $('#import-textarea');

            $('#saved-data-select').on('change', function () {

                var selectedOption = $(this).find('option:selected');

                if (selectedOption.index() === 0) {
                    textarea.val('').trigger('input');
                    return;
                }

                var jsonData = selectedOption.data('json');
                var prettifiedJson = JSON.stringify(jsonData, null, 4);

                textarea.val(prettifiedJson).trigger('input');
            });

            setupLineNumbersInTextAreas();

         ");
                    WriteLiteral(@"   $('.disabled-until-export').prop('disabled', true);
            $('.disabled-until-export').find('input, select, button').prop('disabled', true);
        });

        function setupLineNumbersInTextAreas() {
            var textAreas = ['#export-textarea', '#import-textarea'];
            var lineNumbers = ['#export-line-numbers', '#import-line-numbers'];

            textAreas.forEach(function (textareaSelector, index) {
                var textarea = $(textareaSelector);
                var lineNumbersContainer = $(lineNumbers[index]);

                textarea.on('input', function () {
                    displayLineNumbers(textarea);
                });

                var areaStyles = window.getComputedStyle(textarea[0]);

                ['fontFamily', 'fontSize', 'fontWeight', 'letterSpacing', 'lineHeight', 'padding'].forEach(function (property) {
                    lineNumbersContainer.css(property, areaStyles[property]);
                });
            });
        }

    ");
                    WriteLiteral(@"    function getEntitiesToExport() {
            var selectedOptions = $('#export-filter-values').val();

            if (selectedOptions) {
                return selectedOptions.join(',');
            }

            return '';
        }

        function exportData() {

            let selectedEntities = getEntitiesToExport();

            if (!selectedEntities) {
                swal({
                    title: ""Error"",
                    text: 'You must select at least one entity to export',
                    type: ""error"",
                });

                return;
            }

            var exportButton = $('#export-btn');
            exportButton.prop('disabled', true); //Prevent multiple clicks

            $.ajax({
                url: '");
#nullable restore
#line (313, 23)-(313, 74) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                 Write(Url.Action("ExportTenantData", "TenantMigration"));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"',
                type: 'POST',
                data: {
                    entities: selectedEntities
                },
                success: function (data) {
                    var textarea = $('#export-textarea');
                    var exportText = tryStringifyJson(data, textarea);

                    textarea.val(exportText);
                    textarea.trigger('input');

                    exportButton.prop('disabled', false);

                    $('.disabled-until-export').prop('disabled', false);
                    $('.disabled-until-export').find('input, textarea, select, button').prop('disabled', false);
                },
                error: function (e) {

                    swal({
                        title: ""Error"",
                        text: e.responseText,
                        type: ""error"",
                    });

                    exportButton.prop('disabled', false);
                }
            });
        }

        function tryS");
                    WriteLiteral(@"tringifyJson(rawText, elementToHighlight = undefined) {

            try {
                var stringifiedText = JSON.stringify(JSON.parse(rawText), null, 4);

                if (elementToHighlight) {
                    elementToHighlight.removeClass('text-danger');
                }

                return stringifiedText;
            }
            catch (e) {

                toastr.warning('Text appears to be invalid JSON, see console for more info...');

                if (elementToHighlight) {
                    elementToHighlight.addClass('text-danger');
                }

                console.warn('Failed to stringify text into JSON:', e);
                return rawText;
            }
        }

        function importData() {
            var importTextarea = $('#import-textarea');
            var importButton = $('#import-btn');
            var jsonData = importTextarea.val();

            importButton.prop('disabled', true); //Prevent multiple clicks

           ");
                    WriteLiteral(" $.ajax({\r\n                url: \'");
#nullable restore
#line (380, 23)-(380, 74) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                 Write(Url.Action("ImportTenantData", "TenantMigration"));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"',
                type: 'POST',
                contentType: 'application/json',
                data: JSON.stringify({ jsonData: jsonData }),
                success: function (response) {

                    if (response.isValid || response.success) {

                        appendLogItems(response);

                        swal({
                            title: ""Success"",
                            text: 'Data imported successfully.',
                            type: ""success"",
                        });
                    }
                    else {
                        appendLogItems(response);
                        $('#page-tabs a[href=""#log""]').click();
                    }

                    importButton.prop('disabled', false);
                },
                error: function (error) {

                    toastr.error('Failed to import data. See log for more info.');

                    appendLogItems(error);

                    $('#page-tabs a[hr");
                    WriteLiteral(@"ef=""#log""]').click();

                    importButton.prop('disabled', false);
                }
            });
        }

        function confirmExterminate() {
            swal({
                title: ""Remove all tenant data?"",
                text: ""Are you sure you want to exterminate all tenant data? This action is irreversible."",
                type: ""warning"",
                showCancelButton: true,
                confirmButtonColor: ""#DD6B55"",
                confirmButtonText: ""Yes"",
                cancelButtonText: ""Cancel"",
                showLoaderOnConfirm: true,
                closeOnConfirm: true,
                closeOnCancel: true
            },
                function (isConfirm) {
                    if (isConfirm) {
                        exterminateData();
                    }
                });
        }

        function exterminateData() {
            var exterminateButton = $('#exterminate-btn');
            exterminateButton.prop('disabled',");
                    WriteLiteral(" true); //Prevent multiple clicks\r\n\r\n            $.ajax({\r\n                url: \'");
#nullable restore
#line (463, 23)-(463, 78) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                 Write(Url.Action("ExterminateTenantData", "TenantMigration"));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"',
                type: 'POST',
                success: function (data) {
                    toastr.success('Tenant data exterminated');
                    exterminateButton.prop('disabled', false);
                },
                error: function () {
                    alert('An error occurred while exterminating tenant data.');
                    exterminateButton.prop('disabled', false);
                }
            });
        }

        function copyExportText() {
            var copyText = $('#export-textarea');

            copyText.select();
            copyText[0].setSelectionRange(0, 99999);

            navigator.clipboard.writeText(copyText.val()).then(() => {
                toastr.info('Text copied!');
                copyText[0].setSelectionRange(0, 0);
            }).catch(error => {
                toastr.error('Failed to copy text, check the console for more info...');
                console.error('Failed to copy text: ', error);
            });
        }");
                    WriteLiteral(@"

        function pasteImportText() {

            var textarea = $('#import-textarea');

            if (navigator.clipboard) {

                textarea.val('');

                navigator.clipboard.readText().then(function (rawText) {

                    var json = tryStringifyJson(rawText, textarea);
                    textarea.val(json);

                    textarea.trigger('input');

                }).catch(function (e) {
                    console.error('Failed to read clipboard contents: ', e);
                });

            }
            else {
                toastr.error('The paste text function is either blocked by user, or not supported in this browser.');
            }
        }

        function exportToFile() {
            var textarea = $('#export-textarea');
            var exportText = textarea.val();

            if (!exportText) {
                toastr.error(""The export text area is empty"");
                return;
            }

            va");
                    WriteLiteral(@"r fileNameInput = $('#file-name-input');
            var fileName = fileNameInput.val().trim();

            if (!fileName) {
                fileName = 'export.json';
            }
            else if (!fileName.includes('.')) {
                fileName += '.json';
            }

            var file = new Blob([exportText], { type: 'application/json' });
            var url = URL.createObjectURL(file);

            var a = document.createElement(""a"");
            a.href = url;
            a.download = fileName;
            document.body.appendChild(a);
            a.click();

            setTimeout(function () {
                document.body.removeChild(a);
                window.URL.revokeObjectURL(url);
            }, 0);
        }

        function displayLineNumbers(textarea) {

            var lines = $(textarea).val().split('\n');

            $(textarea).siblings('.container-lines').html(
                Array.from({ length: lines.length }, (_, i) => `<div>${i + 1}</div>");
                    WriteLiteral(@"`).join('')
            );
        };

        function saveToDb() {

            var textarea = $('#export-textarea');
            var selectedEntities = getEntitiesToExport();
            var name = $('#db-name-input').val() || $('#db-name-input').attr('placeholder');

            $.ajax({
                url: '");
#nullable restore
#line (881, 23)-(881, 66) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                 Write(Url.Action("SaveData", "TenantMigration"));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"',
                type: 'POST',
                contentType: 'application/json',
                data: JSON.stringify({
                    json: textarea.val(),
                    entities: selectedEntities,
                    name: name
                }),
                success: function (data) {

                    swal({
                        title: ""Success"",
                        text: 'Data saved successfully.',
                        type: ""success"",
                    });

                    var newItem = $('<option>', {
                        value: data.entityId,
                        text: name,
                        'data-json': textarea.val()  
                    });

                    $('#saved-data-select').append(newItem).prop('disabled', false);
                },
                error: function (error) {
                    if (error.responseText.length > 500) {
                        toastr.error('Failed to save data. See console for more inf");
                    WriteLiteral(@"o.');
                    }
                    else {
                        swal({
                            html: true,
                            title: ""Error"",
                            text: error.responseText,
                            type: ""error"",
                        });
                    }

                    console.error(error.responseText);
                    console.error('Error', error);
                }
            });
        }

        function deleteImportData() {

            var selectedOption = $('#saved-data-select').find('option:selected');
            var selectedId = selectedOption.val();

            if (!selectedId) {
                toastr.error('Please select a data item to delete.');
                return;
            }

            swal({
                title: ""Delete item?"",
                text: ""Please confirm that you want to delete item: "" + selectedOption.text(),
                type: ""warning"",
                showCance");
                    WriteLiteral(@"lButton: true,
                confirmButtonColor: ""#DD6B55"",
                confirmButtonText: ""Delete"",
                cancelButtonText: ""Cancel"",
                showLoaderOnConfirm: true,
                closeOnConfirm: true,
                closeOnCancel: true
            },
                function (isConfirm) {

                    if (isConfirm) {

                        $.ajax({
                            url: '");
#nullable restore
#line (946, 29)-(946, 70) "F:\PelveTix\Base.Server\Areas\Admin\Views\TenantMigration\Index.cshtml"
                             Write(Url.Action("DeleteData", "TenantMigration"));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@"',
                            type: 'POST',
                            contentType: 'application/json',
                            data: JSON.stringify({ id: selectedId }),
                            success: function (response) {

                                console.log(response);

                                if (response.isValid) {

                                    toastr.success('Data deleted successfully.');

                                    selectedOption.remove();

                                    $('#import-textarea').val('');
                                    $('#saved-data-select').val('');
                                }

                            },
                            error: function (xhr, status, error) {
                                console.error('Error deleting data:', error);
                                toastr.error('An error occurred while trying to delete the data. Please try again.');
                            }
            ");
                    WriteLiteral(@"            });
                    }
                }
            );
        }

        function appendLogItems(response) {

            var logTab = $('#log-tab');
            logTab.removeClass('flash-animation');
            void logTab[0].offsetWidth;
            logTab.addClass('flash-animation');

            var errorList = $('#log-error-messages');
            errorList.empty();

            var logItemCount = 0;

            if (response.status) {

                var text = 'Status ' + response.status + ': ' + response.responseText;

                appendText(text, true);

                logItemCount++;
            }
            else if (response.logItems) {
                response.logItems.forEach(function (item) {
                    appendText(item, item.isError);
                    logItemCount++;
                });
            }

            if ((response.isSuccess || response.isValid || response.success) && response.statusText != 'error') {
            ");
                    WriteLiteral(@"    setNotificationDetails('alert-success', logItemCount);
            }
            else {
                setNotificationDetails('alert-danger', logItemCount);
            }

            function setNotificationDetails(notificationCss, itemCount) {

                var notificationCount = $('#log-notification-count');
                notificationCount.removeClass('alert-info alert-danger alert-success');

                notificationCount.addClass(notificationCss);
                notificationCount.text(itemCount);
            }

            function appendText(item, isError) {

                var msgText = '';

                if (item.dateTimeUtc) {

                    var date = new Date(item.dateTimeUtc);
                    var timeString = date.toLocaleTimeString('sv-SE', { hour12: false });
                    msgText += timeString + ': ';
                }

                if (item.entityName){
                    msgText += item.entityName + ' - ';
                }
");
                    WriteLiteral(@"
                if (item.message) {
                    msgText += item.message;
                }
                else {
                    msgText += item;
                }

                var liElement = $('<li>').text(msgText);

                liElement.addClass(isError ? 'alert-danger text-danger' : 'alert-success text-success');

                errorList.append(liElement);
            }
        }

    ");
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n");
            }
            );
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public PelveTix.Shared.Server.Configuration.AppSettings AppSettings { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Hosting.IWebHostEnvironment HostingEnvironment { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TenantMigration.TenantMigrationModel> Html { get; private set; } = null!;
    }
}
#pragma warning restore 1591
