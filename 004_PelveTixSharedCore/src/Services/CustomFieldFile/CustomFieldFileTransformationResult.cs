using PelveTix.Shared.Core.Models.CustomFieldFileTransformation;

namespace PelveTix.Shared.Core.Services.CustomFieldFile
{
    /// <summary>
    /// The file transformation registered for a custom field entity, or the name of the error
    /// when there is none. It is valid when no error name is set.
    /// </summary>
    public class CustomFieldFileTransformationResult
    {
        public CustomFieldEntityFileTransformationServiceItem? Data { get; set; }
        public string? ErrorMessageName { get; set; }
        public bool IsValid => string.IsNullOrEmpty(ErrorMessageName);
    }
}
