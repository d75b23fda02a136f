/*
 * Renders a demo page of select and tag inputs and, after the first interactive render, loads the
 * scripts that turn those inputs into enhanced widgets. BuildRenderTree lays out a breadcrumb and
 * then three cards in a fixed order: a Choices.js card built by BuildChoicesCard, a Tagify card
 * inserted as one raw markup block, and a Select2 card built by BuildSelect2Card. The card
 * builders mix constant markup with select elements. OpenRow/CloseRow, AddOptions and
 * AddOptionGroups build those selects from Choice and OptionGroup data, and the static arrays
 * CityGroups and TimeZoneGroups are each shared by several selects. OnAfterRenderAsync runs the
 * script imports and loader calls once, when the rendered elements already exist in the DOM.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Form;

[Route("/blazor/templates/form-select")]
[Select.InteractiveServerRenderMode]
public class Select : ComponentBase
{
    /// <summary>
    /// Filled by dependency injection before any lifecycle method runs; the null! initializer only
    /// silences the nullability warning until then.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    /// <summary>
    /// Set only in OnAfterRenderAsync; each import assigns it again, so after the first render it
    /// holds the reference from the last import.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// One option entry. Value is what the option submits, Text is what it shows, and Disabled and
    /// Selected become bare boolean attributes in AddOptions, both off by default.
    /// </summary>
    private sealed record Choice(string Value, string Text, bool Disabled = false, bool Selected = false);

    /// <summary>
    /// A labelled optgroup. Disabled marks the whole group, and in HTML a disabled optgroup makes
    /// every option inside it unselectable whatever each Choice says.
    /// </summary>
    private sealed record OptionGroup(string Label, Choice[] Choices, bool Disabled = false);

    /// <summary>
    /// Builds a Choice whose shown text equals its submitted value; for example Same("Paris") gives
    /// Choice("Paris", "Paris", false, false).
    /// </summary>
    private static Choice Same(string value, bool disabled = false, bool selected = false) =>
        new(value, value, disabled, selected);

    /// <summary>
    /// Shared by the single and the multiple grouped Choices selects, so editing it changes both.
    /// The DE group is disabled as a whole, while under US only Washington is disabled.
    /// </summary>
    private static readonly OptionGroup[] CityGroups =
    {
        new("UK", new[] { Same("London"), Same("Manchester"), Same("Liverpool") }),
        new("FR", new[] { Same("Paris"), Same("Lyon"), Same("Marseille") }),
        new("DE", new[] { Same("Hamburg"), Same("Munich"), Same("Berlin") }, Disabled: true),
        new("US", new[] { Same("New York"), Same("Washington", disabled: true), Same("Michigan") }),
        new("SP", new[] { Same("Madrid"), Same("Barcelona"), Same("Malaga") }),
        new("CA", new[] { Same("Montreal"), Same("Toronto"), Same("Vancouver") }),
    };

    /// <summary>
    /// Values are two-letter codes and texts are full names. BuildSelect2Card uses the array three
    /// times: once flattened into 2 + 4 + 9 + 15 + 20 = 50 ungrouped options in group order, and
    /// twice as five optgroups.
    /// </summary>
    private static readonly OptionGroup[] TimeZoneGroups =
    {
        new("Alaskan/Hawaiian Time Zone", new Choice[]
        {
            new("AK", "Alaska"), new("HI", "Hawaii"),
        }),
        new("Pacific Time Zone", new Choice[]
        {
            new("CA", "California"), new("NV", "Nevada"), new("OR", "Oregon"), new("WA", "Washington"),
        }),
        new("Mountain Time Zone", new Choice[]
        {
            new("AZ", "Arizona"), new("CO", "Colorado"), new("ID", "Idaho"), new("MT", "Montana"),
            new("NE", "Nebraska"), new("NM", "New Mexico"), new("ND", "North Dakota"), new("UT", "Utah"),
            new("WY", "Wyoming"),
        }),
        new("Central Time Zone", new Choice[]
        {
            new("AL", "Alabama"), new("AR", "Arkansas"), new("IL", "Illinois"), new("IA", "Iowa"),
            new("KS", "Kansas"), new("KY", "Kentucky"), new("LA", "Louisiana"), new("MN", "Minnesota"),
            new("MS", "Mississippi"), new("MO", "Missouri"), new("OK", "Oklahoma"), new("SD", "South Dakota"),
            new("TX", "Texas"), new("TN", "Tennessee"), new("WI", "Wisconsin"),
        }),
        new("Eastern Time Zone", new Choice[]
        {
            new("CT", "Connecticut"), new("DE", "Delaware"), new("FL", "Florida"), new("GA", "Georgia"),
            new("IN", "Indiana"), new("ME", "Maine"), new("MD", "Maryland"), new("MA", "Massachusetts"),
            new("MI", "Michigan"), new("NH", "New Hampshire"), new("NJ", "New Jersey"), new("NY", "New York"),
            new("NC", "North Carolina"), new("OH", "Ohio"), new("PA", "Pennsylvania"), new("RI", "Rhode Island"),
            new("SC", "South Carolina"), new("VT", "Vermont"), new("VA", "Virginia"), new("WV", "West Virginia"),
        }),
    };

    /// <summary>
    /// Fixed header and description for the Choices.js card, written as a raw markup frame; it
    /// contains no data-bound parts.
    /// </summary>
    private const string ChoicesIntroMarkup = """
        <div class="card-header"><h4 class="card-title">Choices.Js</h4></div>

        <div class="card-body"><p class="text-muted mb-2">
                Choices.js is a lightweight, configurable select box/text input plugin. Similar to Select2 and
                Selectize but without the jQuery dependency.
            </p>

            <a class="btn btn-link p-0 fw-semibold" href="https://choices-js.github.io/Choices/" target="_blank">
                Choices.Js on View Official Website
                <i class="ti ti-chevron-right ms-1"></i></a></div>
        """;

    /// <summary>
    /// Text-input examples placed at the end of the Choices.js card body. They are inputs, not
    /// selects, so their settings live entirely in the data-choices attributes inside this markup.
    /// </summary>
    private const string ChoicesTextInputsMarkup = """
        <div class="row g-4"><div class="col-lg-6"><h5>Text Input: Limit Values with Remove Button</h5>
                <p class="text-muted mb-0">Set
                    <code>data-choices data-choices-limit="3" data-choices-removeItem</code> attribute.</p></div>
            <div class="col-lg-6"><input class="form-control" id="choices-text-remove-button" data-choices data-choices-limit="3" data-choices-removeItem type="text" value="Task-1"></div></div>

        <div class="my-4 border-top border-dashed"></div>

        <div class="row g-4"><div class="col-lg-6"><h5>Text Input: Unique Values Only</h5>
                <p class="text-muted mb-0">Set <code>data-choices data-choices-text-unique-true</code>
                    attribute.</p></div>
            <div class="col-lg-6"><input class="form-control" id="choices-text-unique-values" data-choices data-choices-text-unique-true type="text" value="Project-A, Project-B"></div></div>

        <div class="my-4 border-top border-dashed"></div>

        <div class="row g-4"><div class="col-lg-6"><h5>Text Input: Disabled</h5>
                <p class="text-muted mb-0">Set <code>data-choices data-choices-text-disabled-true</code>
                    attribute.</p></div>
            <div class="col-lg-6"><input class="form-control" id="choices-text-disabled" data-choices data-choices-text-disabled-true type="text" value="first.person@mail.example, second.person@mail.example"></div></div>
        """;

    /// <summary>
    /// The whole Tagify card as one markup block, including its outer card div, so BuildRenderTree
    /// adds it without opening any element. Its inputs carry only ids, names, classes, values and
    /// data attributes; loadFormTagify is called after the first render, when these elements exist.
    /// </summary>
    private const string TagifyCardMarkup = """
        <div class="card"><div class="card-header"><h4 class="card-title">Tagify</h4></div>

            <div class="card-body"><p class="text-muted mb-2">
                    Transforms an input field or a textarea into a Tags component, in an easy, customizable way,
                    with
                    great performance and small code footprint, exploded with features.
                </p>

                <a class="btn btn-link p-0 fw-semibold" href="https://yaireo.github.io/tagify/" target="_blank">
                    Tagify on View Official Website
                    <i class="ti ti-chevron-right ms-1"></i></a></div>

            <div class="card-body"><div class="row g-4"><div class="col-lg-6"><h5>Basic Tags Input</h5>
                        <p class="text-muted mb-0">Tag input using default settings</p></div>
                    <div class="col-lg-6"><div><input id="basicTagify" class="form-control" name="basicTagify" value="JavaScript, React, CSS"></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Blacklist & Remove All</h5>
                        <p class="text-muted mb-0">Input with blacklist and remove all button</p></div>
                    <div class="col-lg-6"><div><input id="removeTagify" class="form-control mb-2" data-blacklist=".NET, PHP" name="input" placeholder="Type an English letter" value="HTML, UI Design, Figma, HTML">
                            <button class="tags--removeAllBtn btn btn-sm btn-soft-danger" type="button">Remove all
                                these tags</button></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Custom Suggestions Dropdown</h5>
                        <p class="text-muted mb-0">Input with dropdown suggestions list</p></div>
                    <div class="col-lg-6"><div><input class="form-control" name="input-custom-dropdown" placeholder="Type an English letter" value="css, html, javascript"></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Custom Email</h5>
                        <p class="text-muted mb-0">Custom email input with append button</p></div>
                    <div class="col-lg-6"><input type="text" class="customLook form-control" placeholder="Enter email address" value="some.name@mail.example">
                        <button class="d-none" type="button">+</button></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>User List</h5>
                        <p class="text-muted mb-0">Select users with avatars and tags</p></div>
                    <div class="col-lg-6"><div><input class="form-control" name="extra-properties" placeholder="Select users"></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Drag Sort Tags</h5>
                        <p class="text-muted mb-0">Sortable tag list using drag & drop</p></div>
                    <div class="col-lg-6"><div><input class="form-control" name="drag-sort" value="tag 1, tag 2, tag 3, tag 4, tag 5"></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Tags Outside Input</h5>
                        <p class="text-muted mb-0">Tags displayed below the input box</p></div>
                    <div class="col-lg-6"><div><input class="tagify--outside form-control" name="tags-outside" placeholder="write tags to add below" value="tag1, tag2, tag3"></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Readonly Mixed Tags</h5>
                        <p class="text-muted mb-0">Some tags are locked as read-only</p></div>
                    <div class="col-lg-6"><div><input class="form-control" name="readonly-mix" placeholder="Type something" value='[{"value":"foo","readonly":true,"title":"read-only tag"},{"value":"bar"},{"value":"Locked tag","readonly":true,"title":"Another readonly tag"}]'></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Disabled Input</h5>
                        <p class="text-muted mb-0">Read-only tag input field</p></div>
                    <div class="col-lg-6"><div><input class="form-control" readonly value="tag1, tag 2, another tag"></div></div></div>

                <div class="my-4 border-top border-dashed"></div>

                <div class="row g-4"><div class="col-lg-6"><h5>Manual Suggestions</h5>
                        <p class="text-muted mb-0">Manually add tags using external controls</p></div>
                    <div class="col-lg-6"><div><input class="form-control" name="tags-manual-suggestions" placeholder="write some tags">
                            <h5 class="my-2">☝ Add items from below list:</h5></div></div></div></div></div>
        """;

    /// <summary>
    /// Fixed header and description for the Select2 card, emitted before the card body that
    /// BuildSelect2Card opens.
    /// </summary>
    private const string Select2IntroMarkup = """
        <div class="card-header"><h4 class="card-title">Select2</h4></div>

        <div class="card-body"><p class="text-muted mb-2">
                Select2 is an advanced replacement for standard select boxes.
                It supports searching, remote data sources, and infinite scrolling of results.
            </p>

            <a class="btn btn-link p-0 fw-semibold" href="https://select2.org/" target="_blank">
                Select2 on View Official Website
                <i class="ti ti-chevron-right ms-1"></i></a></div>
        """;

    /// <summary>
    /// Element nesting must balance: three elements are opened here (container, row, column) and
    /// the three CloseElement calls at the end close them innermost first. The breadcrumb component
    /// is closed right after its two parameters.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Select");
        builder.AddComponentParameter(4, "SubTitle", "Forms");
        builder.CloseComponent();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "row justify-content-center");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "col-lg-8");

        // The card order on the page follows these three calls; the Tagify card sits between the
        // two built cards.
        BuildChoicesCard(builder);
        builder.AddMarkupContent(9, TagifyCardMarkup);
        BuildSelect2Card(builder);

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Opens the card and its body, then writes seven example rows, each a description column plus
    /// a select, separated by dividers. The static text-input block comes last, and the two final
    /// CloseElement calls close the body and the card. Sequence numbers start at 100 here so they
    /// do not collide with the literals in BuildRenderTree.
    /// </summary>
    private static void BuildChoicesCard(RenderTreeBuilder builder)
    {
        builder.OpenElement(100, "div");
        builder.AddAttribute(101, "class", "card");
        builder.AddMarkupContent(102, ChoicesIntroMarkup);
        builder.OpenElement(103, "div");
        builder.AddAttribute(104, "class", "card-body");

        // OpenRow leaves the right-hand column open, so the select that follows becomes its child
        // until CloseRow.
        OpenRow(builder, """
            <div class="col-lg-6"><h5>Single Select Input: Default</h5>
                <p class="text-muted mb-0">Set <code>data-choices</code> attribute to set a default single
                    select.</p></div>
            """);
        // Attributes must be added right after OpenElement and before any child frame;
        // RenderTreeBuilder throws if an attribute follows content. That is why the option helpers
        // are called only after all attributes.
        builder.OpenElement(105, "select");
        builder.AddAttribute(106, "class", "form-control");
        builder.AddAttribute(107, "data-choices");
        builder.AddAttribute(108, "name", "choices-single-default");
        builder.AddAttribute(109, "id", "choices-single-default");
        // The placeholder option comes first, so it is the one shown when no real option is marked
        // selected.
        AddPlaceholderOption(builder, "This is a placeholder");
        AddOptions(builder, Same("Choice 1"), Same("Choice 2"), Same("Choice 3"));
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Single Select Input: Option Groups</h5>
                <p class="text-muted mb-0">Set <code>data-choices data-choices-groups</code> attribute to
                    set option group</p></div>
            """);
        builder.OpenElement(110, "select");
        builder.AddAttribute(111, "class", "form-control");
        builder.AddAttribute(112, "id", "choices-single-groups");
        builder.AddAttribute(113, "data-choices");
        builder.AddAttribute(114, "data-choices-groups");
        builder.AddAttribute(115, "data-placeholder", "Select City");
        builder.AddAttribute(116, "name", "choices-single-groups");
        // Nine of the cities come from CityGroups through AddOptionGroups; every DE city is
        // unselectable because its whole group is disabled.
        AddPlaceholderOption(builder, "Choose a city");
        AddOptionGroups(builder, CityGroups);
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Single Select Input: No Search</h5>
                <p class="text-muted mb-0">Set
                    <code>data-choices data-choices-search-false data-choices-removeItem</code></p></div>
            """);
        builder.OpenElement(117, "select");
        builder.AddAttribute(118, "class", "form-control");
        builder.AddAttribute(119, "id", "choices-single-no-search");
        builder.AddAttribute(120, "name", "choices-single-no-search");
        builder.AddAttribute(121, "data-choices");
        builder.AddAttribute(122, "data-choices-search-false");
        builder.AddAttribute(123, "data-choices-removeItem");
        // No placeholder option here, so the first listed option, Zero, is the initial value of
        // the select.
        AddOptions(builder, Same("Zero"), Same("One"), Same("Two"), Same("Three"), Same("Four"), Same("Five"), Same("Six"));
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Single Select Input: No Sorting</h5>
                <p class="text-muted mb-0">Set <code>data-choices data-choices-sorting-false</code>
                    attribute.</p></div>
            """);
        builder.OpenElement(124, "select");
        builder.AddAttribute(125, "class", "form-control");
        builder.AddAttribute(126, "id", "choices-single-no-sorting");
        builder.AddAttribute(127, "name", "choices-single-no-sorting");
        builder.AddAttribute(128, "data-choices");
        builder.AddAttribute(129, "data-choices-sorting-false");
        // The same eighteen cities as CityGroups, in a different order and with no optgroups;
        // Washington is again disabled.
        AddOptions(builder,
            Same("Madrid"), Same("Toronto"), Same("Vancouver"), Same("London"), Same("Manchester"),
            Same("Liverpool"), Same("Paris"), Same("Malaga"), Same("Washington", disabled: true), Same("Lyon"),
            Same("Marseille"), Same("Hamburg"), Same("Munich"), Same("Barcelona"), Same("Berlin"),
            Same("Montreal"), Same("New York"), Same("Michigan"));
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Multiple Select Input: Default</h5>
                <p class="text-muted mb-0">Set <code>data-choices multiple</code> attribute.</p></div>
            """);
        builder.OpenElement(130, "select");
        builder.AddAttribute(131, "class", "form-control");
        builder.AddAttribute(132, "id", "choices-multiple-default");
        builder.AddAttribute(133, "data-choices");
        builder.AddAttribute(134, "name", "choices-multiple-default");
        builder.AddAttribute(135, "multiple");
        // Choice 1 starts selected; Choice 4 is disabled, so it cannot be picked.
        AddOptions(builder, Same("Choice 1", selected: true), Same("Choice 2"), Same("Choice 3"), Same("Choice 4", disabled: true));
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Multiple Select Input: With Remove Button</h5>
                <p class="text-muted mb-0">Set <code>data-choices data-choices-removeItem multiple</code>
                    attribute.</p></div>
            """);
        builder.OpenElement(136, "select");
        builder.AddAttribute(137, "class", "form-control");
        builder.AddAttribute(138, "id", "choices-multiple-remove-button");
        builder.AddAttribute(139, "data-choices");
        builder.AddAttribute(140, "data-choices-removeItem");
        builder.AddAttribute(141, "name", "choices-multiple-remove-button");
        builder.AddAttribute(142, "multiple");
        AddOptions(builder, Same("Choice 1", selected: true), Same("Choice 2"), Same("Choice 3"), Same("Choice 4"));
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Multiple Select Input: Option Groups</h5>
                <p class="text-muted mb-0">Set
                    <code>data-choices data-choices-multiple-groups="true" multiple</code> attribute.</p></div>
            """);
        builder.OpenElement(143, "select");
        builder.AddAttribute(144, "class", "form-control");
        builder.AddAttribute(145, "id", "choices-multiple-groups");
        builder.AddAttribute(146, "name", "choices-multiple-groups");
        builder.AddAttribute(147, "data-choices");
        // Unlike the other flags, this attribute is written with the explicit text "true" rather
        // than as a bare boolean attribute.
        builder.AddAttribute(148, "data-choices-multiple-groups", "true");
        builder.AddAttribute(149, "multiple");
        AddPlaceholderOption(builder, "Choose a city");
        AddOptionGroups(builder, CityGroups);
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        // Added inside the card body, after the last divider, so the text-input rows follow the
        // select rows without another divider.
        builder.AddMarkupContent(150, ChoicesTextInputsMarkup);

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Same structure as BuildChoicesCard, with sequence numbers from 200. It has three rows built
    /// from TimeZoneGroups and no trailing markup block, and it closes the body and the card at the
    /// end.
    /// </summary>
    private static void BuildSelect2Card(RenderTreeBuilder builder)
    {
        builder.OpenElement(200, "div");
        builder.AddAttribute(201, "class", "card");
        builder.AddMarkupContent(202, Select2IntroMarkup);
        builder.OpenElement(203, "div");
        builder.AddAttribute(204, "class", "card-body");

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Single Select Input with Button</h5>
                <p class="text-muted mb-0">An example of a select dropdown with an appended button using
                    Select2.</p></div>
            """);
        builder.OpenElement(205, "select");
        builder.AddAttribute(206, "id", "select2BasicExample");
        builder.AddAttribute(207, "class", "form-control select2");
        builder.AddAttribute(208, "data-toggle", "select2");
        // SelectMany flattens the groups in declaration order, giving one ungrouped list that
        // starts with Alaska and Hawaii and ends with West Virginia.
        AddOptions(builder, TimeZoneGroups.SelectMany(group => group.Choices).ToArray());
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Single Select Input with Groups</h5>
                <p class="text-muted mb-0">Select2 can take a regular select box with optgroup support for
                    better organization.</p></div>
            """);
        builder.OpenElement(209, "select");
        builder.AddAttribute(210, "class", "form-control select2");
        builder.AddAttribute(211, "data-toggle", "select2");
        // This leading option has no value attribute, so under HTML rules its value is its text,
        // "Select". It is unlike AddPlaceholderOption, which adds the attribute with no text.
        builder.OpenElement(212, "option");
        builder.AddContent(213, "Select");
        builder.CloseElement();
        AddOptionGroups(builder, TimeZoneGroups);
        builder.CloseElement();
        CloseRow(builder);
        AddDivider(builder);

        OpenRow(builder, """
            <div class="col-lg-6"><h5>Multiple Select Input</h5>
                <p class="text-muted mb-0">Select2 multiple select with grouped options and placeholder.</p></div>
            """);
        builder.OpenElement(214, "select");
        builder.AddAttribute(215, "class", "select2 form-control select2-multiple");
        builder.AddAttribute(216, "data-toggle", "select2");
        // Written as multiple="multiple" where the Choices selects use a bare attribute; both mark
        // the select as multi-valued.
        builder.AddAttribute(217, "multiple", "multiple");
        builder.AddAttribute(218, "data-placeholder", "Choose ...");
        AddOptionGroups(builder, TimeZoneGroups);
        builder.CloseElement();
        CloseRow(builder);

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Opens two elements, the row and its right-hand column, and leaves both open. Every call must
    /// be matched by CloseRow after the control is written, otherwise the following rows would be
    /// nested inside this one. The description markup becomes the row's left column.
    /// </summary>
    private static void OpenRow(RenderTreeBuilder builder, string descriptionMarkup)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row g-4");
        builder.AddMarkupContent(2, descriptionMarkup);
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-lg-6");
    }

    /// <summary>
    /// Closes the column first, then the row, in the reverse order of OpenRow.
    /// </summary>
    private static void CloseRow(RenderTreeBuilder builder)
    {
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Adds the dashed separator drawn between example rows; callers skip it after the last row of
    /// a card.
    /// </summary>
    private static void AddDivider(RenderTreeBuilder builder) =>
        builder.AddMarkupContent(5, """<div class="my-4 border-top border-dashed"></div>""");

    /// <summary>
    /// The value attribute is added without text, so this entry is not one of the data-driven
    /// choices. The given text is shown as the option label.
    /// </summary>
    private static void AddPlaceholderOption(RenderTreeBuilder builder, string text)
    {
        builder.OpenElement(0, "option");
        builder.AddAttribute(1, "value");
        builder.AddContent(2, text);
        builder.CloseElement();
    }

    /// <summary>
    /// Each Choice becomes one option element in input order. The loop reuses the same sequence
    /// numbers for every item, which Blazor diffing expects for frames produced at the same code
    /// location.
    /// </summary>
    private static void AddOptions(RenderTreeBuilder builder, params Choice[] choices)
    {
        foreach (var choice in choices)
        {
            builder.OpenElement(10, "option");
            builder.AddAttribute(11, "value", choice.Value);
            // Selected and disabled are added only when true, because HTML treats the mere
            // presence of these attributes as on.
            if (choice.Selected)
                builder.AddAttribute(12, "selected");
            if (choice.Disabled)
                builder.AddAttribute(13, "disabled");
            // Text is added after all attributes because attribute frames must directly follow the
            // element frame.
            builder.AddContent(14, choice.Text);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Writes one optgroup per OptionGroup, in array order, labelled from Label and disabled as a
    /// whole when Disabled is set. The group's choices are added inside it through AddOptions, so
    /// an empty Choices array yields an empty optgroup.
    /// </summary>
    private static void AddOptionGroups(RenderTreeBuilder builder, OptionGroup[] groups)
    {
        foreach (var group in groups)
        {
            builder.OpenElement(20, "optgroup");
            builder.AddAttribute(21, "label", group.Label);
            if (group.Disabled)
                builder.AddAttribute(22, "disabled");
            AddOptions(builder, group.Choices);
            builder.CloseElement();
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs only on the first render of this instance, so scripts are imported and initialised
        // once. Later renders do not repeat the calls, and the DOM they act on is already present.
        if (firstRender)
        {
            // Each import is awaited before its loader is called, so the loader runs only after
            // that script has been evaluated. The three widget scripts load in order: Choices,
            // Tagify, Select2.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/templates/form-choice.js");
            await JsRuntime.InvokeVoidAsync("loadFormChoice");
        
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/templates/form-tagify.js");
            await JsRuntime.InvokeVoidAsync("loadFormTagify");
        
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import", $"/base/inspinia-blazor/js/templates/form-select2.js");
            await JsRuntime.InvokeVoidAsync("loadFormSelect");

            // Called after all three widget loaders, once every widget script has run.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Private nested attribute that fixes the render mode to InteractiveServer for the class it
    /// decorates; it is the target of the [Select.InteractiveServerRenderMode] usage above the
    /// class.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
