/*
 * Tenant-scoped journal tied to one entity through EntityId and Type, with its entries reached
 * through the JournalEntries navigation.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;


namespace PelveTix.Base.Core.Data.Entities.Journal;

public class Journal(string tenantId) : BaseEntity(tenantId)
{
    #region Properties

    [Key]
    public string? JournalId { get; set; }
    public string? EntityId { get; set; }
    public string? Type { get; set; }

    #endregion

    #region Navigations

    public virtual ICollection<JournalEntry>? JournalEntries { get; set; }

    #endregion
}
