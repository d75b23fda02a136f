/*
 * Renders a customer list page: a breadcrumb, then a card with a search box, a rows-per-page
 * select, an export menu, an add link, a table of ten hard-coded sample rows and an empty
 * pagination footer. BuildRenderTree emits the tree by hand. Builder calls produce the outer
 * containers and the select, and large raw HTML blocks produce the rest. No Blazor event handlers
 * or bound state exist, so every control depends on client-side script. After the first
 * interactive render, OnAfterRenderAsync imports a table script and then calls three global
 * initializers in a fixed order.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using PelveTix.Base.Server.Components.Layout.Partials;

namespace PelveTix.Base.Server.Components.Pages.Templates.Ecommerce;

/// <summary>
/// The attribute on the next line is the nested class at the bottom of this file, written without
/// its Attribute suffix and qualified with the outer class name; it is what makes the after-render
/// script setup reachable.
/// </summary>
[Route("/blazor/templates/ecommerce-customers")]
[Customers.InteractiveServerRenderMode]
public class Customers : ComponentBase
{
    /// <summary>
    /// Set by dependency injection before any lifecycle method runs; the default! initializer only
    /// silences the nullable warning. It is used only in OnAfterRenderAsync, the one place here
    /// where JS interop is available.
    /// </summary>
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;

    /// <summary>
    /// Receives the module object returned by the dynamic import on the first render and is null
    /// until that import completes, including on a prerendered instance; the three initializer
    /// calls go through JsRuntime, not through this reference.
    /// </summary>
    private IJSObjectReference? _module;

    /// <summary>
    /// Each sequence number is a fixed literal that rises in source order, because the diff matches
    /// frames between renders by these numbers. Give new frames new literals in position,
    /// renumbering later ones if needed, rather than computing or reusing numbers at run time.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Outermost element. Twelve elements are opened by builder calls in this method and twelve
        // are closed; an unmatched Open or Close leaves the frame structure unbalanced, and this
        // div is closed by the last call of the method.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-fluid");

        // Opens a component frame rather than an element. The names passed next must match
        // parameter properties on PageBreadcrumb, because parameters are assigned by name at run
        // time and an unmatched name throws when the component receives them.
        builder.OpenComponent<PageBreadcrumb>(2);
        builder.AddComponentParameter(3, "Title", "Customers");
        builder.AddComponentParameter(4, "SubTitle", "Ecommerce");
        builder.CloseComponent();

        // Row and column wrappers around the card; both stay open until the end of the method,
        // after the footer, so the whole card sits inside the column.
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "row justify-content-center");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "col-xxl-10");

        // AddAttribute with only a name emits a boolean attribute set to true, which renders as a
        // bare data-table attribute with no value, so a selector on [data-table] finds this card
        // element.
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "data-table");
        // Starting rows-per-page value, rendered as the text "8". With the ten body rows below,
        // pages of 8 would be one full page of eight and a second page of two.
        builder.AddAttribute(11, "data-table-rows-per-page", "8");
        builder.AddAttribute(12, "class", "card");

        // The header bar holds the search and delete markup first, then a builder-made flex group
        // with the select, export menu and add link; it closes at the second CloseElement after
        // that group's markup.
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "card-header border-light d-flex align-items-center justify-content-between flex-wrap gap-2");
        // Raw markup is inserted without HTML encoding and forms a single frame that Blazor never
        // diffs inside, so any edit replaces the whole block. The delete button starts hidden
        // through d-none, and both it and the search input carry only data-table markers, with no
        // C# handler.
        builder.AddMarkupContent(15, """
            <div class="d-flex gap-2">
                <div class="app-search">
                    <input data-table-search type="search" class="form-control" placeholder="Search customer...">
                    <i data-lucide="search" class="app-search-icon text-muted"></i>
                </div>
                <button data-table-delete-selected class="btn btn-danger d-none">Delete</button>
            </div>
            """);

        // Right-hand control group; its first child div wraps the select so the select forms its
        // own flex item, and that wrapper closes on the second CloseElement after the last option.
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "d-flex align-items-center gap-2");
        builder.OpenElement(18, "div");
        // The select carries a bare data-table-set-rows-per-page marker and no Blazor binding, so
        // changing it neither re-renders this component nor changes any C# value.
        builder.OpenElement(19, "select");
        builder.AddAttribute(20, "data-table-set-rows-per-page");
        builder.AddAttribute(21, "class", "form-select form-control my-1 my-md-0");
        // Each option is opened, given a value and text, and closed before the next one; the four
        // choices are 5, 10, 15 and 20, with value and visible text identical.
        builder.OpenElement(22, "option");
        builder.AddAttribute(23, "value", "5");
        builder.AddContent(24, "5");
        builder.CloseElement();
        builder.OpenElement(25, "option");
        builder.AddAttribute(26, "value", "10");
        builder.AddContent(27, "10");
        builder.CloseElement();
        builder.OpenElement(28, "option");
        builder.AddAttribute(29, "value", "15");
        builder.AddContent(30, "15");
        builder.CloseElement();
        builder.OpenElement(31, "option");
        builder.AddAttribute(32, "value", "20");
        builder.AddContent(33, "20");
        builder.CloseElement();
        // Closes the select, and the next call closes its wrapper div, leaving the group div open
        // for the export and add markup that follow.
        builder.CloseElement();
        builder.CloseElement();

        // Export menu whose opening is driven by the data-bs-toggle attribute through client-side
        // Bootstrap script, not by Blazor.
        builder.AddMarkupContent(34, """
            <div class="dropdown">
                <button class="btn btn-default dropdown-toggle drop-arrow-none" type="button" data-bs-toggle="dropdown" aria-expanded="false"><i data-lucide="download" class="me-1"></i> Export <i class="ti ti-chevron-down align-middle ms-1"></i></button>
                <ul class="dropdown-menu dropdown-menu-end">
                    <li><a class="dropdown-item" href="#">Export as PDF</a></li>
                    <li><a class="dropdown-item" href="#">Export as CSV</a></li>
                    <li><a class="dropdown-item" href="#">Export as Excel</a></li>
                </ul>
            </div>
            """);

        builder.AddMarkupContent(35, """
            <a href="#!" class="btn btn-primary"><i data-lucide="plus" class="fs-sm me-1"></i> Add Customer
            </a>
            """);
        // Closes the right-hand group; the next call closes the card header, so the table and
        // footer markup after it become siblings of the header inside the card.
        builder.CloseElement();
        builder.CloseElement();

        // The header and all ten body rows are one static string, so rows do not come from data
        // and changing a customer means editing this text. The first sortable header names the key
        // customer, matching data-sort="customer" on each row's name link, while the other
        // sortable headers carry the attribute without a value. The header checkbox carries the
        // select-all marker and each trash link carries the delete-row marker; the row checkboxes
        // carry no data-table attribute.
        builder.AddMarkupContent(36, """
            <div class="table-responsive">
                <table class="table table-custom table-centered table-select table-hover w-100 mb-0">
                    <thead class="bg-light bg-opacity-25 thead-sm">
                    <tr class="text-uppercase fs-xxs">
                        <th class="ps-3" style="width: 1%;"><input data-table-select-all class="form-check-input form-check-input-light fs-14 mt-0" type="checkbox" id="select-all-products"></th>
                        <th data-table-sort="customer">Clients Name</th>
                        <th data-table-sort>Email</th>
                        <th data-table-sort>Phone</th>
                        <th data-table-sort>Country</th>
                        <th data-table-sort>Joined</th>
                        <th data-table-sort>Orders</th>
                        <th data-table-sort>Total Spends</th>
                        <th class="text-center">Actions</th>
                    </tr>
                    </thead>
                    <tbody>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-7.jpg" alt="avatar-7" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Carlos Méndez</a></h5></div>
                            </div>
                        </td>
                        <td>
                            carlos.mendez@mail.example
                        </td>
                        <td>+1 (415) 992-3412</td>
                        <td><img src="/base/inspinia-blazor/images/flags/us.svg" alt class="rounded-circle me-1" height="16">
                            United States
                        </td>
                        <td>2 Feb, 2024 <small class="text-muted">08:34 AM</small></td>
                        <td>58</td>
                        <td>$198.25</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class=" btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>

                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-2.jpg" alt="avatar-2" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Sophie Laurent</a></h5></div>
                            </div>
                        </td>
                        <td>
                            sophie.laurent@mail.example
                        </td>
                        <td>+33 6 12 34 56 78</td>
                        <td><img src="/base/inspinia-blazor/images/flags/fr.svg" alt class="rounded-circle me-1" height="16">
                            France
                        </td>
                        <td>15 Mar, 2024 <small class="text-muted">10:22 AM</small></td>
                        <td>42</td>
                        <td>$245.80</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-3.jpg" alt="avatar-3" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Akira Tanaka</a></h5></div>
                            </div>
                        </td>
                        <td>
                            akira.tanaka@mail.example
                        </td>
                        <td>+81 90-1234-5678</td>
                        <td><img src="/base/inspinia-blazor/images/flags/jp.svg" alt class="rounded-circle me-1" height="16">
                            Japan
                        </td>
                        <td>28 Jan, 2024 <small class="text-muted">03:15 PM</small></td>
                        <td>75</td>
                        <td>$320.50</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-4.jpg" alt="avatar-4" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Emma Watson</a></h5></div>
                            </div>
                        </td>
                        <td>
                            emma.watson@mail.example
                        </td>
                        <td>+44 7700 900123</td>
                        <td><img src="/base/inspinia-blazor/images/flags/gb.svg" alt class="rounded-circle me-1" height="16">
                            United Kingdom
                        </td>
                        <td>10 Apr, 2024 <small class="text-muted">09:47 AM</small></td>
                        <td>29</td>
                        <td>$175.30</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-5.jpg" alt="avatar-5" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Lucas Schmidt</a></h5></div>
                            </div>
                        </td>
                        <td>
                            lucas.schmidt@mail.example
                        </td>
                        <td>+49 151 23456789</td>
                        <td><img src="/base/inspinia-blazor/images/flags/de.svg" alt class="rounded-circle me-1" height="16">
                            Germany
                        </td>
                        <td>20 Feb, 2024 <small class="text-muted">02:10 PM</small></td>
                        <td>63</td>
                        <td>$280.75</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-6.jpg" alt="avatar-6" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Isabella Rossi</a></h5></div>
                            </div>
                        </td>
                        <td>
                            isabella.rossi@mail.example
                        </td>
                        <td>+39 333 4567890</td>
                        <td><img src="/base/inspinia-blazor/images/flags/it.svg" alt class="rounded-circle me-1" height="16">
                            Italy
                        </td>
                        <td>5 Mar, 2024 <small class="text-muted">11:25 AM</small></td>
                        <td>51</td>
                        <td>$210.40</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-8.jpg" alt="avatar-8" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Mateo Vargas</a></h5></div>
                            </div>
                        </td>
                        <td>
                            mateo.vargas@mail.example
                        </td>
                        <td>+54 9 11 2345 6789</td>
                        <td><img src="/base/inspinia-blazor/images/flags/ar.svg" alt class="rounded-circle me-1" height="16">
                            Argentina
                        </td>
                        <td>18 Apr, 2024 <small class="text-muted">04:50 PM</small></td>
                        <td>37</td>
                        <td>$190.20</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-9.jpg" alt="avatar-9" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Priya Sharma</a></h5></div>
                            </div>
                        </td>
                        <td>
                            priya.sharma@mail.example
                        </td>
                        <td>+91 98765 43210</td>
                        <td><img src="/base/inspinia-blazor/images/flags/in.svg" alt class="rounded-circle me-1" height="16">
                            India
                        </td>
                        <td>10 Jan, 2024 <small class="text-muted">06:30 AM</small></td>
                        <td>82</td>
                        <td>$350.90</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-10.jpg" alt="avatar-10" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Liam O’Connor</a></h5></div>
                            </div>
                        </td>
                        <td>
                            liam.oconnor@mail.example
                        </td>
                        <td>+61 400 123 456</td>
                        <td><img src="/base/inspinia-blazor/images/flags/au.svg" alt class="rounded-circle me-1" height="16">
                            Australia
                        </td>
                        <td>25 Mar, 2024 <small class="text-muted">01:15 PM</small></td>
                        <td>45</td>
                        <td>$230.65</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    <tr>
                        <td class="ps-3"><input class="form-check-input form-check-input-light fs-14" type="checkbox" value="option"></td>
                        <td>
                            <div class="d-flex align-items-center gap-2">
                                <div class="avatar avatar-sm"><img src="/base/inspinia-blazor/images/users/user-1.jpg" alt="avatar-1" class="img-fluid rounded-circle"></div>
                                <div><h5 class="mb-0"><a data-sort="customer" href="pages-profile" class="link-reset">Olga Petrova</a></h5></div>
                            </div>
                        </td>
                        <td>
                            olga.petrova@mail.example
                        </td>
                        <td>+7 912 345 67 89</td>
                        <td><img src="/base/inspinia-blazor/images/flags/ru.svg" alt class="rounded-circle me-1" height="16">
                            Russia
                        </td>
                        <td>8 Feb, 2024 <small class="text-muted">07:40 AM</small></td>
                        <td>68</td>
                        <td>$295.15</td>
                        <td>
                            <div class="d-flex align-items-center justify-content-center gap-1">
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-eye fs-lg"></i></a>
                                <a href="javascript:void(0);" class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-edit fs-lg"></i></a>
                                <a href="javascript:void(0);" data-table-delete-row class="btn btn-light btn-icon btn-sm rounded-circle"><i class="ti ti-trash fs-lg"></i></a>
                            </div>
                        </td>
                    </tr>
                    </tbody>
                </table>
            </div>
            """);

        // Footer with two empty containers that nothing in this component fills, so their content
        // comes only from client script; the pagination-info marker carries the value customers.
        builder.AddMarkupContent(37, """
            <div class="card-footer border-0">
                <div class="d-flex justify-content-between align-items-center">
                    <div data-table-pagination-info="customers"></div>

                    <div data-table-pagination></div>
                </div>
            </div>
            """);

        // Closes the card; the next three calls close the column, the row and the outer container,
        // in reverse order of opening.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Runs only after an interactive render, never during prerendering, so the DOM built above
    /// exists in the browser and JS interop is allowed. Each call is awaited in turn, so if one
    /// throws, for example a JSException for a function the page does not define, the remaining
    /// calls are skipped and the exception leaves this method.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Limits setup to the first render of this instance, because a later render would
        // otherwise import again and rerun the initializers on the same elements. With
        // prerendering, the interactive instance is a new one, so it still reaches this block
        // once.
        if (firstRender)
        {
            // Calls the browser's dynamic import; awaiting it ensures the module's top-level code
            // has finished before the next call. The path is absolute, so it resolves from the
            // site root rather than from this page's route.
            _module = await JsRuntime.InvokeAsync<IJSObjectReference>("import",
                "/base/inspinia-blazor/js/templates/custom-table.js");

            // Invoked on JsRuntime, so the name is looked up on the global window object rather
            // than as an export of _module; it must exist as a global once the import has
            // finished, and it runs before loadConfig and loadApps.
            await JsRuntime.InvokeVoidAsync("loadCustomTable");
            // Each remaining initializer starts only after the previous one completes and, like
            // loadCustomTable, resolves on window rather than on the imported module.
            await JsRuntime.InvokeVoidAsync("loadConfig");
            await JsRuntime.InvokeVoidAsync("loadApps");
        }
    }

    /// <summary>
    /// Private, sealed and nested, so only this page applies it. Deriving from RenderModeAttribute
    /// lets the framework read Mode when it decides how to render the component.
    /// </summary>
    private sealed class InteractiveServerRenderModeAttribute : RenderModeAttribute
    {
        /// <summary>
        /// InteractiveServer runs the component on the server over a live connection to the browser
        /// and prerenders first by default. That gives a static pass without after-render
        /// callbacks, then an interactive render in which OnAfterRenderAsync receives firstRender
        /// as true.
        /// </summary>
        public override IComponentRenderMode Mode => RenderMode.InteractiveServer;
    }
}
