using Microsoft.AspNetCore.Mvc.Rendering;

namespace PelveTix.Base.Server.Areas.Admin.Models.ExportTemplate;

/// <summary>
/// Form model for adding or editing an export template. Entities holds the entity choices; on
/// edit only the template's own entity.
/// </summary>
public class ExportTemplateAddEditViewModel
{
    public string ExportTemplateId { get; set; }
    public string EntityId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string PropertiesJson { get; set; }
    public bool IsPersonal { get; set; }
    public List<SelectListItem> Entities { get; set; } = new List<SelectListItem>();
    public string ReturnUrl { get; set; }
}
