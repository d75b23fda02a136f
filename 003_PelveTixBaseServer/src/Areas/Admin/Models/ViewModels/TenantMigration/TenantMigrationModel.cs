/*
 * Holds migration JSON, its info object and a list of saved entries.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.TenantMigration;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TenantMigration;

public class TenantMigrationModel
{
    public string Json { get; set; }
    public TenantMigrationInfo Info { get; set; }
    public List<TenantMigrationSaveDataGetModel> SavedDatas { get; set; }
}
