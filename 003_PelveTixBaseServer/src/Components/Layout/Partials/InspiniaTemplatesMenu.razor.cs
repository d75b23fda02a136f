/*
 * Renders a fixed sidebar navigation menu for a Blazor layout as one long list of li items. The
 * single BuildRenderTree override works from top to bottom through titled sections. Each top-level
 * entry becomes an li that holds either a NavLink to a /blazor/templates route or a collapse
 * toggle followed by a nested ul of further entries, sometimes nested two or three levels deep.
 * Static parts such as section titles, disabled placeholders and the menu-levels demo are written
 * as raw markup strings. Routable entries become NavLink components so the current page can be
 * highlighted. Nothing here reads parameters or state, so every render produces the same tree.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace PelveTix.Base.Server.Components.Layout.Partials;

public partial class InspiniaTemplatesMenu : ComponentBase
{
    /// <summary>
    /// Builds the Razor component's render tree.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Section headings are li elements with the side-nav-title class and hold only text, so
        // they are neither links nor toggles. They sit as siblings of the menu items, not as their
        // parents. Sending the heading and its trailing blank lines as one markup frame makes it a
        // single unit for the renderer, which never diffs its inside piece by piece. Sequence
        // number 0 starts a series that rises by one per frame to 2013 at the last item. The
        // renderer pairs frames across renders by these numbers, so each one must stay unique and
        // stay at its place in source order.
        __builder.AddMarkupContent(0, "<li class=\"side-nav-title\" data-lang=\"menu-title\">Menu</li>\r\n\r\n");
        // The Dashboards entry is built from open and close calls instead of one markup string
        // because it contains NavLink components, and a component cannot live inside raw markup.
        // This li stays open across the whole group. It is closed by the third of the three
        // CloseElement calls after the v.5 placeholder, so every frame emitted in between becomes
        // one of its descendants.
        __builder.OpenElement(1, "li");
        __builder.AddAttribute(2, "class", "side-nav-item");
        // The toggle anchor is static markup. Its data-bs-toggle collapse attribute and its href
        // of #sidebarDashboards target the div opened next, which has the id sidebarDashboards.
        // Bootstrap's collapse behaviour finds the block to show or hide through that id, so
        // renaming only one side leaves a toggle that expands nothing. The green badge's 5 is
        // literal text: three NavLink dashboards plus two disabled placeholders make five entries,
        // but nothing counts them, so the number has to be edited by hand when the list changes.
        __builder.AddMarkupContent(3, "<a data-bs-toggle=\"collapse\" href=\"#sidebarDashboards\" aria-expanded=\"false\" aria-controls=\"sidebarDashboards\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-layout-dashboard\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"dashboards\">Dashboards</span>\r\n        <span class=\"badge bg-success\">5</span></a>\r\n    ");
        // The wrapper div starts hidden because it has only the collapse class and no show class.
        // That agrees with aria-expanded false on the toggle above. Every collapse id in this
        // menu, from sidebarDashboards down to sidebarFourthLevel, is distinct. A repeated id
        // would let a toggle open a different block than the one beneath it.
        __builder.OpenElement(4, "div");
        __builder.AddAttribute(5, "class", "collapse");
        __builder.AddAttribute(6, "id", "sidebarDashboards");
        // Every nested list uses the sub-menu class, and its children use side-nav-item, the same
        // class as top-level entries. Depth therefore comes only from nesting inside collapse
        // divs, not from different item classes. Styles that should differ by level have to select
        // on that nesting.
        __builder.OpenElement(7, "ul");
        __builder.AddAttribute(8, "class", "sub-menu");
        __builder.OpenElement(9, "li");
        __builder.AddAttribute(10, "class", "side-nav-item");
        // Routable entries use NavLink instead of a plain anchor so the link can gain an active
        // CSS class when the browser's current URI matches its href. NavLink has no declared href
        // or class parameter. It collects unmatched attributes and writes them onto the anchor it
        // renders, which is how the href, class and, further down, target values reach the HTML.
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(11);
        // The href is both the address the rendered anchor points to and the value NavLink
        // compares with the current URI to decide on the active class. Under NavLink's default
        // prefix matching, the link also counts as active on paths below this one, not only on an
        // exact match. The (object) cast only fits AddComponentParameter's object-typed value; the
        // string itself is unchanged.
        __builder.AddComponentParameter(12, "href", (object)"/blazor/templates/dashboard");
        // The class value is copied onto the rendered anchor. When the link is active, NavLink
        // adds its active class next to side-nav-link, so the current page is highlighted without
        // any code here tracking the location.
        __builder.AddComponentParameter(13, "class", (object)"side-nav-link");
    // ChildContent is the body of the link. The lambda receives its own builder, __builder2, and
    // runs when NavLink renders its content, not at this point. Its sequence number 15 still comes
    // from the method's shared numbering even though its frames go into a separate fragment. That
    // keeps every number in this method unique.
    __builder.AddAttribute(14, "ChildContent", (RenderFragment)((__builder2) => {
        // The label span carries a data-lang key. This method never reads the key; it is only
        // written into the HTML for whatever consumes it on the page.
        __builder2.AddMarkupContent(15, "<span class=\"menu-text\" data-lang=\"dashboard-one\">Dashboard v.1</span>");
    }));
        // CloseComponent ends the NavLink frame, and CloseElement then ends its li. The closes
        // mirror the opens in reverse, component inside element. Swapping them would close the li
        // while the component frame is still open.
        __builder.CloseComponent();
        __builder.CloseElement();
        // Whitespace-only markup between sibling items keeps the line breaks and indentation of
        // the source layout in the emitted HTML. It carries no content. Removing it only changes
        // the whitespace between items.
        __builder.AddMarkupContent(16, "\r\n            ");

        // Each NavLink entry uses eight consecutive sequence numbers. Here they are li 17, its
        // class 18, the component 19, href 20, class 21, ChildContent 22, the label inside the
        // fragment 23, and the whitespace after the entry 24. A new entry needs eight fresh
        // numbers. Keeping them rising in source order, as the rest of the method does, lets the
        // diff line frames up cleanly.
        __builder.OpenElement(17, "li");
        __builder.AddAttribute(18, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(19);
        // The second dashboard route differs from the first only by the -2 suffix. Under prefix
        // matching, a suffix like this is part of the same path segment, not a path below
        // /dashboard.
        __builder.AddComponentParameter(20, "href", (object)"/blazor/templates/dashboard-2");
        __builder.AddComponentParameter(21, "class", (object)"side-nav-link");
    __builder.AddAttribute(22, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(23, "<span class=\"menu-text\" data-lang=\"dashboard-two\">Dashboard v.2</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(24, "\r\n            ");

        // Dashboard v.3 is the last routable dashboard. After it the list switches to plain markup
        // entries, so this group has three NavLinks but five visible entries.
        __builder.OpenElement(25, "li");
        __builder.AddAttribute(26, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(27);
        __builder.AddComponentParameter(28, "href", (object)"/blazor/templates/dashboard-3");
        __builder.AddComponentParameter(29, "class", (object)"side-nav-link");
    __builder.AddAttribute(30, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(31, "<span class=\"menu-text\" data-lang=\"dashboard-three\">Dashboard v.3</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(32, "\r\n            ");
        // Dashboards v.4 and v.5 are plain anchors, each in its own markup string, with href #!
        // and the disabled class. They never go through the router and never get the active class.
        // The soon badge is static text with its own data-lang key, which both placeholders share.
        __builder.AddMarkupContent(33, "<li class=\"side-nav-item\"><a href=\"#!\" class=\"side-nav-link disabled\"><span class=\"menu-text\" data-lang=\"dashboard-four\">Dashboard v.4</span>\r\n                    <span class=\"badge text-bg-light opacity-50\" data-lang=\"dashboard-soon\">soon</span></a></li>\r\n            ");
        // This string has no trailing whitespace because it is the last child of the list. The
        // strings between siblings end with a line break and indentation.
        __builder.AddMarkupContent(34, "<li class=\"side-nav-item\"><a href=\"#!\" class=\"side-nav-link disabled\"><span class=\"menu-text\" data-lang=\"dashboard-five\">Dashboard v.5</span>\r\n                    <span class=\"badge text-bg-light opacity-50\" data-lang=\"dashboard-soon\">soon</span></a></li>");
        // The three closes end, in order, the sub-menu ul, the collapse div and the Dashboards li
        // opened at the start of the group. Leaving one out would make every later entry a child
        // of the dashboards list. It would then disappear whenever that list is collapsed.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        // Two blank lines separate top-level items and section titles, and a single line with
        // deeper indentation separates items inside a sub-list. These strings only reproduce the
        // source layout.
        __builder.AddMarkupContent(35, "\r\n\r\n");

        // Landing Page is a top-level link with no collapse wrapper. Its li is a direct child of
        // whatever list contains this menu, at the same level as the Dashboards li.
        __builder.OpenElement(36, "li");
        __builder.AddAttribute(37, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(38);
        __builder.AddComponentParameter(39, "href", (object)"/blazor/templates/landing");
        // The target value travels through NavLink's unmatched attributes to the anchor, so the
        // browser opens the route in a new tab or window. The link can still show as active in a
        // tab whose current URI matches it. The parameter is added between href and class, which
        // shifts this entry's numbers: it uses nine, 36 to 44 plus the whitespace at 45, instead
        // of eight.
        __builder.AddComponentParameter(40, "target", (object)"_blank");
        __builder.AddComponentParameter(41, "class", (object)"side-nav-link");
    // Top-level links put an icon span before the label. Inside the fragment these are two markup
    // frames, 43 and 44, instead of one. Second-level links leave the icon out.
    __builder.AddAttribute(42, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(43, "<span class=\"menu-icon\"><i class=\"ti ti-stack-front\"></i></span>\r\n        ");
        __builder2.AddMarkupContent(44, "<span class=\"menu-text\" data-lang=\"landing-page\">Landing Page</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // After a top-level item the whitespace is two line breaks, matching the blank line
        // between blocks in the source layout.
        __builder.AddMarkupContent(45, "\r\n\r\n");
        // The Apps heading has no mt-2 class. The later headings, from Custom Pages on, add mt-2,
        // which gives them extra top margin.
        __builder.AddMarkupContent(46, "<li class=\"side-nav-title\" data-lang=\"apps-title\">Apps</li>\r\n\r\n");
        // Ecommerce is the most deeply nested group in the Apps section. The li opened here wraps
        // a list that mixes collapsible sub-groups (Products, Orders, Sellers, Reports) with
        // direct links (Categories, Customers, Reviews). It is closed only by the last three of
        // the six closes after the Sales link.
        __builder.OpenElement(47, "li");
        __builder.AddAttribute(48, "class", "side-nav-item");
        // Ecommerce shows a menu-arrow span where Dashboards showed a count. The arrow is an empty
        // span whose look comes from stylesheet rules outside this method, and nothing here
        // changes it when the group opens or closes. The collapse target is #sidebarEcommerce, the
        // id of the div opened next.
        __builder.AddMarkupContent(49, "<a data-bs-toggle=\"collapse\" href=\"#sidebarEcommerce\" aria-expanded=\"false\" aria-controls=\"sidebarEcommerce\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-basket\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"ecommerce\">Ecommerce</span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(50, "div");
        __builder.AddAttribute(51, "class", "collapse");
        __builder.AddAttribute(52, "id", "sidebarEcommerce");
        __builder.OpenElement(53, "ul");
        __builder.AddAttribute(54, "class", "sub-menu");
        // The Products sub-group starts a second nesting level. Its li sits inside the Ecommerce
        // sub-menu and contains a toggle plus another collapse div, the same pattern as a
        // top-level group, only one level deeper.
        __builder.OpenElement(55, "li");
        __builder.AddAttribute(56, "class", "side-nav-item");
        // Second-level toggles have no icon span, only the label and the arrow. The target
        // #sidebarProducts must equal the id given to the div right after. The indentation inside
        // the string follows the deeper nesting of the source.
        __builder.AddMarkupContent(57, "<a data-bs-toggle=\"collapse\" href=\"#sidebarProducts\" aria-expanded=\"false\" aria-controls=\"sidebarProducts\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"eco-products\">Products</span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        // The Products div is also collapsed at first. Opening Ecommerce does not open it; each
        // level opens on its own toggle.
        __builder.OpenElement(58, "div");
        __builder.AddAttribute(59, "class", "collapse");
        __builder.AddAttribute(60, "id", "sidebarProducts");
        __builder.OpenElement(61, "ul");
        __builder.AddAttribute(62, "class", "sub-menu");
        __builder.OpenElement(63, "li");
        __builder.AddAttribute(64, "class", "side-nav-item");
        // NavLinks at the third level are built the same way as at the first. Only their place
        // inside the nested ul elements gives them their depth.
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(65);
        __builder.AddComponentParameter(66, "href", (object)"/blazor/templates/ecommerce-products");
        __builder.AddComponentParameter(67, "class", (object)"side-nav-link");
    __builder.AddAttribute(68, "ChildContent", (RenderFragment)((__builder2) => {
        // The label repeats the word Products already used on the toggle, but it has a different
        // data-lang key, eco-pro-list instead of eco-products. The two spans stay separate keys.
        __builder2.AddMarkupContent(69, "<span class=\"menu-text\" data-lang=\"eco-pro-list\">Products</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // Inside third-level lists the whitespace string uses the deeper indentation of that
        // level. It is still content-free.
        __builder.AddMarkupContent(70, "\r\n                        ");
        __builder.OpenElement(71, "li");
        __builder.AddAttribute(72, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(73);
        // The grid view is a separate route, not a query string on the products route. It is
        // therefore compared on its own when NavLink decides which link is active.
        __builder.AddComponentParameter(74, "href", (object)"/blazor/templates/ecommerce-products-grid");
        __builder.AddComponentParameter(75, "class", (object)"side-nav-link");
    __builder.AddAttribute(76, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(77, "<span class=\"menu-text\" data-lang=\"eco-pro-grid\">Products Grid</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(78, "\r\n                        ");
        __builder.OpenElement(79, "li");
        __builder.AddAttribute(80, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(81);
        // Product details sits under a singular ecommerce-product- prefix while the list uses
        // ecommerce-products. The href strings are written out in full here, so each one must
        // match its page's address exactly.
        __builder.AddComponentParameter(82, "href", (object)"/blazor/templates/ecommerce-product-details");
        __builder.AddComponentParameter(83, "class", (object)"side-nav-link");
    __builder.AddAttribute(84, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(85, "<span class=\"menu-text\" data-lang=\"eco-pro-details\">Product Details</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(86, "\r\n                        ");
        __builder.OpenElement(87, "li");
        __builder.AddAttribute(88, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(89);
        // Add Product is the last link in Products. No whitespace follows it, because the three
        // closes come next.
        __builder.AddComponentParameter(90, "href", (object)"/blazor/templates/ecommerce-add-product");
        __builder.AddComponentParameter(91, "class", (object)"side-nav-link");
    __builder.AddAttribute(92, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(93, "<span class=\"menu-text\" data-lang=\"eco-pro-add\">Add Product</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Products ul, div and li, in that order. The Ecommerce sub-menu
        // stays open, so the Categories entry after them becomes a sibling of Products, not a
        // child.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(94, "\r\n            ");
        // Categories sits directly in the Ecommerce list between two sub-groups. Its li is a
        // sibling of the Products and Orders li elements, so it has no collapse wrapper and is
        // visible as soon as Ecommerce is open.
        __builder.OpenElement(95, "li");
        __builder.AddAttribute(96, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(97);
        __builder.AddComponentParameter(98, "href", (object)"/blazor/templates/ecommerce-categories");
        __builder.AddComponentParameter(99, "class", (object)"side-nav-link");
    __builder.AddAttribute(100, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(101, "<span class=\"menu-text\" data-lang=\"eco-categories\">Categories</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(102, "\r\n            ");
        // The Orders sub-group repeats the Products pattern: li, toggle markup, collapse div with
        // a matching id, and a sub-menu ul. It is opened with frame 103 and closed by the third
        // close after Order Details.
        __builder.OpenElement(103, "li");
        __builder.AddAttribute(104, "class", "side-nav-item");
        // The toggle points at #sidebarOrders, and the div opened next carries that id. The label
        // span's data-lang key eco-orders is distinct from the eco-orders-list key on the link
        // below.
        __builder.AddMarkupContent(105, "<a data-bs-toggle=\"collapse\" href=\"#sidebarOrders\" aria-expanded=\"false\" aria-controls=\"sidebarOrders\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"eco-orders\">Orders</span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(106, "div");
        __builder.AddAttribute(107, "class", "collapse");
        __builder.AddAttribute(108, "id", "sidebarOrders");
        __builder.OpenElement(109, "ul");
        __builder.AddAttribute(110, "class", "sub-menu");
        __builder.OpenElement(111, "li");
        __builder.AddAttribute(112, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(113);
        // The list route ecommerce-orders and the details route ecommerce-order-details differ in
        // the plural, so prefix matching on one does not cover the other.
        __builder.AddComponentParameter(114, "href", (object)"/blazor/templates/ecommerce-orders");
        __builder.AddComponentParameter(115, "class", (object)"side-nav-link");
    __builder.AddAttribute(116, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(117, "<span class=\"menu-text\" data-lang=\"eco-orders-list\">Orders</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(118, "\r\n                        ");
        __builder.OpenElement(119, "li");
        __builder.AddAttribute(120, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(121);
        // Order Details is the second and last link in Orders. The closes that follow end the
        // sub-group.
        __builder.AddComponentParameter(122, "href", (object)"/blazor/templates/ecommerce-order-details");
        __builder.AddComponentParameter(123, "class", (object)"side-nav-link");
    __builder.AddAttribute(124, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(125, "<span class=\"menu-text\" data-lang=\"eco-order-details\">Order Details</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These three closes end the Orders ul, div and li. The Ecommerce list remains the open
        // parent.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(126, "\r\n            ");
        // Customers is a direct Ecommerce link like Categories, with no sub-group of its own.
        __builder.OpenElement(127, "li");
        __builder.AddAttribute(128, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(129);
        __builder.AddComponentParameter(130, "href", (object)"/blazor/templates/ecommerce-customers");
        __builder.AddComponentParameter(131, "class", (object)"side-nav-link");
    __builder.AddAttribute(132, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(133, "<span class=\"menu-text\" data-lang=\"eco-customers\">Customers</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // Here the whitespace has two line breaks even though the next item is inside the same
        // sub-list. It follows the blank line in the source layout and does not change the
        // structure.
        __builder.AddMarkupContent(134, "\r\n\r\n            ");
        // The Sellers sub-group opens here. Its label text has spaces on both sides inside the
        // span, which carry over into the HTML as written.
        __builder.OpenElement(135, "li");
        __builder.AddAttribute(136, "class", "side-nav-item");
        // The toggle targets #sidebarSellers, and the collapse div opened next uses that id.
        __builder.AddMarkupContent(137, "<a data-bs-toggle=\"collapse\" href=\"#sidebarSellers\" aria-expanded=\"false\" aria-controls=\"sidebarSellers\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"eco-sellers\"> Sellers </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(138, "div");
        __builder.AddAttribute(139, "class", "collapse");
        __builder.AddAttribute(140, "id", "sidebarSellers");
        __builder.OpenElement(141, "ul");
        __builder.AddAttribute(142, "class", "sub-menu");
        __builder.OpenElement(143, "li");
        __builder.AddAttribute(144, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(145);
        // The sellers list route is the first of two links in this sub-group.
        __builder.AddComponentParameter(146, "href", (object)"/blazor/templates/ecommerce-sellers");
        __builder.AddComponentParameter(147, "class", (object)"side-nav-link");
    __builder.AddAttribute(148, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(149, "<span class=\"menu-text\" data-lang=\"eco-sellers-list\">Sellers</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(150, "\r\n                        ");
        __builder.OpenElement(151, "li");
        __builder.AddAttribute(152, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(153);
        // The details label reads Sellers Details, and its key eco-sellers-details differs from
        // the eco-sellers key on the toggle.
        __builder.AddComponentParameter(154, "href", (object)"/blazor/templates/ecommerce-seller-details");
        __builder.AddComponentParameter(155, "class", (object)"side-nav-link");
    __builder.AddAttribute(156, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(157, "<span class=\"menu-text\" data-lang=\"eco-sellers-details\">Sellers Details</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Sellers ul, div and li, returning to the Ecommerce list.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(158, "\r\n\r\n            ");
        // Reviews is another direct Ecommerce link placed between two sub-groups.
        __builder.OpenElement(159, "li");
        __builder.AddAttribute(160, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(161);
        __builder.AddComponentParameter(162, "href", (object)"/blazor/templates/ecommerce-reviews");
        __builder.AddComponentParameter(163, "class", (object)"side-nav-link");
    __builder.AddAttribute(164, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(165, "<span class=\"menu-text\" data-lang=\"eco-reviews\">Reviews</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(166, "\r\n\r\n            ");
        // Reports is the last sub-group inside Ecommerce. After its list closes, the Ecommerce
        // group itself closes as well.
        __builder.OpenElement(167, "li");
        __builder.AddAttribute(168, "class", "side-nav-item");
        // The toggle targets #sidebarReports, and the next div carries that id.
        __builder.AddMarkupContent(169, "<a data-bs-toggle=\"collapse\" href=\"#sidebarReports\" aria-expanded=\"false\" aria-controls=\"sidebarReports\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"eco-reports\"> Reports </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(170, "div");
        __builder.AddAttribute(171, "class", "collapse");
        __builder.AddAttribute(172, "id", "sidebarReports");
        __builder.OpenElement(173, "ul");
        __builder.AddAttribute(174, "class", "sub-menu");
        __builder.OpenElement(175, "li");
        __builder.AddAttribute(176, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(177);
        // Product Views is the first of two report links.
        __builder.AddComponentParameter(178, "href", (object)"/blazor/templates/ecommerce-product-views");
        __builder.AddComponentParameter(179, "class", (object)"side-nav-link");
    __builder.AddAttribute(180, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(181, "<span class=\"menu-text\" data-lang=\"eco-pro-views\">Product Views</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(182, "\r\n                        ");
        __builder.OpenElement(183, "li");
        __builder.AddAttribute(184, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(185);
        // Sales is the last link of Reports and of the whole Ecommerce group, so six closes follow
        // instead of three.
        __builder.AddComponentParameter(186, "href", (object)"/blazor/templates/ecommerce-sales");
        __builder.AddComponentParameter(187, "class", (object)"side-nav-link");
    __builder.AddAttribute(188, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(189, "<span class=\"menu-text\" data-lang=\"eco-pro-sales\">Sales</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // Six closes in a row: the first three end the Reports ul, div and li, and the last three
        // end the Ecommerce ul, div and li. Counting them against the opens is the only check that
        // the next group, Email, starts at the top level.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        // Two line breaks mark the return to the top level.
        __builder.AddMarkupContent(190, "\r\n\r\n");
        // The Email group is a top-level collapsible entry with three links and no sub-groups.
        __builder.OpenElement(191, "li");
        __builder.AddAttribute(192, "class", "side-nav-item");
        // The red New badge is static text inside the toggle and takes the place of the menu
        // arrow. Nothing shows or hides it.
        __builder.AddMarkupContent(193, "<a data-bs-toggle=\"collapse\" href=\"#sidebarEmail\" aria-expanded=\"false\" aria-controls=\"sidebarEmail\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-mail\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"email\">Email</span>\r\n        <span class=\"badge text-bg-danger\">New</span></a>\r\n    ");
        __builder.OpenElement(194, "div");
        __builder.AddAttribute(195, "class", "collapse");
        __builder.AddAttribute(196, "id", "sidebarEmail");
        __builder.OpenElement(197, "ul");
        __builder.AddAttribute(198, "class", "sub-menu");
        __builder.OpenElement(199, "li");
        __builder.AddAttribute(200, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(201);
        // The inbox route is the bare email path. Details and Compose use separate routes with
        // their own suffixes.
        __builder.AddComponentParameter(202, "href", (object)"/blazor/templates/email");
        __builder.AddComponentParameter(203, "class", (object)"side-nav-link");
    __builder.AddAttribute(204, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(205, "<span class=\"menu-text\" data-lang=\"email-inbox\">Inbox</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(206, "\r\n            ");
        __builder.OpenElement(207, "li");
        __builder.AddAttribute(208, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(209);
        // Email details links to one fixed route with no id in the address.
        __builder.AddComponentParameter(210, "href", (object)"/blazor/templates/email-details");
        __builder.AddComponentParameter(211, "class", (object)"side-nav-link");
    __builder.AddAttribute(212, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(213, "<span class=\"menu-text\" data-lang=\"email-details\">Details</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(214, "\r\n            ");
        __builder.OpenElement(215, "li");
        __builder.AddAttribute(216, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(217);
        // Compose is the last Email link, so the closes for this group follow.
        __builder.AddComponentParameter(218, "href", (object)"/blazor/templates/email-compose");
        __builder.AddComponentParameter(219, "class", (object)"side-nav-link");
    __builder.AddAttribute(220, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(221, "<span class=\"menu-text\" data-lang=\"email-compose\">Compose</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These three closes end the Email ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(222, "\r\n\r\n");
        // The Users group holds contacts, roles and permissions links under one toggle.
        __builder.OpenElement(223, "li");
        __builder.AddAttribute(224, "class", "side-nav-item");
        // The toggle targets #sidebarUsers. Its label text includes spaces inside the span, which
        // are emitted as written.
        __builder.AddMarkupContent(225, "<a data-bs-toggle=\"collapse\" href=\"#sidebarUsers\" aria-expanded=\"false\" aria-controls=\"sidebarUsers\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-users\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"users\"> Users </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(226, "div");
        __builder.AddAttribute(227, "class", "collapse");
        __builder.AddAttribute(228, "id", "sidebarUsers");
        __builder.OpenElement(229, "ul");
        __builder.AddAttribute(230, "class", "sub-menu");
        __builder.OpenElement(231, "li");
        __builder.AddAttribute(232, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(233);
        // The Users links use short top-level route names such as contacts, roles and permissions,
        // with no users- prefix.
        __builder.AddComponentParameter(234, "href", (object)"/blazor/templates/contacts");
        __builder.AddComponentParameter(235, "class", (object)"side-nav-link");
    __builder.AddAttribute(236, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(237, "<span class=\"menu-text\" data-lang=\"contacts\">Contacts</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(238, "\r\n            ");
        __builder.OpenElement(239, "li");
        __builder.AddAttribute(240, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(241);
        // Roles is the middle link of the three.
        __builder.AddComponentParameter(242, "href", (object)"/blazor/templates/roles");
        __builder.AddComponentParameter(243, "class", (object)"side-nav-link");
    __builder.AddAttribute(244, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(245, "<span class=\"menu-text\" data-lang=\"roles\">Roles</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(246, "\r\n            ");
        __builder.OpenElement(247, "li");
        __builder.AddAttribute(248, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(249);
        // Permissions is the last Users link.
        __builder.AddComponentParameter(250, "href", (object)"/blazor/templates/permissions");
        __builder.AddComponentParameter(251, "class", (object)"side-nav-link");
    __builder.AddAttribute(252, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(253, "<span class=\"menu-text\" data-lang=\"permissions\">Permissions</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Users ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(254, "\r\n\r\n");
        // The Projects group holds six links in a single sub-menu with no deeper nesting.
        __builder.OpenElement(255, "li");
        __builder.AddAttribute(256, "class", "side-nav-item");
        // The toggle targets #sidebarProjects, the id of the div opened next.
        __builder.AddMarkupContent(257, "<a data-bs-toggle=\"collapse\" href=\"#sidebarProjects\" aria-expanded=\"false\" aria-controls=\"sidebarProjects\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-briefcase\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"projects\"> Projects </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(258, "div");
        __builder.AddAttribute(259, "class", "collapse");
        __builder.AddAttribute(260, "id", "sidebarProjects");
        __builder.OpenElement(261, "ul");
        __builder.AddAttribute(262, "class", "sub-menu");
        __builder.OpenElement(263, "li");
        __builder.AddAttribute(264, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(265);
        // The first Projects link points to the bare projects route. The list, details, kanban,
        // team board and activity routes each have their own address.
        __builder.AddComponentParameter(266, "href", (object)"/blazor/templates/projects");
        __builder.AddComponentParameter(267, "class", (object)"side-nav-link");
    __builder.AddAttribute(268, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(269, "<span class=\"menu-text\" data-lang=\"projects\">My Projects</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(270, "\r\n            ");
        __builder.OpenElement(271, "li");
        __builder.AddAttribute(272, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(273);
        // Projects List is a separate route from the bare projects route above.
        __builder.AddComponentParameter(274, "href", (object)"/blazor/templates/projects-list");
        __builder.AddComponentParameter(275, "class", (object)"side-nav-link");
    __builder.AddAttribute(276, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(277, "<span class=\"menu-text\" data-lang=\"projects-list\">Projects List</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(278, "\r\n            ");
        __builder.OpenElement(279, "li");
        __builder.AddAttribute(280, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(281);
        // View Project points at project-details. The label and the route name differ, so the
        // route string, not the label, is what NavLink compares with the current URI.
        __builder.AddComponentParameter(282, "href", (object)"/blazor/templates/project-details");
        __builder.AddComponentParameter(283, "class", (object)"side-nav-link");
    __builder.AddAttribute(284, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(285, "<span class=\"menu-text\" data-lang=\"project-details\">View Project</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(286, "\r\n            ");
        __builder.OpenElement(287, "li");
        __builder.AddAttribute(288, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(289);
        // The kanban board route is fourth of six.
        __builder.AddComponentParameter(290, "href", (object)"/blazor/templates/project-kanban");
        __builder.AddComponentParameter(291, "class", (object)"side-nav-link");
    __builder.AddAttribute(292, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(293, "<span class=\"menu-text\" data-lang=\"project-kanban\">Kanban Board</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(294, "\r\n            ");
        __builder.OpenElement(295, "li");
        __builder.AddAttribute(296, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(297);
        // The team board route is fifth of six.
        __builder.AddComponentParameter(298, "href", (object)"/blazor/templates/project-team-board");
        __builder.AddComponentParameter(299, "class", (object)"side-nav-link");
    __builder.AddAttribute(300, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(301, "<span class=\"menu-text\" data-lang=\"project-team-board\">Team Board</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(302, "\r\n            ");
        __builder.OpenElement(303, "li");
        __builder.AddAttribute(304, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(305);
        // The activity route is the last Projects link. The label text is passed through exactly
        // as written.
        __builder.AddComponentParameter(306, "href", (object)"/blazor/templates/project-activity");
        __builder.AddComponentParameter(307, "class", (object)"side-nav-link");
    __builder.AddAttribute(308, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(309, "<span class=\"menu-text\" data-lang=\"project-activity\">Activity Steam</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Projects ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(310, "\r\n\r\n");

        // File Manager is a top-level link with an icon and no sub-list. Like Landing Page it is a
        // single li with a NavLink inside.
        __builder.OpenElement(311, "li");
        __builder.AddAttribute(312, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(313);
        __builder.AddComponentParameter(314, "href", (object)"/blazor/templates/file-manager");
        __builder.AddComponentParameter(315, "class", (object)"side-nav-link");
    __builder.AddAttribute(316, "ChildContent", (RenderFragment)((__builder2) => {
        // The icon and label are two separate frames in the fragment, 317 and 318, matching the
        // pattern of the other top-level links.
        __builder2.AddMarkupContent(317, "<span class=\"menu-icon\"><i class=\"ti ti-folder\"></i></span>\r\n        ");
        __builder2.AddMarkupContent(318, "<span class=\"menu-text\" data-lang=\"file-manager\"> File Manager </span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(319, "\r\n\r\n");

        // Chat is a top-level link with its own icon and no collapse wrapper.
        __builder.OpenElement(320, "li");
        __builder.AddAttribute(321, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(322);
        __builder.AddComponentParameter(323, "href", (object)"/blazor/templates/chat");
        __builder.AddComponentParameter(324, "class", (object)"side-nav-link");
    __builder.AddAttribute(325, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(326, "<span class=\"menu-icon\"><i class=\"ti ti-message-dots\"></i></span>\r\n        ");
        __builder2.AddMarkupContent(327, "<span class=\"menu-text\" data-lang=\"chat\"> Chat </span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(328, "\r\n\r\n");

        // Calendar is the last single top-level link before the Invoice group. It uses the same
        // eight-frame shape plus one extra frame for the icon.
        __builder.OpenElement(329, "li");
        __builder.AddAttribute(330, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(331);
        __builder.AddComponentParameter(332, "href", (object)"/blazor/templates/calendar");
        __builder.AddComponentParameter(333, "class", (object)"side-nav-link");
    __builder.AddAttribute(334, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(335, "<span class=\"menu-icon\"><i class=\"ti ti-calendar\"></i></span>\r\n        ");
        __builder2.AddMarkupContent(336, "<span class=\"menu-text\" data-lang=\"calendar\"> Calendar </span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(337, "\r\n\r\n");
        // The Invoice group holds three invoice routes under one toggle.
        __builder.OpenElement(338, "li");
        __builder.AddAttribute(339, "class", "side-nav-item");
        // The toggle targets #sidebarInvoice. The label text has a leading space inside the span.
        __builder.AddMarkupContent(340, "<a data-bs-toggle=\"collapse\" href=\"#sidebarInvoice\" aria-expanded=\"false\" aria-controls=\"sidebarInvoice\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-invoice\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"invoice\"> Invoice</span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(341, "div");
        __builder.AddAttribute(342, "class", "collapse");
        __builder.AddAttribute(343, "id", "sidebarInvoice");
        __builder.OpenElement(344, "ul");
        __builder.AddAttribute(345, "class", "sub-menu");
        __builder.OpenElement(346, "li");
        __builder.AddAttribute(347, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(348);
        // The invoice list uses the plural invoices route. The single-invoice and create routes
        // use the singular invoice- prefix.
        __builder.AddComponentParameter(349, "href", (object)"/blazor/templates/invoices");
        __builder.AddComponentParameter(350, "class", (object)"side-nav-link");
    __builder.AddAttribute(351, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(352, "<span class=\"menu-text\" data-lang=\"invoices\">Invoices</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(353, "\r\n            ");
        __builder.OpenElement(354, "li");
        __builder.AddAttribute(355, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(356);
        // Single Invoice links to invoice-details. The label and the route name do not match word
        // for word.
        __builder.AddComponentParameter(357, "href", (object)"/blazor/templates/invoice-details");
        __builder.AddComponentParameter(358, "class", (object)"side-nav-link");
    __builder.AddAttribute(359, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(360, "<span class=\"menu-text\" data-lang=\"invoice-details\">Single Invoice</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(361, "\r\n            ");
        __builder.OpenElement(362, "li");
        __builder.AddAttribute(363, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(364);
        // New Invoice points at invoice-create and is the last link in this group.
        __builder.AddComponentParameter(365, "href", (object)"/blazor/templates/invoice-create");
        __builder.AddComponentParameter(366, "class", (object)"side-nav-link");
    __builder.AddAttribute(367, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(368, "<span class=\"menu-text\" data-lang=\"invoice-create\">New Invoice</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Invoice ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(369, "\r\n\r\n");
        // Other Apps groups eleven links in one flat sub-menu: companies, clients, outlook, vote
        // list, issue tracker, API keys, blog, article, pin board, forum view and forum post.
        __builder.OpenElement(370, "li");
        __builder.AddAttribute(371, "class", "side-nav-item");
        // The toggle targets #sidebarOtherApps, and the next div carries that id.
        __builder.AddMarkupContent(372, "<a data-bs-toggle=\"collapse\" href=\"#sidebarOtherApps\" aria-expanded=\"false\" aria-controls=\"sidebarOtherApps\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-apps\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"otherapps\"> Other Apps </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(373, "div");
        __builder.AddAttribute(374, "class", "collapse");
        __builder.AddAttribute(375, "id", "sidebarOtherApps");
        __builder.OpenElement(376, "ul");
        __builder.AddAttribute(377, "class", "sub-menu");
        __builder.OpenElement(378, "li");
        __builder.AddAttribute(379, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(380);
        // Each Other Apps link is a second-level NavLink with no icon, built with the usual eight
        // sequence numbers.
        __builder.AddComponentParameter(381, "href", (object)"/blazor/templates/companies");
        __builder.AddComponentParameter(382, "class", (object)"side-nav-link");
    __builder.AddAttribute(383, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(384, "<span class=\"menu-text\" data-lang=\"companies\">Companies</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(385, "\r\n            ");
        __builder.OpenElement(386, "li");
        __builder.AddAttribute(387, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(388);
        __builder.AddComponentParameter(389, "href", (object)"/blazor/templates/clients");
        __builder.AddComponentParameter(390, "class", (object)"side-nav-link");
    __builder.AddAttribute(391, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(392, "<span class=\"menu-text\" data-lang=\"clients\">Clients</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(393, "\r\n            ");
        __builder.OpenElement(394, "li");
        __builder.AddAttribute(395, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(396);
        // The outlook entry is labelled Outlook View. Its route and data-lang key are both
        // outlook.
        __builder.AddComponentParameter(397, "href", (object)"/blazor/templates/outlook");
        __builder.AddComponentParameter(398, "class", (object)"side-nav-link");
    __builder.AddAttribute(399, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(400, "<span class=\"menu-text\" data-lang=\"outlook\">Outlook View</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(401, "\r\n            ");
        __builder.OpenElement(402, "li");
        __builder.AddAttribute(403, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(404);
        __builder.AddComponentParameter(405, "href", (object)"/blazor/templates/vote-list");
        __builder.AddComponentParameter(406, "class", (object)"side-nav-link");
    __builder.AddAttribute(407, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(408, "<span class=\"menu-text\" data-lang=\"vote-list\">Vote List</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(409, "\r\n            ");
        __builder.OpenElement(410, "li");
        __builder.AddAttribute(411, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(412);
        __builder.AddComponentParameter(413, "href", (object)"/blazor/templates/issue-tracker");
        __builder.AddComponentParameter(414, "class", (object)"side-nav-link");
    __builder.AddAttribute(415, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(416, "<span class=\"menu-text\" data-lang=\"issue-tracker\">Issue Tracker</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(417, "\r\n            ");
        __builder.OpenElement(418, "li");
        __builder.AddAttribute(419, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(420);
        // API Keys points at the api-keys route. Its data-lang key is the same text.
        __builder.AddComponentParameter(421, "href", (object)"/blazor/templates/api-keys");
        __builder.AddComponentParameter(422, "class", (object)"side-nav-link");
    __builder.AddAttribute(423, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(424, "<span class=\"menu-text\" data-lang=\"api-keys\">API Keys</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(425, "\r\n            ");
        __builder.OpenElement(426, "li");
        __builder.AddAttribute(427, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(428);
        // Blog and Article are two separate routes next to each other, with no sub-group.
        __builder.AddComponentParameter(429, "href", (object)"/blazor/templates/blog");
        __builder.AddComponentParameter(430, "class", (object)"side-nav-link");
    __builder.AddAttribute(431, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(432, "<span class=\"menu-text\" data-lang=\"blog\">Blog</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(433, "\r\n            ");
        __builder.OpenElement(434, "li");
        __builder.AddAttribute(435, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(436);
        __builder.AddComponentParameter(437, "href", (object)"/blazor/templates/article");
        __builder.AddComponentParameter(438, "class", (object)"side-nav-link");
    __builder.AddAttribute(439, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(440, "<span class=\"menu-text\" data-lang=\"article\">Article</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(441, "\r\n            ");
        __builder.OpenElement(442, "li");
        __builder.AddAttribute(443, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(444);
        __builder.AddComponentParameter(445, "href", (object)"/blazor/templates/pin-board");
        __builder.AddComponentParameter(446, "class", (object)"side-nav-link");
    __builder.AddAttribute(447, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(448, "<span class=\"menu-text\" data-lang=\"pin-board\">Pin Board</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(449, "\r\n            ");
        __builder.OpenElement(450, "li");
        __builder.AddAttribute(451, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(452);
        __builder.AddComponentParameter(453, "href", (object)"/blazor/templates/forum-view");
        __builder.AddComponentParameter(454, "class", (object)"side-nav-link");
    __builder.AddAttribute(455, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(456, "<span class=\"menu-text\" data-lang=\"forum-view\">Forum View</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(457, "\r\n            ");
        __builder.OpenElement(458, "li");
        __builder.AddAttribute(459, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(460);
        // Forum Post is the last of the eleven Other Apps links, so three closes follow.
        __builder.AddComponentParameter(461, "href", (object)"/blazor/templates/forum-post");
        __builder.AddComponentParameter(462, "class", (object)"side-nav-link");
    __builder.AddAttribute(463, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(464, "<span class=\"menu-text\" data-lang=\"forum-post\">Forum Post</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Other Apps ul, div and li, the last group in the Apps section.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(465, "\r\n\r\n");
        // The Custom Pages heading carries mt-2 for extra top margin, as do all the headings after
        // it. The first two headings, Menu and Apps, do not.
        __builder.AddMarkupContent(466, "<li class=\"side-nav-title mt-2\" data-lang=\"pages-title\">Custom Pages</li>\r\n\r\n");
        // The Pages group collects eight page routes, all with the pages- prefix: profile, FAQ,
        // pricing, empty, timeline, search results, coming soon, and terms and conditions.
        __builder.OpenElement(467, "li");
        __builder.AddAttribute(468, "class", "side-nav-item");
        // The toggle targets #sidebarPages. Its icon is the first element inside the anchor,
        // before the label.
        __builder.AddMarkupContent(469, "<a data-bs-toggle=\"collapse\" href=\"#sidebarPages\" aria-expanded=\"false\" aria-controls=\"sidebarPages\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-files\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"pages\"> Pages </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(470, "div");
        __builder.AddAttribute(471, "class", "collapse");
        __builder.AddAttribute(472, "id", "sidebarPages");
        __builder.OpenElement(473, "ul");
        __builder.AddAttribute(474, "class", "sub-menu");
        __builder.OpenElement(475, "li");
        __builder.AddAttribute(476, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(477);
        // Every Pages route uses the pages- prefix. These links do not share a path segment with
        // one another, so no two are active at once through prefix matching.
        __builder.AddComponentParameter(478, "href", (object)"/blazor/templates/pages-profile");
        __builder.AddComponentParameter(479, "class", (object)"side-nav-link");
    __builder.AddAttribute(480, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(481, "<span class=\"menu-text\" data-lang=\"pages-profile\">Profile</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(482, "\r\n            ");
        __builder.OpenElement(483, "li");
        __builder.AddAttribute(484, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(485);
        __builder.AddComponentParameter(486, "href", (object)"/blazor/templates/pages-faq");
        __builder.AddComponentParameter(487, "class", (object)"side-nav-link");
    __builder.AddAttribute(488, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(489, "<span class=\"menu-text\" data-lang=\"pages-faq\">FAQ</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(490, "\r\n            ");
        __builder.OpenElement(491, "li");
        __builder.AddAttribute(492, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(493);
        __builder.AddComponentParameter(494, "href", (object)"/blazor/templates/pages-pricing");
        __builder.AddComponentParameter(495, "class", (object)"side-nav-link");
    __builder.AddAttribute(496, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(497, "<span class=\"menu-text\" data-lang=\"pages-pricing\">Pricing</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(498, "\r\n            ");
        __builder.OpenElement(499, "li");
        __builder.AddAttribute(500, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(501);
        // The empty page route is fourth of eight.
        __builder.AddComponentParameter(502, "href", (object)"/blazor/templates/pages-empty");
        __builder.AddComponentParameter(503, "class", (object)"side-nav-link");
    __builder.AddAttribute(504, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(505, "<span class=\"menu-text\" data-lang=\"pages-empty\">Empty Page</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(506, "\r\n            ");
        __builder.OpenElement(507, "li");
        __builder.AddAttribute(508, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(509);
        __builder.AddComponentParameter(510, "href", (object)"/blazor/templates/pages-timeline");
        __builder.AddComponentParameter(511, "class", (object)"side-nav-link");
    __builder.AddAttribute(512, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(513, "<span class=\"menu-text\" data-lang=\"pages-timeline\">Timeline</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(514, "\r\n            ");
        __builder.OpenElement(515, "li");
        __builder.AddAttribute(516, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(517);
        __builder.AddComponentParameter(518, "href", (object)"/blazor/templates/pages-search-results");
        __builder.AddComponentParameter(519, "class", (object)"side-nav-link");
    __builder.AddAttribute(520, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(521, "<span class=\"menu-text\" data-lang=\"pages-search-results\">Search Results</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(522, "\r\n            ");
        __builder.OpenElement(523, "li");
        __builder.AddAttribute(524, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(525);
        // The coming soon route is a routable page here, unlike the disabled soon placeholders in
        // Dashboards, which are plain anchors.
        __builder.AddComponentParameter(526, "href", (object)"/blazor/templates/pages-coming-soon");
        __builder.AddComponentParameter(527, "class", (object)"side-nav-link");
    __builder.AddAttribute(528, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(529, "<span class=\"menu-text\" data-lang=\"pages-coming-soon\">Coming Soon</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(530, "\r\n            ");
        __builder.OpenElement(531, "li");
        __builder.AddAttribute(532, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(533);
        __builder.AddComponentParameter(534, "href", (object)"/blazor/templates/pages-terms-conditions");
        __builder.AddComponentParameter(535, "class", (object)"side-nav-link");
    __builder.AddAttribute(536, "ChildContent", (RenderFragment)((__builder2) => {
        // AddMarkupContent passes the label as raw HTML, not encoded text, so the bare ampersand
        // reaches the browser as written. A browser reads an ampersand followed by a space as
        // literal text.
        __builder2.AddMarkupContent(537, "<span class=\"menu-text\" data-lang=\"pages-terms-conditions\">Terms & Conditions</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Pages ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(538, "\r\n\r\n");
        // The Miscellaneous group holds fifteen flat links, from Nestable List to Animation, all
        // with the misc- route prefix.
        __builder.OpenElement(539, "li");
        __builder.AddAttribute(540, "class", "side-nav-item");
        // The toggle targets #sidebarMiscellaneous, the id of the div opened next.
        __builder.AddMarkupContent(541, "<a data-bs-toggle=\"collapse\" href=\"#sidebarMiscellaneous\" aria-expanded=\"false\" aria-controls=\"sidebarMiscellaneous\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-package\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"miscellaneous\"> Miscellaneous </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(542, "div");
        __builder.AddAttribute(543, "class", "collapse");
        __builder.AddAttribute(544, "id", "sidebarMiscellaneous");
        __builder.OpenElement(545, "ul");
        __builder.AddAttribute(546, "class", "sub-menu");
        __builder.OpenElement(547, "li");
        __builder.AddAttribute(548, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(549);
        // The misc- routes share a prefix only as part of the same path segment. Each one is
        // matched on its own.
        __builder.AddComponentParameter(550, "href", (object)"/blazor/templates/misc-nestable");
        __builder.AddComponentParameter(551, "class", (object)"side-nav-link");
    __builder.AddAttribute(552, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(553, "<span class=\"menu-text\" data-lang=\"misc-nestable\">Nestable List</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(554, "\r\n            ");
        __builder.OpenElement(555, "li");
        __builder.AddAttribute(556, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(557);
        __builder.AddComponentParameter(558, "href", (object)"/blazor/templates/misc-text-diff");
        __builder.AddComponentParameter(559, "class", (object)"side-nav-link");
    __builder.AddAttribute(560, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(561, "<span class=\"menu-text\" data-lang=\"misc-text-diff\">Text Diff</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(562, "\r\n            ");
        __builder.OpenElement(563, "li");
        __builder.AddAttribute(564, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(565);
        __builder.AddComponentParameter(566, "href", (object)"/blazor/templates/misc-pdf-viewer");
        __builder.AddComponentParameter(567, "class", (object)"side-nav-link");
    __builder.AddAttribute(568, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(569, "<span class=\"menu-text\" data-lang=\"misc-pdf-viewer\">PDF Viewer</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(570, "\r\n            ");
        __builder.OpenElement(571, "li");
        __builder.AddAttribute(572, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(573);
        // The i18 link uses misc-i18 as both route and data-lang key.
        __builder.AddComponentParameter(574, "href", (object)"/blazor/templates/misc-i18");
        __builder.AddComponentParameter(575, "class", (object)"side-nav-link");
    __builder.AddAttribute(576, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(577, "<span class=\"menu-text\" data-lang=\"misc-i18\">i18 Support</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(578, "\r\n            ");
        __builder.OpenElement(579, "li");
        __builder.AddAttribute(580, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(581);
        __builder.AddComponentParameter(582, "href", (object)"/blazor/templates/misc-sweet-alerts");
        __builder.AddComponentParameter(583, "class", (object)"side-nav-link");
    __builder.AddAttribute(584, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(585, "<span class=\"menu-text\" data-lang=\"misc-sweet-alerts\">Sweet Alerts</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(586, "\r\n            ");
        __builder.OpenElement(587, "li");
        __builder.AddAttribute(588, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(589);
        // Idle Timer is the sixth of fifteen Miscellaneous links.
        __builder.AddComponentParameter(590, "href", (object)"/blazor/templates/misc-idle-timer");
        __builder.AddComponentParameter(591, "class", (object)"side-nav-link");
    __builder.AddAttribute(592, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(593, "<span class=\"menu-text\" data-lang=\"misc-idle-timer\">Idle Timer</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(594, "\r\n            ");
        __builder.OpenElement(595, "li");
        __builder.AddAttribute(596, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(597);
        __builder.AddComponentParameter(598, "href", (object)"/blazor/templates/misc-pass-meter");
        __builder.AddComponentParameter(599, "class", (object)"side-nav-link");
    __builder.AddAttribute(600, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(601, "<span class=\"menu-text\" data-lang=\"misc-pass-meter\">Password Meter</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(602, "\r\n            ");
        __builder.OpenElement(603, "li");
        __builder.AddAttribute(604, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(605);
        __builder.AddComponentParameter(606, "href", (object)"/blazor/templates/misc-live-favicon");
        __builder.AddComponentParameter(607, "class", (object)"side-nav-link");
    __builder.AddAttribute(608, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(609, "<span class=\"menu-text\" data-lang=\"misc-live-favicon\">Live Favicon</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(610, "\r\n            ");
        __builder.OpenElement(611, "li");
        __builder.AddAttribute(612, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(613);
        // Clipboard is the ninth of fifteen links.
        __builder.AddComponentParameter(614, "href", (object)"/blazor/templates/misc-clipboard");
        __builder.AddComponentParameter(615, "class", (object)"side-nav-link");
    __builder.AddAttribute(616, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(617, "<span class=\"menu-text\" data-lang=\"misc-clipboard\">Clipboard</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(618, "\r\n            ");
        __builder.OpenElement(619, "li");
        __builder.AddAttribute(620, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(621);
        __builder.AddComponentParameter(622, "href", (object)"/blazor/templates/misc-tree-view");
        __builder.AddComponentParameter(623, "class", (object)"side-nav-link");
    __builder.AddAttribute(624, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(625, "<span class=\"menu-text\" data-lang=\"misc-tree-view\">Tree View</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(626, "\r\n            ");
        __builder.OpenElement(627, "li");
        __builder.AddAttribute(628, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(629);
        __builder.AddComponentParameter(630, "href", (object)"/blazor/templates/misc-loading-buttons");
        __builder.AddComponentParameter(631, "class", (object)"side-nav-link");
    __builder.AddAttribute(632, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(633, "<span class=\"menu-text\" data-lang=\"misc-loading-buttons\">Loading Buttons</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(634, "\r\n            ");
        __builder.OpenElement(635, "li");
        __builder.AddAttribute(636, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(637);
        // Gallery and Masonry are next to each other and are separate routes.
        __builder.AddComponentParameter(638, "href", (object)"/blazor/templates/misc-gallery");
        __builder.AddComponentParameter(639, "class", (object)"side-nav-link");
    __builder.AddAttribute(640, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(641, "<span class=\"menu-text\" data-lang=\"misc-gallery\">Gallery</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(642, "\r\n            ");
        __builder.OpenElement(643, "li");
        __builder.AddAttribute(644, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(645);
        __builder.AddComponentParameter(646, "href", (object)"/blazor/templates/misc-masonry");
        __builder.AddComponentParameter(647, "class", (object)"side-nav-link");
    __builder.AddAttribute(648, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(649, "<span class=\"menu-text\" data-lang=\"misc-masonry\">Masonry</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(650, "\r\n            ");
        __builder.OpenElement(651, "li");
        __builder.AddAttribute(652, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(653);
        __builder.AddComponentParameter(654, "href", (object)"/blazor/templates/misc-tour");
        __builder.AddComponentParameter(655, "class", (object)"side-nav-link");
    __builder.AddAttribute(656, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(657, "<span class=\"menu-text\" data-lang=\"misc-tour\">Tour</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(658, "\r\n            ");
        __builder.OpenElement(659, "li");
        __builder.AddAttribute(660, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(661);
        // Animation is the last Miscellaneous link, so the three closes follow.
        __builder.AddComponentParameter(662, "href", (object)"/blazor/templates/misc-animation");
        __builder.AddComponentParameter(663, "class", (object)"side-nav-link");
    __builder.AddAttribute(664, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(665, "<span class=\"menu-text\" data-lang=\"misc-animation\">Animation</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Miscellaneous ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(666, "\r\n\r\n");
        // Authentication is a three-level group. Its sub-menu holds three collapsible sub-groups,
        // Version 1, 2 and 3, each with the same nine auth pages under its own route prefix.
        __builder.OpenElement(667, "li");
        __builder.AddAttribute(668, "class", "side-nav-item");
        // The toggle targets #sidebarPagesAuth. The id does not repeat the visible label word for
        // word.
        __builder.AddMarkupContent(669, "<a data-bs-toggle=\"collapse\" href=\"#sidebarPagesAuth\" aria-expanded=\"false\" aria-controls=\"sidebarPagesAuth\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-lock\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"authentication\"> Authentication </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(670, "div");
        __builder.AddAttribute(671, "class", "collapse");
        __builder.AddAttribute(672, "id", "sidebarPagesAuth");
        __builder.OpenElement(673, "ul");
        __builder.AddAttribute(674, "class", "sub-menu");
        // Version 1 opens the first sub-group. Its li is closed only by the third close after its
        // Delete Account link.
        __builder.OpenElement(675, "li");
        __builder.AddAttribute(676, "class", "side-nav-item");
        // The nested toggle targets #sidebarOneAuth. The three version toggles use the ids
        // sidebarOneAuth, sidebarTwoAuth and sidebarThreeAuth, each paired with its own div.
        __builder.AddMarkupContent(677, "<a data-bs-toggle=\"collapse\" href=\"#sidebarOneAuth\" aria-expanded=\"false\" aria-controls=\"sidebarOneAuth\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"version-1\"> Version 1 </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(678, "div");
        __builder.AddAttribute(679, "class", "collapse");
        __builder.AddAttribute(680, "id", "sidebarOneAuth");
        __builder.OpenElement(681, "ul");
        __builder.AddAttribute(682, "class", "sub-menu");
        __builder.OpenElement(683, "li");
        __builder.AddAttribute(684, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(685);
        // Version 1 routes use the bare auth- prefix. Version 2 and Version 3 insert 2 or 3 after
        // it, so the same page name appears three times with different addresses.
        __builder.AddComponentParameter(686, "href", (object)"/blazor/templates/auth-sign-in");
        __builder.AddComponentParameter(687, "class", (object)"side-nav-link");
    __builder.AddAttribute(688, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(689, "<span class=\"menu-text\" data-lang=\"auth-sign-in\">Sign In</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(690, "\r\n                        ");
        __builder.OpenElement(691, "li");
        __builder.AddAttribute(692, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(693);
        // Each version lists the same nine pages in the same order: sign in, sign up, reset
        // password, new password, two factor, lock screen, success mail, login with PIN and delete
        // account.
        __builder.AddComponentParameter(694, "href", (object)"/blazor/templates/auth-sign-up");
        __builder.AddComponentParameter(695, "class", (object)"side-nav-link");
    __builder.AddAttribute(696, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(697, "<span class=\"menu-text\" data-lang=\"auth-sign-up\">Sign Up</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(698, "\r\n                        ");
        __builder.OpenElement(699, "li");
        __builder.AddAttribute(700, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(701);
        __builder.AddComponentParameter(702, "href", (object)"/blazor/templates/auth-reset-pass");
        __builder.AddComponentParameter(703, "class", (object)"side-nav-link");
    __builder.AddAttribute(704, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(705, "<span class=\"menu-text\" data-lang=\"auth-reset-pass\">Reset Password</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(706, "\r\n                        ");
        __builder.OpenElement(707, "li");
        __builder.AddAttribute(708, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(709);
        __builder.AddComponentParameter(710, "href", (object)"/blazor/templates/auth-new-pass");
        __builder.AddComponentParameter(711, "class", (object)"side-nav-link");
    __builder.AddAttribute(712, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(713, "<span class=\"menu-text\" data-lang=\"auth-new-pass\">New Password</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(714, "\r\n                        ");
        __builder.OpenElement(715, "li");
        __builder.AddAttribute(716, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(717);
        // The two-factor route is the fifth of nine in this version.
        __builder.AddComponentParameter(718, "href", (object)"/blazor/templates/auth-two-factor");
        __builder.AddComponentParameter(719, "class", (object)"side-nav-link");
    __builder.AddAttribute(720, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(721, "<span class=\"menu-text\" data-lang=\"auth-two-factor\">Two Factor</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(722, "\r\n                        ");
        __builder.OpenElement(723, "li");
        __builder.AddAttribute(724, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(725);
        __builder.AddComponentParameter(726, "href", (object)"/blazor/templates/auth-lock-screen");
        __builder.AddComponentParameter(727, "class", (object)"side-nav-link");
    __builder.AddAttribute(728, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(729, "<span class=\"menu-text\" data-lang=\"auth-lock-screen\">Lock Screen</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(730, "\r\n                        ");
        __builder.OpenElement(731, "li");
        __builder.AddAttribute(732, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(733);
        __builder.AddComponentParameter(734, "href", (object)"/blazor/templates/auth-success-mail");
        __builder.AddComponentParameter(735, "class", (object)"side-nav-link");
    __builder.AddAttribute(736, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(737, "<span class=\"menu-text\" data-lang=\"auth-success-mail\">Success Mail</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(738, "\r\n                        ");
        __builder.OpenElement(739, "li");
        __builder.AddAttribute(740, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(741);
        // Login with PIN is the eighth link in Version 1.
        __builder.AddComponentParameter(742, "href", (object)"/blazor/templates/auth-login-pin");
        __builder.AddComponentParameter(743, "class", (object)"side-nav-link");
    __builder.AddAttribute(744, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(745, "<span class=\"menu-text\" data-lang=\"auth-login-pin\">Login with PIN</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(746, "\r\n                        ");
        __builder.OpenElement(747, "li");
        __builder.AddAttribute(748, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(749);
        // Delete Account ends the Version 1 list, so the three closes after it end the sub-group.
        // The Authentication list stays open for Version 2.
        __builder.AddComponentParameter(750, "href", (object)"/blazor/templates/auth-delete-account");
        __builder.AddComponentParameter(751, "class", (object)"side-nav-link");
    __builder.AddAttribute(752, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(753, "<span class=\"menu-text\" data-lang=\"auth-delete-account\">Delete Account</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Version 1 ul, div and li only. The outer Authentication ul remains
        // the parent of the next sub-group.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(754, "\r\n            ");
        // Version 2 opens as a sibling of Version 1 inside the Authentication list.
        __builder.OpenElement(755, "li");
        __builder.AddAttribute(756, "class", "side-nav-item");
        // The toggle targets #sidebarTwoAuth, and the div opened next carries that id.
        __builder.AddMarkupContent(757, "<a data-bs-toggle=\"collapse\" href=\"#sidebarTwoAuth\" aria-expanded=\"false\" aria-controls=\"sidebarTwoAuth\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"version-2\"> Version 2 </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(758, "div");
        __builder.AddAttribute(759, "class", "collapse");
        __builder.AddAttribute(760, "id", "sidebarTwoAuth");
        __builder.OpenElement(761, "ul");
        __builder.AddAttribute(762, "class", "sub-menu");
        __builder.OpenElement(763, "li");
        __builder.AddAttribute(764, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(765);
        // Version 2 routes use the auth-2- prefix, and the data-lang keys copy that prefix, so the
        // keys differ from Version 1's even where the labels match.
        __builder.AddComponentParameter(766, "href", (object)"/blazor/templates/auth-2-sign-in");
        __builder.AddComponentParameter(767, "class", (object)"side-nav-link");
    __builder.AddAttribute(768, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(769, "<span class=\"menu-text\" data-lang=\"auth-2-sign-in\">Sign In</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(770, "\r\n                        ");
        __builder.OpenElement(771, "li");
        __builder.AddAttribute(772, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(773);
        __builder.AddComponentParameter(774, "href", (object)"/blazor/templates/auth-2-sign-up");
        __builder.AddComponentParameter(775, "class", (object)"side-nav-link");
    __builder.AddAttribute(776, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(777, "<span class=\"menu-text\" data-lang=\"auth-2-sign-up\">Sign Up</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(778, "\r\n                        ");
        __builder.OpenElement(779, "li");
        __builder.AddAttribute(780, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(781);
        __builder.AddComponentParameter(782, "href", (object)"/blazor/templates/auth-2-reset-pass");
        __builder.AddComponentParameter(783, "class", (object)"side-nav-link");
    __builder.AddAttribute(784, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(785, "<span class=\"menu-text\" data-lang=\"auth-2-reset-pass\">Reset Password</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(786, "\r\n                        ");
        __builder.OpenElement(787, "li");
        __builder.AddAttribute(788, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(789);
        __builder.AddComponentParameter(790, "href", (object)"/blazor/templates/auth-2-new-pass");
        __builder.AddComponentParameter(791, "class", (object)"side-nav-link");
    __builder.AddAttribute(792, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(793, "<span class=\"menu-text\" data-lang=\"auth-2-new-pass\">New Password</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(794, "\r\n                        ");
        __builder.OpenElement(795, "li");
        __builder.AddAttribute(796, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(797);
        __builder.AddComponentParameter(798, "href", (object)"/blazor/templates/auth-2-two-factor");
        __builder.AddComponentParameter(799, "class", (object)"side-nav-link");
    __builder.AddAttribute(800, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(801, "<span class=\"menu-text\" data-lang=\"auth-2-two-factor\">Two Factor</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(802, "\r\n                        ");
        __builder.OpenElement(803, "li");
        __builder.AddAttribute(804, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(805);
        __builder.AddComponentParameter(806, "href", (object)"/blazor/templates/auth-2-lock-screen");
        __builder.AddComponentParameter(807, "class", (object)"side-nav-link");
    __builder.AddAttribute(808, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(809, "<span class=\"menu-text\" data-lang=\"auth-2-lock-screen\">Lock Screen</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(810, "\r\n                        ");
        __builder.OpenElement(811, "li");
        __builder.AddAttribute(812, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(813);
        __builder.AddComponentParameter(814, "href", (object)"/blazor/templates/auth-2-success-mail");
        __builder.AddComponentParameter(815, "class", (object)"side-nav-link");
    __builder.AddAttribute(816, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(817, "<span class=\"menu-text\" data-lang=\"auth-2-success-mail\">Success Mail</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(818, "\r\n                        ");
        __builder.OpenElement(819, "li");
        __builder.AddAttribute(820, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(821);
        __builder.AddComponentParameter(822, "href", (object)"/blazor/templates/auth-2-login-pin");
        __builder.AddComponentParameter(823, "class", (object)"side-nav-link");
    __builder.AddAttribute(824, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(825, "<span class=\"menu-text\" data-lang=\"auth-2-login-pin\">Login with PIN</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(826, "\r\n                        ");
        __builder.OpenElement(827, "li");
        __builder.AddAttribute(828, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(829);
        // Delete Account ends Version 2. As in Version 1, three closes follow.
        __builder.AddComponentParameter(830, "href", (object)"/blazor/templates/auth-2-delete-account");
        __builder.AddComponentParameter(831, "class", (object)"side-nav-link");
    __builder.AddAttribute(832, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(833, "<span class=\"menu-text\" data-lang=\"auth-2-delete-account\">Delete Account</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Version 2 ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(834, "\r\n            ");
        // Version 3 is the last sub-group of Authentication.
        __builder.OpenElement(835, "li");
        __builder.AddAttribute(836, "class", "side-nav-item");
        // The toggle targets #sidebarThreeAuth, paired with the div opened next.
        __builder.AddMarkupContent(837, "<a data-bs-toggle=\"collapse\" href=\"#sidebarThreeAuth\" aria-expanded=\"false\" aria-controls=\"sidebarThreeAuth\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"version-3\"> Version 3 </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(838, "div");
        __builder.AddAttribute(839, "class", "collapse");
        __builder.AddAttribute(840, "id", "sidebarThreeAuth");
        __builder.OpenElement(841, "ul");
        __builder.AddAttribute(842, "class", "sub-menu");
        __builder.OpenElement(843, "li");
        __builder.AddAttribute(844, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(845);
        // Version 3 routes and keys use the auth-3- prefix.
        __builder.AddComponentParameter(846, "href", (object)"/blazor/templates/auth-3-sign-in");
        __builder.AddComponentParameter(847, "class", (object)"side-nav-link");
    __builder.AddAttribute(848, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(849, "<span class=\"menu-text\" data-lang=\"auth-3-sign-in\">Sign In</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(850, "\r\n                        ");
        __builder.OpenElement(851, "li");
        __builder.AddAttribute(852, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(853);
        __builder.AddComponentParameter(854, "href", (object)"/blazor/templates/auth-3-sign-up");
        __builder.AddComponentParameter(855, "class", (object)"side-nav-link");
    __builder.AddAttribute(856, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(857, "<span class=\"menu-text\" data-lang=\"auth-3-sign-up\">Sign Up</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(858, "\r\n                        ");
        __builder.OpenElement(859, "li");
        __builder.AddAttribute(860, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(861);
        __builder.AddComponentParameter(862, "href", (object)"/blazor/templates/auth-3-reset-pass");
        __builder.AddComponentParameter(863, "class", (object)"side-nav-link");
    __builder.AddAttribute(864, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(865, "<span class=\"menu-text\" data-lang=\"auth-3-reset-pass\">Reset Password</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(866, "\r\n                        ");
        __builder.OpenElement(867, "li");
        __builder.AddAttribute(868, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(869);
        __builder.AddComponentParameter(870, "href", (object)"/blazor/templates/auth-3-new-pass");
        __builder.AddComponentParameter(871, "class", (object)"side-nav-link");
    __builder.AddAttribute(872, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(873, "<span class=\"menu-text\" data-lang=\"auth-3-new-pass\">New Password</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(874, "\r\n                        ");
        __builder.OpenElement(875, "li");
        __builder.AddAttribute(876, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(877);
        __builder.AddComponentParameter(878, "href", (object)"/blazor/templates/auth-3-two-factor");
        __builder.AddComponentParameter(879, "class", (object)"side-nav-link");
    __builder.AddAttribute(880, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(881, "<span class=\"menu-text\" data-lang=\"auth-3-two-factor\">Two Factor</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(882, "\r\n                        ");
        __builder.OpenElement(883, "li");
        __builder.AddAttribute(884, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(885);
        __builder.AddComponentParameter(886, "href", (object)"/blazor/templates/auth-3-lock-screen");
        __builder.AddComponentParameter(887, "class", (object)"side-nav-link");
    __builder.AddAttribute(888, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(889, "<span class=\"menu-text\" data-lang=\"auth-3-lock-screen\">Lock Screen</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(890, "\r\n                        ");
        __builder.OpenElement(891, "li");
        __builder.AddAttribute(892, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(893);
        __builder.AddComponentParameter(894, "href", (object)"/blazor/templates/auth-3-success-mail");
        __builder.AddComponentParameter(895, "class", (object)"side-nav-link");
    __builder.AddAttribute(896, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(897, "<span class=\"menu-text\" data-lang=\"auth-3-success-mail\">Success Mail</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(898, "\r\n                        ");
        __builder.OpenElement(899, "li");
        __builder.AddAttribute(900, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(901);
        __builder.AddComponentParameter(902, "href", (object)"/blazor/templates/auth-3-login-pin");
        __builder.AddComponentParameter(903, "class", (object)"side-nav-link");
    __builder.AddAttribute(904, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(905, "<span class=\"menu-text\" data-lang=\"auth-3-login-pin\">Login with PIN</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(906, "\r\n                        ");
        __builder.OpenElement(907, "li");
        __builder.AddAttribute(908, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(909);
        // Delete Account is the last Version 3 link and the last link of the whole Authentication
        // group.
        __builder.AddComponentParameter(910, "href", (object)"/blazor/templates/auth-3-delete-account");
        __builder.AddComponentParameter(911, "class", (object)"side-nav-link");
    __builder.AddAttribute(912, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(913, "<span class=\"menu-text\" data-lang=\"auth-3-delete-account\">Delete Account</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // Six closes: the first three end the Version 3 ul, div and li, and the last three end the
        // Authentication ul, div and li. Counting them against the opens is the only check that
        // Error Pages starts at the top level.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(914, "\r\n\r\n");
        // Error Pages holds six numbered error routes and a maintenance route in a flat list.
        __builder.OpenElement(915, "li");
        __builder.AddAttribute(916, "class", "side-nav-item");
        // The toggle targets #sidebarPagesError, and the div opened next carries that id.
        __builder.AddMarkupContent(917, "<a data-bs-toggle=\"collapse\" href=\"#sidebarPagesError\" aria-expanded=\"false\" aria-controls=\"sidebarPagesError\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-alert-hexagon\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"error-pages\"> Error Pages </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(918, "div");
        __builder.AddAttribute(919, "class", "collapse");
        __builder.AddAttribute(920, "id", "sidebarPagesError");
        __builder.OpenElement(921, "ul");
        __builder.AddAttribute(922, "class", "sub-menu");
        __builder.OpenElement(923, "li");
        __builder.AddAttribute(924, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(925);
        // Each error link's label is the bare status number, and its route and key add the error-
        // prefix.
        __builder.AddComponentParameter(926, "href", (object)"/blazor/templates/error-400");
        __builder.AddComponentParameter(927, "class", (object)"side-nav-link");
    __builder.AddAttribute(928, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(929, "<span class=\"menu-text\" data-lang=\"error-400\">400</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(930, "\r\n            ");
        __builder.OpenElement(931, "li");
        __builder.AddAttribute(932, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(933);
        __builder.AddComponentParameter(934, "href", (object)"/blazor/templates/error-401");
        __builder.AddComponentParameter(935, "class", (object)"side-nav-link");
    __builder.AddAttribute(936, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(937, "<span class=\"menu-text\" data-lang=\"error-401\">401</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(938, "\r\n            ");
        __builder.OpenElement(939, "li");
        __builder.AddAttribute(940, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(941);
        __builder.AddComponentParameter(942, "href", (object)"/blazor/templates/error-403");
        __builder.AddComponentParameter(943, "class", (object)"side-nav-link");
    __builder.AddAttribute(944, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(945, "<span class=\"menu-text\" data-lang=\"error-403\">403</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(946, "\r\n            ");
        __builder.OpenElement(947, "li");
        __builder.AddAttribute(948, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(949);
        // The 404 entry is a link to its own fixed route, error-404. This method does nothing to
        // show it when a page is missing.
        __builder.AddComponentParameter(950, "href", (object)"/blazor/templates/error-404");
        __builder.AddComponentParameter(951, "class", (object)"side-nav-link");
    __builder.AddAttribute(952, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(953, "<span class=\"menu-text\" data-lang=\"error-404\">404</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(954, "\r\n            ");
        __builder.OpenElement(955, "li");
        __builder.AddAttribute(956, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(957);
        __builder.AddComponentParameter(958, "href", (object)"/blazor/templates/error-408");
        __builder.AddComponentParameter(959, "class", (object)"side-nav-link");
    __builder.AddAttribute(960, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(961, "<span class=\"menu-text\" data-lang=\"error-408\">408</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(962, "\r\n            ");
        __builder.OpenElement(963, "li");
        __builder.AddAttribute(964, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(965);
        __builder.AddComponentParameter(966, "href", (object)"/blazor/templates/error-500");
        __builder.AddComponentParameter(967, "class", (object)"side-nav-link");
    __builder.AddAttribute(968, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(969, "<span class=\"menu-text\" data-lang=\"error-500\">500</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(970, "\r\n            ");
        __builder.OpenElement(971, "li");
        __builder.AddAttribute(972, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(973);
        // Maintenance has no error- prefix. It is the seventh and last entry.
        __builder.AddComponentParameter(974, "href", (object)"/blazor/templates/maintenance");
        __builder.AddComponentParameter(975, "class", (object)"side-nav-link");
    __builder.AddAttribute(976, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(977, "<span class=\"menu-text\" data-lang=\"maintenance\">Maintenance</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Error Pages ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(978, "\r\n\r\n");
        // The Layouts heading starts the section whose links mostly open in a new tab.
        __builder.AddMarkupContent(979, "<li class=\"side-nav-title mt-2\" data-lang=\"layouts-title\">Layouts</li>\r\n\r\n");
        // Layout Options holds five links. Each passes target _blank, so every entry here uses
        // nine sequence numbers instead of eight.
        __builder.OpenElement(980, "li");
        __builder.AddAttribute(981, "class", "side-nav-item");
        // The toggle targets #sidebarLayouts, the id of the div opened next.
        __builder.AddMarkupContent(982, "<a data-bs-toggle=\"collapse\" href=\"#sidebarLayouts\" aria-expanded=\"false\" aria-controls=\"sidebarLayouts\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-layout\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"layout-options\"> Layout Options </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(983, "div");
        __builder.AddAttribute(984, "class", "collapse");
        __builder.AddAttribute(985, "id", "sidebarLayouts");
        __builder.OpenElement(986, "ul");
        __builder.AddAttribute(987, "class", "sub-menu");
        __builder.OpenElement(988, "li");
        __builder.AddAttribute(989, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(990);
        // The route is the first of five layouts- pages.
        __builder.AddComponentParameter(991, "href", (object)"/blazor/templates/layouts-scrollable");
        // target _blank is added between href and class on every Layout Options link. The browser
        // opens each layout in a separate tab, so the sidebar in the current tab keeps its state.
        __builder.AddComponentParameter(992, "target", (object)"_blank");
        __builder.AddComponentParameter(993, "class", (object)"side-nav-link");
    __builder.AddAttribute(994, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(995, "<span class=\"menu-text\" data-lang=\"layouts-scrollable\">Scrollable</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(996, "\r\n            ");
        __builder.OpenElement(997, "li");
        __builder.AddAttribute(998, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(999);
        __builder.AddComponentParameter(1000, "href", (object)"/blazor/templates/layouts-compact");
        __builder.AddComponentParameter(1001, "target", (object)"_blank");
        __builder.AddComponentParameter(1002, "class", (object)"side-nav-link");
    __builder.AddAttribute(1003, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1004, "<span class=\"menu-text\" data-lang=\"layouts-compact\">Compact</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1005, "\r\n            ");
        __builder.OpenElement(1006, "li");
        __builder.AddAttribute(1007, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1008);
        __builder.AddComponentParameter(1009, "href", (object)"/blazor/templates/layouts-boxed");
        __builder.AddComponentParameter(1010, "target", (object)"_blank");
        __builder.AddComponentParameter(1011, "class", (object)"side-nav-link");
    __builder.AddAttribute(1012, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1013, "<span class=\"menu-text\" data-lang=\"layouts-boxed\">Boxed</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1014, "\r\n            ");
        __builder.OpenElement(1015, "li");
        __builder.AddAttribute(1016, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1017);
        __builder.AddComponentParameter(1018, "href", (object)"/blazor/templates/layouts-horizontal");
        __builder.AddComponentParameter(1019, "target", (object)"_blank");
        __builder.AddComponentParameter(1020, "class", (object)"side-nav-link");
    __builder.AddAttribute(1021, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1022, "<span class=\"menu-text\" data-lang=\"layouts-horizontal\">Horizontal</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1023, "\r\n            ");
        __builder.OpenElement(1024, "li");
        __builder.AddAttribute(1025, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1026);
        // Preloader is the fifth and last Layout Options link.
        __builder.AddComponentParameter(1027, "href", (object)"/blazor/templates/layouts-preloader");
        __builder.AddComponentParameter(1028, "target", (object)"_blank");
        __builder.AddComponentParameter(1029, "class", (object)"side-nav-link");
    __builder.AddAttribute(1030, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1031, "<span class=\"menu-text\" data-lang=\"layouts-preloader\">Preloader</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Layout Options ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1032, "\r\n\r\n");
        // Sidebars holds eleven links, each with target _blank, all under the sidebar- route
        // prefix.
        __builder.OpenElement(1033, "li");
        __builder.AddAttribute(1034, "class", "side-nav-item");
        // The toggle targets #sidebarSidebars, and the div opened next carries that id.
        __builder.AddMarkupContent(1035, "<a data-bs-toggle=\"collapse\" href=\"#sidebarSidebars\" aria-expanded=\"false\" aria-controls=\"sidebarSidebars\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-layout-sidebar\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"sidebars\"> Sidebars </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1036, "div");
        __builder.AddAttribute(1037, "class", "collapse");
        __builder.AddAttribute(1038, "id", "sidebarSidebars");
        __builder.OpenElement(1039, "ul");
        __builder.AddAttribute(1040, "class", "sub-menu");
        __builder.OpenElement(1041, "li");
        __builder.AddAttribute(1042, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1043);
        // The first sidebar variant route, with the new-tab target like the rest of this group.
        __builder.AddComponentParameter(1044, "href", (object)"/blazor/templates/sidebar-light");
        __builder.AddComponentParameter(1045, "target", (object)"_blank");
        __builder.AddComponentParameter(1046, "class", (object)"side-nav-link");
    __builder.AddAttribute(1047, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1048, "<span class=\"menu-text\" data-lang=\"sidebar-light\">Light Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1049, "\r\n            ");
        __builder.OpenElement(1050, "li");
        __builder.AddAttribute(1051, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1052);
        __builder.AddComponentParameter(1053, "href", (object)"/blazor/templates/sidebar-gradient");
        __builder.AddComponentParameter(1054, "target", (object)"_blank");
        __builder.AddComponentParameter(1055, "class", (object)"side-nav-link");
    __builder.AddAttribute(1056, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1057, "<span class=\"menu-text\" data-lang=\"sidebar-gradient\">Gradient Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1058, "\r\n            ");
        __builder.OpenElement(1059, "li");
        __builder.AddAttribute(1060, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1061);
        __builder.AddComponentParameter(1062, "href", (object)"/blazor/templates/sidebar-gray");
        __builder.AddComponentParameter(1063, "target", (object)"_blank");
        __builder.AddComponentParameter(1064, "class", (object)"side-nav-link");
    __builder.AddAttribute(1065, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1066, "<span class=\"menu-text\" data-lang=\"sidebar-gray\">Gray Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1067, "\r\n            ");
        __builder.OpenElement(1068, "li");
        __builder.AddAttribute(1069, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1070);
        __builder.AddComponentParameter(1071, "href", (object)"/blazor/templates/sidebar-image");
        __builder.AddComponentParameter(1072, "target", (object)"_blank");
        __builder.AddComponentParameter(1073, "class", (object)"side-nav-link");
    __builder.AddAttribute(1074, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1075, "<span class=\"menu-text\" data-lang=\"sidebar-image\">Image Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1076, "\r\n            ");
        __builder.OpenElement(1077, "li");
        __builder.AddAttribute(1078, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1079);
        __builder.AddComponentParameter(1080, "href", (object)"/blazor/templates/sidebar-compact");
        __builder.AddComponentParameter(1081, "target", (object)"_blank");
        __builder.AddComponentParameter(1082, "class", (object)"side-nav-link");
    __builder.AddAttribute(1083, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1084, "<span class=\"menu-text\" data-lang=\"sidebar-compact\">Compact Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1085, "\r\n            ");
        __builder.OpenElement(1086, "li");
        __builder.AddAttribute(1087, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1088);
        // The icon view route is the sixth of eleven sidebar variants.
        __builder.AddComponentParameter(1089, "href", (object)"/blazor/templates/sidebar-icon-view");
        __builder.AddComponentParameter(1090, "target", (object)"_blank");
        __builder.AddComponentParameter(1091, "class", (object)"side-nav-link");
    __builder.AddAttribute(1092, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1093, "<span class=\"menu-text\" data-lang=\"sidebar-icon-view\">Icon View Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1094, "\r\n            ");
        __builder.OpenElement(1095, "li");
        __builder.AddAttribute(1096, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1097);
        __builder.AddComponentParameter(1098, "href", (object)"/blazor/templates/sidebar-on-hover");
        __builder.AddComponentParameter(1099, "target", (object)"_blank");
        __builder.AddComponentParameter(1100, "class", (object)"side-nav-link");
    __builder.AddAttribute(1101, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1102, "<span class=\"menu-text\" data-lang=\"sidebar-on-hover\">On Hover Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1103, "\r\n            ");
        __builder.OpenElement(1104, "li");
        __builder.AddAttribute(1105, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1106);
        // On Hover Active uses the route sidebar-on-hover-active. Since the extra words are part
        // of the same path segment, prefix matching does not make the On Hover link active on this
        // page.
        __builder.AddComponentParameter(1107, "href", (object)"/blazor/templates/sidebar-on-hover-active");
        __builder.AddComponentParameter(1108, "target", (object)"_blank");
        __builder.AddComponentParameter(1109, "class", (object)"side-nav-link");
    __builder.AddAttribute(1110, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1111, "<span class=\"menu-text\" data-lang=\"sidebar-on-hover-active\">On Hover Active</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1112, "\r\n            ");
        __builder.OpenElement(1113, "li");
        __builder.AddAttribute(1114, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1115);
        __builder.AddComponentParameter(1116, "href", (object)"/blazor/templates/sidebar-offcanvas");
        __builder.AddComponentParameter(1117, "target", (object)"_blank");
        __builder.AddComponentParameter(1118, "class", (object)"side-nav-link");
    __builder.AddAttribute(1119, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1120, "<span class=\"menu-text\" data-lang=\"sidebar-offcanvas\">Offcanvas Menu</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1121, "\r\n            ");
        __builder.OpenElement(1122, "li");
        __builder.AddAttribute(1123, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1124);
        __builder.AddComponentParameter(1125, "href", (object)"/blazor/templates/sidebar-no-icons");
        __builder.AddComponentParameter(1126, "target", (object)"_blank");
        __builder.AddComponentParameter(1127, "class", (object)"side-nav-link");
    __builder.AddAttribute(1128, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1129, "<span class=\"menu-text\" data-lang=\"sidebar-no-icons\">No Icons with Lines</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1130, "\r\n            ");
        __builder.OpenElement(1131, "li");
        __builder.AddAttribute(1132, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1133);
        // Sidebar with Lines is the last of the eleven, so the closes follow.
        __builder.AddComponentParameter(1134, "href", (object)"/blazor/templates/sidebar-with-lines");
        __builder.AddComponentParameter(1135, "target", (object)"_blank");
        __builder.AddComponentParameter(1136, "class", (object)"side-nav-link");
    __builder.AddAttribute(1137, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1138, "<span class=\"menu-text\" data-lang=\"sidebar-with-lines\">Sidebar with Lines</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Sidebars ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1139, "\r\n\r\n");
        // Topbar holds five links. The first three pass target _blank, and the last two have no
        // target.
        __builder.OpenElement(1140, "li");
        __builder.AddAttribute(1141, "class", "side-nav-item");
        // The toggle targets #sidebarTopbars. The icon class on the anchor differs from the
        // Sidebars group's icon.
        __builder.AddMarkupContent(1142, "<a data-bs-toggle=\"collapse\" href=\"#sidebarTopbars\" aria-expanded=\"false\" aria-controls=\"sidebarTopbars\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-layout-bottombar\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"topbar\"> Topbar </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1143, "div");
        __builder.AddAttribute(1144, "class", "collapse");
        __builder.AddAttribute(1145, "id", "sidebarTopbars");
        __builder.OpenElement(1146, "ul");
        __builder.AddAttribute(1147, "class", "sub-menu");
        __builder.OpenElement(1148, "li");
        __builder.AddAttribute(1149, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1150);
        // The dark topbar route opens in a new tab like the Layout Options links.
        __builder.AddComponentParameter(1151, "href", (object)"/blazor/templates/topbar-dark");
        __builder.AddComponentParameter(1152, "target", (object)"_blank");
        __builder.AddComponentParameter(1153, "class", (object)"side-nav-link");
    __builder.AddAttribute(1154, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1155, "<span class=\"menu-text\" data-lang=\"topbar-dark\">Dark Topbar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1156, "\r\n            ");
        __builder.OpenElement(1157, "li");
        __builder.AddAttribute(1158, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1159);
        __builder.AddComponentParameter(1160, "href", (object)"/blazor/templates/topbar-gray");
        __builder.AddComponentParameter(1161, "target", (object)"_blank");
        __builder.AddComponentParameter(1162, "class", (object)"side-nav-link");
    __builder.AddAttribute(1163, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1164, "<span class=\"menu-text\" data-lang=\"topbar-gray\">Gray Topbar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1165, "\r\n            ");
        __builder.OpenElement(1166, "li");
        __builder.AddAttribute(1167, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1168);
        // Gradient Topbar is the last Topbar link with a new-tab target.
        __builder.AddComponentParameter(1169, "href", (object)"/blazor/templates/topbar-gradient");
        __builder.AddComponentParameter(1170, "target", (object)"_blank");
        __builder.AddComponentParameter(1171, "class", (object)"side-nav-link");
    __builder.AddAttribute(1172, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1173, "<span class=\"menu-text\" data-lang=\"topbar-gradient\">Gradient Topbar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1174, "\r\n            ");
        __builder.OpenElement(1175, "li");
        __builder.AddAttribute(1176, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1177);
        // This entry has no target parameter, so it uses eight sequence numbers and the browser
        // opens it in the current tab.
        __builder.AddComponentParameter(1178, "href", (object)"/blazor/templates/topbar-sub-items");
        __builder.AddComponentParameter(1179, "class", (object)"side-nav-link");
    __builder.AddAttribute(1180, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1181, "<span class=\"menu-text\" data-lang=\"topbar-sub-items\">Topbar with Sub Items</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1182, "\r\n            ");
        __builder.OpenElement(1183, "li");
        __builder.AddAttribute(1184, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1185);
        // Topbar with Tools also has no target and is the last link of the group.
        __builder.AddComponentParameter(1186, "href", (object)"/blazor/templates/topbar-tools");
        __builder.AddComponentParameter(1187, "class", (object)"side-nav-link");
    __builder.AddAttribute(1188, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1189, "<span class=\"menu-text\" data-lang=\"topbar-tools\">Topbar with Tools</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Topbar ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1190, "\r\n\r\n");
        // The Components heading starts the final large section before the menu-levels demo.
        __builder.AddMarkupContent(1191, "<li class=\"side-nav-title mt-2\" data-lang=\"components-title\">Components</li>\r\n\r\n");
        // Base UI holds twenty-seven flat links, all with the ui- route prefix, from Accordions to
        // Utilities.
        __builder.OpenElement(1192, "li");
        __builder.AddAttribute(1193, "class", "side-nav-item");
        // The toggle targets #sidebarBaseUI, and the div opened next carries that id.
        __builder.AddMarkupContent(1194, "<a data-bs-toggle=\"collapse\" href=\"#sidebarBaseUI\" aria-expanded=\"false\" aria-controls=\"sidebarBaseUI\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-palette\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"base-ui\"> Base UI </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1195, "div");
        __builder.AddAttribute(1196, "class", "collapse");
        __builder.AddAttribute(1197, "id", "sidebarBaseUI");
        __builder.OpenElement(1198, "ul");
        __builder.AddAttribute(1199, "class", "sub-menu");
        __builder.OpenElement(1200, "li");
        __builder.AddAttribute(1201, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1202);
        // The ui- routes each use one path segment, so no Base UI link is active on another one's
        // page through prefix matching.
        __builder.AddComponentParameter(1203, "href", (object)"/blazor/templates/ui-accordions");
        __builder.AddComponentParameter(1204, "class", (object)"side-nav-link");
    __builder.AddAttribute(1205, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1206, "<span class=\"menu-text\" data-lang=\"ui-accordions\">Accordions</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1207, "\r\n            ");
        __builder.OpenElement(1208, "li");
        __builder.AddAttribute(1209, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1210);
        __builder.AddComponentParameter(1211, "href", (object)"/blazor/templates/ui-alerts");
        __builder.AddComponentParameter(1212, "class", (object)"side-nav-link");
    __builder.AddAttribute(1213, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1214, "<span class=\"menu-text\" data-lang=\"ui-alerts\">Alerts</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1215, "\r\n            ");
        __builder.OpenElement(1216, "li");
        __builder.AddAttribute(1217, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1218);
        __builder.AddComponentParameter(1219, "href", (object)"/blazor/templates/ui-images");
        __builder.AddComponentParameter(1220, "class", (object)"side-nav-link");
    __builder.AddAttribute(1221, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1222, "<span class=\"menu-text\" data-lang=\"ui-images\">Images</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1223, "\r\n            ");
        __builder.OpenElement(1224, "li");
        __builder.AddAttribute(1225, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1226);
        // Badges is the fourth Base UI link.
        __builder.AddComponentParameter(1227, "href", (object)"/blazor/templates/ui-badges");
        __builder.AddComponentParameter(1228, "class", (object)"side-nav-link");
    __builder.AddAttribute(1229, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1230, "<span class=\"menu-text\" data-lang=\"ui-badges\">Badges</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1231, "\r\n            ");
        __builder.OpenElement(1232, "li");
        __builder.AddAttribute(1233, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1234);
        __builder.AddComponentParameter(1235, "href", (object)"/blazor/templates/ui-breadcrumb");
        __builder.AddComponentParameter(1236, "class", (object)"side-nav-link");
    __builder.AddAttribute(1237, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1238, "<span class=\"menu-text\" data-lang=\"ui-breadcrumb\">Breadcrumb</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1239, "\r\n            ");
        __builder.OpenElement(1240, "li");
        __builder.AddAttribute(1241, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1242);
        __builder.AddComponentParameter(1243, "href", (object)"/blazor/templates/ui-buttons");
        __builder.AddComponentParameter(1244, "class", (object)"side-nav-link");
    __builder.AddAttribute(1245, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1246, "<span class=\"menu-text\" data-lang=\"ui-buttons\">Buttons</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1247, "\r\n            ");
        __builder.OpenElement(1248, "li");
        __builder.AddAttribute(1249, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1250);
        __builder.AddComponentParameter(1251, "href", (object)"/blazor/templates/ui-cards");
        __builder.AddComponentParameter(1252, "class", (object)"side-nav-link");
    __builder.AddAttribute(1253, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1254, "<span class=\"menu-text\" data-lang=\"ui-cards\">Cards</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1255, "\r\n            ");
        __builder.OpenElement(1256, "li");
        __builder.AddAttribute(1257, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1258);
        __builder.AddComponentParameter(1259, "href", (object)"/blazor/templates/ui-carousel");
        __builder.AddComponentParameter(1260, "class", (object)"side-nav-link");
    __builder.AddAttribute(1261, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1262, "<span class=\"menu-text\" data-lang=\"ui-carousel\">Carousel</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1263, "\r\n            ");
        __builder.OpenElement(1264, "li");
        __builder.AddAttribute(1265, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1266);
        // The ui-collapse link goes to a page route. It is not itself a collapse toggle, because
        // it has no data-bs-toggle attribute.
        __builder.AddComponentParameter(1267, "href", (object)"/blazor/templates/ui-collapse");
        __builder.AddComponentParameter(1268, "class", (object)"side-nav-link");
    __builder.AddAttribute(1269, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1270, "<span class=\"menu-text\" data-lang=\"ui-collapse\">Collapse</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1271, "\r\n            ");
        __builder.OpenElement(1272, "li");
        __builder.AddAttribute(1273, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1274);
        __builder.AddComponentParameter(1275, "href", (object)"/blazor/templates/ui-colors");
        __builder.AddComponentParameter(1276, "class", (object)"side-nav-link");
    __builder.AddAttribute(1277, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1278, "<span class=\"menu-text\" data-lang=\"ui-colors\">Colors</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1279, "\r\n            ");
        __builder.OpenElement(1280, "li");
        __builder.AddAttribute(1281, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1282);
        __builder.AddComponentParameter(1283, "href", (object)"/blazor/templates/ui-dropdowns");
        __builder.AddComponentParameter(1284, "class", (object)"side-nav-link");
    __builder.AddAttribute(1285, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1286, "<span class=\"menu-text\" data-lang=\"ui-dropdowns\">Dropdowns</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1287, "\r\n            ");
        __builder.OpenElement(1288, "li");
        __builder.AddAttribute(1289, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1290);
        __builder.AddComponentParameter(1291, "href", (object)"/blazor/templates/ui-videos");
        __builder.AddComponentParameter(1292, "class", (object)"side-nav-link");
    __builder.AddAttribute(1293, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1294, "<span class=\"menu-text\" data-lang=\"ui-videos\">Videos</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1295, "\r\n            ");
        __builder.OpenElement(1296, "li");
        __builder.AddAttribute(1297, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1298);
        // Grid Options points at ui-grid. The label and the route name differ.
        __builder.AddComponentParameter(1299, "href", (object)"/blazor/templates/ui-grid");
        __builder.AddComponentParameter(1300, "class", (object)"side-nav-link");
    __builder.AddAttribute(1301, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1302, "<span class=\"menu-text\" data-lang=\"ui-grid\">Grid Options</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1303, "\r\n            ");
        __builder.OpenElement(1304, "li");
        __builder.AddAttribute(1305, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1306);
        __builder.AddComponentParameter(1307, "href", (object)"/blazor/templates/ui-links");
        __builder.AddComponentParameter(1308, "class", (object)"side-nav-link");
    __builder.AddAttribute(1309, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1310, "<span class=\"menu-text\" data-lang=\"ui-links\">Links</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1311, "\r\n            ");
        __builder.OpenElement(1312, "li");
        __builder.AddAttribute(1313, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1314);
        __builder.AddComponentParameter(1315, "href", (object)"/blazor/templates/ui-list-group");
        __builder.AddComponentParameter(1316, "class", (object)"side-nav-link");
    __builder.AddAttribute(1317, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1318, "<span class=\"menu-text\" data-lang=\"ui-list-group\">List Group</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1319, "\r\n            ");
        __builder.OpenElement(1320, "li");
        __builder.AddAttribute(1321, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1322);
        __builder.AddComponentParameter(1323, "href", (object)"/blazor/templates/ui-modals");
        __builder.AddComponentParameter(1324, "class", (object)"side-nav-link");
    __builder.AddAttribute(1325, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1326, "<span class=\"menu-text\" data-lang=\"ui-modals\">Modals</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1327, "\r\n            ");
        __builder.OpenElement(1328, "li");
        __builder.AddAttribute(1329, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1330);
        __builder.AddComponentParameter(1331, "href", (object)"/blazor/templates/ui-notifications");
        __builder.AddComponentParameter(1332, "class", (object)"side-nav-link");
    __builder.AddAttribute(1333, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1334, "<span class=\"menu-text\" data-lang=\"ui-notifications\">Notifications</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1335, "\r\n            ");
        __builder.OpenElement(1336, "li");
        __builder.AddAttribute(1337, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1338);
        // The Base UI offcanvas route is separate from the sidebar-offcanvas route in the Sidebars
        // group.
        __builder.AddComponentParameter(1339, "href", (object)"/blazor/templates/ui-offcanvas");
        __builder.AddComponentParameter(1340, "class", (object)"side-nav-link");
    __builder.AddAttribute(1341, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1342, "<span class=\"menu-text\" data-lang=\"ui-offcanvas\">Offcanvas</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1343, "\r\n            ");
        __builder.OpenElement(1344, "li");
        __builder.AddAttribute(1345, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1346);
        __builder.AddComponentParameter(1347, "href", (object)"/blazor/templates/ui-placeholders");
        __builder.AddComponentParameter(1348, "class", (object)"side-nav-link");
    __builder.AddAttribute(1349, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1350, "<span class=\"menu-text\" data-lang=\"ui-placeholders\">Placeholders</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1351, "\r\n            ");
        __builder.OpenElement(1352, "li");
        __builder.AddAttribute(1353, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1354);
        __builder.AddComponentParameter(1355, "href", (object)"/blazor/templates/ui-pagination");
        __builder.AddComponentParameter(1356, "class", (object)"side-nav-link");
    __builder.AddAttribute(1357, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1358, "<span class=\"menu-text\" data-lang=\"ui-pagination\">Pagination</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1359, "\r\n            ");
        __builder.OpenElement(1360, "li");
        __builder.AddAttribute(1361, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1362);
        __builder.AddComponentParameter(1363, "href", (object)"/blazor/templates/ui-popovers");
        __builder.AddComponentParameter(1364, "class", (object)"side-nav-link");
    __builder.AddAttribute(1365, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1366, "<span class=\"menu-text\" data-lang=\"ui-popovers\">Popovers</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1367, "\r\n            ");
        __builder.OpenElement(1368, "li");
        __builder.AddAttribute(1369, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1370);
        __builder.AddComponentParameter(1371, "href", (object)"/blazor/templates/ui-progress");
        __builder.AddComponentParameter(1372, "class", (object)"side-nav-link");
    __builder.AddAttribute(1373, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1374, "<span class=\"menu-text\" data-lang=\"ui-progress\">Progress</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1375, "\r\n            ");
        __builder.OpenElement(1376, "li");
        __builder.AddAttribute(1377, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1378);
        __builder.AddComponentParameter(1379, "href", (object)"/blazor/templates/ui-spinners");
        __builder.AddComponentParameter(1380, "class", (object)"side-nav-link");
    __builder.AddAttribute(1381, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1382, "<span class=\"menu-text\" data-lang=\"ui-spinners\">Spinners</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1383, "\r\n            ");
        __builder.OpenElement(1384, "li");
        __builder.AddAttribute(1385, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1386);
        // Tabs is the twenty-fourth Base UI link.
        __builder.AddComponentParameter(1387, "href", (object)"/blazor/templates/ui-tabs");
        __builder.AddComponentParameter(1388, "class", (object)"side-nav-link");
    __builder.AddAttribute(1389, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1390, "<span class=\"menu-text\" data-lang=\"ui-tabs\">Tabs</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1391, "\r\n            ");
        __builder.OpenElement(1392, "li");
        __builder.AddAttribute(1393, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1394);
        __builder.AddComponentParameter(1395, "href", (object)"/blazor/templates/ui-tooltips");
        __builder.AddComponentParameter(1396, "class", (object)"side-nav-link");
    __builder.AddAttribute(1397, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1398, "<span class=\"menu-text\" data-lang=\"ui-tooltips\">Tooltips</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1399, "\r\n            ");
        __builder.OpenElement(1400, "li");
        __builder.AddAttribute(1401, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1402);
        __builder.AddComponentParameter(1403, "href", (object)"/blazor/templates/ui-typography");
        __builder.AddComponentParameter(1404, "class", (object)"side-nav-link");
    __builder.AddAttribute(1405, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1406, "<span class=\"menu-text\" data-lang=\"ui-typography\">Typography</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1407, "\r\n            ");
        __builder.OpenElement(1408, "li");
        __builder.AddAttribute(1409, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1410);
        // Utilities is the twenty-seventh and last Base UI link, so three closes follow.
        __builder.AddComponentParameter(1411, "href", (object)"/blazor/templates/ui-utilities");
        __builder.AddComponentParameter(1412, "class", (object)"side-nav-link");
    __builder.AddAttribute(1413, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1414, "<span class=\"menu-text\" data-lang=\"ui-utilities\">Utilities</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Base UI ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1415, "\r\n\r\n");

        // Widgets is a top-level link with an icon, built like File Manager.
        __builder.OpenElement(1416, "li");
        __builder.AddAttribute(1417, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1418);
        __builder.AddComponentParameter(1419, "href", (object)"/blazor/templates/widgets");
        __builder.AddComponentParameter(1420, "class", (object)"side-nav-link");
    __builder.AddAttribute(1421, "ChildContent", (RenderFragment)((__builder2) => {
        // Icon and label are separate frames, 1422 and 1423, inside the ChildContent fragment.
        __builder2.AddMarkupContent(1422, "<span class=\"menu-icon\"><i class=\"ti ti-category\"></i></span>\r\n        ");
        __builder2.AddMarkupContent(1423, "<span class=\"menu-text\" data-lang=\"widgets\"> Widgets </span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1424, "\r\n\r\n");

        // Metrics is the second single top-level link in the Components section.
        __builder.OpenElement(1425, "li");
        __builder.AddAttribute(1426, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1427);
        __builder.AddComponentParameter(1428, "href", (object)"/blazor/templates/metrics");
        __builder.AddComponentParameter(1429, "class", (object)"side-nav-link");
    __builder.AddAttribute(1430, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1431, "<span class=\"menu-icon\"><i class=\"ti ti-chart-histogram\"></i></span>\r\n        ");
        __builder2.AddMarkupContent(1432, "<span class=\"menu-text\" data-lang=\"metrics\"> Metrics </span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1433, "\r\n\r\n");
        // The Graphs entry is the largest nested group. Its list holds the Apex Charts sub-group
        // with twenty links, the Echarts sub-group with eleven, and one direct Apex Tree link.
        __builder.OpenElement(1434, "li");
        __builder.AddAttribute(1435, "class", "side-nav-item");
        // The toggle targets #sidebarCharts. The id uses a different word than the visible Graphs
        // label, so a search for the label does not find the id.
        __builder.AddMarkupContent(1436, "<a data-bs-toggle=\"collapse\" href=\"#sidebarCharts\" aria-expanded=\"false\" aria-controls=\"sidebarCharts\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-chart-donut\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"graphs\"> Graphs </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1437, "div");
        __builder.AddAttribute(1438, "class", "collapse");
        __builder.AddAttribute(1439, "id", "sidebarCharts");
        __builder.OpenElement(1440, "ul");
        __builder.AddAttribute(1441, "class", "sub-menu");
        // The Apex Charts sub-group li opens here and is closed by the third close after the Slope
        // link.
        __builder.OpenElement(1442, "li");
        __builder.AddAttribute(1443, "class", "side-nav-item");
        // The nested toggle targets #sidebarApexCharts, paired with the div opened next.
        __builder.AddMarkupContent(1444, "<a data-bs-toggle=\"collapse\" href=\"#sidebarApexCharts\" aria-expanded=\"false\" aria-controls=\"sidebarApexCharts\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"apex-charts\"> Apex Charts </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(1445, "div");
        __builder.AddAttribute(1446, "class", "collapse");
        __builder.AddAttribute(1447, "id", "sidebarApexCharts");
        __builder.OpenElement(1448, "ul");
        __builder.AddAttribute(1449, "class", "sub-menu");
        __builder.OpenElement(1450, "li");
        __builder.AddAttribute(1451, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1452);
        // Apex chart routes all use the charts-apex- prefix, and their data-lang keys copy the
        // route name.
        __builder.AddComponentParameter(1453, "href", (object)"/blazor/templates/charts-apex-area");
        __builder.AddComponentParameter(1454, "class", (object)"side-nav-link");
    __builder.AddAttribute(1455, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1456, "<span class=\"menu-text\" data-lang=\"charts-apex-area\">Area</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1457, "\r\n                        ");
        __builder.OpenElement(1458, "li");
        __builder.AddAttribute(1459, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1460);
        __builder.AddComponentParameter(1461, "href", (object)"/blazor/templates/charts-apex-bar");
        __builder.AddComponentParameter(1462, "class", (object)"side-nav-link");
    __builder.AddAttribute(1463, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1464, "<span class=\"menu-text\" data-lang=\"charts-apex-bar\">Bar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1465, "\r\n                        ");
        __builder.OpenElement(1466, "li");
        __builder.AddAttribute(1467, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1468);
        __builder.AddComponentParameter(1469, "href", (object)"/blazor/templates/charts-apex-bubble");
        __builder.AddComponentParameter(1470, "class", (object)"side-nav-link");
    __builder.AddAttribute(1471, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1472, "<span class=\"menu-text\" data-lang=\"charts-apex-bubble\">Bubble</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1473, "\r\n                        ");
        __builder.OpenElement(1474, "li");
        __builder.AddAttribute(1475, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1476);
        __builder.AddComponentParameter(1477, "href", (object)"/blazor/templates/charts-apex-candlestick");
        __builder.AddComponentParameter(1478, "class", (object)"side-nav-link");
    __builder.AddAttribute(1479, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1480, "<span class=\"menu-text\" data-lang=\"charts-apex-candlestick\">Candlestick</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1481, "\r\n                        ");
        __builder.OpenElement(1482, "li");
        __builder.AddAttribute(1483, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1484);
        __builder.AddComponentParameter(1485, "href", (object)"/blazor/templates/charts-apex-column");
        __builder.AddComponentParameter(1486, "class", (object)"side-nav-link");
    __builder.AddAttribute(1487, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1488, "<span class=\"menu-text\" data-lang=\"charts-apex-column\">Column</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1489, "\r\n                        ");
        __builder.OpenElement(1490, "li");
        __builder.AddAttribute(1491, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1492);
        __builder.AddComponentParameter(1493, "href", (object)"/blazor/templates/charts-apex-heatmap");
        __builder.AddComponentParameter(1494, "class", (object)"side-nav-link");
    __builder.AddAttribute(1495, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1496, "<span class=\"menu-text\" data-lang=\"charts-apex-heatmap\">Heatmap</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1497, "\r\n                        ");
        __builder.OpenElement(1498, "li");
        __builder.AddAttribute(1499, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1500);
        // Line is the seventh Apex chart link. The Echarts group below has a Line link of its own
        // under a different route.
        __builder.AddComponentParameter(1501, "href", (object)"/blazor/templates/charts-apex-line");
        __builder.AddComponentParameter(1502, "class", (object)"side-nav-link");
    __builder.AddAttribute(1503, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1504, "<span class=\"menu-text\" data-lang=\"charts-apex-line\">Line</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1505, "\r\n                        ");
        __builder.OpenElement(1506, "li");
        __builder.AddAttribute(1507, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1508);
        __builder.AddComponentParameter(1509, "href", (object)"/blazor/templates/charts-apex-mixed");
        __builder.AddComponentParameter(1510, "class", (object)"side-nav-link");
    __builder.AddAttribute(1511, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1512, "<span class=\"menu-text\" data-lang=\"charts-apex-mixed\">Mixed</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1513, "\r\n                        ");
        __builder.OpenElement(1514, "li");
        __builder.AddAttribute(1515, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1516);
        __builder.AddComponentParameter(1517, "href", (object)"/blazor/templates/charts-apex-timeline");
        __builder.AddComponentParameter(1518, "class", (object)"side-nav-link");
    __builder.AddAttribute(1519, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1520, "<span class=\"menu-text\" data-lang=\"charts-apex-timeline\">Timeline</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1521, "\r\n                        ");
        __builder.OpenElement(1522, "li");
        __builder.AddAttribute(1523, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1524);
        __builder.AddComponentParameter(1525, "href", (object)"/blazor/templates/charts-apex-boxplot");
        __builder.AddComponentParameter(1526, "class", (object)"side-nav-link");
    __builder.AddAttribute(1527, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1528, "<span class=\"menu-text\" data-lang=\"charts-apex-boxplot\">Boxplot</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1529, "\r\n                        ");
        __builder.OpenElement(1530, "li");
        __builder.AddAttribute(1531, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1532);
        __builder.AddComponentParameter(1533, "href", (object)"/blazor/templates/charts-apex-treemap");
        __builder.AddComponentParameter(1534, "class", (object)"side-nav-link");
    __builder.AddAttribute(1535, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1536, "<span class=\"menu-text\" data-lang=\"charts-apex-treemap\">Treemap</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1537, "\r\n                        ");
        __builder.OpenElement(1538, "li");
        __builder.AddAttribute(1539, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1540);
        // Pie is the twelfth Apex chart link.
        __builder.AddComponentParameter(1541, "href", (object)"/blazor/templates/charts-apex-pie");
        __builder.AddComponentParameter(1542, "class", (object)"side-nav-link");
    __builder.AddAttribute(1543, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1544, "<span class=\"menu-text\" data-lang=\"charts-apex-pie\">Pie</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1545, "\r\n                        ");
        __builder.OpenElement(1546, "li");
        __builder.AddAttribute(1547, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1548);
        __builder.AddComponentParameter(1549, "href", (object)"/blazor/templates/charts-apex-radar");
        __builder.AddComponentParameter(1550, "class", (object)"side-nav-link");
    __builder.AddAttribute(1551, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1552, "<span class=\"menu-text\" data-lang=\"charts-apex-radar\">Radar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1553, "\r\n                        ");
        __builder.OpenElement(1554, "li");
        __builder.AddAttribute(1555, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1556);
        __builder.AddComponentParameter(1557, "href", (object)"/blazor/templates/charts-apex-radialbar");
        __builder.AddComponentParameter(1558, "class", (object)"side-nav-link");
    __builder.AddAttribute(1559, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1560, "<span class=\"menu-text\" data-lang=\"charts-apex-radialbar\">RadialBar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1561, "\r\n                        ");
        __builder.OpenElement(1562, "li");
        __builder.AddAttribute(1563, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1564);
        __builder.AddComponentParameter(1565, "href", (object)"/blazor/templates/charts-apex-scatter");
        __builder.AddComponentParameter(1566, "class", (object)"side-nav-link");
    __builder.AddAttribute(1567, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1568, "<span class=\"menu-text\" data-lang=\"charts-apex-scatter\">Scatter</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1569, "\r\n                        ");
        __builder.OpenElement(1570, "li");
        __builder.AddAttribute(1571, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1572);
        __builder.AddComponentParameter(1573, "href", (object)"/blazor/templates/charts-apex-polar-area");
        __builder.AddComponentParameter(1574, "class", (object)"side-nav-link");
    __builder.AddAttribute(1575, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1576, "<span class=\"menu-text\" data-lang=\"charts-apex-polar-area\">Polar Area</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1577, "\r\n                        ");
        __builder.OpenElement(1578, "li");
        __builder.AddAttribute(1579, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1580);
        // Sparklines is the seventeenth Apex chart link.
        __builder.AddComponentParameter(1581, "href", (object)"/blazor/templates/charts-apex-sparklines");
        __builder.AddComponentParameter(1582, "class", (object)"side-nav-link");
    __builder.AddAttribute(1583, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1584, "<span class=\"menu-text\" data-lang=\"charts-apex-sparklines\">Sparklines</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1585, "\r\n                        ");
        __builder.OpenElement(1586, "li");
        __builder.AddAttribute(1587, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1588);
        __builder.AddComponentParameter(1589, "href", (object)"/blazor/templates/charts-apex-range");
        __builder.AddComponentParameter(1590, "class", (object)"side-nav-link");
    __builder.AddAttribute(1591, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1592, "<span class=\"menu-text\" data-lang=\"charts-apex-range\">Range</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1593, "\r\n                        ");
        __builder.OpenElement(1594, "li");
        __builder.AddAttribute(1595, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1596);
        __builder.AddComponentParameter(1597, "href", (object)"/blazor/templates/charts-apex-funnel");
        __builder.AddComponentParameter(1598, "class", (object)"side-nav-link");
    __builder.AddAttribute(1599, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1600, "<span class=\"menu-text\" data-lang=\"charts-apex-funnel\">Funnel</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1601, "\r\n                        ");
        __builder.OpenElement(1602, "li");
        __builder.AddAttribute(1603, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1604);
        // Slope is the twentieth and last Apex chart link, so the sub-group closes next.
        __builder.AddComponentParameter(1605, "href", (object)"/blazor/templates/charts-apex-slope");
        __builder.AddComponentParameter(1606, "class", (object)"side-nav-link");
    __builder.AddAttribute(1607, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1608, "<span class=\"menu-text\" data-lang=\"charts-apex-slope\">Slope</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Apex Charts ul, div and li. The Graphs list stays open for Echarts.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1609, "\r\n            ");
        // The Echarts sub-group opens as a sibling of Apex Charts inside Graphs.
        __builder.OpenElement(1610, "li");
        __builder.AddAttribute(1611, "class", "side-nav-item");
        // The toggle targets #sidebarEcharts, and the div opened next carries that id.
        __builder.AddMarkupContent(1612, "<a data-bs-toggle=\"collapse\" href=\"#sidebarEcharts\" aria-expanded=\"false\" aria-controls=\"sidebarEcharts\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"echarts\"> Echarts </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                ");
        __builder.OpenElement(1613, "div");
        __builder.AddAttribute(1614, "class", "collapse");
        __builder.AddAttribute(1615, "id", "sidebarEcharts");
        __builder.OpenElement(1616, "ul");
        __builder.AddAttribute(1617, "class", "sub-menu");
        __builder.OpenElement(1618, "li");
        __builder.AddAttribute(1619, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1620);
        // Echarts routes use the charts-echart- prefix, so they never collide with the Apex routes
        // that share the same chart names.
        __builder.AddComponentParameter(1621, "href", (object)"/blazor/templates/charts-echart-line");
        __builder.AddComponentParameter(1622, "class", (object)"side-nav-link");
    __builder.AddAttribute(1623, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1624, "<span class=\"menu-text\" data-lang=\"charts-echart-line\">Line</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1625, "\r\n                        ");
        __builder.OpenElement(1626, "li");
        __builder.AddAttribute(1627, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1628);
        __builder.AddComponentParameter(1629, "href", (object)"/blazor/templates/charts-echart-bar");
        __builder.AddComponentParameter(1630, "class", (object)"side-nav-link");
    __builder.AddAttribute(1631, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1632, "<span class=\"menu-text\" data-lang=\"charts-echart-bar\">Bar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1633, "\r\n                        ");
        __builder.OpenElement(1634, "li");
        __builder.AddAttribute(1635, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1636);
        __builder.AddComponentParameter(1637, "href", (object)"/blazor/templates/charts-echart-pie");
        __builder.AddComponentParameter(1638, "class", (object)"side-nav-link");
    __builder.AddAttribute(1639, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1640, "<span class=\"menu-text\" data-lang=\"charts-echart-pie\">Pie</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1641, "\r\n                        ");
        __builder.OpenElement(1642, "li");
        __builder.AddAttribute(1643, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1644);
        __builder.AddComponentParameter(1645, "href", (object)"/blazor/templates/charts-echart-scatter");
        __builder.AddComponentParameter(1646, "class", (object)"side-nav-link");
    __builder.AddAttribute(1647, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1648, "<span class=\"menu-text\" data-lang=\"charts-echart-scatter\">Scatter</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1649, "\r\n                        ");
        __builder.OpenElement(1650, "li");
        __builder.AddAttribute(1651, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1652);
        // GEO Map points at charts-echart-geo-map. The label's capitals do not appear in the
        // route.
        __builder.AddComponentParameter(1653, "href", (object)"/blazor/templates/charts-echart-geo-map");
        __builder.AddComponentParameter(1654, "class", (object)"side-nav-link");
    __builder.AddAttribute(1655, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1656, "<span class=\"menu-text\" data-lang=\"charts-echart-geo-map\">GEO Map</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1657, "\r\n                        ");
        __builder.OpenElement(1658, "li");
        __builder.AddAttribute(1659, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1660);
        __builder.AddComponentParameter(1661, "href", (object)"/blazor/templates/charts-echart-gauge");
        __builder.AddComponentParameter(1662, "class", (object)"side-nav-link");
    __builder.AddAttribute(1663, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1664, "<span class=\"menu-text\" data-lang=\"charts-echart-gauge\">Gauge</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1665, "\r\n                        ");
        __builder.OpenElement(1666, "li");
        __builder.AddAttribute(1667, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1668);
        __builder.AddComponentParameter(1669, "href", (object)"/blazor/templates/charts-echart-candlestick");
        __builder.AddComponentParameter(1670, "class", (object)"side-nav-link");
    __builder.AddAttribute(1671, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1672, "<span class=\"menu-text\" data-lang=\"charts-echart-candlestick\">Candlestick</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1673, "\r\n                        ");
        __builder.OpenElement(1674, "li");
        __builder.AddAttribute(1675, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1676);
        __builder.AddComponentParameter(1677, "href", (object)"/blazor/templates/charts-echart-area");
        __builder.AddComponentParameter(1678, "class", (object)"side-nav-link");
    __builder.AddAttribute(1679, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1680, "<span class=\"menu-text\" data-lang=\"charts-echart-area\">Area</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1681, "\r\n                        ");
        __builder.OpenElement(1682, "li");
        __builder.AddAttribute(1683, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1684);
        __builder.AddComponentParameter(1685, "href", (object)"/blazor/templates/charts-echart-radar");
        __builder.AddComponentParameter(1686, "class", (object)"side-nav-link");
    __builder.AddAttribute(1687, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1688, "<span class=\"menu-text\" data-lang=\"charts-echart-radar\">Radar</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1689, "\r\n                        ");
        __builder.OpenElement(1690, "li");
        __builder.AddAttribute(1691, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1692);
        __builder.AddComponentParameter(1693, "href", (object)"/blazor/templates/charts-echart-heatmap");
        __builder.AddComponentParameter(1694, "class", (object)"side-nav-link");
    __builder.AddAttribute(1695, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1696, "<span class=\"menu-text\" data-lang=\"charts-echart-heatmap\">Heatmap</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1697, "\r\n                        ");
        __builder.OpenElement(1698, "li");
        __builder.AddAttribute(1699, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1700);
        // Other is the eleventh and last Echarts link.
        __builder.AddComponentParameter(1701, "href", (object)"/blazor/templates/charts-echart-other");
        __builder.AddComponentParameter(1702, "class", (object)"side-nav-link");
    __builder.AddAttribute(1703, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1704, "<span class=\"menu-text\" data-lang=\"charts-echart-other\">Other</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Echarts ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1705, "\r\n            ");
        // Apex Tree is a direct link in the Graphs list, a sibling of the two sub-groups. It is
        // always visible once Graphs is open.
        __builder.OpenElement(1706, "li");
        __builder.AddAttribute(1707, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1708);
        // The charts-apextree route has no separator between apex and tree, so it is not under the
        // charts-apex- prefix of the Apex Charts group.
        __builder.AddComponentParameter(1709, "href", (object)"/blazor/templates/charts-apextree");
        __builder.AddComponentParameter(1710, "class", (object)"side-nav-link");
    __builder.AddAttribute(1711, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1712, "<span class=\"menu-text\" data-lang=\"charts-apextree\">Apex Tree</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Graphs ul, div and li and return to the top level.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1713, "\r\n\r\n");
        // Forms holds ten flat links under the form- route prefix.
        __builder.OpenElement(1714, "li");
        __builder.AddAttribute(1715, "class", "side-nav-item");
        // The toggle targets #sidebarForms. Its label text has no surrounding spaces, unlike
        // several other group labels.
        __builder.AddMarkupContent(1716, "<a data-bs-toggle=\"collapse\" href=\"#sidebarForms\" aria-expanded=\"false\" aria-controls=\"sidebarForms\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-checkup-list\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"forms\">Forms</span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1717, "div");
        __builder.AddAttribute(1718, "class", "collapse");
        __builder.AddAttribute(1719, "id", "sidebarForms");
        __builder.OpenElement(1720, "ul");
        __builder.AddAttribute(1721, "class", "sub-menu");
        __builder.OpenElement(1722, "li");
        __builder.AddAttribute(1723, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1724);
        // Basic Elements points at form-elements, so the label and the route differ.
        __builder.AddComponentParameter(1725, "href", (object)"/blazor/templates/form-elements");
        __builder.AddComponentParameter(1726, "class", (object)"side-nav-link");
    __builder.AddAttribute(1727, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1728, "<span class=\"menu-text\" data-lang=\"form-elements\">Basic Elements</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1729, "\r\n            ");
        __builder.OpenElement(1730, "li");
        __builder.AddAttribute(1731, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1732);
        __builder.AddComponentParameter(1733, "href", (object)"/blazor/templates/form-pickers");
        __builder.AddComponentParameter(1734, "class", (object)"side-nav-link");
    __builder.AddAttribute(1735, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1736, "<span class=\"menu-text\" data-lang=\"form-pickers\">Pickers</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1737, "\r\n            ");
        __builder.OpenElement(1738, "li");
        __builder.AddAttribute(1739, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1740);
        __builder.AddComponentParameter(1741, "href", (object)"/blazor/templates/form-select");
        __builder.AddComponentParameter(1742, "class", (object)"side-nav-link");
    __builder.AddAttribute(1743, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1744, "<span class=\"menu-text\" data-lang=\"form-select\">Select</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1745, "\r\n            ");
        __builder.OpenElement(1746, "li");
        __builder.AddAttribute(1747, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1748);
        // Validation is the fourth Forms link.
        __builder.AddComponentParameter(1749, "href", (object)"/blazor/templates/form-validation");
        __builder.AddComponentParameter(1750, "class", (object)"side-nav-link");
    __builder.AddAttribute(1751, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1752, "<span class=\"menu-text\" data-lang=\"form-validation\">Validation</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1753, "\r\n            ");
        __builder.OpenElement(1754, "li");
        __builder.AddAttribute(1755, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1756);
        __builder.AddComponentParameter(1757, "href", (object)"/blazor/templates/form-wizard");
        __builder.AddComponentParameter(1758, "class", (object)"side-nav-link");
    __builder.AddAttribute(1759, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1760, "<span class=\"menu-text\" data-lang=\"form-wizard\">Wizard</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1761, "\r\n            ");
        __builder.OpenElement(1762, "li");
        __builder.AddAttribute(1763, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1764);
        __builder.AddComponentParameter(1765, "href", (object)"/blazor/templates/form-fileuploads");
        __builder.AddComponentParameter(1766, "class", (object)"side-nav-link");
    __builder.AddAttribute(1767, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1768, "<span class=\"menu-text\" data-lang=\"form-fileuploads\">File Uploads</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1769, "\r\n            ");
        __builder.OpenElement(1770, "li");
        __builder.AddAttribute(1771, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1772);
        __builder.AddComponentParameter(1773, "href", (object)"/blazor/templates/form-text-editors");
        __builder.AddComponentParameter(1774, "class", (object)"side-nav-link");
    __builder.AddAttribute(1775, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1776, "<span class=\"menu-text\" data-lang=\"form-text-editors\">Text Editors</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1777, "\r\n            ");
        __builder.OpenElement(1778, "li");
        __builder.AddAttribute(1779, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1780);
        __builder.AddComponentParameter(1781, "href", (object)"/blazor/templates/form-range-slider");
        __builder.AddComponentParameter(1782, "class", (object)"side-nav-link");
    __builder.AddAttribute(1783, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1784, "<span class=\"menu-text\" data-lang=\"form-range-slider\">Range Slider</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1785, "\r\n            ");
        __builder.OpenElement(1786, "li");
        __builder.AddAttribute(1787, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1788);
        // The form-layouts route is a separate page from the layouts- routes in the Layout Options
        // group.
        __builder.AddComponentParameter(1789, "href", (object)"/blazor/templates/form-layouts");
        __builder.AddComponentParameter(1790, "class", (object)"side-nav-link");
    __builder.AddAttribute(1791, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1792, "<span class=\"menu-text\" data-lang=\"form-layouts\">Layouts</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1793, "\r\n            ");
        __builder.OpenElement(1794, "li");
        __builder.AddAttribute(1795, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1796);
        // Other Plugins is the tenth and last Forms link.
        __builder.AddComponentParameter(1797, "href", (object)"/blazor/templates/form-other-plugins");
        __builder.AddComponentParameter(1798, "class", (object)"side-nav-link");
    __builder.AddAttribute(1799, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1800, "<span class=\"menu-text\" data-lang=\"form-other-plugins\">Other Plugins</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Forms ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1801, "\r\n\r\n");
        // Tables holds two direct links and the DataTables sub-group. Its li closes only after the
        // last of the six closes following Checkbox Select.
        __builder.OpenElement(1802, "li");
        __builder.AddAttribute(1803, "class", "side-nav-item");
        // The toggle targets #sidebarTables, and the div opened next carries that id.
        __builder.AddMarkupContent(1804, "<a data-bs-toggle=\"collapse\" href=\"#sidebarTables\" aria-expanded=\"false\" aria-controls=\"sidebarTables\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-table-column\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"tables\">Tables</span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1805, "div");
        __builder.AddAttribute(1806, "class", "collapse");
        __builder.AddAttribute(1807, "id", "sidebarTables");
        __builder.OpenElement(1808, "ul");
        __builder.AddAttribute(1809, "class", "sub-menu");
        __builder.OpenElement(1810, "li");
        __builder.AddAttribute(1811, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1812);
        // Static Tables and Custom Tables are direct links at the second level.
        __builder.AddComponentParameter(1813, "href", (object)"/blazor/templates/tables-static");
        __builder.AddComponentParameter(1814, "class", (object)"side-nav-link");
    __builder.AddAttribute(1815, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1816, "<span class=\"menu-text\" data-lang=\"tables-static\">Static Tables</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1817, "\r\n            ");
        __builder.OpenElement(1818, "li");
        __builder.AddAttribute(1819, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1820);
        __builder.AddComponentParameter(1821, "href", (object)"/blazor/templates/tables-custom");
        __builder.AddComponentParameter(1822, "class", (object)"side-nav-link");
    __builder.AddAttribute(1823, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1824, "<span class=\"menu-text\" data-lang=\"tables-custom\">Custom Tables</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1825, "\r\n            ");
        // The DataTables sub-group opens here as the third child of the Tables list.
        __builder.OpenElement(1826, "li");
        __builder.AddAttribute(1827, "class", "side-nav-item");
        // The DataTables toggle shows a green 12 badge where other sub-groups show a menu arrow.
        // The number is a literal string and is not computed from the links below, so it stays the
        // same when links are added or removed. The target #sidebarDataTables pairs with the div
        // opened next.
        __builder.AddMarkupContent(1828, "<a data-bs-toggle=\"collapse\" href=\"#sidebarDataTables\" aria-expanded=\"false\" aria-controls=\"sidebarDataTables\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"datatables\">DataTables</span>\r\n                    <span class=\"badge bg-success\">12</span></a>\r\n                ");
        __builder.OpenElement(1829, "div");
        __builder.AddAttribute(1830, "class", "collapse");
        __builder.AddAttribute(1831, "id", "sidebarDataTables");
        __builder.OpenElement(1832, "ul");
        __builder.AddAttribute(1833, "class", "sub-menu");
        __builder.OpenElement(1834, "li");
        __builder.AddAttribute(1835, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1836);
        // DataTables routes use the tables-datatables- prefix, and each key copies its route.
        __builder.AddComponentParameter(1837, "href", (object)"/blazor/templates/tables-datatables-basic");
        __builder.AddComponentParameter(1838, "class", (object)"side-nav-link");
    __builder.AddAttribute(1839, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1840, "<span class=\"menu-text\" data-lang=\"tables-datatables-basic\">Basic</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1841, "\r\n                        ");
        __builder.OpenElement(1842, "li");
        __builder.AddAttribute(1843, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1844);
        __builder.AddComponentParameter(1845, "href", (object)"/blazor/templates/tables-datatables-export-data");
        __builder.AddComponentParameter(1846, "class", (object)"side-nav-link");
    __builder.AddAttribute(1847, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1848, "<span class=\"menu-text\" data-lang=\"tables-datatables-export-data\">Export Data</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1849, "\r\n                        ");
        __builder.OpenElement(1850, "li");
        __builder.AddAttribute(1851, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1852);
        __builder.AddComponentParameter(1853, "href", (object)"/blazor/templates/tables-datatables-select");
        __builder.AddComponentParameter(1854, "class", (object)"side-nav-link");
    __builder.AddAttribute(1855, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1856, "<span class=\"menu-text\" data-lang=\"tables-datatables-select\">Select</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1857, "\r\n                        ");
        __builder.OpenElement(1858, "li");
        __builder.AddAttribute(1859, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1860);
        // Ajax is the fourth DataTables link.
        __builder.AddComponentParameter(1861, "href", (object)"/blazor/templates/tables-datatables-ajax");
        __builder.AddComponentParameter(1862, "class", (object)"side-nav-link");
    __builder.AddAttribute(1863, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1864, "<span class=\"menu-text\" data-lang=\"tables-datatables-ajax\">Ajax</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1865, "\r\n                        ");
        __builder.OpenElement(1866, "li");
        __builder.AddAttribute(1867, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1868);
        __builder.AddComponentParameter(1869, "href", (object)"/blazor/templates/tables-datatables-javascript");
        __builder.AddComponentParameter(1870, "class", (object)"side-nav-link");
    __builder.AddAttribute(1871, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1872, "<span class=\"menu-text\" data-lang=\"tables-datatables-javascript\">Javascript Source</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1873, "\r\n                        ");
        __builder.OpenElement(1874, "li");
        __builder.AddAttribute(1875, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1876);
        __builder.AddComponentParameter(1877, "href", (object)"/blazor/templates/tables-datatables-rendering");
        __builder.AddComponentParameter(1878, "class", (object)"side-nav-link");
    __builder.AddAttribute(1879, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1880, "<span class=\"menu-text\" data-lang=\"tables-datatables-rendering\">Data Rendering</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1881, "\r\n                        ");
        __builder.OpenElement(1882, "li");
        __builder.AddAttribute(1883, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1884);
        __builder.AddComponentParameter(1885, "href", (object)"/blazor/templates/tables-datatables-scroll");
        __builder.AddComponentParameter(1886, "class", (object)"side-nav-link");
    __builder.AddAttribute(1887, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1888, "<span class=\"menu-text\" data-lang=\"tables-datatables-scroll\">Scroll</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1889, "\r\n                        ");
        __builder.OpenElement(1890, "li");
        __builder.AddAttribute(1891, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1892);
        // Show & Hide Column goes into the HTML raw with its bare ampersand, as in Terms &
        // Conditions.
        __builder.AddComponentParameter(1893, "href", (object)"/blazor/templates/tables-datatables-columns");
        __builder.AddComponentParameter(1894, "class", (object)"side-nav-link");
    __builder.AddAttribute(1895, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1896, "<span class=\"menu-text\" data-lang=\"tables-datatables-columns\">Show & Hide Column</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1897, "\r\n                        ");
        __builder.OpenElement(1898, "li");
        __builder.AddAttribute(1899, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1900);
        __builder.AddComponentParameter(1901, "href", (object)"/blazor/templates/tables-datatables-child-rows");
        __builder.AddComponentParameter(1902, "class", (object)"side-nav-link");
    __builder.AddAttribute(1903, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1904, "<span class=\"menu-text\" data-lang=\"tables-datatables-child-rows\">Child Rows</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1905, "\r\n                        ");
        __builder.OpenElement(1906, "li");
        __builder.AddAttribute(1907, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1908);
        __builder.AddComponentParameter(1909, "href", (object)"/blazor/templates/tables-datatables-column-searching");
        __builder.AddComponentParameter(1910, "class", (object)"side-nav-link");
    __builder.AddAttribute(1911, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1912, "<span class=\"menu-text\" data-lang=\"tables-datatables-column-searching\">Column Searching</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1913, "\r\n                        ");
        __builder.OpenElement(1914, "li");
        __builder.AddAttribute(1915, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1916);
        // Range Search is a separate route from the column searching link just above.
        __builder.AddComponentParameter(1917, "href", (object)"/blazor/templates/tables-datatables-range-search");
        __builder.AddComponentParameter(1918, "class", (object)"side-nav-link");
    __builder.AddAttribute(1919, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1920, "<span class=\"menu-text\" data-lang=\"tables-datatables-range-search\">Range Search</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1921, "\r\n                        ");
        __builder.OpenElement(1922, "li");
        __builder.AddAttribute(1923, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1924);
        __builder.AddComponentParameter(1925, "href", (object)"/blazor/templates/tables-datatables-fixed-header");
        __builder.AddComponentParameter(1926, "class", (object)"side-nav-link");
    __builder.AddAttribute(1927, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1928, "<span class=\"menu-text\" data-lang=\"tables-datatables-fixed-header\">Fixed Header</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1929, "\r\n                        ");
        __builder.OpenElement(1930, "li");
        __builder.AddAttribute(1931, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1932);
        __builder.AddComponentParameter(1933, "href", (object)"/blazor/templates/tables-datatables-add-rows");
        __builder.AddComponentParameter(1934, "class", (object)"side-nav-link");
    __builder.AddAttribute(1935, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1936, "<span class=\"menu-text\" data-lang=\"tables-datatables-add-rows\">Add Rows</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1937, "\r\n                        ");
        __builder.OpenElement(1938, "li");
        __builder.AddAttribute(1939, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1940);
        // Checkbox Select is the last DataTables link, so six closes follow.
        __builder.AddComponentParameter(1941, "href", (object)"/blazor/templates/tables-datatables-checkbox-select");
        __builder.AddComponentParameter(1942, "class", (object)"side-nav-link");
    __builder.AddAttribute(1943, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1944, "<span class=\"menu-text\" data-lang=\"tables-datatables-checkbox-select\">Checkbox Select</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // Six closes: the first three end the DataTables ul, div and li, and the last three end
        // the Tables ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1945, "\r\n\r\n");
        // Icons holds three icon-set pages in a flat list.
        __builder.OpenElement(1946, "li");
        __builder.AddAttribute(1947, "class", "side-nav-item");
        // The toggle targets #sidebarIcons, and the div opened next carries that id.
        __builder.AddMarkupContent(1948, "<a data-bs-toggle=\"collapse\" href=\"#sidebarIcons\" aria-expanded=\"false\" aria-controls=\"sidebarIcons\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-icons\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"icons\">Icons</span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1949, "div");
        __builder.AddAttribute(1950, "class", "collapse");
        __builder.AddAttribute(1951, "id", "sidebarIcons");
        __builder.OpenElement(1952, "ul");
        __builder.AddAttribute(1953, "class", "sub-menu");
        __builder.OpenElement(1954, "li");
        __builder.AddAttribute(1955, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1956);
        // Icon routes use the icons- prefix, one route per set.
        __builder.AddComponentParameter(1957, "href", (object)"/blazor/templates/icons-tabler");
        __builder.AddComponentParameter(1958, "class", (object)"side-nav-link");
    __builder.AddAttribute(1959, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1960, "<span class=\"menu-text\" data-lang=\"icons-tabler\">Tabler</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1961, "\r\n            ");
        __builder.OpenElement(1962, "li");
        __builder.AddAttribute(1963, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1964);
        __builder.AddComponentParameter(1965, "href", (object)"/blazor/templates/icons-lucide");
        __builder.AddComponentParameter(1966, "class", (object)"side-nav-link");
    __builder.AddAttribute(1967, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1968, "<span class=\"menu-text\" data-lang=\"icons-lucide\">Lucide</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1969, "\r\n            ");
        __builder.OpenElement(1970, "li");
        __builder.AddAttribute(1971, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1972);
        // Flags is the last Icons link.
        __builder.AddComponentParameter(1973, "href", (object)"/blazor/templates/icons-flags");
        __builder.AddComponentParameter(1974, "class", (object)"side-nav-link");
    __builder.AddAttribute(1975, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1976, "<span class=\"menu-text\" data-lang=\"icons-flags\">Flags</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Icons ul, div and li.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(1977, "\r\n\r\n");
        // Maps holds three map pages in a flat list, the last group built with open and close
        // calls.
        __builder.OpenElement(1978, "li");
        __builder.AddAttribute(1979, "class", "side-nav-item");
        // The toggle targets #sidebarMaps, paired with the div opened next.
        __builder.AddMarkupContent(1980, "<a data-bs-toggle=\"collapse\" href=\"#sidebarMaps\" aria-expanded=\"false\" aria-controls=\"sidebarMaps\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-map\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"maps\">Maps</span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    ");
        __builder.OpenElement(1981, "div");
        __builder.AddAttribute(1982, "class", "collapse");
        __builder.AddAttribute(1983, "id", "sidebarMaps");
        __builder.OpenElement(1984, "ul");
        __builder.AddAttribute(1985, "class", "sub-menu");
        __builder.OpenElement(1986, "li");
        __builder.AddAttribute(1987, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1988);
        // Map routes use the maps- prefix. The labels add the word Maps after each name.
        __builder.AddComponentParameter(1989, "href", (object)"/blazor/templates/maps-google");
        __builder.AddComponentParameter(1990, "class", (object)"side-nav-link");
    __builder.AddAttribute(1991, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(1992, "<span class=\"menu-text\" data-lang=\"maps-google\">Google Maps</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(1993, "\r\n            ");
        __builder.OpenElement(1994, "li");
        __builder.AddAttribute(1995, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(1996);
        __builder.AddComponentParameter(1997, "href", (object)"/blazor/templates/maps-vector");
        __builder.AddComponentParameter(1998, "class", (object)"side-nav-link");
    __builder.AddAttribute(1999, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(2000, "<span class=\"menu-text\" data-lang=\"maps-vector\">Vector Maps</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        __builder.AddMarkupContent(2001, "\r\n            ");
        __builder.OpenElement(2002, "li");
        __builder.AddAttribute(2003, "class", "side-nav-item");
        __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.NavLink>(2004);
        // Leaflet Maps is the last Maps link and the last NavLink in the method. Every later entry
        // is plain markup.
        __builder.AddComponentParameter(2005, "href", (object)"/blazor/templates/maps-leaflet");
        __builder.AddComponentParameter(2006, "class", (object)"side-nav-link");
    __builder.AddAttribute(2007, "ChildContent", (RenderFragment)((__builder2) => {
        __builder2.AddMarkupContent(2008, "<span class=\"menu-text\" data-lang=\"maps-leaflet\">Leaflet Maps</span>");
    }));
        __builder.CloseComponent();
        __builder.CloseElement();
        // These closes end the Maps ul, div and li. After them no element is left open, and each
        // entry that follows is a single self-contained markup string.
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(2009, "\r\n\r\n");
        // The Menu Items heading starts a section with no routable links.
        __builder.AddMarkupContent(2010, "<li class=\"side-nav-title mt-2\" data-lang=\"items-title\">Menu Items</li>\r\n\r\n");
        // The whole Menu Levels demo is one raw markup string. It nests four collapse levels,
        // sidebarMenuLevels, sidebarSecondLevel, sidebarThirdLevel and sidebarFourthLevel, each
        // toggle paired with the div of the same id inside the string. Its item anchors use
        // javascript: void(0) as href, so clicking them does nothing and they are never marked
        // active. Because this is a single frame, its tags must stay balanced inside the string
        // itself; an unclosed tag would swallow the items after it in the browser's parsing.
        __builder.AddMarkupContent(2011, "<li class=\"side-nav-item\"><a data-bs-toggle=\"collapse\" href=\"#sidebarMenuLevels\" aria-expanded=\"false\" aria-controls=\"sidebarMenuLevels\" class=\"side-nav-link\"><span class=\"menu-icon\"><i class=\"ti ti-sitemap\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"menu-levels\"> Menu Levels </span>\r\n        <span class=\"menu-arrow\"></span></a>\r\n    <div class=\"collapse\" id=\"sidebarMenuLevels\"><ul class=\"sub-menu\"><li class=\"side-nav-item\"><a data-bs-toggle=\"collapse\" href=\"#sidebarSecondLevel\" aria-expanded=\"false\" aria-controls=\"sidebarSecondLevel\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"second-level\"> Second Level </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                <div class=\"collapse\" id=\"sidebarSecondLevel\"><ul class=\"sub-menu\"><li class=\"side-nav-item\"><a href=\"javascript: void(0);\" class=\"side-nav-link\"><span class=\"menu-text\">Item 2.1</span></a></li>\r\n                        <li class=\"side-nav-item\"><a href=\"javascript: void(0);\" class=\"side-nav-link\"><span class=\"menu-text\">Item 2.2</span></a></li></ul></div></li>\r\n            <li class=\"side-nav-item\"><a data-bs-toggle=\"collapse\" href=\"#sidebarThirdLevel\" aria-expanded=\"false\" aria-controls=\"sidebarThirdLevel\" class=\"side-nav-link\"><span class=\"menu-text\" data-lang=\"third-level\"> Third Level </span>\r\n                    <span class=\"menu-arrow\"></span></a>\r\n                <div class=\"collapse\" id=\"sidebarThirdLevel\"><ul class=\"sub-menu\"><li class=\"side-nav-item\"><a href=\"javascript: void(0);\" class=\"side-nav-link\">Item 1</a></li>\r\n                        <li class=\"side-nav-item\"><a data-bs-toggle=\"collapse\" href=\"#sidebarFourthLevel\" aria-expanded=\"false\" aria-controls=\"sidebarFourthLevel\" class=\"side-nav-link\"><span class=\"menu-text\"> Item 2 </span>\r\n                                <span class=\"menu-arrow\"></span></a>\r\n                            <div class=\"collapse\" id=\"sidebarFourthLevel\"><ul class=\"sub-menu\"><li class=\"side-nav-item\"><a href=\"javascript: void(0);\" class=\"side-nav-link\"><span class=\"menu-text\">Item 3.1</span></a></li>\r\n                                    <li class=\"side-nav-item\"><a href=\"javascript: void(0);\" class=\"side-nav-link\"><span class=\"menu-text\">Item 3.2</span></a></li></ul></div></li></ul></div></li></ul></div></li>\r\n\r\n");
        // Disabled Menu is a static anchor with href #! and the disabled class, like the
        // Dashboards placeholders, but at the top level and with an icon.
        __builder.AddMarkupContent(2012, "<li class=\"side-nav-item\"><a href=\"#!\" class=\"side-nav-link disabled\"><span class=\"menu-icon\"><i class=\"ti ti-ban\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"disabled-menu\"> Disabled Menu </span></a></li>\r\n\r\n");
        // Special Menu is the last frame, with sequence number 2013. Its extra special-menu class
        // on the anchor is matched by styles outside this method. The string has no trailing
        // whitespace because nothing follows it.
        __builder.AddMarkupContent(2013, "<li class=\"side-nav-item\"><a href=\"#!\" class=\"side-nav-link special-menu\"><span class=\"menu-icon\"><i class=\"ti ti-star\"></i></span>\r\n        <span class=\"menu-text\" data-lang=\"special-menu\"> Special Menu </span></a></li>");
    }
}
