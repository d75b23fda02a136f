/*
 * Entity holding a RoleId and its LastSyncedModifiedUtc timestamp under an integer key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Core.Data.Entities.AuthExport
{
    public class AuthExportRoleEntityDate
    {
        [Key]
        public int Id { get; set; }
        public string RoleId { get; set; }
        public DateTime LastSyncedModifiedUtc { get; set; }
    }
}
