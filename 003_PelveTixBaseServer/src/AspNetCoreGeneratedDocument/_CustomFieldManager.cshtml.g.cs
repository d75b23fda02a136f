#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using global::System.Linq;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::PelveTix.Shared.Core.Definitions;
    using global::PelveTix.Shared.Core.Models.CustomField;
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"93a84fa050bac4c4727e208e06d42560595ed8a852f9bded4604ec5c1254b1e1", @"/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e235527e3f428396c87b2a4dc54bc2ffceed4f918c3c017ffac17dacd7f5838a", @"/Areas/Admin/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Areas_Admin_Views_Shared_CustomField__CustomFieldManager : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<PelveTix.Shared.Core.Models.CustomField.CustomFieldModel>
    #nullable disable
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", "~/base/js/vendor/inspinia/plugins/fullcalendar/moment.min.js", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", "~/base/js/CustomFields/CustomFieldAddManager.js", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_3 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", "~/base/js/FileStorage/FileStorageParam.js", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0649
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        #pragma warning restore 0649
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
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
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "93a84fa050bac4c4727e208e06d42560595ed8a852f9bded4604ec5c1254b1e16683", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Src = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.AppendVersion = true;
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-append-version", __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.AppendVersion, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#nullable restore
#line 24 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"

    bool urlCustomFieldAdded = false;

    if (Model.CustomFieldWithValues != null && Model.CustomFieldWithValues.Any()) {

#line default
#line hidden
#nullable disable
            WriteLiteral("    <script>\r\n        var categories;\r\n        var tab;\r\n        var tabName;\r\n        var tabExists;\r\n        var customFieldHtml;\r\n    </script>\r\n");
#nullable restore
#line 37 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
        for (int i = 0; i < Model.CustomFieldWithValues.Count; i++) {

            var customField = Model.CustomFieldWithValues[i];

#line default
#line hidden
#nullable disable
#nullable restore
#line 39 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].DataType));

#line default
#line hidden
#nullable disable
#nullable restore
#line 40 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].FieldType));

#line default
#line hidden
#nullable disable
#nullable restore
#line 41 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].CustomFieldEntityName));

#line default
#line hidden
#nullable disable
#nullable restore
#line 42 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].CustomFieldId));

#line default
#line hidden
#nullable disable
#nullable restore
#line 43 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].CustomFieldValueId));

#line default
#line hidden
#nullable disable
#nullable restore
#line 44 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].OptionFieldsJson));

#line default
#line hidden
#nullable disable
#nullable restore
#line 45 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].OptionValuesJson));

#line default
#line hidden
#nullable disable
#nullable restore
#line 46 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].TabName));

#line default
#line hidden
#nullable disable
#nullable restore
#line 47 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].Title));

#line default
#line hidden
#nullable disable
#nullable restore
#line 48 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].CustomFieldEntityId));

#line default
#line hidden
#nullable disable
#nullable restore
#line 49 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].StringValue));

#line default
#line hidden
#nullable disable
#nullable restore
#line 50 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].IntValue));

#line default
#line hidden
#nullable disable
#nullable restore
#line 51 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].DecimalValue));

#line default
#line hidden
#nullable disable
#nullable restore
#line 52 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].DateTimeValue));

#line default
#line hidden
#nullable disable
#nullable restore
#line 53 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].TimeSpanValue));

#line default
#line hidden
#nullable disable
#nullable restore
#line 54 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].BoolValue));

#line default
#line hidden
#nullable disable
#nullable restore
#line 55 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
       Write(Html.HiddenFor(x => Model.CustomFieldWithValues[i].Encrypted));

#line default
#line hidden
#nullable disable
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "93a84fa050bac4c4727e208e06d42560595ed8a852f9bded4604ec5c1254b1e114840", async() => {
                WriteLiteral("\r\n            categories = ");
#nullable restore
#line 58 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                     Write(Json.Serialize(customField.TabName ?? string.Empty));

#line default
#line hidden
#nullable disable
                WriteLiteral(@".split('/');
            if (!categories[0]) {
                tab = $('#page-tabs > li > a').attr('href').toLowerCase().replace('#', '');
                tabName = $('#page-tabs > li > a').html();
            }
            else {
                tab = MvcCustomFieldManager.GenerateHtmlId('");
#nullable restore
#line 63 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                   Write(Model.CustomFieldEntityId);

#line default
#line hidden
#nullable disable
                WriteLiteral("' + categories[0]);\r\n                tabName = categories[0];\r\n            }\r\n\r\n            tabExists = $(\'#\' + tab).length > 0;\r\n            if (!tabExists) {\r\n                MvcCustomFieldManager.AddTabToView(tab, tabName, \'");
#nullable restore
#line 68 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                                                            Write(Model.CustomFieldEntityId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"');
            } else {
                MvcCustomFieldManager.AddCustomFieldContainerToExistingTab(tab);
            }

            var customFieldData = ");
#nullable restore
#line 76 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                              Write(Json.Serialize(customField));

#line default
#line hidden
#nullable disable
                WriteLiteral(@";

            customFieldHtml = MvcCustomFieldManager.CreateCustomFieldHtml(customFieldData);

            if (categories.length > 1) {
                var subCategory = categories[1];
                var subTab = 'category_' + MvcCustomFieldManager.GenerateHtmlId('");
#nullable restore
#line 80 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                        Write(Model.CustomFieldEntityId);

#line default
#line hidden
#nullable disable
                WriteLiteral("' + subCategory + \'_\' + tab);\r\n                var subTabName = subCategory;\r\n\r\n                var categoryExists = $(\'#\' + subTab).length > 0;\r\n                if (!categoryExists) {\r\n                    MvcCustomFieldManager.AddCategoryToTab(tab, subTab, subTabName);\r\n                    $(\'#\' + subTab).append(customFieldHtml);\r\n                } else {\r\n                    $(\'#\' + subTab).append(customFieldHtml);\r\n                }\r\n\r\n                if (MvcCustomFieldManager.IsExpandableCustomField(customFieldData)) {\r\n                    $(\'#\' + subTab).addClass(\'extend\');\r\n                }\r\n            } else {\r\n                const elementToAddCustomFieldTo = MvcCustomFieldManager.GetElementToAddCustomFieldTo(tab);\r\n\r\n                elementToAddCustomFieldTo.append(customFieldHtml);\r\n            }\r\n\r\n");
#nullable restore
#line 98 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
            if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.Checkbox) {
                if (customField.ReadOnly) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $('#");
#nullable restore
#line 100 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral("').iCheck(\'disable\');\r\n                    ");
#nullable restore
#line 101 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                } else {

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
                        $(document).ready(function () {
                            setTimeout(function () {
                                $('#");
#nullable restore
#line 104 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                           Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').on('ifChanged', function (event) {
                                    if ($(this).is(':checked') === true) {
                                        $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 106 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                                Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].BoolValue""').val(true);
                                    } else {
                                        $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 108 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                                Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].BoolValue""').val("""");
                                    }
                                });
                            }, 1000);

                        });

                    ");
#nullable restore
#line 115 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                }
            } else if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.InputField) {
                if (customField.ReadOnly) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 117 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral("\').attr(\'disabled\', \'disabled\');\r\n                    $(\'#");
#nullable restore
#line 118 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral("_field2\').attr(\'disabled\', \'disabled\');\r\n                    ");
#nullable restore
#line 119 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                } else {
                    if (customField.DataType == PelveTix.Auth.Contract.Types.CustomFieldDataType.Text && (!customField.Encrypted || string.IsNullOrEmpty(customField.StringValue))) {

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
                            $('#");
#nullable restore
#line 121 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                           Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').keyup(function () {
                                $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 122 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                        Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].StringValue""').val($(this).val());
                            });
                        ");
#nullable restore
#line 124 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    } else if (customField.DataType == PelveTix.Auth.Contract.Types.CustomFieldDataType.Number) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            $(\'#");
#nullable restore
#line 126 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                           Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').keyup(function () {
                                $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 127 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                        Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].IntValue""').val($(this).val());
                            });
                        ");
#nullable restore
#line 129 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    } else if (customField.DataType == PelveTix.Auth.Contract.Types.CustomFieldDataType.DecimalNumber) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            $(\'#");
#nullable restore
#line 131 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                           Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').keyup(function () {
                                $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 132 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                        Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].DecimalValue""').val($(this).val().replace('.', ','));
                            });
                        ");
