/*
 * Serves a fixed showcase page of styled HTML tables and wires up browser-side scripts once the
 * page is live. Rendering always emits the same tree: an outer container holding a breadcrumb
 * child component, then one large block of raw HTML with a card per table style. Nothing the
 * markup shows comes from a field, parameter or service, so every render produces identical
 * output. After the first interactive render, two global JavaScript functions are invoked in a
 * fixed order through the injected JS runtime. A nested attribute class applied to the component
 * selects interactive server rendering, which is what lets that JavaScript hook run at all.
 */
#pragma warning disable 1591

using Microsoft.JSInterop;

namespace PelveTix.Base.Server.Components.Pages.Templates.Tables
{
    /// <summary>
    /// Maps the component to the relative path /blazor/templates/tables-static, so the router
    /// serves it as a page. The attribute applied on the next line picks the render mode. Renaming
    /// or moving the class leaves this route unchanged, because the path string is the only thing
    /// the router matches on.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/templates/tables-static")]
    [Static.__PrivateComponentRenderModeAttribute]
    public class Static : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        /// <summary>
        /// Called by the renderer whenever the component renders: the first time after parameters
        /// are set, and again on any later re-render. It appends frames to the builder in a fixed
        /// order, and the integer passed to each call is a sequence number the diffing algorithm
        /// uses to pair frames between renders. Those numbers must stay constant for each call site
        /// and rise through the method, here 0 to 6. Because no branch or loop depends on state, a
        /// re-render yields the same frames and the diff finds no changes to send to the browser.
        /// </summary>
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Opens the root div at sequence 0. Every frame added before the matching CloseElement
            // becomes a child of this element, so the breadcrumb and the markup block both sit
            // inside the container. The open and close calls must stay balanced, or the element
            // tree built for the browser is malformed.
            __builder.OpenElement(0, "div");
            // Attributes must be added straight after their element is opened and before any child
            // frame. Calling AddAttribute after the breadcrumb component has been opened is
            // rejected by the builder with an exception. The class value gives the container
            // full-width fluid layout.
            __builder.AddAttribute(1, "class", "container-fluid");
            // Starts a child component frame. The renderer creates a PageBreadcrumb instance the
            // first time and reuses it on later renders, because the type and sequence number 2
            // stay the same. The parameters added next are passed in each time the parent renders.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            // Passes the heading text under the parameter name Title. The name is a plain string
            // and is matched by name at runtime, not at compile time, so renaming that parameter
            // on the breadcrumb component without changing this string breaks the page only when
            // it renders. The value is boxed to object because AddComponentParameter accepts any
            // value.
            __builder.AddComponentParameter(3, "Title", (object)(
                  "Static Tables"
            ));
            // Supplies the second breadcrumb parameter, SubTitle, with the value Tables. The same
            // name-matching rule applies as for Title. The odd indentation of the literal has no
            // effect on the value, which is exactly the six letters.
            __builder.AddComponentParameter(4, "SubTitle", (object)(
                                               "Tables"
            ));
            // Closes the breadcrumb frame with no child content. Only the two parameters above
            // were added between open and close, so only those reach the breadcrumb component.
            __builder.CloseComponent();
            // Only line breaks and spaces. It keeps the source spacing between the breadcrumb and
            // the row of cards in the output HTML. Between block-level elements such whitespace
            // does not change layout.
            __builder.AddMarkupContent(5, "\r\n\r\n    ");
            // The whole gallery is one markup frame: raw HTML inserted as-is, with no encoding and
            // no per-element diffing. Editing any cell means editing this verbatim string. Double
            // quotes are doubled for C#, and literal angle brackets inside code elements are
            // written as &lt; and &gt; so they show as text. Because the frame is compared as a
            // whole string, an unchanged string causes no DOM update on re-render. Client-side
            // changes to this HTML, such as an open dropdown, are left alone. The string contains
            // no Blazor event bindings, so clicking its buttons or links raises nothing on the
            // server.
            __builder.AddMarkupContent(6, @"<div class=""row justify-content-center""><div class=""col-xxl-9""><div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Basic Table </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#overview"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">Add the base class <code>.table</code> to any <code>&lt;table&gt;</code>, then
                        extend with our optional modifier classes or custom styles.</p>
                    <div class=""table-responsive""><table class=""table align-middle mb-0""><thead class=""fs-xs""><tr><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th>Actions</th></tr></thead>
                            <tbody><tr><td>Wireless Headphones</td>
                                <td>Electronics</td>
                                <td>$99.00</td>
                                <td>120</td>
                                <td>4.5 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td><button class=""btn btn-sm btn-primary"">Edit</button>
                                    <button class=""btn btn-sm btn-danger"">Delete</button></td></tr>
                            <tr><td>Running Shoes</td>
                                <td>Footwear</td>
                                <td>$59.99</td>
                                <td>80</td>
                                <td>4.2 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td><button class=""btn btn-sm btn-primary"">Edit</button>
                                    <button class=""btn btn-sm btn-danger"">Delete</button></td></tr>
                            <tr><td>Smartwatch</td>
                                <td>Wearables</td>
                                <td>$129.00</td>
                                <td>0</td>
                                <td>4.0 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Out of Stock</span></td>
                                <td><button class=""btn btn-sm btn-primary"">Edit</button>
                                    <button class=""btn btn-sm btn-danger"">Delete</button></td></tr>
                            <tr><td>Gaming Mouse</td>
                                <td>Accessories</td>
                                <td>$39.50</td>
                                <td>250</td>
                                <td>4.7 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td><button class=""btn btn-sm btn-primary"">Edit</button>
                                    <button class=""btn btn-sm btn-danger"">Delete</button></td></tr>
                            <tr><td>Office Chair</td>
                                <td>Furniture</td>
                                <td>$149.00</td>
                                <td>35</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td><button class=""btn btn-sm btn-primary"">Edit</button>
                                    <button class=""btn btn-sm btn-danger"">Delete</button></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Custom Table </h4>
                    <span class=""badge badge-label badge-soft-success fs-xxs"">Exclusive</span></div>

                <div class=""card-body p-0""><div class=""ps-3 pt-3""><p class=""text-muted"">
                            Add the base classes <code>.table</code> and <code>.table-custom</code> to any <code>&lt;table&gt;</code>
                            element to apply custom styling, including spacing for the first and last table cells.
                        </p></div>

                    <div class=""table-responsive""><table class=""table table-custom align-middle mb-0""><thead class=""bg-light align-middle bg-opacity-25 thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>4K Monitor</td>
                                <td>Electronics</td>
                                <td>$349.00</td>
                                <td>30</td>
                                <td>4.8 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Standing Desk</td>
                                <td>Furniture</td>
                                <td>$499.00</td>
                                <td>10</td>
                                <td>4.4 ★</td>
                                <td><span class=""badge badge-label badge-soft-info"">New</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Variants of Table </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#variants"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Use contextual classes to color tables, table rows or individual cells.
                    </p>

                    <div class=""table-responsive""><table class=""table align-middle mb-0""><thead class=""bg-light align-middle bg-opacity-25 thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr class=""table-primary""><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-center""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td class=""table-warning"">4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-center""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td class=""table-info"">$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-center table-light""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>4K Monitor</td>
                                <td>Electronics</td>
                                <td>$349.00</td>
                                <td class=""table-danger"">30</td>
                                <td>4.8 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-center""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td class=""table-dark"">Standing Desk</td>
                                <td>Furniture</td>
                                <td>$499.00</td>
                                <td>10</td>
                                <td>4.4 ★</td>
                                <td><span class=""badge badge-label badge-soft-info"">New</span></td>
                                <td class=""text-center""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 


            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Striped Rows </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#striped-rows"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Use <code>.table-striped</code> to add zebra-striping to any table row within the <code>&lt;tbody&gt;</code>.
                    </p>

                    <div class=""table-responsive""><table class=""table table-striped align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 


            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Striped Columns </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#striped-columns"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Use <code>.table-striped-columns</code> to add zebra-striping to any table column.
                    </p>

                    <div class=""table-responsive""><table class=""table table-striped-columns align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Hoverable Rows </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#hoverable-rows"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Add <code>.table-hover</code> to enable a hover state on table rows within a
                        <code>&lt;tbody&gt;</code></p>

                    <div class=""table-responsive""><table class=""table table-hover align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Active Tables </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#active-tables"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">Highlight a table row or cell by adding a <code>.table-active</code> class.
                    </p>

                    <div class=""table-responsive""><table class=""table align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr class=""table-active""><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td class=""table-active"">$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Bordered Tables </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#bordered-tables"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Add <code>.table-bordered</code> for borders on all sides of the table and cells.
                    </p>

                    <div class=""table-responsive""><table class=""table table-bordered align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-center""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-center""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-center""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Tables without Borders </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#tables-without-borders"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Add <code>.table-borderless</code> for a table without borders.
                    </p>

                    <div class=""table-responsive""><table class=""table table-borderless align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Small Tables </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#small-tables"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Add <code>.table-sm</code> to make any <code>.table</code> more compact by cutting all cell
                        <code>padding</code> in half.
                    </p>

                    <div class=""table-responsive""><table class=""table table-sm align-middle mb-0""><thead class=""align-middle""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Table Group Dividers </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#table-group-dividers"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Add a thicker border, darker between table groups—<code>&lt;thead&gt;</code>, <code>&lt;tbody&gt;</code>,
                        and <code>&lt;tfoot&gt;</code>—with <code>.table-group-divider</code>. Customize the color by
                        changing the <code>border-top-color</code> (which we don’t currently provide a utility class for
                        at this time).
                    </p>

                    <div class=""table-responsive""><table class=""table align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody class=""table-group-divider""><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Nesting </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#nesting"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Border styles, active styles, and table variants are not inherited by nested tables.
                    </p>

                    <div class=""table-responsive""><table class=""table align-middle mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""#"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""#"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""#"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>

                            
                            <tr><td colspan=""7"" class=""p-3""><table class=""table table-sm mb-0""><thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Variant</th>
                                            <th>Color</th>
                                            <th>SKU</th>
                                            <th>Stock</th></tr></thead>
                                        <tbody><tr><td>Mini</td>
                                            <td>Black</td>
                                            <td>SPK-M-BLK</td>
                                            <td>80</td></tr>
                                        <tr><td>Standard</td>
                                            <td>Blue</td>
                                            <td>SPK-S-BLU</td>
                                            <td>120</td></tr></tbody></table></td></tr>

                            
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""#"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""#"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""#"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""#"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""#"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""#"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Table Head </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#table-head"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        Similar to tables and dark tables, use the modifier classes <code>.table-light</code> or <code>.table-dark</code>
                        to make <code>&lt;thead&gt;</code>s appear light or dark gray.
                    </p>

                    <div class=""table-responsive""><table class=""table table-custom table-hover align-middle mb-0""><thead class=""align-middle table-dark""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div> 

            <div class=""card""><div class=""card-header justify-content-between""><h4 class=""card-title""> Captions </h4>
                    <a href=""https://getbootstrap.com/docs/5.3/content/tables/#captions"" target=""_blank"" class=""icon-link icon-link-hover link-secondary link-underline-secondarlink-secondary link-underline-opacity-25 fw-semibold"">View
                        Docs <i class=""ti ti-arrow-right bi align-middle fs-lg""></i></a></div>

                <div class=""card-body""><p class=""text-muted"">
                        A <code>&lt;caption&gt;</code> functions like a heading for a table. It helps users with screen
                        readers to find a table and understand what it’s about and decide if they want to read it.
                    </p>

                    <div class=""table-responsive""><table class=""table table-hover align-middle mb-0""><caption>List of Ecommerce Products</caption>
                            <thead class=""align-middle thead-sm""><tr class=""text-uppercase fs-xxs""><th>Product Name</th>
                                <th>Category</th>
                                <th>Price</th>
                                <th>Stock</th>
                                <th>Rating</th>
                                <th>Status</th>
                                <th style=""width: 1%;"">Actions</th></tr></thead>
                            <tbody><tr><td>Bluetooth Speaker</td>
                                <td>Audio</td>
                                <td>$49.00</td>
                                <td>200</td>
                                <td>4.6 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Leather Wallet</td>
                                <td>Accessories</td>
                                <td>$29.99</td>
                                <td>150</td>
                                <td>4.3 ★</td>
                                <td><span class=""badge badge-label badge-soft-success"">Active</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr>
                            <tr><td>Fitness Tracker</td>
                                <td>Wearables</td>
                                <td>$89.00</td>
                                <td>60</td>
                                <td>4.1 ★</td>
                                <td><span class=""badge badge-label badge-soft-warning"">Limited Stock</span></td>
                                <td class=""text-end""><div class=""dropdown text-muted""><a href=""#"" class=""dropdown-toggle drop-arrow-none fs-xxl link-reset p-0"" data-bs-toggle=""dropdown"" aria-expanded=""false""><i class=""ti ti-dots-vertical""></i></a>
                                        <div class=""dropdown-menu dropdown-menu-end""><a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-eye me-1""></i> View</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item""><i class=""ti ti-edit me-1""></i> Edit</a>
                                            <a href=""javascript:void(0);"" class=""dropdown-item text-danger""><i class=""ti ti-trash me-1""></i> Delete</a></div></div></td></tr></tbody></table></div></div></div></div></div>");
            // Closes the root div opened at sequence 0. It must come after the markup block so
            // that the block lands inside the container, and it must be the last frame so that
            // open and close calls stay balanced.
            __builder.CloseElement();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Runs after each render once the component is interactive, when the rendered HTML is
        /// already in the browser's DOM. During server prerendering this hook is not called and JS
        /// interop is not available, so the script calls cannot move into the render logic or
        /// OnInitialized. Exceptions thrown here are not caught in this method. In interactive
        /// server mode an unhandled lifecycle exception ends the user's circuit.
        /// </summary>
        protected override async global::System.Threading.Tasks.Task OnAfterRenderAsync(bool firstRender)
        {
            // firstRender is true only on the first interactive render of this component instance.
            // The guard keeps the two script calls from running again on later re-renders. If the
            // user navigates away and back, a new instance is created and both calls run again.
            if (firstRender)
            {
                // Invokes a global JavaScript function named loadConfig and ignores any return
                // value. If it returns a promise, the await waits for that promise to settle. If
                // no such function exists in the page, or it throws, a JSException surfaces here
                // and the next call is skipped.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Runs only after loadConfig has completed, because of the preceding await. This
                // order is kept on every first render, so loadApps can rely on whatever loadConfig
                // set up. Both run after the markup block is in the DOM, so either can act on the
                // tables and dropdowns rendered above.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }

        /// <summary>
        /// Set by dependency injection after construction and before any lifecycle method runs. The
        /// framework registers IJSRuntime itself, and a missing service would fail component
        /// creation instead of leaving the property null. The default! initializer only silences
        /// the nullable warning, so the property is safe to dereference in OnAfterRenderAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Subclass of the framework's abstract RenderModeAttribute, used only to tag the enclosing
        /// page through the attribute on the class. The framework reads the Mode property of this
        /// attribute to decide how the page renders. Being private and nested keeps it from being
        /// applied anywhere else.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// Holds the InteractiveServer mode. The component runs on the server, and UI updates
            /// and JS interop travel over a persistent SignalR connection to the browser. This mode
            /// is what makes OnAfterRenderAsync and the injected JS runtime usable on this page.
            /// </summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl => global::Microsoft.AspNetCore.Components.Web.RenderMode.InteractiveServer;

            /// <summary>
            /// Satisfies the abstract Mode property by returning ModeImpl. Each read returns the
            /// shared InteractiveServer instance, so every render of this page uses the same mode.
            /// </summary>
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
#pragma warning restore 1591
