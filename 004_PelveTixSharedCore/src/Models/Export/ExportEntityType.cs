namespace PelveTix.Shared.Core.Models.Export
{
    /// <summary>
    /// Only None is defined.
    /// </summary>
    public enum ExportEntityType
    {
        None = 0,

        /// <summary>
        /// The entity the GraphQL export enum offers; its switches treat it as the default value.
        /// </summary>
        VPTemplate_GraphQL = None,
    }
}
