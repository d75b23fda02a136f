// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth
{
    /// <summary>
    /// One role-to-entity link, identified by role and entity ids, with the entity's type and name
    /// and a deleted flag.
    /// </summary>
    public class RoleEntityExportModel
    {
        public string roleId { get; set; }
        public string entityId { get; set; }
        public string entityType { get; set; }
        public string entityName { get; set; }
        public bool deleted { get; set; }
    }
}
