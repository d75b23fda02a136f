/*
 * Tenant-scoped person entity whose tenant id is passed on to AnonymizeBaseEntity. Its contact
 * fields are marked as GDPR personal data, and it carries identifiers linking it to a user and to
 * an external record.
 */
using PelveTix.Shared.Core.Data;
using System.ComponentModel.DataAnnotations;
using PelveTix.Shared.Core.Gdpr;

namespace PelveTix.Base.Core.Data.Entities;

[GdprPersonCategory(Name = "BasePerson", Description =
    "A person that is (or has been) connected to teams. These data has been imported from the auth module.")]
public class BasePerson(string tenantId) : AnonymizeBaseEntity(tenantId)
{
    #region Properties

    [Key]
    public string? PersonId { get; set; }

    public string? FriendlyId { get; set; }
    public string? ExternalId { get; set; }
    public string? UserId { get; set; }

    [GdprPersonalDataCategory(Name = "Display Name")]
    public string? DisplayName { get; set; }

    [GdprPersonalDataCategory(Name = "First Name")]
    public string? FirstName { get; set; }

    [GdprPersonalDataCategory(Name = "Last Name")]
    public string? LastName { get; set; }

    [GdprPersonalDataCategory(Name = "Main phone")]
    public string? MainPhone { get; set; }

    [GdprPersonalDataCategory(Name = "Work phone")]
    public string? WorkPhone { get; set; }

    [GdprPersonalDataCategory(Name = "Email")]
    public string? Email { get; set; }

    [GdprPersonalDataCategory(Name = "Other email")]
    public string? OtherEmail { get; set; }

    /// <summary>
    /// Only the source's deletion time is nullable; the created and modified times always hold a
    /// value, which is DateTime.MinValue if never set.
    /// </summary>
    public string? SourceType { get; set; }
    public DateTime SyncSourceCreatedUtc { get; set; }
    public DateTime SyncSourceModifiedUtc { get; set; }
    public DateTime? SyncSourceDeletedUtc { get; set; }

    #endregion
}
