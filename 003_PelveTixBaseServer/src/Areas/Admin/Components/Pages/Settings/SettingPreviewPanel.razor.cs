/*
 * Renders one setting preview result from the Result parameter: nothing when it is null, only a
 * warning when it carries an error, a short notice when no level matched, and otherwise the match
 * path, a translation table when there are entries, and the effective JSON. Labels go through the
 * Text parameter, which is dereferenced with `!`, so a caller that sets a non-null Result must
 * also supply Text.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Settings;

public class SettingPreviewPanel:ComponentBase{
	private const string Scope="b-m8hu8889f4";

	[Parameter] public SettingAdminPreview? Result{get;set;}
	[Parameter] public Func<string,string>? Text{get;set;}

	/// <summary>
	/// Levels are joined in match order, each translated through LevelName and Text, with " ·
	/// EntityId" appended when an id exists; matches at levels named A (no id) and B (id 42) give
	/// "A → B · 42".
	/// </summary>
	private string MatchPath=>Result==null?string.Empty:string.Join(" → ",Result.Matches.Select(x=>Text!(SettingAdministrationPreview.LevelName(x.Level))+(x.EntityId==null?string.Empty:" · "+x.EntityId)));

	protected override void BuildRenderTree(RenderTreeBuilder builder){
		// Null Result renders no markup at all, not even an empty container.
		if(Result==null) return;
		if(Result.Error!=null){
			builder.OpenElement(0,"div");
			builder.AddAttribute(1,"class","alert alert-warning");
			builder.AddAttribute(2,Scope);
			builder.AddContent(3,Result.Error);
			builder.CloseElement();
			return;
		}
		// Reached only without an error; the match path, table and JSON are skipped.
		if(Result.Matches.Count==0){
			builder.OpenElement(4,"p");
			builder.AddAttribute(5,Scope);
			builder.AddContent(6,Text!("No matching value."));
			builder.CloseElement();
			return;
		}
		builder.OpenElement(7,"p");
		builder.AddAttribute(8,"class","small text-muted");
		builder.AddAttribute(9,Scope);
		builder.AddContent(10,MatchPath);
		builder.CloseElement();

		if(Result.Translations.Count>0){
			builder.OpenElement(11,"div");
			builder.AddAttribute(12,"class","table-responsive");
			builder.AddAttribute(13,Scope);
			builder.OpenElement(14,"table");
			builder.AddAttribute(15,"class","table table-sm");
			builder.AddAttribute(16,Scope);
			builder.OpenElement(17,"thead");
			builder.AddAttribute(18,Scope);
			builder.OpenElement(19,"tr");
			builder.AddAttribute(20,Scope);
			// Header labels are translated, and their order must match the cell order built for
			// each row below.
			foreach(var header in new[]{"Key","Language","Text","Source"}){
				builder.OpenElement(21,"th");
				builder.AddAttribute(22,Scope);
				builder.AddContent(23,Text!(header));
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
			builder.OpenElement(24,"tbody");
			builder.AddAttribute(25,Scope);
			foreach(var translation in Result.Translations){
				builder.OpenElement(26,"tr");
				builder.AddAttribute(27,Scope);
				// Cell values are written as stored, without translation.
				foreach(var cell in new[]{translation.Key,translation.Language,translation.Text,translation.Source}){
					builder.OpenElement(28,"td");
					builder.AddAttribute(29,Scope);
					builder.AddContent(30,cell);
					builder.CloseElement();
				}
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}

		// A details element is collapsed until opened by the user, and pre keeps the JSON's line
		// breaks and indentation.
		builder.OpenElement(31,"details");
		builder.AddAttribute(32,Scope);
		builder.OpenElement(33,"summary");
		builder.AddAttribute(34,Scope);
		builder.AddContent(35,Text!("Effective JSON"));
		builder.CloseElement();
		builder.OpenElement(36,"pre");
		builder.AddAttribute(37,Scope);
		builder.AddContent(38,Result.Json);
		builder.CloseElement();
		builder.CloseElement();
	}
}
