namespace PelveTix.Shared.Core.Models.TenantSeed;

/// <summary>
/// A tenant seed definition as listed: the tenant migration save data it applies, with that save
/// data's name.
/// </summary>
public class TenantSeedDefinitionModel
{
    public Guid Id { get; set; }
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? ImagePath { get; set; }
    public Guid TenantMigrationSaveDataId { get; set; }
    public string? TenantMigrationSaveDataName { get; set; }
    public bool IsActive { get; set; }
    public bool InjectAtStartup { get; set; }
    public int SortOrder { get; set; }
}

public class AddTenantSeedDefinitionModel
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public string? ImagePath { get; set; }
    public Guid TenantMigrationSaveDataId { get; set; }
    public bool IsActive { get; set; }
    public bool InjectAtStartup { get; set; }
    public int SortOrder { get; set; }
}

/// <summary>
/// The add model with the id of the definition to change.
/// </summary>
public class EditTenantSeedDefinitionModel : AddTenantSeedDefinitionModel
{
    public Guid Id { get; set; }
}
