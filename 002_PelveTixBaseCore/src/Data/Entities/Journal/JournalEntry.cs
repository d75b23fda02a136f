/*
 * Tenant-scoped journal entry holding Markdown text. It belongs to one Journal and points to the
 * persons who created it and who last changed it.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities.Journal;

public class JournalEntry(string tenantId) : BaseEntity(tenantId)
{
    #region Properties

    [Key]
    public string? JournalEntryId { get; set; }

    [ForeignKey("Journal")]
    public string? JournalId { get; set; }

    public string? MarkdownContent { get; set; }

    /// <summary>
    /// Each ForeignKey attribute names its navigation property; two separate navigations are needed
    /// because both keys point to BasePerson.
    /// </summary>
    [ForeignKey("CreatedByBasePerson")]
    public string? CreatedByBasePersonId { get; set; }

    [ForeignKey("LatestModifiedByBasePerson")]
    public string? LatestModifiedByBasePersonId { get; set; }

    #endregion

    #region Navigations

    public virtual Journal? Journal { get; set; }

    public virtual BasePerson? CreatedByBasePerson { get; set; }
    public virtual BasePerson? LatestModifiedByBasePerson { get; set; }

    #endregion
}