#nullable restore
#line 134 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    } else if (customField.DataType == PelveTix.Auth.Contract.Types.CustomFieldDataType.DateTime) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            $(\'#");
#nullable restore
#line 136 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                           Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').change(function () {
                                $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 137 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                        Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].DateTimeValue""').val($(this).val());
                            });

                        $('#");
#nullable restore
#line 140 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                       Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"_field2').keyup(function () {
                            $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 141 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                    Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].TimeSpanValue""').val($(this).val());
                        });
                        $('#");
#nullable restore
#line 143 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                       Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"_field2').focusout(function () {
                            $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 144 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                    Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].TimeSpanValue""').val($(this).val());
                        });
                        ");
#nullable restore
#line 145 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    } else if (customField.DataType == PelveTix.Auth.Contract.Types.CustomFieldDataType.TimeSpan) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            $(\'#");
#nullable restore
#line 147 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                           Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').keyup(function () {
                                $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 148 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                        Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].TimeSpanValue""').val($(this).val());
                            });
                        $('#");
#nullable restore
#line 150 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                       Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').focusout(function () {
                            $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 151 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                    Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].TimeSpanValue""').val($(this).val());
                        });
                        ");
#nullable restore
#line 152 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    } else if (customField.DataType == PelveTix.Auth.Contract.Types.CustomFieldDataType.Boolean) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                            $(\'#");
#nullable restore
#line 154 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                           Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').change(function () {
                                $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 155 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                        Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].BoolValue""').val($(this).val());
                            });
                        ");
