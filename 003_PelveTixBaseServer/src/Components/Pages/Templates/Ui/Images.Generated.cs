#pragma warning disable 1591
namespace PelveTix.Base.Server.Components.Pages.Templates.Ui
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.JSInterop;
    using PelveTix.Base.Server.Components.Layout.Partials;

    /// <summary>
    /// The router matches this literal path with no route parameters, so the page takes no input
    /// from the URL and always shows the same content. ASP.NET Core route matching ignores letter
    /// case, so "/Blazor/Templates/UI-Images" reaches the same page. The path must start with "/"
    /// or the attribute is rejected. A second RouteAttribute could be added to serve the page at
    /// another address as well. Changing this one breaks any link or menu entry that still points
    /// at the old path.
    /// </summary>
    [global::Microsoft.AspNetCore.Components.RouteAttribute("/blazor/templates/ui-images")]
    [__PrivateComponentRenderModeAttribute]
    public class Images : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Opens the wrapper that holds only the breadcrumb. Every OpenElement must be matched
            // by a CloseElement further down, or the render tree becomes unbalanced and the
            // renderer throws. The sequence numbers of this element and of everything nested
            // inside it must stay fixed literals in ascending order. Blazor uses those numbers to
            // recognise the same element on the next render and patch it in place rather than
            // rebuild it.
            __builder.OpenElement(0, "div");
            // Attributes have to follow their OpenElement directly, before any child frame.
            // Placing this call after OpenComponent would make the builder throw an
            // InvalidOperationException. The class value is a plain string passed straight to the
            // DOM, so a typo only changes the styling and raises no error. Only one attribute is
            // set here, so the wrapper div carries nothing besides this class.
            __builder.AddAttribute(1, "class", "container-fluid");
            // The renderer creates the PageBreadcrumb instance on the first render and keeps it on
            // later renders, as long as the same component type appears again at sequence number 2
            // in this position. If the type or the sequence number changed between renders, the
            // old instance would be disposed and a new one created, losing any state it holds.
            __builder.OpenComponent<global::PelveTix.Base.Server.Components.Layout.Partials.PageBreadcrumb>(2);
            // Parameters are matched by name to the child's [Parameter] properties when the
            // child's SetParametersAsync runs. If "Title" were misspelled or removed from
            // PageBreadcrumb, rendering would fail at runtime with an InvalidOperationException,
            // not at build time. Here the value is the fixed string "Images", so every render
            // passes the child the same title.
            __builder.AddComponentParameter(3, "Title", "Images");
            // Passes "UI" under the parameter name "SubTitle", with the same runtime name matching
            // as Title. Both values are constant strings, an immutable type Blazor knows how to
            // compare. When a parent re-render passes unchanged values of such types, Blazor can
            // skip re-rendering this breadcrumb. Adding a parameter of a mutable type would remove
            // that skip.
            __builder.AddComponentParameter(4, "SubTitle", "UI");
            // Ends the component frame, and with it the list of parameters. Any
            // AddComponentParameter call must come between OpenComponent and this line. A
            // parameter added after the close would attach to the wrong frame, or the builder
            // would reject it.
            __builder.CloseComponent();
            // Closes the container-fluid div, so the breadcrumb is its only child. The two markup
            // frames that follow become siblings of this div at the top level of the page, not its
            // children. Moving this line below them would pull the whole showcase inside the fluid
            // container and change the page layout.
            __builder.CloseElement();
            // Adds a text node of three CRLF line breaks between the breadcrumb wrapper and the
            // showcase block. Browsers collapse whitespace between block elements, so it has no
            // visible effect in normal layout. It still occupies sequence number 5 in the tree.
            // Removing it leaves number 6 unique and ascending, so the diff keeps working either
            // way.
            __builder.AddMarkupContent(5, "\r\n\r\n\r\n");
            // This whole string is inserted as raw HTML in one frame. Blazor neither escapes it
            // nor parses it for bindings or event handlers. On re-render the diff compares it as a
            // single string, so any edit replaces the entire block rather than patching part of
            // it. It is a C# verbatim string, so every quote inside it must stay doubled (""); a
            // single quote ends the literal. The code samples inside <code> use &lt;, &gt; and
            // &quot; so the browser shows them as text. Writing a raw < there would turn the
            // sample into live elements. Each code-body block repeats the live example rendered
            // below it, so a change to one needs the same change to the other. The card-action
            // links only carry data-action attributes and have no Blazor handlers, so any toggle
            // or collapse behaviour must come from script running in the page. Image paths begin
            // with "/", so they resolve from the site root whatever the page route or base href
            // is.
            __builder.AddMarkupContent(6, @"<div class=""container-xl""><div class=""row""><div class=""col-xl-12""><div class=""card""><div class=""card-header""><h4 class=""card-title"">Images & Avatars</h4></div>

                <div class=""card-body""><p class=""text-muted mb-0"">
                        Here are custom examples of images and avatars for your reference.
                    </p></div></div></div> 

        <div class=""col-xl-12""><div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Images Shapes</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre class=""mb-0""><code class=""language-markup"">
                                        &lt;!-- img-fluid --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/stock/small-1.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid&quot; /&gt;

                                        &lt;!-- .rounded --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/stock/small-2.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid rounded&quot; /&gt;

                                        &lt;!-- .rounded --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-2.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid rounded&quot; width=&quot;120&quot; /&gt;

                                        &lt;!-- .rounded-circle --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-7.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid rounded-circle&quot; width=&quot;120&quot; /&gt;

                                        &lt;!-- .img-thumbnail --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/stock/small-5.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid img-thumbnail&quot; /&gt;

                                        &lt;!-- .rounded-circle .img-thumbnail --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-8.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid rounded-circle img-thumbnail&quot; width=&quot;120&quot; /&gt;
                                    </code></pre></div> 

                <div class=""card-body""><p class=""text-muted"">
                        Avatars with different sizes and shapes.
                    </p>

                    <div class=""row""><div class=""col-sm-2 text-center""><img src=""/base/inspinia-blazor/images/stock/small-1.jpg"" alt=""image"" class=""img-fluid"">
                            <p class=""mb-0 mt-2""><code>.img-fluid</code></p></div>

                        <div class=""col-sm-2 text-center""><img src=""/base/inspinia-blazor/images/stock/small-2.jpg"" alt=""image"" class=""img-fluid rounded"">
                            <p class=""mb-0 mt-2""><code>.rounded</code></p></div>

                        <div class=""col-sm-2 text-center""><img src=""/base/inspinia-blazor/images/users/user-2.jpg"" alt=""image"" class=""img-fluid rounded"" width=""120"">
                            <p class=""mb-0 mt-2""><code>.rounded</code></p></div>

                        <div class=""col-sm-2 text-center""><img src=""/base/inspinia-blazor/images/users/user-7.jpg"" alt=""image"" class=""img-fluid rounded-circle"" width=""120"">
                            <p class=""mb-0 mt-2""><code>.rounded-circle</code></p></div>

                        <div class=""col-sm-2 text-center""><img src=""/base/inspinia-blazor/images/stock/small-5.jpg"" alt=""image"" class=""img-fluid img-thumbnail"">
                            <p class=""mb-0 mt-2""><code>.img-thumbnail</code></p></div>

                        <div class=""col-sm-2 text-center""><img src=""/base/inspinia-blazor/images/users/user-8.jpg"" alt=""image"" class=""img-fluid rounded-circle img-thumbnail"" width=""120"">
                            <p class=""mb-0 mt-2""><code>.rounded-circle .img-thumbnail</code></p></div></div></div></div></div> 

        <div class=""col-xxl-6""><div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Avatar Sizes</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;!-- .avatar-xs --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-2.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-xs rounded&quot;&gt;

                                        &lt;!-- .avatar-xs --&gt;
                                        &lt;div class=&quot;avatar-xs mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-primary rounded&quot;&gt;
                                                xs
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-xs --&gt;
                                        &lt;div class=&quot;avatar-xs mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-primary-subtle text-primary rounded&quot;&gt;
                                                xs
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-sm --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-3.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-sm rounded&quot;&gt;

                                        &lt;!-- .avatar-sm --&gt;
                                        &lt;div class=&quot;avatar-sm mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-primary rounded&quot;&gt;
                                                sm
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-sm --&gt;
                                        &lt;div class=&quot;avatar-sm mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-primary-subtle text-primary rounded&quot;&gt;
                                                sm
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-md --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-4.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-md rounded&quot;&gt;

                                        &lt;!-- .avatar-md --&gt;
                                        &lt;div class=&quot;avatar-md mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-primary rounded&quot;&gt;
                                                md
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-md --&gt;
                                        &lt;div class=&quot;avatar-md mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-primary-subtle text-primary rounded&quot;&gt;
                                                md
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-lg --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-5.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-lg rounded&quot;&gt;

                                        &lt;!-- .avatar-lg --&gt;
                                        &lt;div class=&quot;avatar-lg mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-primary rounded&quot;&gt;
                                                LG
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-lg --&gt;
                                        &lt;div class=&quot;avatar-lg mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-primary-subtle text-primary rounded&quot;&gt;
                                                LG
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-xl --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-6.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-xl rounded&quot;&gt;

                                        &lt;!-- .avatar-xl --&gt;
                                        &lt;div class=&quot;avatar-xl mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-primary rounded&quot;&gt;
                                                XL
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-xl --&gt;
                                        &lt;div class=&quot;avatar-xl mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-primary-subtle text-primary rounded&quot;&gt;
                                                XL
                                            &lt;/span&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><div class=""row text-center""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-2.jpg"" alt=""image"" class=""img-fluid avatar-xs rounded"">
                            <p class=""mt-2""><code>.avatar-xs</code></p></div>
                        <div class=""col""><div class=""avatar-xs mx-auto""><span class=""avatar-title text-bg-primary rounded"">
                                                xs
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xs</code></p></div>
                        <div class=""col""><div class=""avatar-xs mx-auto""><span class=""avatar-title bg-primary-subtle text-primary rounded"">
                                                xs
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xs</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-3.jpg"" alt=""image"" class=""img-fluid avatar-sm rounded"">
                            <p class=""mt-2""><code>.avatar-sm</code></p></div>
                        <div class=""col""><div class=""avatar-sm mx-auto""><span class=""avatar-title text-bg-primary rounded"">
                                                sm
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-sm</code></p></div>
                        <div class=""col""><div class=""avatar-sm mx-auto""><span class=""avatar-title bg-primary-subtle text-primary rounded"">
                                                sm
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-sm</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-4.jpg"" alt=""image"" class=""img-fluid avatar-md rounded"">
                            <p class=""mt-2""><code>.avatar-md</code></p></div>
                        <div class=""col""><div class=""avatar-md mx-auto""><span class=""avatar-title text-bg-primary rounded"">
                                                md
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-md</code></p></div>
                        <div class=""col""><div class=""avatar-md mx-auto""><span class=""avatar-title bg-primary-subtle text-primary rounded"">
                                                md
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-md</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-5.jpg"" alt=""image"" class=""img-fluid avatar-lg rounded"">
                            <p class=""mt-2""><code>.avatar-lg</code></p></div>
                        <div class=""col""><div class=""avatar-lg mx-auto""><span class=""avatar-title text-bg-primary rounded"">
                                                LG
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-lg</code></p></div>
                        <div class=""col""><div class=""avatar-lg mx-auto""><span class=""avatar-title bg-primary-subtle text-primary rounded"">
                                                LG
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-lg</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-6.jpg"" alt=""image"" class=""img-fluid avatar-xl rounded"">
                            <p class=""mt-2""><code>.avatar-xl</code></p></div>
                        <div class=""col""><div class=""avatar-xl mx-auto""><span class=""avatar-title text-bg-primary rounded"">
                                                XL
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xl</code></p></div>
                        <div class=""col""><div class=""avatar-xl mx-auto""><span class=""avatar-title bg-primary-subtle text-primary rounded"">
                                                XL
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xl</code></p></div></div></div></div></div> 

        <div class=""col-xxl-6""><div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Avatar Sizes with Rounded</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;!-- .avatar-xs --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-7.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-xs rounded-circle&quot;&gt;

                                        &lt;!-- .avatar-xs --&gt;
                                        &lt;div class=&quot;avatar-xs mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-info rounded-circle&quot;&gt;
                                                xs
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-xs --&gt;
                                        &lt;div class=&quot;avatar-xs mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-info-subtle text-info rounded-circle&quot;&gt;
                                                xs
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-sm --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-8.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-sm rounded-circle&quot;&gt;

                                        &lt;!-- .avatar-sm --&gt;
                                        &lt;div class=&quot;avatar-sm mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-info rounded-circle&quot;&gt;
                                                sm
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-sm --&gt;
                                        &lt;div class=&quot;avatar-sm mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-info-subtle text-info rounded-circle&quot;&gt;
                                                sm
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-md --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-9.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-md rounded-circle&quot;&gt;

                                        &lt;!-- .avatar-md --&gt;
                                        &lt;div class=&quot;avatar-md mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-info rounded-circle&quot;&gt;
                                                md
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-md --&gt;
                                        &lt;div class=&quot;avatar-md mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-info-subtle text-info rounded-circle&quot;&gt;
                                                md
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-lg --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-10.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-lg rounded-circle&quot;&gt;

                                        &lt;!-- .avatar-lg --&gt;
                                        &lt;div class=&quot;avatar-lg mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-info rounded-circle&quot;&gt;
                                                LG
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-lg --&gt;
                                        &lt;div class=&quot;avatar-lg mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-info-subtle text-info rounded-circle&quot;&gt;
                                                LG
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-xl --&gt;
                                        &lt;img src=&quot;/base/inspinia-blazor/images/users/user-1.jpg&quot; alt=&quot;image&quot; class=&quot;img-fluid avatar-xl rounded-circle&quot;&gt;

                                        &lt;!-- .avatar-xl --&gt;
                                        &lt;div class=&quot;avatar-xl mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title text-bg-info rounded-circle&quot;&gt;
                                                XL
                                            &lt;/span&gt;
                                        &lt;/div&gt;

                                        &lt;!-- .avatar-xl --&gt;
                                        &lt;div class=&quot;avatar-xl mx-auto&quot;&gt;
                                            &lt;span class=&quot;avatar-title bg-info-subtle text-info rounded-circle&quot;&gt;
                                                XL
                                            &lt;/span&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><div class=""row text-center""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-7.jpg"" alt=""image"" class=""img-fluid avatar-xs rounded-circle"">
                            <p class=""mt-2""><code>.avatar-xs</code></p></div>
                        <div class=""col""><div class=""avatar-xs mx-auto""><span class=""avatar-title text-bg-info rounded-circle"">
                                                xs
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xs</code></p></div>
                        <div class=""col""><div class=""avatar-xs mx-auto""><span class=""avatar-title bg-info-subtle text-info rounded-circle"">
                                                xs
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xs</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-8.jpg"" alt=""image"" class=""img-fluid avatar-sm rounded-circle"">
                            <p class=""mt-2""><code>.avatar-sm</code></p></div>
                        <div class=""col""><div class=""avatar-sm mx-auto""><span class=""avatar-title text-bg-info rounded-circle"">
                                                sm
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-sm</code></p></div>
                        <div class=""col""><div class=""avatar-sm mx-auto""><span class=""avatar-title bg-info-subtle text-info rounded-circle"">
                                                sm
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-sm</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-9.jpg"" alt=""image"" class=""img-fluid avatar-md rounded-circle"">
                            <p class=""mt-2""><code>.avatar-md</code></p></div>
                        <div class=""col""><div class=""avatar-md mx-auto""><span class=""avatar-title text-bg-info rounded-circle"">
                                                md
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-md</code></p></div>
                        <div class=""col""><div class=""avatar-md mx-auto""><span class=""avatar-title bg-info-subtle text-info rounded-circle"">
                                                md
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-md</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-10.jpg"" alt=""image"" class=""img-fluid avatar-lg rounded-circle"">
                            <p class=""mt-2""><code>.avatar-lg</code></p></div>
                        <div class=""col""><div class=""avatar-lg mx-auto""><span class=""avatar-title text-bg-info rounded-circle"">
                                                LG
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-lg</code></p></div>
                        <div class=""col""><div class=""avatar-lg mx-auto""><span class=""avatar-title bg-info-subtle text-info rounded-circle"">
                                                LG
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-lg</code></p></div></div> 

                    <div class=""row text-center mt-3""><div class=""col""><img src=""/base/inspinia-blazor/images/users/user-1.jpg"" alt=""image"" class=""img-fluid avatar-xl rounded-circle"">
                            <p class=""mt-2""><code>.avatar-xl</code></p></div>
                        <div class=""col""><div class=""avatar-xl mx-auto""><span class=""avatar-title text-bg-info rounded-circle"">
                                                XL
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xl</code></p></div>
                        <div class=""col""><div class=""avatar-xl mx-auto""><span class=""avatar-title bg-info-subtle text-info rounded-circle"">
                                                XL
                                            </span></div>
                            <p class=""mt-2""><code>.avatar-xl</code></p></div></div></div></div></div> 

        <div class=""col-xxl-12""><div class=""card""><div class=""card-header""><div class=""flex-grow-1""><h4 class=""card-title"">Avatar Groups</h4></div>
                    <div class=""card-action""><a href=""#!"" class=""card-action-item"" data-action=""card-toggle""><i class=""ti ti-chevron-up""></i></a>
                        <a href=""#!"" class=""card-action-item"" data-action=""code-collapse""><i class=""ti ti-code""></i></a></div></div>

                <div class=""code-body""><pre><code class=""language-markup"">
                                        &lt;!-- Default Group --&gt;
                                        &lt;div class=&quot;avatar-group&quot;&gt;
                                            &lt;div class=&quot;avatar&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/users/user-4.jpg&quot; alt=&quot;&quot; class=&quot;rounded-circle avatar-sm&quot;&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/users/user-5.jpg&quot; alt=&quot;&quot; class=&quot;rounded-circle avatar-sm&quot;&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/users/user-3.jpg&quot; alt=&quot;&quot; class=&quot;rounded-circle avatar-sm&quot;&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/users/user-8.jpg&quot; alt=&quot;&quot; class=&quot;rounded-circle avatar-sm&quot;&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar&quot;&gt;
                                                &lt;img src=&quot;/base/inspinia-blazor/images/users/user-2.jpg&quot; alt=&quot;&quot; class=&quot;rounded-circle avatar-sm&quot;&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;

                                        &lt;!-- Default Group (Soft) --&gt;
                                        &lt;div class=&quot;avatar-group&quot;&gt;
                                            &lt;div class=&quot;avatar avatar-md&quot;&gt;
                                                &lt;span class=&quot;avatar-title text-bg-purple rounded-circle fw-bold&quot;&gt;
                                                    D
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-md&quot;&gt;
                                                &lt;span class=&quot;avatar-title text-bg-primary rounded-circle fw-bold&quot;&gt;
                                                    K
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-md&quot;&gt;
                                                &lt;span class=&quot;avatar-title text-bg-secondary rounded-circle fw-bold&quot;&gt;
                                                    H
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-md&quot;&gt;
                                                &lt;span class=&quot;avatar-title text-bg-warning rounded-circle fw-bold&quot;&gt;
                                                    L
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-md&quot;&gt;
                                                &lt;span class=&quot;avatar-title text-bg-info rounded-circle fw-bold&quot;&gt;
                                                    G
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;

                                        &lt;!-- Default Group (Soft) --&gt;
                                        &lt;div class=&quot;avatar-group&quot;&gt;
                                            &lt;div class=&quot;avatar avatar-lg&quot;&gt;
                                                &lt;span class=&quot;avatar-title bg-purple-subtle text-purple rounded-circle fw-bold shadow&quot;&gt;
                                                    D
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-lg&quot;&gt;
                                                &lt;span class=&quot;avatar-title bg-primary-subtle text-primary rounded-circle fw-bold shadow&quot;&gt;
                                                    K
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-lg&quot;&gt;
                                                &lt;span class=&quot;avatar-title bg-secondary-subtle text-secondary rounded-circle fw-bold shadow&quot;&gt;
                                                    H
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-lg&quot;&gt;
                                                &lt;span class=&quot;avatar-title bg-warning-subtle text-warning rounded-circle fw-bold shadow&quot;&gt;
                                                    L
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                            &lt;div class=&quot;avatar avatar-lg&quot;&gt;
                                                &lt;span class=&quot;avatar-title bg-info-subtle text-info rounded-circle fw-bold shadow&quot;&gt;
                                                    G
                                                &lt;/span&gt;
                                            &lt;/div&gt;
                                        &lt;/div&gt;
                                    </code></pre></div> 

                <div class=""card-body""><div class=""row""><div class=""col-xl-3""><div class=""avatar-group""><div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-4.jpg"" alt class=""rounded-circle avatar-sm""></div>
                                <div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-5.jpg"" alt class=""rounded-circle avatar-sm""></div>
                                <div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-3.jpg"" alt class=""rounded-circle avatar-sm""></div>
                                <div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-8.jpg"" alt class=""rounded-circle avatar-sm""></div>
                                <div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-2.jpg"" alt class=""rounded-circle avatar-sm""></div></div></div> 
                        <div class=""col-xl-3""><div class=""avatar-group""><div class=""avatar avatar-md""><span class=""avatar-title text-bg-purple rounded-circle fw-bold"">
                                                    D
                                                </span></div>
                                <div class=""avatar avatar-md""><span class=""avatar-title text-bg-primary rounded-circle fw-bold"">
                                                    K
                                                </span></div>
                                <div class=""avatar avatar-md""><span class=""avatar-title text-bg-secondary rounded-circle fw-bold"">
                                                    H
                                                </span></div>
                                <div class=""avatar avatar-md""><span class=""avatar-title text-bg-warning rounded-circle fw-bold"">
                                                    L
                                                </span></div>
                                <div class=""avatar avatar-md""><span class=""avatar-title text-bg-info rounded-circle fw-bold"">
                                                    G
                                                </span></div></div></div> 
                        <div class=""col-xl-3""><div class=""avatar-group""><div class=""avatar avatar-lg""><span class=""avatar-title bg-purple-subtle text-purple rounded-circle fw-bold shadow"">
                                                    D
                                                </span></div>
                                <div class=""avatar avatar-lg""><span class=""avatar-title bg-primary-subtle text-primary rounded-circle fw-bold shadow"">
                                                    K
                                                </span></div>
                                <div class=""avatar avatar-lg""><span class=""avatar-title bg-secondary-subtle text-secondary rounded-circle fw-bold shadow"">
                                                    H
                                                </span></div>
                                <div class=""avatar avatar-lg""><span class=""avatar-title bg-warning-subtle text-warning rounded-circle fw-bold shadow"">
                                                    L
                                                </span></div>
                                <div class=""avatar avatar-lg""><span class=""avatar-title bg-info-subtle text-info rounded-circle fw-bold shadow"">
                                                    G
                                                </span></div></div></div> 
                        <div class=""col-xl-3""><div class=""avatar-group""><div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-10.jpg"" alt class=""rounded-circle avatar-xl""></div>
                                <div class=""avatar avatar-xl""><span class=""avatar-title text-bg-info rounded-circle fs-xl fw-bold"">
                                                    D
                                                </span></div>
                                <div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-7.jpg"" alt class=""rounded-circle avatar-xl""></div>
                                <div class=""avatar""><img src=""/base/inspinia-blazor/images/users/user-1.jpg"" alt class=""rounded-circle avatar-xl""></div>
                                <div class=""avatar avatar-xl""><span class=""avatar-title fs-xl text-bg-danger rounded-circle fw-bold"">
                                                    9+
                                                </span></div></div></div></div></div></div></div></div></div>");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Runs after each render has been applied to the browser DOM, so by this point the
        /// showcase markup, including the data-action links, exists in the page. It is called only
        /// while the component is interactive. With InteractiveServer's default prerendering, the
        /// static server pass produces HTML but never calls this method. That matters because JS
        /// interop is unavailable during prerendering. The interactive render that follows uses a
        /// new component instance, so firstRender is true again there, and the scripts run once
        /// against the live DOM.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Gates the interop calls to the first render of this instance. This component has no
            // state, so it rarely re-renders. But a re-render from a parent or a StateHasChanged
            // call would otherwise invoke both functions again on the same DOM. Any setup they
            // perform would then repeat.
            if(firstRender)
            {
                // Calls the function named "loadConfig" on the browser's global scope through the
                // SignalR circuit and waits for it to finish, including any promise it returns. If
                // no such function exists, or it throws, the await raises a JSException. That
                // exception leaves this method before loadApps is reached, and Blazor treats it as
                // an unhandled component error.
                await JsRuntime.InvokeVoidAsync("loadConfig");
                // Runs only after loadConfig has completed successfully, because the two calls are
                // awaited one after the other, not started together. Swapping them, or starting
                // both without awaiting the first, would let loadApps run before loadConfig
                // finishes. Its failure behaves the same way as loadConfig's: a missing or
                // throwing function surfaces here as a JSException.
                await JsRuntime.InvokeVoidAsync("loadApps");
            }
        }
        /// <summary>
        /// The renderer fills this property from dependency injection when it creates the
        /// component, before any lifecycle method runs. A private setter is enough, because
        /// injection does not need public access. Blazor registers IJSRuntime itself, so no extra
        /// service registration is needed. The property has no initializer and no null check, so it
        /// relies on that injection having happened before OnAfterRenderAsync uses it.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Lets the Images class declare its own render mode with a plain
        /// [__PrivateComponentRenderModeAttribute] on the class. Because the attribute class is
        /// private and nested, no other type can apply it. Being sealed, it cannot be subclassed to
        /// report a different mode. RenderModeAttribute is abstract and requires only the Mode
        /// property, which is why Mode is the only member that overrides anything.
        /// </summary>
        private sealed class __PrivateComponentRenderModeAttribute : global::Microsoft.AspNetCore.Components.RenderModeAttribute
        {
            /// <summary>
            /// Returns RenderMode.InteractiveServer, which has prerendering enabled by default. The
            /// page is therefore first sent as static HTML and then becomes interactive over a
            /// server connection. Every DOM event and JS interop call then travels over that
            /// connection. Returning a different IComponentRenderMode here changes where and when
            /// the component runs, and that affects whether OnAfterRenderAsync ever fires.
            /// </summary>
            private static global::Microsoft.AspNetCore.Components.IComponentRenderMode ModeImpl => RenderMode.InteractiveServer;
            /// <summary>
            /// This is the member the framework reads when it finds the attribute on the component
            /// type and chooses how to render that component. It only forwards to ModeImpl, so
            /// changing the mode means changing ModeImpl alone. The attribute keeps a single source
            /// for the mode it reports.
            /// </summary>
            public override global::Microsoft.AspNetCore.Components.IComponentRenderMode Mode => ModeImpl;
        }
    }
}
#pragma warning restore 1591
