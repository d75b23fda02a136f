/*
 * Describes a tenant seed entry: optional name, description and image path, an id paired with a
 * navigation property to a TenantMigrationSaveData record, active and startup-injection flags, and
 * an integer sort order.
 */
namespace PelveTix.Base.Core.Data.Entities
{
    using System;

    public class TenantSeedDefinition
    {
        public Guid Id { get; set; }

        public string? Name { get; set; }

        public string? Description { get; set; }

        public string? ImagePath { get; set; }

        public Guid TenantMigrationSaveDataId { get; set; }

        public bool IsActive { get; set; }

        public bool InjectAtStartup { get; set; }

        public int SortOrder { get; set; }

        public TenantMigrationSaveData TenantMigrationSaveData { get; set; }
    }
}
