/*
 * Renders a modal for choosing extra custom-field columns for a data table, plus a
 * CustomFieldListColumnManager script module that fills that modal, remembers the choice and adds
 * the chosen columns to the table's column definitions. The string model is the custom-field
 * entity id. It is written into the modal's data-model attribute and used to request the available
 * fields with their ids, titles and tab names. Choices are kept in browser localStorage under a
 * key built from the page's host and path, and saving reloads the page so the table is rebuilt
 * with the new columns.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using PelveTix.Shared.Core;
    using PelveTix.Shared.Server;
    using PelveTix.Shared.Server.Configuration;
    using PelveTix.Base.Server;
    using PelveTix.Base.Server.Jobs;
    using PelveTix.Base.Server.Models;
    #line default
    #line hidden
    /// <summary>
    /// Identifies the page by its view path under Admin/Views/Shared/CustomField; the two SHA256
    /// values are checksums of that view and of the area's _ViewImports.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"a94945ecbfe64c77fe634840befb506616ac19f3ef07181e3bce7b7ca3d08930", @"/Areas/Admin/Views/Shared/CustomField/_CustomFieldListColumnManager.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"e235527e3f428396c87b2a4dc54bc2ffceed4f918c3c017ffac17dacd7f5838a", @"/Areas/Admin/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Admin/Views/Shared/CustomField/_CustomFieldListColumnManager.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Admin_Views_Shared_CustomField__CustomFieldListColumnManager : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<string>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Pages call InitPrefix, or Init, which ignores its argument and calls InitPrefix with no
        /// prefix and no fallback. They do so once .data-table-controls exists, then call
        /// ApplyCustomFieldColumns when building table columns. A storage key is the optional
        /// prefix and an underscore, then host name plus path with slashes turned into underscores,
        /// lowercased; prefix grid on localhost at /Admin/Orders gives grid_localhost_admin_orders.
        /// Reading falls back to the unprefixed key only when a prefix is set, fallback is on and
        /// the prefixed value is missing or empty. Unparsable JSON logs an error and yields no
        /// columns.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The modal id, the checkbox class and the save button id are fixed, so only one copy
            // of this partial can work on a page. The modal body stays empty until the field list
            // arrives.
            WriteLiteral("\r\n<div class=\"modal inmodal fade\" id=\"add-custom-field-columns-modal\" data-model=\"");
#nullable restore
#line 2 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldListColumnManager.cshtml"
                                                                  // Write HTML-encodes the model into data-model;
                                                                  // jQuery's data() later reads it back and turns
                                                                  // numeric-looking text into a number.
                                                                  Write(Model);

#line default
#line hidden
#nullable disable
            // saveCustomFieldColumns replaces the stored list with the title and id of every
            // checked checkbox, in page order, and stores an empty array when none is checked.
            // setSelectedCheckboxes ticks saved ids through iCheck, so it works only once the
            // checkboxes exist, which is why it runs inside the request callback. Each InitPrefix
            // call prepends another columns button and binds more click handlers, so it belongs
            // once per page; a missing .data-table-controls only logs an error. Save hides the
            // modal, stores the choice and reassigns document.location to reload the page.
            WriteLiteral(@""" tabindex=""-1"" role=""dialog"" style=""padding-right: 17px; display: none;"" aria-modal=""true"">
    <div class=""modal-dialog modal-sm"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <button type=""button"" class=""close"" data-dismiss=""modal""><span aria-hidden=""true"">×</span><span class=""sr-only"">Close</span></button>
                <h4 class=""modal-title"">Choose columns</h4>
                <span>Choose columns you want to see in the list</span>
            </div>
            <div class=""modal-body"">

            </div>
            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-white"" data-dismiss=""modal"">Close</button>
                <button id=""save-custom-field-columns"" type=""button"" class=""btn btn-primary"">Save</button>
            </div>
        </div>
    </div>
</div>

<script>
    var CustomFieldListColumnManager = function () {
        let _prefixLocalStorageKey = '';
        let _useFallback = false;

        function escapeHtml(value) {
            return String(value === null || value === undefined ? '' : value)
                .replace(/&/g, '&amp;')
                .replace(/</g, '&lt;')
                .replace(/>/g, '&gt;')
                .replace(/""/g, '&quot;')
                .replace(/'/g, '&#39;');
        }

        function getPageName(prefixKey) {
            if (typeof prefixKey !== 'string') {
                prefixKey = '';
            }

            let location = document.location;
            let name = location.hostname + location.pathname.replaceAll('/', '_');

            return (prefixKey !== '' ? `${prefixKey}_` : '') + name.toLowerCase();
        }

        function saveCustomFieldColumns() {
            localStorage.removeItem(getPageName(_prefixLocalStorageKey));

            var selectedCustomFields = new Array();

            $('.custom-field-select-column-checkbox').each(function () {
                var checkbox = $(this);

                if (checkbox.is(':checked')) {
                    selectedCustomFields.push({
                        title: checkbox.data('custom-field-title'), customFieldId: checkbox.data('custom-field-id')
                    });
                }
            });

            localStorage.setItem(getPageName(_prefixLocalStorageKey), JSON.stringify(selectedCustomFields));
        }

        function setSelectedCheckboxes() {
            var customFields = getSavedCustomFieldColumns();

            for (var i = 0; i < customFields.length; i++) {
                $('.custom-field-select-column-checkbox[data-custom-field-id=' + customFields[i].customFieldId + ']').iCheck('check');
                $('.custom-field-select-column-checkbox[data-custom-field-id=' + customFields[i].customFieldId + ']').iCheck('update');
            }
        }
        function init(_dataTable) {
            initPrefix();
        }

        function initPrefix(prefixLocalStorageKey, useFallbackWithoutPrefix) {
            _prefixLocalStorageKey = typeof prefixLocalStorageKey === 'string' ? prefixLocalStorageKey : '';
            _useFallback = typeof useFallbackWithoutPrefix === 'boolean' ? useFallbackWithoutPrefix : false;

            loadCustomFieldColumnValues();

            if ($('.data-table-controls').length === 0) {
                console.error(""data-table-controls is missing - its where the buttons should be!"");
            }

            $('.data-table-controls').prepend('<a id=""add-custom-field-columns"" class=""btn btn-primary""><i class=""fa fa-columns""></i> Custom Field - Columns</a>');

            $('#add-custom-field-columns').click(function () {
                $('#add-custom-field-columns-modal').modal('show');
            });

            $('#save-custom-field-columns').click(function () {
                $('#add-custom-field-columns-modal').modal('hide');

                saveCustomFieldColumns();

                document.location = document.location;
            });
        }

        function loadCustomFieldColumnValues() {
            const $customFieldModal = $('#add-custom-field-columns-modal');
            let model = $customFieldModal.data('model');
            if (model === null) {
                // please remove if moved to a seperate javascript file..
                model = ");
#nullable restore
#line 82 "/Areas/Admin/Views/Shared/CustomField/_CustomFieldListColumnManager.cshtml"
                  // Runs only when data('model') yields null. JsonConvert turns the model string
                  // into a quoted JavaScript string literal, so a model of 12 becomes "12", and
                  // Html.Raw writes it without HTML encoding so the quotes stay intact.
                  Write(Html.Raw(Newtonsoft.Json.JsonConvert.SerializeObject(Model)));

#line default
#line hidden
#nullable disable
            // Only a successful response with at least one item fills the modal, with one checkbox
            // per field whose id, title and tab name pass through escapeHtml; otherwise it shows
            // No columns to add. ApplyCustomFieldColumns keeps every static column but the last,
            // adds one per saved field, then appends the last: [A,B,C,Actions] with two saved
            // fields becomes [A,B,C,F1,F2,Actions]. Render reads 4 static columns from the first
            // header icon and takes icon number meta.col minus 3, so column 3 maps to F1. It then
            // returns that field's truncated value, matched with ===, or an empty string.
            WriteLiteral(@";
            }

            AjaxManager.Send(`/Admin/CustomField/CustomFieldsKeyValues?customFieldEntityId=${model}`,
                {
                    callback: function (data, success) {
                        if (success === true && data.length > 0) {
                            var html = '';
                            for (var i = 0; i < data.length; i++) {
                                var item = data[i];

                                html += '<div class=""border-bottom p-sm"">' +
                                    '<input type=""checkbox"" class=""i-checks custom-field-select-column-checkbox"" data-custom-field-id=""' +
                                    escapeHtml(item.customFieldId) +
                                    '"" data-custom-field-title=""' +
                                    escapeHtml(item.title) +
                                    '"" />' +
                                    '<span class=""m-l-xs""> ' +
                                    escapeHtml(item.title) +
                                    '</span> ' +
                                    '<div class=""font-italic"" style=""margin-left:30px; font-size:10px;""> ' +
                                    escapeHtml(item.tabName) +
                                    '</div> ' +
                                    '</div>';
                            }

                            $('.modal-body', $customFieldModal).html(html);

                            $('.custom-field-select-column-checkbox').iCheck({
                                checkboxClass: 'icheckbox_square-blue',
                                radioClass: 'iradio_square-blue'
                            });

                            CustomFieldListColumnManager.SetSelectedCheckboxes();
                        } else {
                            $('.modal-body', $customFieldModal).html('<div>No columns to add</div>');
                        }
                    }
                });
        }

        function getSavedCustomFieldColumns() {
            let name = getPageName(_prefixLocalStorageKey);

            let value = localStorage.getItem(name);

            if (_useFallback && _prefixLocalStorageKey !== '' && (value === null || value === '')) {
                name = getPageName();

                value = localStorage.getItem(name);
            }

            if (value === null || value === '') {
                return [];
            }

            try {
                return JSON.parse(value);
            } catch {
                console.error(`Invalid JSON in localStorage for key: ${name}`);
                return [];
            }
        }

        function applyCustomFieldColumns(staticColumns, headerDropdownFilterTableRowElement, headerTitleRowElement) {
            var customFieldColumns = getSavedCustomFieldColumns();

            var newColumns = new Array();

            for (var i = 0; i < staticColumns.length - 1; i++) {
                newColumns.push(staticColumns[i]);
            }

            for (var i = 0; i < customFieldColumns.length; i++) {

                if (headerDropdownFilterTableRowElement != undefined) {
                    headerDropdownFilterTableRowElement.append('<td></td>');
                }
                if (headerTitleRowElement != undefined) {
                    headerTitleRowElement.append('<th>' + escapeHtml(customFieldColumns[i].title) + '</th>');
                }

                var customFieldId = customFieldColumns[i].customFieldId;
                newColumns.push({
                    title: '<i data-custom-field-id=""' + escapeHtml(customFieldId) + '"" data-number-of-static-columns=""' + (staticColumns.length) + '"" class=""custom-field-header-icon fa fa-star m-r-xs""></i>' + escapeHtml(customFieldColumns[i].title),
                    data: null,
                    width: '200px',
                    render: function (data, type, row, meta) {
                        var numberOfStaticColumns = parseInt($('.custom-field-header-icon:first').data('number-of-static-columns'));
                        var cfId = $('.custom-field-header-icon:eq(' + (meta.col - (numberOfStaticColumns - 1)) + ')').data('custom-field-id');

                        for (var j = 0; j < row.customFieldWithValues.length; j++) {
                            if (row.customFieldWithValues[j].customFieldId === cfId) {
                                return DataTableHelper.TruncatedData(row.customFieldWithValues[j].value, row.customFieldWithValues[j].value);
                            }
                        }

                        return """";
                    }
                });

            }

            newColumns.push(staticColumns[staticColumns.length - 1]);

            return newColumns;
        }

        return {
            Init: init,
            InitPrefix: initPrefix,
            ApplyCustomFieldColumns: applyCustomFieldColumns,
            SetSelectedCheckboxes: setSelectedCheckboxes
        }
    }();
</script>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are filled from dependency injection when the page is activated;
        /// Html supplies the Raw call that writes the fallback model unencoded.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public PelveTix.Shared.Server.Configuration.AppSettings AppSettings { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Hosting.IWebHostEnvironment HostingEnvironment { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<string> Html { get; private set; }
    }
}
#pragma warning restore 1591
