/*
 * Renders a demo page with four multi-step student application forms: basic, validation, progress
 * bar and vertical. The page is built by hand in BuildRenderTree instead of Razor markup. Each
 * card comes from small static fragment builders: Card wraps a wizard, optionally inside a form,
 * and HorizontalWizard or an inline vertical layout places a StepNavigation step list above or
 * beside a TabContent block. TabContent stacks five panes; four are raw markup strings and one
 * comes from CoursePane, which emits four SelectColumn dropdowns. The markup carries Bootstrap tab
 * attributes and data-wizard-* hooks for client script, which OnAfterRenderAsync loads once after
 * the first render. Pane ids passed to StepNavigation must match the ids written in that card's
 * panes, and every wizard has five steps, the length of the shared icon and title arrays.
 */
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Form
{
    /// <summary>
    /// The component answers at this path and takes its render mode from the nested attribute
    /// declared at the bottom of the class, so it runs over a live circuit where JS interop is
    /// available to OnAfterRenderAsync.
    /// </summary>
    [Route("/blazor/templates/form-wizard")]
    [Wizard.InteractiveServerRenderMode]
    public class Wizard : ComponentBase
    {
        /// <summary>
        /// Icons for the five steps, read by position in StepNavigation: entry i labels the i-th
        /// pane id. Every card passes exactly five pane ids; a longer list would throw
        /// IndexOutOfRangeException while the nav markup is built.
        /// </summary>
        private static readonly string[] StepIcons = { "ti-user-circle", "ti-map-pin", "ti-book", "ti-users", "ti-folder" };
        /// <summary>
        /// Step titles are shared by all four cards and only the subtitles differ per card, so
        /// renaming a step here changes every wizard on the page.
        /// </summary>
        private static readonly string[] StepTitles = { "Student Info", "Address Info", "Course Info", "Parent Info", "Documents" };

        /// <summary>
        /// Set by Blazor's dependency injection before any lifecycle method runs; read only in
        /// OnAfterRenderAsync.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject] IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Holds the reference returned by the dynamic import on first render; it stays null until
        /// that call completes.
        /// </summary>
        private IJSObjectReference _module;

        /// <summary>
        /// Builds the page skeleton directly with RenderTreeBuilder: container, breadcrumb, a
        /// centred column, then the four cards in display order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per call site so Blazor can diff renders. Each card
            // fragment added below gets its own region, which is why the helper fragments can
            // restart their numbering at 0.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid");
            // PageBreadcrumb gets Title and SubTitle as component parameters; the names must match
            // parameters declared on that component or Blazor throws when it sets them.
            builder.OpenComponent<PageBreadcrumb>(2);
            builder.AddComponentParameter(3, "Title", "Wizard");
            builder.AddComponentParameter(4, "SubTitle", "Forms");
            builder.CloseComponent();
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row justify-content-center");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-xxl-9");
            // Each call returns a new RenderFragment. The helpers are static and read no component
            // state, so every render produces the same tree.
            builder.AddContent(9, BasicWizardCard());
            builder.AddContent(10, ValidationWizardCard());
            builder.AddContent(11, ProgressWizardCard());
            builder.AddContent(12, VerticalWizardCard());
            // Three closes, in reverse order of opening: col-xxl-9, then row, then
            // container-fluid.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Runs after every render, but firstRender is true only once per component instance, so
        /// the import and setup calls happen a single time instead of after each re-render.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Dynamic ES module import through the browser's import(); the awaited reference
                // is kept in _module. Awaiting it first means the three calls below start only
                // after the module has loaded and evaluated.
                _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", "/base/inspinia-blazor/js/templates/form-wizard.js");
                // These calls go through JsRuntime, so each name resolves as a global function on
                // window, not as an export of the imported module. They run one after another; if
                // one throws in the browser, a JSException surfaces here and the remaining calls
                // do not run.
                await JsRuntime.InvokeVoidAsync("loadFormWizard");
                await JsRuntime.InvokeVoidAsync("loadConfig");
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// First card: a custom header passed as raw markup, no enclosing form (false), and a
        /// horizontal wizard with no progress bar. The pane ids in the array must equal the id
        /// attributes in the pane strings and the CoursePane id, in the same order, or a tab link
        /// points at nothing. Its course selects use the nested column layout and show batch hours.
        /// </summary>
        private static RenderFragment BasicWizardCard() => Card(
            """
            <div class="card-header justify-content-between"><h4 class="card-title">Basic Wizard</h4>
                <span class="badge badge-soft-success badge-label fs-xxs py-1">Exclusive</span></div>
            """,
            false,
            HorizontalWizard(false,
                StepNavigation("nav nav-tabs wizard-tabs",
                    new[] { "stuInfo", "addrInfo", "courseInfo", "parentInfo", "documents" },
                    "Personal details", "Where you live", "Select your course", "Guardian details", "Upload certificates"),
                TabContent("tab-content pt-3",
                    """
                    <div class="tab-pane fade show active" id="stuInfo"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Full Name</label>
                            <input type="text" class="form-control" placeholder="Enter your full name" name="fullname" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Email</label>
                            <input type="email" class="form-control" placeholder="Enter your email" name="email" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Phone Number</label>
                            <input type="tel" class="form-control" name="phone" placeholder="Enter your phone number" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Date of Birth</label>
                            <input type="text" data-provider="flatpickr" data-date-format="d M, Y" placeholder="Select you DOB" class="form-control" name="dob" required></div></div></div>
                        <div class="d-flex justify-content-end mt-3"><button type="button" class="btn btn-primary" data-wizard-next>Next: Address Info →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="addrInfo"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Street Address</label>
                            <input type="text" class="form-control" name="street" placeholder="123 Main St" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">City</label>
                            <input type="text" class="form-control" name="city" placeholder="e.g., New York" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">State</label>
                            <input type="text" class="form-control" name="state" placeholder="e.g., California" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Zip Code</label>
                            <input type="text" class="form-control" name="zip" placeholder="e.g., 10001" required></div></div></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Student Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Course Info →</button></div></div>
                    """,
                    CoursePane("courseInfo", false, true,
                        """
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Address Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Parent Info →</button></div>
                        """),
                    """
                    <div class="tab-pane fade" id="parentInfo"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent/Guardian Name</label>
                            <input type="text" class="form-control" name="parent_name" placeholder="e.g., John Doe" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Relation</label>
                            <input type="text" class="form-control" name="relation" placeholder="e.g., Father, Mother" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent Phone</label>
                            <input type="tel" class="form-control" name="parent_phone" placeholder="e.g., +1 555 123 4567" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent Email</label>
                            <input type="email" class="form-control" name="parent_email" placeholder="e.g., parent@example.com" required></div></div></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Course Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Documents →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="documents"><div class="mb-3"><label class="form-label">Upload ID Proof</label>
                            <input type="file" class="form-control" name="id_proof" required></div>
                        <div class="mb-3"><label class="form-label">Upload Previous Marksheet</label>
                            <input type="file" class="form-control" name="marksheet" required></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Parent Info</button>
                            <button type="submit" class="btn btn-success">Submit Application</button></div></div>
                    """)));

        /// <summary>
        /// Second card: same five steps, but Card wraps the wizard in a form carrying
        /// data-wizard-validation, so every required field and select belongs to that form. Pane
        /// ids use the step prefix, and Parent Email has no required attribute in this card.
        /// </summary>
        private static RenderFragment ValidationWizardCard() => Card(
            CardHeader("Validation Support"),
            true,
            HorizontalWizard(false,
                StepNavigation("nav nav-tabs wizard-tabs",
                    new[] { "stepStudent", "stepAddress", "stepCourse", "stepParent", "stepDocs" },
                    "Your basic details", "Where you currently live", "Program preferences", "Guardian contact", "Upload requirements"),
                TabContent("tab-content pt-3",
                    """
                    <div class="tab-pane fade show active" id="stepStudent"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Full Name</label>
                            <input type="text" class="form-control" placeholder="Enter your full name" name="fullname" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Email</label>
                            <input type="email" class="form-control" placeholder="Enter your email address" name="email" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Phone Number</label>
                            <input type="tel" class="form-control" name="phone" placeholder="e.g., +1 234 567 8901" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Date of Birth</label>
                            <input type="text" data-provider="flatpickr" data-date-format="d M, Y" placeholder="Select your birth date" class="form-control" name="dob" required></div></div></div>
                        <div class="d-flex justify-content-end mt-3"><button type="button" class="btn btn-primary" data-wizard-next>Next: Address Info →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="stepAddress"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Street Address</label>
                            <input type="text" class="form-control" name="street" placeholder="e.g., 123 Main Street" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">City</label>
                            <input type="text" class="form-control" name="city" placeholder="e.g., New York" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">State</label>
                            <input type="text" class="form-control" name="state" placeholder="e.g., California" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Zip Code</label>
                            <input type="text" class="form-control" name="zip" placeholder="e.g., 10001" required></div></div></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Student Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Course Info →</button></div></div>
                    """,
                    CoursePane("stepCourse", false, true,
                        """
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Address Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Parent Info →</button></div>
                        """),
                    """
                    <div class="tab-pane fade" id="stepParent"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent/Guardian Name</label>
                            <input type="text" class="form-control" name="parent_name" placeholder="e.g., John Doe" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Relation</label>
                            <input type="text" class="form-control" name="relation" placeholder="e.g., Father, Mother" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent Phone</label>
                            <input type="tel" class="form-control" name="parent_phone" placeholder="e.g., +1 555 123 4567" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent Email</label>
                            <input type="email" class="form-control" name="parent_email" placeholder="e.g., parent@example.com"></div></div></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Course Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Documents →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="stepDocs"><div class="mb-3"><label class="form-label">Upload ID Proof</label>
                            <input type="file" class="form-control" name="id_proof" required></div>
                        <div class="mb-3"><label class="form-label">Upload Previous Marksheet</label>
                            <input type="file" class="form-control" name="marksheet" required></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Parent Info</button>
                            <button type="submit" class="btn btn-success">Submit Application</button></div></div>
                    """)));

        /// <summary>
        /// Third card: HorizontalWizard(true) puts a progress bar above the step list. Its panes
        /// use the compact column layout (col-xl-6 mb-3 on one div), so CoursePane gets
        /// compactColumns true to keep the dropdowns aligned with the markup fields.
        /// </summary>
        private static RenderFragment ProgressWizardCard() => Card(
            CardHeader("Progressbar Support"),
            true,
            HorizontalWizard(true,
                StepNavigation("nav nav-tabs wizard-tabs",
                    new[] { "progressStepStudent", "progressStepAddress", "progressStepCourse", "progressStepParent", "progressStepDocs" },
                    "Your basic details", "Where you currently live", "Program preferences", "Guardian contact", "Upload requirements"),
                TabContent("tab-content pt-3",
                    """
                    <div class="tab-pane fade show active" id="progressStepStudent"><div class="row"><div class="col-xl-6 mb-3"><label class="form-label">Full Name</label>
                            <input type="text" class="form-control" placeholder="Enter your full name" name="fullname" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">Email</label>
                            <input type="email" class="form-control" placeholder="Enter your email address" name="email" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">Phone Number</label>
                            <input type="tel" class="form-control" name="phone" placeholder="e.g., +1 234 567 8901" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">Date of Birth</label>
                            <input type="text" data-provider="flatpickr" data-date-format="d M, Y" placeholder="Select your birth date" class="form-control" name="dob" required></div></div>
                        <div class="d-flex justify-content-end"><button type="button" class="btn btn-primary" data-wizard-next>Next: Address Info →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="progressStepAddress"><div class="row"><div class="col-xl-6 mb-3"><label class="form-label">Street Address</label>
                            <input type="text" class="form-control" name="street" placeholder="e.g., 123 Main Street" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">City</label>
                            <input type="text" class="form-control" name="city" placeholder="e.g., New York" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">State</label>
                            <input type="text" class="form-control" name="state" placeholder="e.g., California" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">Zip Code</label>
                            <input type="text" class="form-control" name="zip" placeholder="e.g., 10001" required></div></div>
                        <div class="d-flex justify-content-between"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Student Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Course Info →</button></div></div>
                    """,
                    CoursePane("progressStepCourse", true, true,
                        """
                        <div class="d-flex justify-content-between"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Address Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Parent Info →</button></div>
                        """),
                    """
                    <div class="tab-pane fade" id="progressStepParent"><div class="row"><div class="col-xl-6 mb-3"><label class="form-label">Parent/Guardian Name</label>
                            <input type="text" class="form-control" name="parent_name" placeholder="e.g., John Doe" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">Relation</label>
                            <input type="text" class="form-control" name="relation" placeholder="e.g., Father, Mother" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">Parent Phone</label>
                            <input type="tel" class="form-control" name="parent_phone" placeholder="e.g., +1 555 123 4567" required></div>
                        <div class="col-xl-6 mb-3"><label class="form-label">Parent Email</label>
                            <input type="email" class="form-control" name="parent_email" placeholder="e.g., parent@example.com" required></div></div>
                        <div class="d-flex justify-content-between"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Course Info</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Documents →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="progressStepDocs"><div class="mb-3"><label class="form-label">Upload ID Proof</label>
                            <input type="file" class="form-control" name="id_proof" required></div>
                        <div class="mb-3"><label class="form-label">Upload Previous Marksheet</label>
                            <input type="file" class="form-control" name="marksheet" required></div>
                        <div class="d-flex justify-content-between"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back: Parent Info</button>
                            <button type="submit" class="btn btn-success">Submit Application</button></div></div>
                    """)));

        /// <summary>
        /// Fourth card is built inline instead of through HorizontalWizard, because the step list
        /// sits in a left column beside the panes. It is still wrapped in the validation form; its
        /// course pane omits batch hours, and its back buttons carry no step name.
        /// </summary>
        private static RenderFragment VerticalWizardCard() => Card(
            CardHeader("Vertical Wizard"),
            true,
            builder =>
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "ins-wizard");
                // AddAttribute with only a name emits a boolean true attribute, which renders as a
                // bare attribute name. Only this card also sets data-wizard-animation.
                builder.AddAttribute(2, "data-wizard");
                builder.AddAttribute(3, "data-wizard-animation");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "row");
                // The nav is a plain string, so it is joined with the column's opening and closing
                // tags and emitted as one markup block. The tags must stay balanced within this
                // single string.
                builder.AddMarkupContent(6, "<div class=\"col-md-4\">"
                    + StepNavigation("nav flex-column wizard-bordered wizard-tabs nav-pills",
                        new[] { "verticalStepStudent", "verticalStepAddress", "verticalStepCourse", "verticalStepParent", "verticalStepDocs" },
                        "Your personal details", "Current location", "Your academic choices", "Guardian details", "Required uploads")
                    + "</div>");
                // Right-hand column for the panes; the left column was written entirely inside the
                // markup string above.
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "col-md-8");
                // TabContent returns a RenderFragment, so it goes through AddContent and gets its
                // own region. The pane ids here must match the verticalStep array passed to
                // StepNavigation above.
                builder.AddContent(9, TabContent("tab-content border border-dashed rounded p-4",
                    """
                    <div class="tab-pane fade show active" id="verticalStepStudent"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Full Name</label>
                            <input type="text" class="form-control" placeholder="Enter full name" name="fullname" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Email</label>
                            <input type="email" class="form-control" placeholder="Enter email address" name="email" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Phone Number</label>
                            <input type="tel" class="form-control" name="phone" placeholder="e.g., +1 234 567 8901" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Date of Birth</label>
                            <input type="text" data-provider="flatpickr" data-date-format="d M, Y" placeholder="Select birth date" class="form-control" name="dob" required></div></div></div>
                        <div class="d-flex justify-content-end mt-3"><button type="button" class="btn btn-primary" data-wizard-next>Next: Address Info →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="verticalStepAddress"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Street Address</label>
                            <input type="text" class="form-control" name="street" placeholder="e.g., 123 Main St" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">City</label>
                            <input type="text" class="form-control" name="city" placeholder="e.g., New York" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">State</label>
                            <input type="text" class="form-control" name="state" placeholder="e.g., California" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Zip Code</label>
                            <input type="text" class="form-control" name="zip" placeholder="e.g., 10001" required></div></div></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Course Info →</button></div></div>
                    """,
                    CoursePane("verticalStepCourse", false, false,
                        """
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Parent Info →</button></div>
                        """),
                    """
                    <div class="tab-pane fade" id="verticalStepParent"><div class="row"><div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent/Guardian Name</label>
                            <input type="text" class="form-control" name="parent_name" placeholder="e.g., John Doe" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Relation</label>
                            <input type="text" class="form-control" name="relation" placeholder="e.g., Father, Mother" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent Phone</label>
                            <input type="tel" class="form-control" name="parent_phone" placeholder="e.g., +1 555 123 4567" required></div></div>
                        <div class="col-xl-6"><div class="mb-3"><label class="form-label">Parent Email</label>
                            <input type="email" class="form-control" name="parent_email" placeholder="e.g., parent@example.com"></div></div></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back</button>
                            <button type="button" class="btn btn-primary" data-wizard-next>Next: Documents →</button></div></div>
                    """,
                    """
                    <div class="tab-pane fade" id="verticalStepDocs"><div class="mb-3"><label class="form-label">Upload ID Proof</label>
                            <input type="file" class="form-control" name="id_proof" required></div>
                        <div class="mb-3"><label class="form-label">Upload Previous Marksheet</label>
                            <input type="file" class="form-control" name="marksheet" required></div>
                        <div class="d-flex justify-content-between mt-3"><button type="button" class="btn btn-secondary" data-wizard-prev>← Back</button>
                            <button type="submit" class="btn btn-success">Submit Application</button></div></div>
                    """));
                // Closes col-md-8, then row, then the ins-wizard div.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            });

        /// <summary>
        /// Returns header markup with the title interpolated as is, without HTML encoding; callers
        /// pass only fixed text. Three cards use it, while the basic card writes its own header
        /// layout.
        /// </summary>
        private static string CardHeader(string title) => $"""
            <div class="card-header"><div class="flex-grow-1"><h4 class="card-title">{title}</h4></div>
                <span class="badge badge-soft-success badge-label fs-xxs py-1">Exclusive</span></div>
            """;

        /// <summary>
        /// Wraps a wizard in card and card-body divs. When inValidationForm is true, a form element
        /// with data-wizard-validation sits between card-body and the wizard; when false, the
        /// wizard goes straight into card-body.
        /// </summary>
        private static RenderFragment Card(string headerMarkup, bool inValidationForm, RenderFragment wizard) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");
            // headerMarkup is inserted as raw markup, neither encoded nor checked for balanced
            // tags.
            builder.AddMarkupContent(2, headerMarkup);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card-body");
            // This open and the close further down test the same flag, so the form is closed
            // exactly when it was opened; changing one condition without the other unbalances the
            // tree.
            if (inValidationForm)
            {
                builder.OpenElement(5, "form");
                builder.AddAttribute(6, "data-wizard-validation");
            }
            // Sequence 7 is used whether or not the form is present, so the wizard keeps a stable
            // position for diffing.
            builder.AddContent(7, wizard);
            if (inValidationForm)
            {
                builder.CloseElement();
            }
            // Closes card-body, then card.
            builder.CloseElement();
            builder.CloseElement();
        };

        /// <summary>
        /// Horizontal layout, in this order: the ins-wizard container with data-wizard, an optional
        /// progress bar, the step list markup, then the tab content.
        /// </summary>
        private static RenderFragment HorizontalWizard(bool withProgress, string navigationMarkup, RenderFragment tabContent) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "ins-wizard");
            builder.AddAttribute(2, "data-wizard");
            if (withProgress)
            {
                // The bar starts at 0% width, and data-wizard-progress marks the element for
                // client script. Only the progress card passes withProgress true.
                builder.AddMarkupContent(3, """<div class="progress mb-4" style="height: 6px;"><div class="progress-bar bg-primary" data-wizard-progress style="width: 0%;"></div></div>""");
            }
            // navigationMarkup comes from StepNavigation and is inserted unencoded.
            builder.AddMarkupContent(4, navigationMarkup);
            builder.AddContent(5, tabContent);
            builder.CloseElement();
        };

        /// <summary>
        /// Builds the step list as one HTML string: a ul with the given classes, data-wizard-nav
        /// and role tablist, then one li per pane id. The loop count comes from paneIds, so
        /// subtitles needs at least that many entries, and paneIds can have no more than StepIcons
        /// and StepTitles.
        /// </summary>
        private static string StepNavigation(string listClass, string[] paneIds, params string[] subtitles)
        {
            var markup = new StringBuilder();
            // listClass sets the list style: horizontal cards pass tab styling, while the vertical
            // card passes flex-column with nav-pills.
            markup.Append("<ul class=\"").Append(listClass).Append("\" data-wizard-nav role=\"tablist\">");
            for (var i = 0; i < paneIds.Length; i++)
            {
                // Only the first link is marked active, matching the first pane, which is the only
                // one written with show active; the other panes start hidden. Example: i = 0 gives
                // class "nav-link active", icon ti-user-circle, title Student Info, and an href of
                // "#" followed by the first pane id.
                var linkClass = i == 0 ? "nav-link active" : "nav-link";
                // data-bs-toggle="tab" with an href naming a pane id is Bootstrap's tab switching
                // hook. All values are interpolated without HTML encoding.
                markup.Append($"""
                    <li class="nav-item"><a class="{linkClass}" data-bs-toggle="tab" href="#{paneIds[i]}"><span class="d-flex align-items-center"><i class="ti {StepIcons[i]} fs-32"></i>
                        <span class="flex-grow-1 ms-2 text-truncate"><span class="mb-0 lh-base d-block fw-semibold text-body fs-base">{StepTitles[i]}</span>
                            <span class="fs-xxs mb-0">{subtitles[i]}</span></span></span></a></li>
                    """);
            }
            markup.Append("</ul>");
            // Returns the finished string; callers insert it with AddMarkupContent.
            return markup.ToString();
        }

        /// <summary>
        /// Wraps the five panes in a div with the given class and data-wizard-content. The
        /// parameter list fixes the step order: student, address, course, parent, documents. The
        /// course pane is a RenderFragment because its selects are built with the builder; the rest
        /// are markup strings.
        /// </summary>
        private static RenderFragment TabContent(string contentClass, string studentPane, string addressPane, RenderFragment coursePane, string parentPane, string documentsPane) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", contentClass);
            builder.AddAttribute(2, "data-wizard-content");
            builder.AddMarkupContent(3, studentPane);
            builder.AddMarkupContent(4, addressPane);
            // The course pane is added as a fragment, not markup, so Blazor diffs it as real
            // elements, while the other panes are opaque markup blocks.
            builder.AddContent(5, coursePane);
            builder.AddMarkupContent(6, parentPane);
            builder.AddMarkupContent(7, documentsPane);
            builder.CloseElement();
        };

        /// <summary>
        /// Course step pane: a div with the given id, hidden at first (tab-pane fade without show
        /// active), holding a row of four required dropdowns. The caller's navigation buttons come
        /// after the row but inside the pane.
        /// </summary>
        private static RenderFragment CoursePane(string id, bool compactColumns, bool showBatchHours, string navigationMarkup) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "tab-pane fade");
            builder.AddAttribute(2, "id", id);
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row");
            // Each SelectColumn returns its own fragment region, so the option loop inside it can
            // reuse sequence numbers without clashing with this builder.
            builder.AddContent(5, SelectColumn(compactColumns, "Choose Course", "course", "Select",
                ("Engineering", "Engineering"),
                ("Medical", "Medical"),
                ("Business", "Business")));
            builder.AddContent(6, SelectColumn(compactColumns, "Enrollment Type", "enrollment", "Select",
                ("Full Time", "Full Time"),
                ("Part Time", "Part Time")));
            // showBatchHours changes only the visible text; the submitted value stays Morning,
            // Afternoon or Evening. Example: with true, the first option shows "Morning (8am –
            // 12pm)" but still posts Morning.
            builder.AddContent(7, SelectColumn(compactColumns, "Preferred Batch Time", "batch_time", "Select Time",
                ("Morning", showBatchHours ? "Morning (8am – 12pm)" : "Morning"),
                ("Afternoon", showBatchHours ? "Afternoon (1pm – 5pm)" : "Afternoon"),
                ("Evening", showBatchHours ? "Evening (6pm – 9pm)" : "Evening")));
            builder.AddContent(8, SelectColumn(compactColumns, "Mode of Study", "mode", "Select Mode",
                ("Offline", "Offline"),
                ("Online", "Online"),
                ("Hybrid", "Hybrid")));
            // Closes the row; the navigation markup follows inside the pane, then the pane div
            // closes.
            builder.CloseElement();
            builder.AddMarkupContent(9, navigationMarkup);
            builder.CloseElement();
        };

        /// <summary>
        /// One labelled, required dropdown inside a grid column. compact true gives a single div
        /// with "col-xl-6 mb-3"; false gives an outer col-xl-6 with an inner mb-3 div, matching the
        /// two layouts in the markup panes.
        /// </summary>
        private static RenderFragment SelectColumn(bool compact, string label, string name, string prompt, params (string Value, string Text)[] options) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", compact ? "col-xl-6 mb-3" : "col-xl-6");
            // The inner wrapper opens and closes under the same !compact test, so the elements
            // balance in both layouts.
            if (!compact)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "mb-3");
            }
            builder.OpenElement(4, "label");
            builder.AddAttribute(5, "class", "form-label");
            // AddContent with a string HTML-encodes the text, unlike the markup strings used
            // elsewhere.
            builder.AddContent(6, label);
            builder.CloseElement();
            builder.OpenElement(7, "select");
            builder.AddAttribute(8, "class", "form-select");
            builder.AddAttribute(9, "name", name);
            // The select is required and its first option carries the prompt, so by HTML form
            // rules it stays invalid until the user picks an option with a non-empty value.
            builder.AddAttribute(10, "required");
            builder.OpenElement(11, "option");
            builder.AddAttribute(12, "value");
            builder.AddContent(13, prompt);
            builder.CloseElement();
            // With no options passed, the select holds only the prompt option. Reusing sequence
            // numbers 14 to 16 on every pass is the usual loop pattern; Blazor matches the
            // repeated entries by order.
            foreach (var option in options)
            {
                builder.OpenElement(14, "option");
                builder.AddAttribute(15, "value", option.Value);
                builder.AddContent(16, option.Text);
                builder.CloseElement();
            }
            // Closes the select, then the optional inner mb-3 div, then the column div.
            builder.CloseElement();
            if (!compact)
            {
                builder.CloseElement();
            }
            builder.CloseElement();
        };

        /// <summary>
        /// Applied at the top of the class; returning RenderMode.InteractiveServer makes the page
        /// run interactively on the server over a SignalR circuit instead of as static server
        /// output.
        /// </summary>
        private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
        {
            public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
        }
    }
}
