/*
 * Admin page that builds the GDPR specification once on initialization and stores it in one view
 * model as Markdown, indented JSON and HTML, with the start page path. Access needs the GDPR
 * specification policy.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using PelveTix.Base.Core.Services.Gdpr;
using PelveTix.Base.Core.Services.Gdpr.Renderers;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Server.Helpers;
using System.Text.Json;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Gdpr;

[StreamRendering(true)]
[Authorize(Policy="PelveTix_Base_Policy_GdprSpecification")]
[Route("/admin/blazor/gdpr")]
[Route("/admin/blazor/gdpr/index")]
[Layout(typeof(MainAdminLayout))]
public partial class GdprIndex : PelveTixAdminPageBase{private GdprModel? _model;private string? _startPage;
  [Inject] protected PelveTix.Base.Core.Services.Gdpr.Gdpr Gdpr{get;set;}=null!;
  [Inject] protected HomePageHelper HomePageHelper{get;set;}=null!;
  protected override void OnInitialized(){
    // Turns an app-relative path such as ~/admin into /admin so it works as a plain link.
    _startPage=HomePageHelper.GetStartPage().Replace("~/","/");
    var specification=Gdpr.GenerateSpecification(null,true,false);
    // One specification feeds all three renderers, so the three formats match.
    _model=new(){Markdown=new GdprSpecificationMarkdownRenderer().Render(specification),Json=FormatJson(new GdprSpecificationJsonRenderer().Render(specification)),Html=new GdprSpecificationHtmlRenderer().Render(specification)};
  }
  /// <summary>
  /// Whitespace-only or unparsable input comes back unchanged; valid JSON is parsed and
  /// re-serialized with indentation.
  /// </summary>
  private static string FormatJson(string value){if(string.IsNullOrWhiteSpace(value))return value;try{using var document=JsonDocument.Parse(value);return JsonSerializer.Serialize(document.RootElement,new JsonSerializerOptions{WriteIndented=true});}catch{return value;}}
}
