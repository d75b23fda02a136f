namespace PelveTix.Shared.Core.Models.Export
{
    /// <summary>
    /// Only None is defined.
    /// </summary>
    public enum ExportEntityType
    {
        None = 0,
    }
}
