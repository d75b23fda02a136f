namespace PelveTix.Base.Server.Areas.Admin.Models.ExportTemplate;

/// <summary>
/// The posted export template; a blank Id adds a new template.
/// </summary>
public class ExportTemplateSaveViewModel
{
    public string Id { get; set; }
    public string EntityId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string PropertiesJson { get; set; }
    public string ReadablePropertiesJson { get; set; }
    public bool IsPersonal { get; set; }
}
