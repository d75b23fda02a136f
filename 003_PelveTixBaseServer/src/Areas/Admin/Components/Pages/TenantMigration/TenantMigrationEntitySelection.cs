/*
 * Holds one entity name together with whether it is currently selected.
 */
namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.TenantMigration;

public class TenantMigrationEntitySelection
{
    public string EntityName { get; set; }

    public bool IsSelected { get; set; }
}
