/*
 * Renders a journal panel for one JournalModel: a header with the heading and an add button, a
 * scrollable list with one item per journal entry, a hidden modal with a text area for writing an
 * entry, and a script that passes the journal and user ids to JournalModule.create. Every element
 * id is suffixed with Model.JournalId, so two journals with different ids on one page get distinct
 * element ids. The ids the script receives must match the ones written into the markup. For each
 * entry, the markdown travels in data-markdown attributes and timestamps are shown to the minute.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using PelveTix.Base.Core;
    using PelveTix.Base.Core.Services.Journal;
    using PelveTix.Shared.Core;
    using PelveTix.Shared.Core.Models.Auth;
    using PelveTix.Shared.Server;
    using PelveTix.Shared.Server.Configuration;
    using PelveTix.Base.Server;
    using PelveTix.Base.Server.Jobs;
    using PelveTix.Base.Server.Models;
    #line default
    #line hidden
    /// <summary>
    /// Ties the page to the view path under the Admin area; the two SHA256 values are checksums of
    /// that view and of the area's _ViewImports file.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"004cc4b485e4ae1d3acbc53790707c522c9a26ed14c0c939f585e0f43f7d0e99", @"/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"e235527e3f428396c87b2a4dc54bc2ffceed4f918c3c017ffac17dacd7f5838a", @"/Areas/Admin/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Areas_Admin_Views_Shared_Components_Journal_Default : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<PelveTix.Base.Core.Services.Journal.JournalModel>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole panel in one pass. WriteLiteral emits fixed markup unchanged, while
        /// Write HTML-encodes its argument, so only model values are encoded.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n<div");
            // BeginWriteAttribute opens the id attribute and declares two parts, the literal
            // prefix and the journal id. WriteAttributeValue appends them in order and
            // EndWriteAttribute closes the attribute, so a JournalId of 42 gives
            // id="journalContainer-42".
            BeginWriteAttribute("id", " id=\"", 61, "\"", 99, 2);
            WriteAttributeValue("", 66, "journalContainer-", 66, 17, true);
#nullable restore
#line 2 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
WriteAttributeValue("", 83, Model.JournalId, 83, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" class=\"journal-container\">\r\n    <div class=\"ibox\">\r\n        <div class=\"ibox-title\">\r\n            <h5>");
#nullable restore
#line 5 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
           // Write HTML-encodes Heading, so any markup in it appears as text inside the h5.
           Write(Model.Heading);

#line default
#line hidden
#nullable disable
            // The add button has only the open-modal class and no inline handler, so client script
            // must bind its behaviour. The entries box has max-height 500px with overflow-y auto,
            // so the list scrolls once it grows taller than 500 pixels.
            WriteLiteral("</h5>\r\n            <div class=\"ibox-tools\">\r\n                <button type=\"button\" class=\"btn btn-success btn-xs open-modal\" title=\"Add new entry\">\r\n                    <i class=\"fa fa-plus\"></i>\r\n                </button>\r\n            </div>\r\n        </div>\r\n        <div class=\"ibox-content\">\r\n            <div class=\"journal-entries-container\" style=\"max-height:500px; overflow-y:auto;\">\r\n                <ul class=\"list-group journal-entries\"");
            // journalEntries-{JournalId} gives client script a per-journal handle on the list
            // element.
            BeginWriteAttribute("id", " id=\"", 663, "\"", 699, 2);
            WriteAttributeValue("", 668, "journalEntries-", 668, 15, true);
#nullable restore
#line 12 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
WriteAttributeValue("", 683, Model.JournalId, 683, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n");
#nullable restore
#line 13 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                     // One li is written for each item in JournalEntries, in the order the
                     // collection yields them. An empty collection leaves the ul empty, while the
                     // add button and modal are still rendered.
                     foreach (var entry in Model.JournalEntries) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                        <li class=\"list-group-item\"");
            // Each item id is entry-{JournalEntryId}, and these ids are unique only if entry ids
            // are unique across every journal on the page.
            BeginWriteAttribute("id", " id=\"", 843, "\"", 875, 2);
            WriteAttributeValue("", 848, "entry-", 848, 6, true);
#nullable restore
#line 14 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
WriteAttributeValue("", 854, entry.JournalEntryId, 854, 21, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Write HTML-encodes the raw markdown, so quotes and angle brackets become entities
            // and the attribute stays intact. Reading the attribute back through the DOM returns
            // the original text.
            WriteLiteral(" data-markdown=\"");
#nullable restore
#line 14 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                                                     Write(entry.MarkdownContent);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-created=\"");
#nullable restore
#line 14 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                                                                                    // data-created uses the default string form of
                                                                                                                                    // CreatedUtc, which depends on the current culture.
                                                                                                                                    // The visible metadata further down uses a fixed
                                                                                                                                    // format instead.
                                                                                                                                    Write(entry.CreatedUtc);

#line default
#line hidden
#nullable disable
            // This div is written empty, with the markdown only in its data-markdown attribute, so
            // the text a user sees depends on client script filling it.
            WriteLiteral("\">\r\n                            <div class=\"entry-content markdown-body\" data-markdown=\"");
#nullable restore
#line 15 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                                   Write(entry.MarkdownContent);

#line default
#line hidden
#nullable disable
            WriteLiteral("\">\r\n                            </div>\r\n                            <div class=\"d-flex justify-content-between entry-metadata text-super-muted\">\r\n                                <small class=\"text-super-muted\" ");
#nullable restore
#line 18 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                            Write(entry.CreatedByPersonDisplayName);

#line default
#line hidden
#nullable disable
            WriteLiteral(",>");
#nullable restore
#line 18 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                                             Write(entry.CreatedByPersonDisplayName);

#line default
#line hidden
#nullable disable
            WriteLiteral(", ");
#nullable restore
#line 18 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                                                                          // Creation time is shown to the minute in a fixed,
                                                                                                                          // culture-independent format, taken from the stored
                                                                                                                          // value without any time-zone conversion.
                                                                                                                          Write(entry.CreatedUtc.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\r\n");
#nullable restore
#line 19 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                 // Both timestamps are compared as text at one-second resolution.
                                 // Created 10:00:00.2 and modified 10:00:00.9 format identically,
                                 // so no update line appears. Created 10:00:05 and modified
                                 // 10:00:40 differ, so the line appears, even though both show
                                 // 10:00 at the minute precision used for display.
                                 if(entry.ModifiedUtc.ToString("yyyy-MM-dd HH:mm:ss") != entry.CreatedUtc.ToString("yyyy-MM-dd HH:mm:ss")) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <br />\r\n                                    <small class=\"text-super-muted\">uppdaterad ");
#nullable restore
#line 21 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                          Write(entry.ModifiedUtc.ToString("yyyy-MM-dd HH:mm"));

#line default
#line hidden
#nullable disable
            WriteLiteral("</small>\r\n");
#nullable restore
#line 22 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                }

#line default
#line hidden
#nullable disable
#nullable restore
#line 23 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                 // Edit and delete buttons are written only when CanEdit is true;
                                 // hiding them is the only check made in this view.
                                 if(entry.CanEdit) {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                    <button type=\"button\" class=\"btn btn-xs btn-default delete-btn\" data-id=\"");
#nullable restore
#line 24 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                                                                                    // data-id carries the entry id so a click handler
                                                                                                                                    // can tell which entry is meant; the edit button
                                                                                                                                    // below carries the same value.
                                                                                                                                    Write(entry.JournalEntryId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" title=\"Remove\">\r\n                                        <i class=\"fa fa-trash\"></i>\r\n                                    </button>\r\n                                    <button type=\"button\" class=\"btn btn-xs btn-default edit-btn\" data-id=\"");
#nullable restore
#line 27 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                                                                                                                  Write(entry.JournalEntryId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" title=\"Edit\">\r\n                                        <i class=\"fa fa-pencil\"></i>\r\n                                    </button>\r\n");
#nullable restore
#line 29 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                            </div>\r\n                        </li>\r\n");
#nullable restore
#line 32 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                    }

#line default
#line hidden
#nullable disable
            // The loader starts hidden with display:none, and nothing in this page shows it, so
            // any toggling falls to client script.
            WriteLiteral("                </ul>\r\n                <div class=\"infinite-scroll-loader text-center\" style=\"display:none;\">\r\n                    <i class=\"fa fa-spinner fa-spin\"></i> Loading...\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div");
            // The modal id uses the same journal-id suffix as the container. Its aria-labelledby
            // must match the id of the title h4 written a few lines below, so both use the
            // journalEntryModalLabel- prefix.
            BeginWriteAttribute("id", " id=\"", 2791, "\"", 2830, 2);
            WriteAttributeValue("", 2796, "journalEntryModal-", 2796, 18, true);
#nullable restore
#line 46 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
WriteAttributeValue("", 2814, Model.JournalId, 2814, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" class=\"modal fade journal-modal\" tabindex=\"-1\" role=\"dialog\"");
            BeginWriteAttribute("aria-labelledby", " aria-labelledby=\"", 2892, "\"", 2949, 2);
            WriteAttributeValue("", 2910, "journalEntryModalLabel-", 2910, 23, true);
#nullable restore
#line 46 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
WriteAttributeValue("", 2933, Model.JournalId, 2933, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n    <div class=\"modal-dialog\">\r\n        <div class=\"modal-content\">\r\n            <div class=\"modal-header\">\r\n                <button type=\"button\" class=\"close\" data-dismiss=\"modal\" aria-label=\"Stäng\">\r\n                    <span aria-hidden=\"true\">&times;</span>\r\n                </button>\r\n                <h4 class=\"modal-title\"");
            BeginWriteAttribute("id", " id=\"", 3283, "\"", 3327, 2);
            WriteAttributeValue("", 3288, "journalEntryModalLabel-", 3288, 23, true);
#nullable restore
#line 52 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
WriteAttributeValue("", 3311, Model.JournalId, 3311, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">New entry</h4>\r\n            </div>\r\n            <div class=\"modal-body\">\r\n                <div class=\"form-group\">\r\n                    <textarea");
            BeginWriteAttribute("id", " id=\"", 3474, "\"", 3508, 2);
            WriteAttributeValue("", 3479, "mde-textarea-", 3479, 13, true);
#nullable restore
#line 56 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
WriteAttributeValue("", 3492, Model.JournalId, 3492, 16, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // There is no form here, and Save is a type=button with no handler, so the textarea
            // content has to be read and sent by client script.
            WriteLiteral(" class=\"form-control\"></textarea>\r\n                </div>\r\n            </div>\r\n            <div class=\"modal-footer\">\r\n                <button type=\"button\" class=\"btn btn-default\" data-dismiss=\"modal\">Cancel</button>\r\n                <button type=\"button\" class=\"btn btn-primary save-entry-btn\">Save</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<script>\r\n    document.addEventListener(\"DOMContentLoaded\", function () {\r\n        JournalModule.create({\r\n            journalId: \"");
#nullable restore
#line 77 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                  // journalId and containerId are written inside double-quoted JavaScript strings.
                  // containerId repeats the journalContainer- prefix, so it must stay in step with
                  // the id on the outer div.
                  Write(Model.JournalId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n            containerId: \"journalContainer-");
#nullable restore
#line 78 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                                     Write(Model.JournalId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n            userId: \"");
#nullable restore
#line 79 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                 // UserId and TenantId are read through a cast of Model to
                 // AuthSharedEmbeddedUserModel, so the journal model itself supplies the user and
                 // tenant the client module is created with.
                 Write(((AuthSharedEmbeddedUserModel)Model).UserId);

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n            tenantId: \"");
#nullable restore
#line 80 "/Areas/Admin/Views/Shared/Components/Journal/Default.cshtml"
                   Write(((AuthSharedEmbeddedUserModel)Model).TenantId);

#line default
#line hidden
#nullable disable
            // The DOMContentLoaded listener defers create until the document is parsed, so
            // JournalModule must be defined by then. If this fragment is inserted after that event
            // has fired, the callback never runs.
            WriteLiteral("\"\r\n        });\r\n    });\r\n</script>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Each RazorInject property is set from dependency injection when the page is activated,
        /// before ExecuteAsync runs; Html is typed to JournalModel to match the page model.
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
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<PelveTix.Base.Core.Services.Journal.JournalModel> Html { get; private set; }
    }
}
#pragma warning restore 1591
