/*
 * Renders a static showcase page of Bootstrap form layouts at a fixed route, wrapped in the shared
 * page chrome: top bar, side navigation, breadcrumb, footer and customizer. BuildRenderTree emits
 * the whole tree in one pass. Shared partials are opened as child components, most card bodies are
 * written as raw markup strings, and a few cards are built element by element. None of the inputs
 * are bound to component state or event handlers, so the page holds no data of its own. Once the
 * component first renders interactively, OnAfterRenderAsync calls two browser script functions by
 * name, one after the other, through the injected JS runtime.
 */
using System.Threading.Tasks;
using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Form
{
    /// <summary>
    /// Maps the page to this path. Links that hard-code the address elsewhere must follow any
    /// change here.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/form/layout")]
    [Layout.__PrivateComponentRenderModeAttribute]
    public class Layout : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Each builder call carries a sequence number that Blazor's diff uses to match frames
        /// between renders. The numbers here are literals that rise in source order and are never
        /// reused, so a new frame needs its own unused number rather than a shift of the existing
        /// ones. Every OpenElement or OpenComponent must be matched by exactly one Close call in
        /// nesting order, or the renderer rejects the output as invalid.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Outer wrapper for the top bar, side navigation and content column. It closes near
            // the end, after the footer, and the customizer follows it as a sibling.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "wrapper");
            // Partials are opened with no parameters, so each renders with its own defaults. An
            // empty Open/Close pair is all it takes to place one.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Topbar>(2);
            __builder.CloseComponent();
            // Whitespace-only markup keeps the source indentation between siblings. It only
            // affects spacing around inline content, yet each run still takes a sequence number.
            __builder.AddMarkupContent(3, "\r\n    ");
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Sidenav>(4);
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n\r\n    \r\n    \r\n    \r\n    ");
            __builder.OpenElement(6, "div");
            // content-page holds the breadcrumb, the card grid and the footer. The Bootstrap
            // container-fluid inside it spans the full width of that column.
            __builder.AddAttribute(7, "class", "content-page");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "container-fluid");
            // Parameters are passed by name, so each name must match a public parameter on the
            // breadcrumb component or Blazor throws when it assigns them. Here Title is "Layouts"
            // and SubTitle is "Forms".
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(10);
            __builder.AddComponentParameter(11, "SubTitle", (object)("Forms"));
            __builder.AddComponentParameter(12, "Title", (object)("Layouts"));
            __builder.CloseComponent();
            __builder.AddMarkupContent(13, "\r\n\r\n            ");
            // The container-xxl, row and col-lg-12 opened here stay open across every card below.
            // They are closed by the run of CloseElement calls after the floating-labels card.
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "container-xxl");
            __builder.OpenElement(16, "div");
            __builder.AddAttribute(17, "class", "row");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "col-lg-12");
            // The sign-in card is one raw HTML string that Blazor inserts as-is and does not diff
            // inside, so changes to it are plain HTML edits. Its ids userEmail, userPassword and
            // rememberMe1 differ from the copy in the modal card, so each label's for attribute
            // points at its own input.
            __builder.AddMarkupContent(20, "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Basic Form</h4></div>\r\n                            <div class=\"card-body\"><div class=\"row g-4 align-items-center\"><div class=\"col-sm-6 border-end border-dashed\"><div class=\"p-4\"><h4 class=\"mb-1 fw-bold text-uppercase\">Sign in</h4>\r\n                                            <p class=\"text-muted mb-4\">Let’s get you signed in. Enter your email and\r\n                                                password to continue.</p>\r\n                                            <form><div class=\"mb-3\"><label class=\"form-label\" for=\"userEmail\">\r\n                                                        Email address\r\n                                                        <span class=\"text-danger\">*</span></label>\r\n                                                    <div class=\"input-group\"><input class=\"form-control\" id=\"userEmail\" placeholder=\"you@example.com\" required type=\"email\"></div></div>\r\n                                                <div class=\"mb-3\"><label class=\"form-label\" for=\"userPassword\">\r\n                                                        Password\r\n                                                        <span class=\"text-danger\">*</span></label>\r\n                                                    <div class=\"input-group\"><input class=\"form-control\" id=\"userPassword\" placeholder=\"••••••••\" required type=\"password\"></div></div>\r\n                                                <div class=\"d-flex flex-wrap justify-content-between\"><div class=\"form-check fs-sm\"><input class=\"form-check-input form-check-input-light\" id=\"rememberMe1\" type=\"checkbox\">\r\n                                                        <label class=\"form-check-label fw-semibold fst-italic text-muted fs-base\" for=\"rememberMe1\">Keep me signed in</label></div>\r\n                                                    <button class=\"btn btn-primary rounded-pill\" type=\"submit\"><strong>Log in</strong></button></div></form></div></div>\r\n                                    <div class=\"col-sm-6 text-center\"><div class=\"avatar avatar-xl mx-auto\"><span class=\"avatar-title bg-purple-subtle text-purple rounded-circle fw-bold\"><i class=\"ti ti-user-hexagon text-purple fs-28 fill-purple\"></i></span></div>\r\n                                        <h4 class=\"mt-3\">Don't Have an Account Yet?</h4>\r\n                                        <p class=\"text-muted mb-3\">Join us today and unlock access to personalized\r\n                                            features, updates, and more!</p>\r\n                                        <a class=\"link-primary text-decoration-underline fw-semibold link-offset-3\" href=\"/blazor/auth/sign-up\">Create Your Account</a></div></div></div></div>\r\n                        \r\n                        ");
            // data-bs-toggle="modal" lets Bootstrap's script open the element whose id matches the
            // href, here modal-form; renaming either side breaks the link. The dialog repeats the
            // sign-in form with different ids (userEmail1, userPassword1, rememberMe) so every id
            // on the page stays unique.
            __builder.AddMarkupContent(21, "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Modal Form</h4></div>\r\n                            <div class=\"card-body\"><div class=\"text-center\"><a class=\"btn btn-primary\" data-bs-toggle=\"modal\" href=\"#modal-form\">Form in simple\r\n                                        modal box</a></div>\r\n                                <div aria-hidden=\"true\" class=\"modal fade\" id=\"modal-form\"><div class=\"modal-dialog modal-lg\"><div class=\"modal-content\"><div class=\"modal-body\"><div class=\"row g-4 align-items-center\"><div class=\"col-sm-6 border-end border-dashed\"><div class=\"p-4\"><h4 class=\"mb-1 fw-bold text-uppercase\">Sign in</h4>\r\n                                                            <p class=\"text-muted mb-4\">Let’s get you signed in. Enter\r\n                                                                your email and password to continue.</p>\r\n                                                            <form><div class=\"mb-3\"><label class=\"form-label\" for=\"userEmail1\">\r\n                                                                        Email address\r\n                                                                        <span class=\"text-danger\">*</span></label>\r\n                                                                    <div class=\"input-group\"><input class=\"form-control\" id=\"userEmail1\" placeholder=\"you@example.com\" required type=\"email\"></div></div>\r\n                                                                <div class=\"mb-3\"><label class=\"form-label\" for=\"userPassword1\">\r\n                                                                        Password\r\n                                                                        <span class=\"text-danger\">*</span></label>\r\n                                                                    <div class=\"input-group\"><input class=\"form-control\" id=\"userPassword1\" placeholder=\"••••••••\" required type=\"password\"></div></div>\r\n                                                                <div class=\"d-flex flex-wrap justify-content-between\"><div class=\"form-check fs-sm\"><input class=\"form-check-input form-check-input-light\" id=\"rememberMe\" type=\"checkbox\">\r\n                                                                        <label class=\"form-check-label fw-semibold fst-italic text-muted fs-base\" for=\"rememberMe\">Keep me signed in</label></div>\r\n                                                                    <button class=\"btn btn-primary rounded-pill\" type=\"submit\"><strong>Log in</strong></button></div></form></div></div>\r\n                                                    <div class=\"col-sm-6 text-center\"><div class=\"avatar avatar-xl mx-auto\"><span class=\"avatar-title bg-purple-subtle text-purple rounded-circle fw-bold\"><i class=\"ti ti-user-hexagon text-purple fs-28 fill-purple\"></i></span></div>\r\n                                                        <h4 class=\"mt-3\">Don't Have an Account Yet?</h4>\r\n                                                        <p class=\"text-muted mb-3\">Join us today and unlock access to\r\n                                                            personalized features, updates, and more!</p>\r\n                                                        <a class=\"link-primary text-decoration-underline fw-semibold link-offset-3\" href=\"/blazor/auth/sign-up\">Create Your Account</a></div></div></div></div></div></div></div></div>\r\n                        ");
            // aria-describedby ties the email input to the help text whose id is emailHelp, so
            // assistive technology reads the note together with the field.
            __builder.AddMarkupContent(22, "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Basic Example</h4></div>\r\n                            <div class=\"card-body\"><form><div class=\"mb-3\"><label class=\"form-label\" for=\"exampleInputEmail1\">Email address</label>\r\n                                        <input aria-describedby=\"emailHelp\" class=\"form-control\" id=\"exampleInputEmail1\" placeholder=\"Enter email\" type=\"email\">\r\n                                        <small class=\"form-text text-muted\" id=\"emailHelp\">We'll never share your email\r\n                                            with anyone else.</small></div>\r\n                                    <div class=\"mb-3\"><label class=\"form-label\" for=\"exampleInputPassword1\">Password</label>\r\n                                        <input class=\"form-control\" id=\"exampleInputPassword1\" placeholder=\"Password\" type=\"password\"></div>\r\n                                    <div class=\"mb-3\"><div class=\"form-check\"><input class=\"form-check-input\" id=\"checkmeout0\" type=\"checkbox\">\r\n                                            <label class=\"form-check-label\" for=\"checkmeout0\">Check me out !</label></div></div>\r\n                                    <button class=\"btn btn-primary\" type=\"submit\">Submit</button></form></div></div>\r\n                        \r\n                        ");
            // Each row splits the 12-column grid into col-3 for the label and col-9 for the
            // control: 3 + 9 = 12. The justify-content-end rows hold only a col-9, which pushes it
            // right so the checkbox and button line up under the inputs, not under the labels.
            __builder.AddMarkupContent(23, "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Horizontal Form</h4></div>\r\n                            <div class=\"card-body\"><form class=\"form-horizontal\"><div class=\"row mb-3\"><label class=\"col-3 col-form-label\" for=\"inputEmail3\">Email</label>\r\n                                        <div class=\"col-9\"><input class=\"form-control\" id=\"inputEmail3\" placeholder=\"Email\" type=\"email\"></div></div>\r\n                                    <div class=\"row mb-3\"><label class=\"col-3 col-form-label\" for=\"inputPassword3\">Password</label>\r\n                                        <div class=\"col-9\"><input class=\"form-control\" id=\"inputPassword3\" placeholder=\"Password\" type=\"password\"></div></div>\r\n                                    <div class=\"row mb-3\"><label class=\"col-3 col-form-label\" for=\"inputPassword5\">Re Password</label>\r\n                                        <div class=\"col-9\"><input class=\"form-control\" id=\"inputPassword5\" placeholder=\"Retype Password\" type=\"password\"></div></div>\r\n                                    <div class=\"row mb-3 justify-content-end\"><div class=\"col-9\"><div class=\"form-check\"><input class=\"form-check-input\" id=\"checkmeout\" type=\"checkbox\">\r\n                                                <label class=\"form-check-label\" for=\"checkmeout\">Check me out !</label></div></div></div>\r\n                                    <div class=\"justify-content-end row\"><div class=\"col-9\"><button class=\"btn btn-info\" type=\"submit\">Sign in</button></div></div></form></div></div>\r\n                        \r\n                        ");
            // Labels take col-sm-2 and inputs col-sm-10 (2 + 10 = 12) from the small breakpoint
            // up; below it both stack at full width. The -sm and -lg suffixes on label and input
            // are paired so text size and control height match within each row.
            __builder.AddMarkupContent(24, "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Horizontal Form Label Sizing</h4></div>\r\n                            <div class=\"card-body\"><form><div class=\"mb-2 row\"><label class=\"col-sm-2 col-form-label col-form-label-sm\" for=\"colFormLabelSm\">Email</label>\r\n                                        <div class=\"col-sm-10\"><input class=\"form-control form-control-sm\" id=\"colFormLabelSm\" placeholder=\"col-form-label-sm\" type=\"email\"></div></div>\r\n                                    <div class=\"mb-2 row\"><label class=\"col-sm-2 col-form-label\" for=\"colFormLabel\">Email</label>\r\n                                        <div class=\"col-sm-10\"><input class=\"form-control\" id=\"colFormLabel\" placeholder=\"col-form-label\" type=\"email\"></div></div>\r\n                                    <div class=\"row\"><label class=\"col-sm-2 col-form-label col-form-label-lg\" for=\"colFormLabelLg\">Email</label>\r\n                                        <div class=\"col-sm-10\"><input class=\"form-control form-control-lg\" id=\"colFormLabelLg\" placeholder=\"col-form-label-lg\" type=\"email\"></div></div></form></div></div>\r\n                        \r\n                        ");
            // visually-hidden labels give each control an accessible name while showing nothing.
            // "&#64;" is an HTML character reference the browser shows as "@".
            __builder.AddMarkupContent(25, "<div class=\"card\"><div class=\"card-header\"><h4 class=\"card-title\">Inline Form</h4></div>\r\n                            <div class=\"card-body\"><form class=\"row row-cols-lg-auto g-3 align-items-center\"><div class=\"col-12\"><label class=\"visually-hidden\" for=\"staticEmail2\">Email</label>\r\n                                        <input class=\"form-control-plaintext\" id=\"staticEmail2\" readonly type=\"text\" value=\"email@example.com\"></div>\r\n                                    <div class=\"col-12\"><label class=\"visually-hidden\" for=\"inputPassword2\">Password</label>\r\n                                        <input class=\"form-control\" id=\"inputPassword2\" placeholder=\"Password\" type=\"password\"></div>\r\n                                    <div class=\"col-12\"><button class=\"btn btn-primary\" type=\"submit\">Confirm identity</button></div></form>\r\n                                <h6 class=\"fs-base mt-3\">Auto-sizing</h6>\r\n                                <form><div class=\"row gy-2 gx-2 align-items-center\"><div class=\"col-auto\"><label class=\"visually-hidden\" for=\"inlineFormInput\">Name</label>\r\n                                            <input class=\"form-control mb-2\" id=\"inlineFormInput\" placeholder=\"Jane Doe\" type=\"text\"></div>\r\n                                        <div class=\"col-auto\"><label class=\"visually-hidden\" for=\"inlineFormInputGroup\">Username</label>\r\n                                            <div class=\"input-group mb-2\"><div class=\"input-group-text\">&#64;</div>\r\n                                                <input class=\"form-control\" id=\"inlineFormInputGroup\" placeholder=\"Username\" type=\"text\"></div></div>\r\n                                        <div class=\"col-auto\"><div class=\"form-check mb-2\"><input class=\"form-check-input\" id=\"autoSizingCheck\" type=\"checkbox\">\r\n                                                <label class=\"form-check-label\" for=\"autoSizingCheck\">Remember\r\n                                                    me</label></div></div>\r\n                                        <div class=\"col-auto\"><button class=\"btn btn-primary mb-2\" type=\"submit\">Submit</button></div></div></form></div></div>\r\n                        \r\n                        ");
            // This card is built element by element rather than as one markup string. Its
            // CloseElement calls come in reverse order of the opens and end after the Sign in
            // button.
            __builder.OpenElement(26, "div");
            __builder.AddAttribute(27, "class", "card");
            __builder.AddMarkupContent(28, "<div class=\"card-header\"><h4 class=\"card-title\">Form Row</h4></div>\r\n                            ");
            __builder.OpenElement(29, "div");
            __builder.AddAttribute(30, "class", "card-body");
            __builder.OpenElement(31, "form");
            // From the medium breakpoint up, email and password sit side by side as col-md-6 each
            // (6 + 6 = 12); narrower screens stack them.
            __builder.AddMarkupContent(32, "<div class=\"row g-2\"><div class=\"mb-3 col-md-6\"><label class=\"form-label\" for=\"inputEmail4\">Email</label>\r\n                                            <input class=\"form-control\" id=\"inputEmail4\" placeholder=\"Email\" type=\"email\"></div>\r\n                                        <div class=\"mb-3 col-md-6\"><label class=\"form-label\" for=\"inputPassword4\">Password</label>\r\n                                            <input class=\"form-control\" id=\"inputPassword4\" placeholder=\"Password\" type=\"password\"></div></div>\r\n                                    ");
            __builder.AddMarkupContent(33, "<div class=\"mb-3\"><label class=\"form-label\" for=\"inputAddress\">Address</label>\r\n                                        <input class=\"form-control\" id=\"inputAddress\" placeholder=\"1234 Main St\" type=\"text\"></div>\r\n                                    ");
            __builder.AddMarkupContent(34, "<div class=\"mb-3\"><label class=\"form-label\" for=\"inputAddress2\">Address 2</label>\r\n                                        <input class=\"form-control\" id=\"inputAddress2\" placeholder=\"Apartment, studio, or floor\" type=\"text\"></div>\r\n                                    ");
            // City, state and zip share this row at medium width as col-md-6, col-md-4 and
            // col-md-2. These sum to 12, so all three fit on one line.
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "row g-2");
            __builder.AddMarkupContent(37, "<div class=\"mb-3 col-md-6\"><label class=\"form-label\" for=\"inputCity\">City</label>\r\n                                            <input class=\"form-control\" id=\"inputCity\" type=\"text\"></div>\r\n                                        ");
            __builder.OpenElement(38, "div");
            __builder.AddAttribute(39, "class", "mb-3 col-md-4");
            __builder.AddMarkupContent(40, "<label class=\"form-label\" for=\"inputState\">State</label>\r\n                                            ");
            // No option is marked selected and none has a value attribute. The browser therefore
            // shows the first option, and each option's value is its own text.
            __builder.OpenElement(41, "select");
            __builder.AddAttribute(42, "class", "form-select");
            __builder.AddAttribute(43, "id", "inputState");
            __builder.OpenElement(44, "option");
            // AddContent writes the text as an encoded text node, not as markup.
            __builder.AddContent(45, "Choose");
            __builder.CloseElement();
            __builder.AddMarkupContent(46, "\r\n                                                ");
            __builder.OpenElement(47, "option");
            __builder.AddContent(48, "Option 1");
            __builder.CloseElement();
            __builder.AddMarkupContent(49, "\r\n                                                ");
            __builder.OpenElement(50, "option");
            __builder.AddContent(51, "Option 2");
            __builder.CloseElement();
            __builder.AddMarkupContent(52, "\r\n                                                ");
            __builder.OpenElement(53, "option");
            __builder.AddContent(54, "Option 3");
            __builder.CloseElement();
            // The first close ends the select and the second ends its col-md-4 wrapper, so the zip
            // markup that follows is a sibling inside the row.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(55, "\r\n                                        ");
            __builder.AddMarkupContent(56, "<div class=\"mb-3 col-md-2\"><label class=\"form-label\" for=\"inputZip\">Zip</label>\r\n                                            <input class=\"form-control\" id=\"inputZip\" type=\"text\"></div>");
            // Ends the row g-2 that holds city, state and zip; the checkbox and button below
            // belong directly to the form.
            __builder.CloseElement();
            __builder.AddMarkupContent(57, "\r\n                                    ");
            __builder.AddMarkupContent(58, "<div class=\"mb-2\"><div class=\"form-check\"><input class=\"form-check-input\" id=\"customCheck11\" type=\"checkbox\">\r\n                                            <label class=\"form-check-label\" for=\"customCheck11\">Check this custom\r\n                                                checkbox</label></div></div>\r\n                                    ");
            // This button sits in a form with no handler and no action attribute, so pressing it
            // leaves the submission to the browser, which targets the current page address.
            __builder.AddMarkupContent(59, "<button class=\"btn btn-primary\" type=\"submit\">Sign in</button>");
            // These three closes end the form, the card body and the Form Row card, in that order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(60, "\r\n                        \r\n                        ");
            __builder.OpenElement(61, "div");
            __builder.AddAttribute(62, "class", "card");
            __builder.AddMarkupContent(63, "<div class=\"card-header\"><h4 class=\"card-title\">Floating Labels</h4></div>\r\n                            \r\n                            ");
            __builder.OpenElement(64, "div");
            __builder.AddAttribute(65, "class", "card-body");
            __builder.OpenElement(66, "form");
            // The action "#" resolves against the current page address. It is the only form on the
            // page that sets an action.
            __builder.AddAttribute(67, "action", "#");
            // Column widths apply from the large breakpoint up, and each line totals 12: 6 + 6,
            // then 4 + 4 + 4, then 8 + 4, then 6 + 6, then 12 for the button.
            __builder.OpenElement(68, "div");
            __builder.AddAttribute(69, "class", "row g-3");
            // Inside each form-floating group the input comes before its label. Bootstrap's
            // floating-label styles depend on that order.
            __builder.AddMarkupContent(70, "<div class=\"col-lg-6\"><div class=\"form-floating\"><input class=\"form-control\" id=\"usernameInput\" placeholder=\"Enter username\" type=\"text\">\r\n                                                <label for=\"usernameInput\">Username</label></div></div>\r\n                                        \r\n                                        ");
            __builder.AddMarkupContent(71, "<div class=\"col-lg-6\"><div class=\"form-floating\"><input class=\"form-control\" id=\"fullnameInput\" placeholder=\"Enter full name\" type=\"text\">\r\n                                                <label for=\"fullnameInput\">Full Name</label></div></div>\r\n                                        \r\n                                        ");
            __builder.AddMarkupContent(72, "<div class=\"col-lg-4\"><div class=\"form-floating\"><input class=\"form-control\" id=\"phoneInput\" placeholder=\"Enter phone number\" type=\"tel\">\r\n                                                <label for=\"phoneInput\">Phone Number</label></div></div>\r\n                                        \r\n                                        ");
            __builder.AddMarkupContent(73, "<div class=\"col-lg-4\"><div class=\"form-floating\"><input class=\"form-control\" id=\"dobInput\" type=\"date\">\r\n                                                <label for=\"dobInput\">Date of Birth</label></div></div>\r\n                                        \r\n                                        ");
            __builder.OpenElement(74, "div");
            __builder.AddAttribute(75, "class", "col-lg-4");
            __builder.OpenElement(76, "div");
            __builder.AddAttribute(77, "class", "form-floating");
            // aria-label gives the select an accessible name in addition to the visible label
            // added after it.
            __builder.OpenElement(78, "select");
            __builder.AddAttribute(79, "aria-label", "Select gender");
            __builder.AddAttribute(80, "class", "form-select");
            __builder.AddAttribute(81, "id", "genderSelect");
            __builder.OpenElement(82, "option");
            // The overload that takes only a name adds a boolean attribute, so selected appears
            // without a value and makes Choose... the initial choice. That option has no value
            // attribute, so its value is its own text, while the others carry "1" to "3".
            __builder.AddAttribute(83, "selected");
            __builder.AddContent(84, "Choose...");
            __builder.CloseElement();
            __builder.AddMarkupContent(85, "\r\n                                                    ");
            __builder.OpenElement(86, "option");
            __builder.AddAttribute(87, "value", "1");
            __builder.AddContent(88, "Male");
            __builder.CloseElement();
            __builder.AddMarkupContent(89, "\r\n                                                    ");
            __builder.OpenElement(90, "option");
            __builder.AddAttribute(91, "value", "2");
            __builder.AddContent(92, "Female");
            __builder.CloseElement();
            __builder.AddMarkupContent(93, "\r\n                                                    ");
            __builder.OpenElement(94, "option");
            __builder.AddAttribute(95, "value", "3");
            __builder.AddContent(96, "Other");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(97, "\r\n                                                ");
            // The label is added after the select closes so it follows the control inside
            // form-floating, the order the floating-label styles need.
            __builder.AddMarkupContent(98, "<label for=\"genderSelect\">Gender</label>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(99, "\r\n                                        \r\n                                        ");
            __builder.AddMarkupContent(100, "<div class=\"col-lg-8\"><div class=\"form-floating\"><input class=\"form-control\" id=\"addressInput\" placeholder=\"Enter your address\" type=\"text\">\r\n                                                <label for=\"addressInput\">Street Address</label></div></div>\r\n                                        \r\n                                        ");
            __builder.OpenElement(101, "div");
            __builder.AddAttribute(102, "class", "col-lg-4");
            __builder.OpenElement(103, "div");
            __builder.AddAttribute(104, "class", "form-floating");
            // Built the same way as the gender select: a boolean selected on the Choose... option
            // and values "1" to "3" on the rest.
            __builder.OpenElement(105, "select");
            __builder.AddAttribute(106, "aria-label", "Select state");
            __builder.AddAttribute(107, "class", "form-select");
            __builder.AddAttribute(108, "id", "stateSelect");
            __builder.OpenElement(109, "option");
            __builder.AddAttribute(110, "selected");
            __builder.AddContent(111, "Choose...");
            __builder.CloseElement();
            __builder.AddMarkupContent(112, "\r\n                                                    ");
            __builder.OpenElement(113, "option");
            __builder.AddAttribute(114, "value", "1");
            __builder.AddContent(115, "California");
            __builder.CloseElement();
            __builder.AddMarkupContent(116, "\r\n                                                    ");
            __builder.OpenElement(117, "option");
            __builder.AddAttribute(118, "value", "2");
            __builder.AddContent(119, "Texas");
            __builder.CloseElement();
            __builder.AddMarkupContent(120, "\r\n                                                    ");
            __builder.OpenElement(121, "option");
            __builder.AddAttribute(122, "value", "3");
            __builder.AddContent(123, "Florida");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(124, "\r\n                                                ");
            __builder.AddMarkupContent(125, "<label for=\"stateSelect\">State</label>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(126, "\r\n                                        \r\n                                        ");
            __builder.AddMarkupContent(127, "<div class=\"col-lg-6\"><div class=\"form-floating\"><input class=\"form-control\" id=\"websiteInput\" placeholder=\"Enter website URL\" type=\"url\">\r\n                                                <label for=\"websiteInput\">Website (optional)</label></div></div>\r\n                                        \r\n                                        ");
            // The inline height gives the textarea room for several lines inside its
            // floating-label group.
            __builder.AddMarkupContent(128, "<div class=\"col-lg-6\"><div class=\"form-floating\"><textarea class=\"form-control\" id=\"bioTextarea\" placeholder=\"Tell us about yourself\" style=\"height: 100px\"></textarea>\r\n                                                <label for=\"bioTextarea\">Short Bio</label></div></div>\r\n                                        \r\n                                        ");
            // Spanning col-lg-12, the submit button sits on its own line below all the fields.
            __builder.AddMarkupContent(129, "<div class=\"col-lg-12\"><button class=\"btn btn-success\" type=\"submit\">Create Account</button></div>");
            // These eight closes unwind, in order, the row g-3, form, card body, card, col-lg-12,
            // row, container-xxl and container-fluid. Miscounting them would move the footer into
            // the card column.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(130, "\r\n        \r\n\r\n        ");
            // The footer sits inside content-page after container-fluid has closed, so it follows
            // the card grid within the content column.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Footer>(131);
            __builder.CloseComponent();
            // The first close ends content-page and the second ends the outer wrapper.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(132, "\r\n\r\n\r\n");
            // The customizer is rendered at the top level, outside the wrapper, as the last frame
            // of the page.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.Customizer>(133);
            __builder.CloseComponent();
        }
        #pragma warning restore 1998

    /// <summary>
    /// Runs after each interactive render but not during prerendering, when JS interop is not yet
    /// available.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The guard limits the two calls to the first render of this component instance; later
        // re-renders skip them.
        if (firstRender)
        {
            // Calls a global script function named loadConfig and waits for it, so loadApps starts
            // only after loadConfig's promise settles. If the function is missing or throws,
            // InvokeVoidAsync throws a JSException, loadApps is not called and the unhandled
            // exception ends the circuit.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

        /// <summary>
        /// Set by dependency injection before any lifecycle method runs. The default! initializer
        /// only silences the nullable warning.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Nested so this render mode belongs to this component alone. Blazor reads it from the
        /// attribute on the class to decide how the component is hosted.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// InteractiveServer runs the component on the server and sends UI updates over a
            /// SignalR circuit, which is how the JS runtime reaches the browser.
            /// </summary>
            private static Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl => Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;
            /// <summary>
            /// Mode is the member Blazor reads from a RenderModeAttribute. It returns the same
            /// static mode on every access.
            /// </summary>
            public override Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
