namespace PelveTix.Shared.Core.Services.CustomFieldFile
{
    /// <summary>
    /// Finds the file transformation that the registered ICustomFieldFileTransformationService
    /// instances assign to a custom field entity.
    /// </summary>
    public interface ICustomFieldFileTransformationManager
    {
        CustomFieldFileTransformationResult GetCustomFieldFileTransformationByEntity(string customFieldEntityId);
    }
}
