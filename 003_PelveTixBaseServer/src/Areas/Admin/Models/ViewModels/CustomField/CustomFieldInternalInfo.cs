using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.CustomField;

/// <summary>
/// Storage details of a file offered to a URL custom field: where to fetch it, its archive id and
/// folder, its category and, for images, its size.
/// </summary>
public class CustomFieldInternalInfo
{
    public string? FileArchieveId { get; set; }
    public string? GetUrl { get; set; }
    public string? HtmlTitle { get; set; }
    public int? Width { get; set; }
    public int? Height { get; set; }
    public string? FolderUrl { get; set; }
    public FileCategoryType FileCategoryType { get; set; }
    public string? EntityId { get; set; }
}
