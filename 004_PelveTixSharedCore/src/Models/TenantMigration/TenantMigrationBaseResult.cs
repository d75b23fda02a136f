/*
 * Shapes tenant migration data. It covers a shared log-based result that the validation and import
 * results reuse, an export filter naming the entity types to export, info listing a tenant's
 * available entities, and saved export data. It also covers a specification holding exported
 * users, custom fields and persons, and each constructor shown starts its collections empty.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Shared.Core.Models.TenantMigration;

/// <summary>
/// Inherits the log from SharedLogResult, so Success is true unless an error was logged. The
/// validation and import results add nothing further.
/// </summary>
public class TenantMigrationBaseResult : SharedLogResult
{
    public TenantMigrationBaseResult()
    {

    }
}

/// <summary>
/// Groups custom field values under an optional custom field entity id, and the list starts empty.
/// </summary>
public class TenantMigrationCustomFieldValuesEntityModel
{
    public TenantMigrationCustomFieldValuesEntityModel()
    {
        this.CustomFieldValues = new List<TenantMigrationCustomFieldValueEntityModel>();
    }

    public List<TenantMigrationCustomFieldValueEntityModel> CustomFieldValues { get; set; }
    public string? CustomFieldEntityId { get; set; }
}

/// <summary>
/// One exported custom field value, kept as a string together with its data type and last change
/// time.
/// </summary>
public class TenantMigrationCustomFieldValueEntityModel
{
    public string CustomFieldId { get; set; }
    public string CustomFieldValueId { get; set; }
    public string ValueAsString { get; set; }
    public CustomFieldDataType DataType { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

/// <summary>
/// An entity type listed in TenantMigrationInfo, with its description and a count.
/// </summary>
public class TenantMigrationEntityInfo
{
    public string Name { get; set; }
    public string Description { get; set; }
    public int Count { get; set; }
}

public class TenantMigrationExportFilter
{
    public TenantMigrationExportFilter()
    {
        this.SelectedEntityNames = new List<string>();
    }

    /// <summary>
    /// This is a list of entity type names that will be exported from the database
    /// Example: PelveTix.Auth.Service.Migration.TenantMigrationAuthSharedRoleEntityModel
    /// </summary>
    public List<string> SelectedEntityNames { get; set; }

    /// <summary>
    /// Matches exactly and case-sensitively against the selected names. With an empty selection
    /// every name returns false, so nothing passes the filter.
    /// </summary>
    public bool CheckExport(string entityName)
    {
        return SelectedEntityNames.Any(x => x == entityName);
    }
}

/// <summary>
/// This class is used to init the migration
/// This will then be serialized into json and sent to the browser
/// </summary>
public class TenantMigrationInfo
{
    /// <summary>
    /// Sets the tenant and starts with no available entities.
    /// </summary>
    public TenantMigrationInfo(string tenantId)
    {
        this.AvailableEntities = new List<TenantMigrationEntityInfo>();
        this.TenantId = tenantId;
    }

    public List<TenantMigrationEntityInfo> AvailableEntities { get; set; }
    public string TenantId { get; set; }
}

public class TenantMigrationValidationResult : TenantMigrationBaseResult
{
    public TenantMigrationValidationResult()
    {

    }
}

public class TenantMigrationImportResult : TenantMigrationBaseResult
{
    public TenantMigrationImportResult()
    {

    }
}

/// <summary>
/// A saved migration record: its id, source tenant, the filter and data as JSON, a name, the saving
/// user and the last change time.
/// </summary>
public class TenantMigrationSaveDataGetModel
{
    public string Id { get; set; }
    public string SourceTenantId { get; set; }
    public string FilterJson { get; set; }
    public string JsonData { get; set; }
    public string Name { get; set; }
    public string UserId { get; set; }
    public DateTime ModifiedDateUtc { get; set; }
}

/// <summary>
/// The collections start empty so an import can iterate them even when the export held no users,
/// fields or persons.
/// </summary>
public class TenantMigrationSpecificationBaseModel
{
    public TenantMigrationSpecificationBaseModel()
    {
        this.AuthUsers = new List<TenantMigrationSpecificationAuthUser>();
        this.CustomFields = new List<AuthCustomFieldModel>();
        this.BasePersons = new List<TenantMigrationSpecificationBasePerson>();
    }

    public string Version { get; set; }
    public DateTime GeneratedTimeStamp { get; set; }
    public ICollection<TenantMigrationSpecificationAuthUser> AuthUsers { get; set; }
    public ICollection<AuthCustomFieldModel> CustomFields { get; set; }
    public ICollection<TenantMigrationSpecificationBasePerson> BasePersons { get; set; }
}

/// <summary>
/// A base person as exported, with its sync and change timestamps.
/// </summary>
public class TenantMigrationSpecificationBasePerson
{
    public string? PersonId { get; set; }
    public string? FriendlyId { get; set; }
    public string? ExternalId { get; set; }
    public string? UserId { get; set; }
    public string? DisplayName { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? MainPhone { get; set; }
    public string? WorkPhone { get; set; }
    public string? Email { get; set; }
    public string? OtherEmail { get; set; }
    public string? SourceType { get; set; }
    public DateTime SyncSourceCreatedUtc { get; set; }
    public DateTime SyncSourceModifiedUtc { get; set; }
    /// <summary>
    /// These two are nullable, unlike the created and modified times, so a person never deleted or
    /// anonymized leaves them null.
    /// </summary>
    public DateTime? SyncSourceDeletedUtc { get; set; }
    public DateTime? AnonymizedUtc { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

public class TenantMigrationSpecificationAuthUser
{
    /// <summary>
    /// Roles and additional claims start empty so a user exported with neither still has lists to
    /// iterate.
    /// </summary>
    public TenantMigrationSpecificationAuthUser()
    {
        this.Roles = new List<AuthSharedUserRoleModel>();
        this.AdditionalClaims = new List<AuthClaimModel>();
    }

    public string UserId { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public string HashedPassword { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public ICollection<AuthSharedUserRoleModel> Roles { get; set; }
    public ICollection<AuthClaimModel> AdditionalClaims { get; set; }
}
