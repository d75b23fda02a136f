/*
 * Serves a fixed mock mail-reader page: a breadcrumb header, then a two-column layout whose left
 * column lists seven messages and whose right column shows one message at a time. All message
 * content is hard-coded HTML held in string constants. These are joined at compile time and
 * emitted as one raw markup block, so switching messages is done in the browser by Bootstrap tab
 * markup rather than by component state. The class keeps no state besides the injected JS runtime.
 * After the first interactive render it calls two global JavaScript functions in order, and the
 * nested attribute type supplies the server-interactive render mode that lets that callback run.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.OtherApps
{
    /// <summary>
    /// The route is a plain string with nothing interpolated, so the page answers only this exact
    /// path. The attribute below gives it interactive server rendering, which OnAfterRenderAsync
    /// needs: statically rendered components never receive that callback.
    /// </summary>
    [Route($"/blazor/templates/outlook")]
    [Outlook.InteractiveServerRenderMode]
    public class Outlook : ComponentBase
    {
        /// <summary>
        /// Toolbar fragment placed once in every message pane, so editing it changes all seven
        /// panes. It is not balanced HTML on its own: it opens and closes its own button wrapper,
        /// then emits one extra closing div that ends the header row each pane opens before its
        /// date and subject. It must therefore follow directly after the div that wraps the subject
        /// heading. The tooltip attributes only take effect if page script creates Bootstrap
        /// tooltips, because Bootstrap does not initialize tooltips by itself.
        /// </summary>
        private const string MessageActions =
            "<div><button class=\"btn btn-default btn-sm\" data-bs-toggle=\"tooltip\" data-bs-placement=\"left\" title=\"Plug this message\"><i class=\"ti ti-plug me-1\"></i> Plug it\r\n" +
            "                                </button>\r\n" +
            "                                <button class=\"btn btn-icon btn-default btn-sm\" data-bs-toggle=\"tooltip\" data-bs-placement=\"top\" title=\"Mark as read\"><i class=\"ti ti-eye\"></i></button>\r\n" +
            "                                <button class=\"btn btn-icon btn-default btn-sm\" data-bs-toggle=\"tooltip\" data-bs-placement=\"top\" title=\"Mark as important\"><i class=\"ti ti-alert-circle\"></i></button>\r\n" +
            "                                <button class=\"btn btn-icon btn-default btn-sm\" data-bs-toggle=\"tooltip\" data-bs-placement=\"top\" title=\"Move to trash\"><i class=\"ti ti-trash\"></i></button></div></div>\r\n\r\n";

        /// <summary>
        /// Reply box appended to every message pane. Its trailing closing div ends the tab-pane
        /// element, so each pane in MessagePanes must open exactly one tab-pane for this fragment
        /// to close. The form targets "#" and is inserted as raw markup, so Blazor attaches no
        /// handler to it and submission is left entirely to the browser.
        /// </summary>
        private const string ReplyForm =
            "<form action=\"#\" class=\"my-3\"><div class=\"mb-3\"><textarea class=\"form-control\" id=\"form-control-textarea\" rows=\"4\" placeholder=\"Enter your reply...\"></textarea></div>\r\n" +
            "                            <div class=\"text-end\"><button type=\"submit\" class=\"btn btn-secondary\">\r\n" +
            "                                    Submit <i class=\"ti ti-send-2 align-baseline ms-1\"></i></button></div></form></div>";

        /// <summary>
        /// Left column. It opens the outer layout box and the sidebar, builds seven tab links, then
        /// closes the list, card body, card and sidebar, leaving the outer layout box open for
        /// MessagePanes to close. Each link's href and aria-controls name the pane it shows: the
        /// link to "#outlook-tab-3" reveals the pane with id outlook-tab-3. Adding a message
        /// therefore means adding both a link and a pane with the same number. The second link
        /// carries the active class and aria-selected true to match the pane marked show active;
        /// changing one without the other shows a pane that does not match the highlighted link.
        /// </summary>
        private const string MessageList =
            "<div class=\"outlook-box outlook-box-full\"><div class=\"offcanvas-lg offcanvas-start outlook-left-menu\" tabindex=\"-1\" id=\"outlookSidebaroffcanvas\" aria-labelledby=\"outlookSidebaroffcanvasLabel\"><div class=\"card h-100 mb-0 rounded-0 border-0\" data-simplebar><div class=\"card-body p-0\"><ul class=\"list-group list-group-flush outlook-list mb-0\" role=\"tablist\"><li class=\"list-group-item p-0\" role=\"presentation\"><a href=\"#outlook-tab-1\" class=\"nav-link p-3\" data-bs-toggle=\"tab\" role=\"tab\" aria-controls=\"outlook-tab-1\" aria-selected=\"false\"><span class=\"d-flex justify-content-between align-items-center mb-1\"><span class=\"ff-secondary fw-semibold\">Emily Carter</span>\r\n" +
            "                                                <small class=\"float-end text-muted\">12.04.2025</small></span>\r\n\r\n" +
            "                                <span class=\"mb-2 d-block fs-xs text-muted\">\r\n" +
            "                                                Completed your project milestone and uploaded the final report to the shared folder.\r\n" +
            "                                            </span>\r\n\r\n" +
            "                                <span class=\"d-flex justify-content-between\"><span><i class=\"ti ti-map-pin\"></i> New Haven, CT</span></span></a></li>\r\n\r\n" +
            "                        <li class=\"list-group-item p-0\" role=\"presentation\"><a href=\"#outlook-tab-2\" class=\"nav-link p-3 active\" data-bs-toggle=\"tab\" role=\"tab\" aria-controls=\"outlook-tab-2\" aria-selected=\"true\"><span class=\"d-flex justify-content-between align-items-center mb-1\"><span class=\"ff-secondary fw-semibold\">Marcus Lee</span>\r\n" +
            "                                                <small class=\"float-end text-muted\">10.04.2025</small></span>\r\n\r\n" +
            "                                <span class=\"mb-2 d-block fs-xs text-muted\">\r\n" +
            "                                                Scheduled a team sync for next Monday to review current backlog and sprint goals.\r\n" +
            "                                            </span>\r\n\r\n" +
            "                                <span class=\"d-flex align-items-center flex-wrap justify-content-between\"><span><i class=\"ti ti-map\"></i> San Francisco, CA</span>\r\n" +
            "                                                <span class=\"badge text-bg-primary badge-label\">Special</span></span></a></li>\r\n\r\n" +
            "                        <li class=\"list-group-item p-0\" role=\"presentation\"><a href=\"#outlook-tab-3\" class=\"nav-link p-3\" data-bs-toggle=\"tab\" role=\"tab\" aria-controls=\"outlook-tab-3\" aria-selected=\"false\"><span class=\"d-flex justify-content-between align-items-center mb-1\"><span class=\"ff-secondary fw-semibold\">Natalie Brooks</span>\r\n" +
            "                                                <small class=\"float-end text-muted\">08.04.2025</small></span>\r\n\r\n" +
            "                                <span class=\"mb-2 d-block fs-xs text-muted\">\r\n" +
            "                                                Sent over the feedback for your design proposal. Waiting on final tweaks.\r\n" +
            "                                            </span>\r\n\r\n" +
            "                                <span class=\"d-flex justify-content-between\"><span><i class=\"ti ti-map\"></i> Austin, TX</span></span></a></li>\r\n\r\n" +
            "                        <li class=\"list-group-item p-0\" role=\"presentation\"><a href=\"#outlook-tab-4\" class=\"nav-link p-3\" data-bs-toggle=\"tab\" role=\"tab\" aria-controls=\"outlook-tab-4\" aria-selected=\"false\"><span class=\"d-flex justify-content-between align-items-center mb-1\"><span class=\"ff-secondary fw-semibold\">Daniel Kim</span>\r\n" +
            "                                                <small class=\"float-end text-muted\">07.04.2025</small></span>\r\n\r\n" +
            "                                <span class=\"mb-2 d-block fs-xs text-muted\">\r\n" +
            "                                                Submitted the final invoice for Q1 deliverables. Let me know if anything's missing.\r\n" +
            "                                            </span>\r\n\r\n" +
            "                                <span class=\"d-flex justify-content-between\"><span><i class=\"ti ti-map-pin\"></i> Seattle, WA</span></span></a></li>\r\n\r\n" +
            "                        <li class=\"list-group-item p-0\" role=\"presentation\"><a href=\"#outlook-tab-5\" class=\"nav-link p-3\" data-bs-toggle=\"tab\" role=\"tab\" aria-controls=\"outlook-tab-5\" aria-selected=\"false\"><span class=\"d-flex justify-content-between align-items-center mb-1\"><span class=\"ff-secondary fw-semibold\">Amelia Ross</span>\r\n" +
            "                                                <small class=\"float-end text-muted\">06.04.2025</small></span>\r\n\r\n" +
            "                                <span class=\"mb-2 d-block fs-xs text-muted\">\r\n" +
            "                                                Your access to the internal beta environment has been approved. Welcome aboard!\r\n" +
            "                                            </span>\r\n\r\n" +
            "                                <span class=\"d-flex justify-content-between\"><span><i class=\"ti ti-map\"></i> Denver, CO</span></span></a></li>\r\n\r\n" +
            "                        <li class=\"list-group-item p-0\" role=\"presentation\"><a href=\"#outlook-tab-6\" class=\"nav-link p-3\" data-bs-toggle=\"tab\" role=\"tab\" aria-controls=\"outlook-tab-6\" aria-selected=\"false\"><span class=\"d-flex justify-content-between align-items-center mb-1\"><span class=\"ff-secondary fw-semibold\">Jason Park</span>\r\n" +
            "                                                <small class=\"float-end text-muted\">05.04.2025</small></span>\r\n\r\n" +
            "                                <span class=\"mb-2 d-block fs-xs text-muted\">\r\n" +
            "                                                Please review the attached contract and let me know if you'd like to make edits.\r\n" +
            "                                            </span>\r\n\r\n" +
            "                                <span class=\"d-flex justify-content-between\"><span><i class=\"ti ti-map-pin\"></i> Boston, MA</span></span></a></li>\r\n\r\n" +
            "                        <li class=\"list-group-item p-0\" role=\"presentation\"><a href=\"#outlook-tab-7\" class=\"nav-link p-3\" data-bs-toggle=\"tab\" role=\"tab\" aria-controls=\"outlook-tab-7\" aria-selected=\"false\"><span class=\"d-flex justify-content-between align-items-center mb-1\"><span class=\"ff-secondary fw-semibold\">Sophia White</span>\r\n" +
            "                                                <small class=\"float-end text-muted\">03.04.2025</small></span>\r\n\r\n" +
            "                                <span class=\"mb-2 d-block fs-xs text-muted\">\r\n" +
            "                                                Reminder: Your subscription will renew in 3 days. Update billing details if needed.\r\n" +
            "                                            </span>\r\n\r\n" +
            "                                <span class=\"d-flex align-items-center flex-wrap justify-content-between\"><span><i class=\"ti ti-map\"></i> Miami, FL</span>\r\n" +
            "                                                <span class=\"badge text-bg-warning badge-label\">Reminder</span></span></a></li></ul></div></div></div>\r\n\r\n";

        /// <summary>
        /// Right column: a card whose header holds a button, shown only below the large breakpoint,
        /// that toggles the sidebar offcanvas through its id. Below that is a tab-content container
        /// with seven panes. Each pane opens a tab-pane and a header row, adds the date and
        /// subject, relies on MessageActions to close the header row, and relies on ReplyForm to
        /// close the pane. The four closing divs at the very end close tab-content, the card body,
        /// this card and the outer layout box left open by MessageList. Because every piece is a
        /// constant, the whole concatenation is itself a compile-time constant.
        /// </summary>
        private const string MessagePanes =
            "        <div class=\"card h-100 mb-0 rounded-0 border-0 flex-grow-1\" data-simplebar data-simplebar-md><div class=\"card-header d-lg-none d-flex\"><button class=\"btn btn-sm btn-default btn-icon\" type=\"button\" data-bs-toggle=\"offcanvas\" data-bs-target=\"#outlookSidebaroffcanvas\" aria-controls=\"outlookSidebaroffcanvas\"><i class=\"ti ti-menu-2 fs-lg\"></i></button></div>\r\n\r\n" +
            "            <div class=\"card-body\"><div class=\"tab-content\"><div class=\"tab-pane fade\" id=\"outlook-tab-1\" role=\"tabpanel\"><div class=\"d-flex justify-content-center gap-2\"><div><div class=\"text-muted mb-2\"><i class=\"ti ti-clock\"></i> Tuesday, 16 April 2025, 11:48 AM\r\n" +
            "                                </div>\r\n" +
            "                                <h2 class=\"fs-xl mb-3\">\r\n" +
            "                                    Potential Partnership Opportunity\r\n" +
            "                                </h2></div>\r\n\r\n" +
            "                            " + MessageActions +
            "                        <p>\r\n" +
            "                            Hello Maria,\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            I hope you're well. I'm reaching out to explore a potential partnership between our teams.\r\n" +
            "                            We've been following your recent product launches and believe there's strong synergy between\r\n" +
            "                            our platforms.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            We'd love to schedule a quick 30-minute call next week to discuss how we might collaborate\r\n" +
            "                            on upcoming campaigns. Please let me know what your availability looks like.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Looking forward to your thoughts.\r\n" +
            "                        </p>\r\n\r\n" +
            "                        <p class=\"fst-italic\"><strong>Best, <br>David Lee</strong><br>\r\n" +
            "                            Business Development Lead\r\n" +
            "                        </p>\r\n\r\n" +
            "                        " + ReplyForm + "\r\n" +
            "                    <div class=\"tab-pane fade show active\" id=\"outlook-tab-2\" role=\"tabpanel\"><div class=\"d-flex justify-content-between\"><div><div class=\"text-muted mb-2\"><i class=\"ti ti-clock\"></i> Thursday, 18 April 2025, 2:15 PM\r\n" +
            "                                </div>\r\n\r\n" +
            "                                <h2 class=\"fs-xl mb-3\">\r\n" +
            "                                    Project Feedback & Next Steps\r\n" +
            "                                </h2></div>\r\n" +
            "                            " + MessageActions +
            "                        <p>\r\n" +
            "                            Hi Jason,\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Thank you for sharing the latest draft of the landing page. The new layout looks clean and\r\n" +
            "                            intuitive, especially the improvements made to the hero section and the pricing table. I\r\n" +
            "                            also appreciated how responsive the mobile version feels.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Here are a few suggestions to consider before we proceed with deployment:\r\n" +
            "                        </p>\r\n" +
            "                        <ul><li>Update the CTA button color to match our brand palette (#3A86FF).</li>\r\n" +
            "                            <li>Replace the placeholder text in the testimonial section with actual client feedback.\r\n" +
            "                            </li>\r\n" +
            "                            <li>Add a subtle animation to the \"Features\" icons on hover.</li></ul>\r\n" +
            "                        <p>\r\n" +
            "                            Once these changes are in place, we can finalize the QA pass and move on to staging. Let me\r\n" +
            "                            know if you need any additional assets or approvals on my end.\r\n" +
            "                        </p>\r\n\r\n" +
            "                        <p class=\"fst-italic\"><strong>Best regards,<br>Stephanie Harris</strong><br>\r\n" +
            "                            Senior Product Manager\r\n" +
            "                        </p>\r\n\r\n" +
            "                        " + ReplyForm + "\r\n\r\n" +
            "                    <div class=\"tab-pane fade\" id=\"outlook-tab-3\" role=\"tabpanel\"><div class=\"d-flex justify-content-between\"><div><div class=\"text-muted mb-2\"><i class=\"ti ti-clock\"></i> Friday, 19 April 2025, 9:22 AM\r\n" +
            "                                </div>\r\n" +
            "                                <h2 class=\"fs-xl mb-3\">\r\n" +
            "                                    Invoice #INV-1043 Due Soon\r\n" +
            "                                </h2></div>\r\n" +
            "                            " + MessageActions +
            "                        <p>\r\n" +
            "                            Dear Ms. Patel,\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            This is a gentle reminder that invoice <strong>#INV-1043</strong> for your March 2025\r\n" +
            "                            subscription will be due on <strong>April 22, 2025</strong>.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Kindly ensure the payment is processed before the due date to avoid any disruption of\r\n" +
            "                            services. You can view and pay the invoice via your account dashboard.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            If you've already made the payment, please disregard this email.\r\n" +
            "                        </p>\r\n\r\n" +
            "                        <p class=\"fst-italic\"><strong>Kind regards,<br>Emily Zhang</strong><br>\r\n" +
            "                            Finance Team – CloudCore Solutions\r\n" +
            "                        </p>\r\n\r\n" +
            "                        " + ReplyForm + "\r\n\r\n" +
            "                    <div class=\"tab-pane fade\" id=\"outlook-tab-4\" role=\"tabpanel\"><div class=\"d-flex justify-content-between\"><div><div class=\"text-muted mb-2\"><i class=\"ti ti-clock\"></i> Wednesday, 17 April 2025, 3:15 PM\r\n" +
            "                                </div>\r\n" +
            "                                <h2 class=\"fs-xl mb-3\">\r\n" +
            "                                    We'd love your feedback!\r\n" +
            "                                </h2></div>\r\n" +
            "                            " + MessageActions +
            "                        <p>\r\n" +
            "                            Hi Jordan,\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            We hope you're enjoying your experience with TaskFlow Pro. We'd really appreciate it if you\r\n" +
            "                            could take 2 minutes to share your thoughts with us.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Your feedback helps us make TaskFlow better for everyone. Let us know what features you love\r\n" +
            "                            and what we could improve.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Thanks for being part of our community!\r\n" +
            "                        </p>\r\n\r\n" +
            "                        <p class=\"fst-italic\"><strong>Cheers,<br>Nicole Ray</strong><br>\r\n" +
            "                            Customer Experience – TaskFlow Pro\r\n" +
            "                        </p>\r\n\r\n" +
            "                        " + ReplyForm + "\r\n\r\n" +
            "                    <div class=\"tab-pane fade\" id=\"outlook-tab-5\" role=\"tabpanel\"><div class=\"d-flex justify-content-between\"><div><div class=\"text-muted mb-2\"><i class=\"ti ti-clock\"></i> Saturday, 20 April 2025, 5:42 PM\r\n" +
            "                                </div>\r\n" +
            "                                <h2 class=\"fs-xl mb-3\">\r\n" +
            "                                    Your support ticket #45782 has been resolved\r\n" +
            "                                </h2></div>\r\n" +
            "                            " + MessageActions +
            "                        <p>\r\n" +
            "                            Hello Elias,\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            We're pleased to inform you that your support ticket (#45782) regarding API rate limits has\r\n" +
            "                            been resolved.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            The issue was caused by a misconfigured webhook, which we've now fixed on our end. Please\r\n" +
            "                            feel free to test your integration again.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            If you experience any further issues, don't hesitate to reach out.\r\n" +
            "                        </p>\r\n\r\n" +
            "                        <p class=\"fst-italic\"><strong>Best regards,<br>Technical Support Team</strong><br>\r\n" +
            "                            Apex Cloud Systems\r\n" +
            "                        </p>\r\n\r\n" +
            "                        " + ReplyForm + "\r\n\r\n" +
            "                    <div class=\"tab-pane fade\" id=\"outlook-tab-6\" role=\"tabpanel\"><div class=\"d-flex justify-content-between\"><div><div class=\"text-muted mb-2\"><i class=\"ti ti-clock\"></i> Friday, 19 April 2025, 9:15 AM\r\n" +
            "                                </div>\r\n" +
            "                                <h2 class=\"fs-xl mb-3\">\r\n" +
            "                                    Please review the attached contract\r\n" +
            "                                </h2></div>\r\n" +
            "                            " + MessageActions +
            "                        <p>\r\n" +
            "                            Hi Elias,\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            I’ve attached the revised version of the partnership agreement we discussed during last\r\n" +
            "                            week’s call. Please take a moment to review and let me know if you'd like to propose any\r\n" +
            "                            changes.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Once approved, we can move forward with signatures and onboarding.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            Looking forward to your feedback.\r\n" +
            "                        </p>\r\n\r\n" +
            "                        <p class=\"fst-italic\"><strong>Best,<br>Jason Park</strong><br>\r\n" +
            "                            Contracts & Legal Affairs\r\n" +
            "                        </p>\r\n\r\n" +
            "                        " + ReplyForm + "\r\n\r\n" +
            "                    <div class=\"tab-pane fade\" id=\"outlook-tab-7\" role=\"tabpanel\"><div class=\"d-flex justify-content-between\"><div><div class=\"text-muted mb-2\"><i class=\"ti ti-clock\"></i> Wednesday, 17 April 2025, 2:10 PM\r\n" +
            "                                </div>\r\n" +
            "                                <h2 class=\"fs-xl mb-3\">\r\n" +
            "                                    Upcoming Subscription Renewal Notice\r\n" +
            "                                </h2></div>\r\n" +
            "                            " + MessageActions +
            "                        <p>\r\n" +
            "                            Dear Elias,\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            This is a reminder that your premium subscription to InsightPro will automatically renew on\r\n" +
            "                            20 April 2025.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            If you wish to make changes to your billing or cancel your subscription, please visit your\r\n" +
            "                            account settings before the renewal date.\r\n" +
            "                        </p>\r\n" +
            "                        <p>\r\n" +
            "                            We appreciate your continued support.\r\n" +
            "                        </p>\r\n\r\n" +
            "                        <p class=\"fst-italic\"><strong>Warm regards,<br>Sophia White</strong><br>\r\n" +
            "                            Billing Department<br>\r\n" +
            "                            InsightPro Services\r\n" +
            "                        </p>\r\n\r\n" +
            "                        " + ReplyForm + "</div></div></div></div>";

        /// <summary>
        /// Filled by dependency injection before the component first renders. It is used only in
        /// OnAfterRenderAsync, where calls into page JavaScript are possible because the
        /// interactive circuit is connected by then.
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Emits a container div holding the breadcrumb component and one raw HTML block. Sequence
        /// numbers are fixed literals because Blazor's diffing expects each source position to keep
        /// the same number on every render. Computing them, or giving two frames the same number,
        /// would break how the diff matches frames. Nothing here depends on state, so any later
        /// render produces identical frames and leaves the DOM untouched.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer wrapper for the whole page; it is closed by the single CloseElement at the
            // end, after the breadcrumb and the markup block have been added inside it.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");

            // The breadcrumb is a child component rather than markup, so it renders and updates on
            // its own. The parameter names passed below must match public parameter properties on
            // that component; Blazor throws when asked to set a parameter that has no matching
            // property.
            builder.OpenComponent<PageBreadcrumb>(2);
            // Both parameters are literal strings, so the breadcrumb receives the same values on
            // every render and has no reason to re-render after the first pass.
            builder.AddComponentParameter(3, "Title", "Outlook View");
            builder.AddComponentParameter(4, "SubTitle", "Apps");
            builder.CloseComponent();

            // Whitespace only; it reproduces the line break and indentation between the breadcrumb
            // and the page content in the emitted HTML and has no effect on layout logic.
            builder.AddMarkupContent(5, "\r\n\r\n    ");
            // Markup content is inserted into the DOM as given, not parsed into render frames.
            // Blazor cannot diff inside it or bind events to its elements, and any change to the
            // string replaces the whole block. Only the pair is balanced: MessageList leaves the
            // layout box open and MessagePanes closes it, so rendering either one alone would
            // produce mismatched tags. The sidebar's offcanvas id and every tab link target also
            // live in one constant and resolve against the other, so they must stay together.
            builder.AddMarkupContent(6, MessageList + MessagePanes);

            // Closes the container div opened first. Every Open call must be matched by a Close in
            // reverse order, or the render tree is invalid.
            builder.CloseElement();
        }

        /// <summary>
        /// With the prerendering that InteractiveServer enables by default, the prerendered pass
        /// never invokes this method. So firstRender is true only once per component instance:
        /// after the circuit connects and the DOM built from the markup above is in the browser.
        /// That is why page script called here can find the tab links, panes and sidebar by their
        /// ids.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Without this check the two script calls would run again after every later render of
            // this component.
            if (firstRender)
            {
                // The calls are awaited in sequence, so loadConfig completes on the client before
                // loadApps is even requested. Each name is looked up on the browser's global
                // window object. If it is not defined there, InvokeVoidAsync throws a JSException,
                // and an unhandled exception here ends the user's circuit.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Runs only after loadConfig has returned, and any value the function returns is
                // discarded because InvokeVoidAsync does not read a result.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Carries the render mode for the page. The C# compiler resolves the usage
        /// [Outlook.InteractiveServerRenderMode] to this class by appending the Attribute suffix.
        /// Being private and nested keeps the type usable only inside Outlook.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            /// <summary>
            /// RenderMode.InteractiveServer is the framework's shared server-interactive mode with
            /// prerendering on. The page HTML is therefore first sent as static output and then
            /// becomes live over the circuit, which is when OnAfterRenderAsync fires with
            /// firstRender set to true.
            /// </summary>
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
