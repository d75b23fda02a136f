/*
 * Record of a named tenant migration holding its source tenant, filter and data as JSON, the user
 * and its timestamps; nullable annotations are off, so the strings carry no ? marks.
 */
#nullable disable

namespace PelveTix.Base.Core.Data.Entities;

public class TenantMigrationSaveData
{
    #region Properties

    public Guid Id { get; set; }
    public string SourceTenantId { get; set; }
    public string FilterJson { get; set; }
    public string JsonData { get; set; }
    public string Name { get; set; }
    public string UserId { get; set; }
    public DateTime CreatedDateUtc { get; set; }
    public DateTime ModifiedDateUtc { get; set; }
    #endregion
}
