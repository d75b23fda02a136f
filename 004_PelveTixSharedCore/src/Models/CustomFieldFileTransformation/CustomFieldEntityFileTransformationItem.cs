/*
 * Pairs a file transformation name with a custom field entity id.
 */
namespace PelveTix.Shared.Core.Models.CustomFieldFileTransformation;

public class CustomFieldEntityFileTransformationItem
{
    public string FileTransformationName { get; set; }
    public string CustomFieldEntityId { get; set; }
}
