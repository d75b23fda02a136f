/*
 * Contract exposing an error URL and a transformation lookup keyed by custom field entity id.
 */
namespace PelveTix.Shared.Core.Services.CustomFieldFile
{
    public interface ICustomFieldFileManager
    {
        string ErrorUrl { get; }
        CustomFieldFileTransformationResult GetCustomFieldFileTransformationByEntity(string customFieldEntityId);
    }
}
