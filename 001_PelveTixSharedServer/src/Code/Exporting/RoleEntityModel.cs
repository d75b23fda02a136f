/*
 * Row linking a role to an entity by id, type and name, with a modification timestamp.
 */
using System;

namespace PelveTix.Shared.Server.Code.Exporting
{
    public class RoleEntityModel
    {
        public string RoleId { get; set; }
        public string EntityId { get; set; }
        public string EntityType { get; set; }
        public string EntityName { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }
}