#nullable restore
#line 157 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    }
                }
            } else if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.Url) {
                        urlCustomFieldAdded = true;
                        if (customField.ReadOnly) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 161 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral("\').attr(\'disabled\', \'disabled\');\r\n                    ");
#nullable restore
#line 162 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                } else {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 163 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').keyup(function () {
                            const $inputElement = $(this);
                            const isDropdownSelected = $inputElement.data('dropdown-selected');

                            if (isDropdownSelected) {
                                $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 167 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                        Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(" + \'].StringValue\"\').val($inputElement.data(\'url\'));\r\n                                $inputElement.data(\'dropdown-selected\', false);\r\n                            }\r\n                            else {\r\n                                $(\'input[name=\"CustomFieldWithValues[\' + ");
#nullable restore
#line 170 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                              Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(" + '].StringValue\"\').val($inputElement.val());\r\n                                CustomFieldManager.SetFileIconToInput($inputElement);\r\n                            }\r\n                        });\r\n                    ");
#nullable restore
#line 174 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                }
            } else if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.Searchfield) {
                if (customField.ReadOnly) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 176 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral("\').attr(\'disabled\', \'disabled\');\r\n                    ");
#nullable restore
#line 177 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                } else {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 178 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').keyup(function () {
                            $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 179 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                    Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].StringValue""').val($(this).val());
                        });
                    ");
#nullable restore
#line 181 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                }
            } else if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.Email) {
                if (customField.ReadOnly) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
                Write(customField.CustomFieldId);
                WriteLiteral("\').attr(\'disabled\', \'disabled\');\r\n                    ");
                } else {
                WriteLiteral("\r\n                        $(\'#");
                Write(customField.CustomFieldId);
                WriteLiteral("\').keyup(function () {\r\n                            $(\'input[name=\"CustomFieldWithValues[\' + ");
                Write(i);
                WriteLiteral(" + \'].StringValue\"\').val($(this).val());\r\n                        });\r\n                    ");
                }
            } else if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.Select) {
                if (customField.ReadOnly) {
                WriteLiteral("\r\n                        $(\'#");
                Write(customField.CustomFieldId);
                WriteLiteral("\').prop(\"disabled\", true).trigger(\"chosen:updated\");\r\n                    ");
                } else {
                WriteLiteral("\r\n                        $(\'#");
                Write(customField.CustomFieldId);
                WriteLiteral("\').change(function () {\r\n                            $(\'input[name=\"CustomFieldWithValues[\' + ");
                Write(i);
                WriteLiteral(" + \'].StringValue\"\').val($(this).val());\r\n                        });\r\n                    ");
                }
            } else if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.MultiSelect) {
                if (customField.ReadOnly) {
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 183 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral("\').prop(\"disabled\", true).trigger(\"chosen:updated\");\r\n                    ");
#nullable restore
#line 184 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                } else {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 185 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').change(function () {
                            var val = JSON.stringify($(this).val());
                            $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 187 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                    Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].StringValue""').val(val);
                        });
                    ");
