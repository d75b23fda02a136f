namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Kind of a field key; Unknown fails validation.
    /// </summary>
    public enum FieldKeyType
    {
        Unknown = 0,
        ExportTemplatePropertyPath = 1,
    }
}
