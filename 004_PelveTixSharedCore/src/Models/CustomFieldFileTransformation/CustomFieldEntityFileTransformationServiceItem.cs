/*
 * Extends a file transformation item with its transformation id and file category. It adds an
 * optional extra relative path, image sizes, service name and module name, plus a service sort
 * order.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.CustomFieldFileTransformation;

public class CustomFieldEntityFileTransformationServiceItem : CustomFieldEntityFileTransformationItem
{
    public string FileTransformationId { get; set; }
    public FileCategoryType FileCategoryType { get; set; }

    public string? ExtraRelativePath { get; set; }
    public string? ImageSizes { get; set; }
    public string? ServiceName { get; set; }
    public string? ServiceModuleName { get; set; }
    public double ServiceSortOrder { get; set; }
}