#nullable restore
#line 189 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                }
            } else if (customField.FieldType == PelveTix.Auth.Contract.Types.CustomFieldType.Textarea) {
                if (customField.ReadOnly) {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 198 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral("\').attr(\'disabled\', \'disabled\');\r\n                    ");
#nullable restore
#line 199 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                } else {

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n                        $(\'#");
#nullable restore
#line 200 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(customField.CustomFieldId);

#line default
#line hidden
#nullable disable
                WriteLiteral(@"').keyup(function () {
                            $('input[name=""CustomFieldWithValues[' + ");
#nullable restore
#line 201 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                    Write(i);

#line default
#line hidden
#nullable disable
                WriteLiteral(@" + '].StringValue""').val($(this).val());
                        });
                    ");
#nullable restore
#line 203 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                }
            }

#line default
#line hidden
#nullable disable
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
#nullable restore
#line 209 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 210 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n<input type=\"hidden\" id=\"entity\"");
            BeginWriteAttribute("value", " value=\"", 14043, "\"", 14077, 1);
#nullable restore
#line 214 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
WriteAttributeValue("", 14051, Model.CustomFieldEntityId, 14051, 26, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n\r\n<div id=\"custom-field-right-sidebar\"");
            BeginWriteAttribute("class", " class=\"", 14121, "\"", 14129, 0);
            EndWriteAttribute();
            WriteLiteral(@">
    <div class=""slimScrollDiv"" style=""position: relative; width: auto; height: 100%;"">
        <div class=""sidebar-container"" style=""overflow: scroll; width: auto; height: 100%;"">

            <div class=""sidebar-title"">
                <h3>Custom field manager <i id=""close-custom-field-sidebar-close-btn"" class=""fa fa-remove pull-right""></i></h3>
                <a");
            BeginWriteAttribute("href", " href=\"", 14505, "\"", 14570, 1);
#nullable restore
#line 222 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
WriteAttributeValue("", 14512, Url.Action("List", "CustomField", new { area = "Admin" }), 14512, 58, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(@">Manage</a>
            </div>


            <div class=""col-md-12 p-m"" style=""background: #f9f9f9;"">
                <div class=""row"" id=""content"">
");
#nullable restore
#line 228 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    foreach (ISharedCustomFieldClass item in new AddBaseSettings().GetCustomFieldClasses()) {

#line default
#line hidden
#nullable disable
#nullable restore
#line 230 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                   Write(await Component.InvokeAsync("CustomFieldPropertiesAddUpdate", new { DataType = item.DataType, FieldType = item.FieldType, CustomFieldEntityId = Model.CustomFieldEntityId }));

#line default
#line hidden
#nullable disable
#nullable restore
#line 231 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral("                </div>\r\n            </div>\r\n\r\n        </div>\r\n\r\n    </div><div class=\"slimScrollBar\" style=\"background: rgb(0, 0, 0); width: 7px; position: absolute; top: 0px; opacity: 0.4; display: none; border-radius: 7px; z-index: 99; right: 1px; height: 1211px;\"></div><div class=\"slimScrollRail\" style=\"width: 7px; height: 100%; position: absolute; top: 0px; display: none; border-radius: 7px; background: rgb(51, 51, 51); opacity: 0.4; z-index: 90; right: 1px;\"></div>\r\n</div>\r\n\r\n");
#nullable restore
#line 239 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
Write(await Html.PartialAsync("~/Areas/Admin/Views/Shared/CustomField/_CustomFieldPropertyModal.cshtml"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "93a84fa050bac4c4727e208e06d42560595ed8a852f9bded4604ec5c1254b1e153921", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Src = (string)__tagHelperAttribute_2.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.AppendVersion = true;
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-append-version", __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.AppendVersion, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "93a84fa050bac4c4727e208e06d42560595ed8a852f9bded4604ec5c1254b1e155906", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Src = (string)__tagHelperAttribute_3.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_3);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.AppendVersion = true;
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-append-version", __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.AppendVersion, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n\r\n<script>\r\n\r\n    var fileStorageParamCustomField = new FileStorageParam();\r\n\r\n    $(document).ready(function () {\r\n\r\n        CustomFieldAddManager.InitDynamicProperties();\r\n\r\n        const $previewCustomField = $(\'#previewFiles\');\r\n        if ($previewCustomField.length) {\r\n            $previewCustomField.on(fileStorageParamCustomField.EventName_refresh(), function (event) {\r\n                console.log(\'file storage refresh event received in the custom field manager…\');\r\n\r\n                CustomFieldManager.LoadCustomFieldUrlFiles(\r\n                    ");
#nullable restore
#line 273 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
               Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.EntityId)));

#line default
#line hidden
#nullable disable
            WriteLiteral(",\r\n                    ");
#nullable restore
#line 274 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
               Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.CustomFieldEntityId)));

#line default
#line hidden
#nullable disable
            WriteLiteral(",\r\n                    ");
#nullable restore
#line 275 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
               Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.AdditionalInfo)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n);\r\n            });\r\n        }\r\n    });\r\n\r\n    CustomFieldManager.Init();\r\n    CustomFieldManager.AddViewManagementButtons(\'");
#nullable restore
#line 279 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                             Write(Model.CustomFieldEntityId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n");
#nullable restore
#line 279 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
  if (urlCustomFieldAdded) {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            CustomFieldManager.LoadCustomFieldUrlFiles(");
#nullable restore
#line 282 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                            Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.EntityId)));

#line default
#line hidden
#nullable disable
            WriteLiteral(", ");
#nullable restore
#line 282 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                                                  Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.CustomFieldEntityId)));

#line default
#line hidden
#nullable disable
            WriteLiteral(", ");
#nullable restore
#line 283 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
                                                                                                                                  Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model.AdditionalInfo)));

#line default
#line hidden
#nullable disable
            WriteLiteral(");\r\n        ");
#nullable restore
#line 284 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldManager.cshtml"
    }

#line default
#line hidden
#nullable disable
            WriteLiteral("</script>");
        }
        #pragma warning restore 1998
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public PelveTix.Shared.Server.Configuration.AppSettings AppSettings { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Hosting.IWebHostEnvironment HostingEnvironment { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PelveTix.Shared.Core.Models.CustomField.CustomFieldModel> Html { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
