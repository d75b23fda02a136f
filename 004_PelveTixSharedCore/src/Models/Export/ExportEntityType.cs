namespace PelveTix.Shared.Core.Models.Export
{
    /// <summary>
    /// None and the entity the GraphQL export offers.
    /// </summary>
    public enum ExportEntityType
    {
        None = 0,

        /// <summary>
        /// The entity the GraphQL export enum offers; templates need an entity above None.
        /// </summary>
        VPTemplate_GraphQL = 1,
    }
}
