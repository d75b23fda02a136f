/*
 * Admin page that loads every setting definition visible to the current user and shows them in a
 * paged, sortable grid that can be filtered, where a row or name click leads to a details page.
 * Load fills _translations, _items, _error and _busy, and BuildRenderTree reads only those fields
 * and the filter strings. The search box and the three selects write into the filter fields
 * through bind callbacks, and Filtered is re-evaluated from _items on each render to feed the
 * grid. Labels pass through T, which returns the key unchanged until a translation source has been
 * loaded.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;
using System.Linq;
using System.Security.Claims;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Components.Layout;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Components.VP.Forms;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Settings;

[Authorize(Policy="PelveTix_Base_Policy_Developer")]
[Layout(typeof(MainAdminLayout))]
[Route("/admin/blazor/settings")]
public class SettingList:PelveTixAdminPageBase{
	/// <summary>
	/// Attribute name added to every rendered element; Blazor CSS isolation matches scoped styles
	/// by this attribute, so it must stay equal to the identifier the stylesheet is scoped with.
	/// </summary>
	private const string Scope="b-ve8xvh0p7t";

	[Inject] private SettingAdministrationWebAppService Service { get; set; }=null!;
	[Inject] private AuthenticationStateProvider Authentication { get; set; }=null!;
	[Inject] private ICurrentBaseContext CurrentBaseContext { get; set; }=null!;
	[Inject] private NavigationManager Navigation { get; set; }=null!;

	/// <summary>
	/// Full list from the last successful load; filters never modify it, and a failed load leaves
	/// the previous list in place.
	/// </summary>
	private List<SettingAdminDefinition> _items=new();
	private string? _error;
	/// <summary>
	/// Null until Load assigns it, which makes T return raw keys; string.Empty is stored when there
	/// is no initialized tenant.
	/// </summary>
	private string? _translations;
	/// <summary>
	/// Filter values, where string.Empty means no filtering on that field.
	/// </summary>
	private string _search=string.Empty;
	private string _module=string.Empty;
	private string _category=string.Empty;
	private string _type=string.Empty;
	/// <summary>
	/// True while Load runs; it disables the refresh button and swaps the grid for a progress bar.
	/// </summary>
	private bool _busy;

	/// <summary>
	/// Filters are combined with AND. Search matches case-insensitively anywhere in "Name
	/// Description", so "mail" finds a setting whose description is "Outgoing mail server". Type is
	/// compared through DataType.ToString(), so the option values in the type select must equal the
	/// enum member names.
	/// </summary>
	private IEnumerable<SettingAdminDefinition> Filtered => _items.Where(x=>string.IsNullOrWhiteSpace(_search)||(x.Name+" "+x.Description).Contains(_search,StringComparison.OrdinalIgnoreCase)).Where(x=>_module==string.Empty||x.Module==_module).Where(x=>_category==string.Empty||x.Category==_category).Where(x=>_type==string.Empty||x.DataType.ToString()==_type);
	/// <summary>
	/// Built from all loaded items, not the filtered ones, so the choices do not shrink as other
	/// filters are applied; null modules are dropped and the rest are sorted ordinally by the
	/// default comparer.
	/// </summary>
	private IEnumerable<string> ModuleOptions => _items.Select(x=>x.Module).Where(x=>x!=null).Distinct().OrderBy(x=>x);
	private IEnumerable<string> CategoryOptions => _items.Select(x=>x.Category).Where(x=>x!=null).Distinct().OrderBy(x=>x);

	/// <summary>
	/// The refresh button reuses this same Load, so a refresh repeats the full initial fetch.
	/// </summary>
	protected override Task OnInitializedAsync()=>Load();

	/// <summary>
	/// The name is percent-escaped so that characters such as &amp; or spaces stay inside the
	/// single query value, e.g. "A&amp;B" becomes "A%26B".
	/// </summary>
	private static string DetailsUrl(SettingAdminDefinition item)=>"/admin/blazor/settings/details?name="+Uri.EscapeDataString(item.Name);

	/// <summary>
	/// Translation-type rows get an extra CSS class; every other data type gets the plain row
	/// class.
	/// </summary>
	private void OnRowRender(RowRenderEventArgs<SettingAdminDefinition> args)=>args.Attributes["class"]=args.Data.DataType==SharedSettingDataType.Translation?"setting-row setting-row-translation":"setting-row";

	private void OpenDetails(DataGridRowMouseEventArgs<SettingAdminDefinition> args)=>Navigation.NavigateTo(DetailsUrl(args.Data));

	/// <summary>
	/// The lookup uses the current UI culture name, such as "en-US", with the JSON loaded by Load.
	/// </summary>
	private string T(string key)=>_translations==null?key:TranslationHelper.GetTranslation(_translations,key,System.Globalization.CultureInfo.CurrentUICulture.Name);

	/// <summary>
	/// _busy is set before the first await so the render that happens while awaiting already shows
	/// the progress bar. _error is cleared so that a successful retry removes an old alert.
	/// </summary>
	private async Task Load(){
		_busy=true;
		_error=null;
		try{
			var user=(await Authentication.GetAuthenticationStateAsync()).User;
			// Without an initialized context and non-blank tenant id, translations are skipped and
			// string.Empty is stored, so T switches from the null branch to the helper.
			_translations=CurrentBaseContext.IsInitialized && !string.IsNullOrWhiteSpace(CurrentBaseContext.TenantId)?(await Service.GetEntitySettingsTranslationAreaJsonAsync(user,CurrentBaseContext.TenantId)):string.Empty;
			// If the translation fetch throws, this line never runs and _items keeps its previous
			// contents.
			_items=await Service.ListAsync(user);
		}
		catch(Exception ex){
			// Only the exception message reaches the page, shown in the alert above the filters.
			_error=ex.Message;
		}
		finally{
			// Runs on success and failure alike, so the grid always returns after a load attempt.
			_busy=false;
		}
	}

	/// <summary>
	/// Sequence numbers are fixed per source position so the renderer can diff frames between
	/// renders; frames emitted inside loops reuse the same numbers on every iteration.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder){
		builder.OpenComponent<PageTitle>(0);
		builder.AddAttribute(1,"ChildContent",(RenderFragment)(title=>title.AddContent(2,T("Entity settings"))));
		builder.CloseComponent();

		builder.OpenElement(3,"div");
		builder.AddAttribute(4,"class","container-fluid vp-admin-page");
		builder.AddAttribute(5,Scope);

		builder.OpenElement(6,"div");
		builder.AddAttribute(7,"class","page-title-head vp-admin-page-title d-flex align-items-center gap-2 mb-3");
		builder.AddAttribute(8,Scope);
		builder.OpenElement(9,"div");
		builder.AddAttribute(10,"class","flex-grow-1");
		builder.AddAttribute(11,Scope);
		builder.OpenElement(12,"h4");
		builder.AddAttribute(13,"class","page-main-title mb-0");
		builder.AddAttribute(14,Scope);
		builder.AddContent(15,T("Entity settings"));
		builder.CloseElement();
		builder.OpenElement(16,"div");
		builder.AddAttribute(17,"class","text-muted small");
		builder.AddAttribute(18,Scope);
		builder.AddContent(19,T("Inspect stored values, compare memory and manage overrides."));
		builder.CloseElement();
		builder.CloseElement();
		builder.OpenElement(20,"div");
		builder.AddAttribute(21,"class","vp-admin-page-actions");
		builder.AddAttribute(22,Scope);
		builder.OpenElement(23,"button");
		builder.AddAttribute(24,"class","btn btn-light");
		// Disabled while _busy, so Refresh cannot be clicked again until the current load has
		// finished.
		builder.AddAttribute(25,"disabled",_busy);
		builder.AddAttribute(26,"onclick",EventCallback.Factory.Create<MouseEventArgs>(this,Load));
		builder.AddAttribute(27,Scope);
		builder.AddContent(28,T("Refresh"));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		// Shown in addition to, not instead of, the grid, which still lists any items kept from an
		// earlier load.
		if(_error!=null){
			builder.OpenElement(29,"div");
			builder.AddAttribute(30,"class","alert alert-danger");
			builder.AddAttribute(31,"role","alert");
			builder.AddAttribute(32,Scope);
			builder.AddContent(33,_error);
			builder.CloseElement();
		}

		builder.OpenElement(34,"section");
		builder.AddAttribute(35,"class","vp-admin-surface p-3");
		builder.AddAttribute(36,Scope);
		builder.OpenElement(37,"div");
		builder.AddAttribute(38,"class","d-flex flex-wrap gap-3 mb-3");
		builder.AddAttribute(39,Scope);

		builder.OpenElement(40,"label");
		builder.AddAttribute(41,Scope);
		builder.AddContent(42,T("Search"));
		builder.OpenElement(43,"input");
		builder.AddAttribute(44,"class","form-control");
		builder.AddAttribute(45,"value",BindConverter.FormatValue(_search));
		// Search updates on every keystroke (oninput), while the selects update on change;
		// SetUpdatesAttributeName tells the renderer the event owns the value attribute so
		// re-rendering does not overwrite typed text.
		builder.AddAttribute(46,"oninput",EventCallback.Factory.CreateBinder(this,value=>_search=value,_search));
		builder.SetUpdatesAttributeName("value");
		builder.AddAttribute(47,Scope);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(48,"label");
		builder.AddAttribute(49,Scope);
		builder.AddContent(50,T("Module"));
		builder.OpenElement(51,"select");
		builder.AddAttribute(52,"class","form-select");
		builder.AddAttribute(53,"value",BindConverter.FormatValue(_module));
		builder.AddAttribute(54,"onchange",EventCallback.Factory.CreateBinder(this,value=>_module=value,_module));
		builder.SetUpdatesAttributeName("value");
		builder.AddAttribute(55,Scope);
		builder.OpenElement(56,"option");
		builder.AddAttribute(57,"value");
		builder.AddAttribute(58,Scope);
		builder.AddContent(59,T("All"));
		builder.CloseElement();
		// Each distinct module becomes one option whose value and label are the raw module name,
		// not translated.
		foreach(var module in ModuleOptions){
			builder.OpenElement(60,"option");
			builder.AddAttribute(61,"value",module);
			builder.AddAttribute(62,Scope);
			builder.AddContent(63,module);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(64,"label");
		builder.AddAttribute(65,Scope);
		builder.AddContent(66,T("Type"));
		builder.OpenElement(67,"select");
		builder.AddAttribute(68,"class","form-select");
		builder.AddAttribute(69,"value",BindConverter.FormatValue(_type));
		builder.AddAttribute(70,"onchange",EventCallback.Factory.CreateBinder(this,value=>_type=value,_type));
		builder.SetUpdatesAttributeName("value");
		builder.AddAttribute(71,Scope);
		builder.OpenElement(72,"option");
		builder.AddAttribute(73,"value");
		builder.AddAttribute(74,Scope);
		builder.AddContent(75,T("All"));
		builder.CloseElement();
		// Fixed list; adding a new data type needs a new option here, since the values must match
		// DataType.ToString() in Filtered.
		builder.OpenElement(76,"option");
		builder.AddAttribute(77,"value","Normal");
		builder.AddAttribute(78,Scope);
		builder.AddContent(79,T("Normal"));
		builder.CloseElement();
		builder.OpenElement(80,"option");
		builder.AddAttribute(81,"value","Translation");
		builder.AddAttribute(82,Scope);
		builder.AddContent(83,T("Translation"));
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(84,"label");
		builder.AddAttribute(85,Scope);
		builder.AddContent(86,T("Category"));
		builder.OpenElement(87,"select");
		builder.AddAttribute(88,"class","form-select");
		builder.AddAttribute(89,"value",BindConverter.FormatValue(_category));
		builder.AddAttribute(90,"onchange",EventCallback.Factory.CreateBinder(this,value=>_category=value,_category));
		builder.SetUpdatesAttributeName("value");
		builder.AddAttribute(91,Scope);
		builder.OpenElement(92,"option");
		builder.AddAttribute(93,"value");
		builder.AddAttribute(94,Scope);
		builder.AddContent(95,T("All"));
		builder.CloseElement();
		// Options come from CategoryOptions, so categories follow the same distinct, sorted,
		// non-null rule as modules.
		foreach(var category in CategoryOptions){
			builder.OpenElement(96,"option");
			builder.AddAttribute(97,"value",category);
			builder.AddAttribute(98,Scope);
			builder.AddContent(99,category);
			builder.CloseElement();
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();

		// While loading, the grid is not rendered at all, so its paging and sort state are rebuilt
		// once loading ends.
		if(_busy){
			builder.OpenComponent<VPProgressBar>(100);
			builder.CloseComponent();
		}
		else{
			builder.OpenComponent<RadzenDataGrid<SettingAdminDefinition>>(101);
			// The grid receives the lazy Filtered sequence and applies its own sorting and paging
			// of 20 rows on top of it.
			builder.AddComponentParameter(102,"Data",Filtered);
			builder.AddComponentParameter(103,"RowRender",(Action<RowRenderEventArgs<SettingAdminDefinition>>)OnRowRender);
			builder.AddComponentParameter(104,"RowClick",EventCallback.Factory.Create<DataGridRowMouseEventArgs<SettingAdminDefinition>>(this,OpenDetails));
			builder.AddComponentParameter(105,"AllowPaging",true);
			builder.AddComponentParameter(106,"PageSize",20);
			builder.AddComponentParameter(107,"AllowSorting",true);
			builder.AddComponentParameter(108,"EmptyText",T("No settings found."));
			builder.AddAttribute(109,"Columns",(RenderFragment)(columns=>{
				columns.OpenComponent<RadzenDataGridColumn<SettingAdminDefinition>>(110);
				columns.AddComponentParameter(111,"Property","Name");
				columns.AddComponentParameter(112,"Title",T("Setting"));
				columns.AddAttribute(113,"Template",(RenderFragment<SettingAdminDefinition>)(item=>cell=>{
					cell.OpenElement(114,"a");
					cell.AddAttribute(115,"class","setting-link");
					cell.AddAttribute(116,"href",DetailsUrl(item));
					// Stopping propagation keeps the anchor's own navigation from also firing the
					// row's RowClick handler, which leads to the same URL.
					cell.AddEventStopPropagationAttribute(117,"onclick",true);
					cell.AddAttribute(118,Scope);
					cell.AddContent(119,item.Name);
					cell.CloseElement();
					cell.OpenElement(120,"div");
					cell.AddAttribute(121,"class","small text-muted");
					cell.AddAttribute(122,Scope);
					cell.AddContent(123,item.Description);
					cell.CloseElement();
				}));
				columns.CloseComponent();

				columns.OpenComponent<RadzenDataGridColumn<SettingAdminDefinition>>(124);
				columns.AddComponentParameter(125,"Property","DataType");
				columns.AddComponentParameter(126,"Title",T("Type"));
				columns.AddComponentParameter(127,"Width","130px");
				columns.AddAttribute(128,"Template",(RenderFragment<SettingAdminDefinition>)(item=>cell=>{
					cell.OpenElement(129,"span");
					cell.AddAttribute(130,"class","badge "+(item.DataType==SharedSettingDataType.Translation?"text-bg-info":"text-bg-light"));
					cell.AddAttribute(131,Scope);
					// The enum name doubles as a translation key, so "Normal" and "Translation"
					// need entries in the translation source.
					cell.AddContent(132,T(item.DataType.ToString()));
					cell.CloseElement();
				}));
				columns.CloseComponent();

				columns.OpenComponent<RadzenDataGridColumn<SettingAdminDefinition>>(133);
				columns.AddComponentParameter(134,"Property","Module");
				columns.AddComponentParameter(135,"Title",T("Module"));
				columns.AddComponentParameter(136,"Width","140px");
				columns.CloseComponent();

				columns.OpenComponent<RadzenDataGridColumn<SettingAdminDefinition>>(137);
				columns.AddComponentParameter(138,"Property","Category");
				columns.AddComponentParameter(139,"Title",T("Category"));
				columns.AddComponentParameter(140,"Width","150px");
				columns.CloseComponent();

				columns.OpenComponent<RadzenDataGridColumn<SettingAdminDefinition>>(141);
				// Database and memory value columns use the grid's default rendering of the
				// property, with no template.
				columns.AddComponentParameter(142,"Property","DatabaseValues");
				columns.AddComponentParameter(143,"Title",T("Database values"));
				columns.AddComponentParameter(144,"Width","150px");
				columns.CloseComponent();

				columns.OpenComponent<RadzenDataGridColumn<SettingAdminDefinition>>(145);
				columns.AddComponentParameter(146,"Property","MemoryValues");
				columns.AddComponentParameter(147,"Title",T("Memory values"));
				columns.AddComponentParameter(148,"Width","150px");
				columns.CloseComponent();
			}));
			builder.CloseComponent();
		}

		// Closes the section and then the outer page container opened at the top.
		builder.CloseElement();
		builder.CloseElement();
	}
}
