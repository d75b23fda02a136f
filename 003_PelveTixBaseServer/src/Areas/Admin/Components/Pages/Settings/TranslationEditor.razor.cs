/*
 * Edits a translation JSON object, which maps each key to per-language texts, as a flat row list
 * and writes the rows back to JSON. Rows are rebuilt only when the Json text changes. GetJson
 * regroups them and throws on blank, duplicate or unparsed input.
 */
using System.Net.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Settings;

public partial class TranslationEditor : ComponentBase{private sealed class Entry{
  public string Key{get;set;}=string.Empty;
  public string Language{get;set;}="sv";
  public string Text{get;set;}=string.Empty;
  public bool IsNull{get;set;}
}
private List<Entry> _rows=new();
private string? _loaded;
private string? _error;
[Parameter]public string? Json{get;set;}
[Parameter]public Func<string,string>Text{get;set;}
protected override void OnParametersSet(){
  // Same Json text means no rebuild, so re-renders keep unsaved row edits.
  if(_loaded==Json)return;
  _loaded=Json;_error=null;_rows.Clear();
  try{
    // Any exception here or from the parsing below is stored in _error, which then blocks GetJson.
    TranslationJsonMerger.Merge(new[]{Json!});
    var root=JsonNode.Parse(Json!)!.AsObject();
    // A non-string value makes GetValue throw; a JSON null becomes a row with IsNull set.
    foreach(var item in root)foreach(var language in item.Value!.AsObject())_rows.Add(new(){Key=item.Key,Language=language.Key,Text=language.Value?.GetValue<string>(),IsNull=language.Value==null});
  }catch(Exception error){_error=error.Message;}
}
public string GetJson(){
  if(_error!=null)throw new InvalidOperationException(Text("Correct the JSON in advanced mode first."));
  var root=new JsonObject();
  foreach(var row in _rows){
    if(string.IsNullOrWhiteSpace(row.Key)||string.IsNullOrWhiteSpace(row.Language))throw new InvalidOperationException(Text("Key and language are required."));
    // Rows (hi, sv, Hej) and (hi, en, Hi) end up grouped as {"hi":{"sv":"Hej","en":"Hi"}}.
    if(root[row.Key] is not JsonObject entry){entry=new();root[row.Key]=entry;}
    if(entry.ContainsKey(row.Language))throw new InvalidOperationException(Text("Duplicate key and language."));
    entry[row.Language]=row.IsNull?null:JsonValue.Create(row.Text??string.Empty);
  }
  return root.ToJsonString(new JsonSerializerOptions{WriteIndented=true});
}
private void AddRow()=>_rows.Add(new());
private EventCallback RemoveCallback(Entry row)=>EventCallback.Factory.Create(this,()=>RemoveRow(row));
/// <summary>
/// Matches by reference, since Entry does not override equality.
/// </summary>
private void RemoveRow(Entry row)=>_rows.Remove(row);
}
