/*
 * Models for syncing groups, roles, applications, tenants and users between services. Each kind
 * has a sync model deriving from ChangeEntity, and most have save parameters. These come as an
 * add/update form with a modified time and an optional deleted time, and a minimum form with only
 * id, name and modified time. A role may point at an application, and an application's save
 * parameters list its roles by id and name.
 */
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Shared.Core.Models.AuthSync;

public class GroupSyncModel : ChangeEntity
{
    public string GroupId { get; set; }
    public string Name { get; set; }
    public string TenantId { get; set; }
}

public class GroupAddUpdateSaveParams
{
    public GroupAddUpdateSaveParams()
    {
        // Custom-field values start empty; the minimum group form has no such list.
        CustomFieldValues = [];
    }
    public string GroupId { get; set; }
    public string Name { get; set; }
    public DateTime ModifiedUtc { get; set; }
    public DateTime? DeletedUtc { get; set; }
    public string TenantId { get; set; }
    public List<AuthSharedCustomFieldValueModel> CustomFieldValues { get; set; }
}

public class GroupMinimumSaveParams
{
    public string GroupId { get; set; }
    public string Name { get; set; }
    public DateTime ModifiedUtc { get; set; }
    public string TenantId { get; set; }
}

/// <summary>
/// The application fields are nullable, so a role need not belong to an application.
/// </summary>
public class RoleSyncModel : ChangeEntity
{
    public string RoleId { get; set; }
    public string Name { get; set; }
    public bool IsEntityRole { get; set; }
    public string? ApplicationId { get; set; }
    public string? ApplicationName { get; set; }
    public string? ApplicationTenantId { get; set; }
}
public class ApplicationSyncModel : ChangeEntity
{
    public string ApplicationId { get; set; }
    public string Name { get; set; }
    public string TenantId { get; set; }
    public string? SystemUrl { get; set; }
}

public class RoleMinimumSaveParams
{
    public RoleMinimumSaveParams()
    {
        // Sets ApplicationId to null explicitly, the same value a nullable string gets by default.
        ApplicationId = null;
    }
    public string RoleId { get; set; }
    public string Name { get; set; }
    public bool IsEntityRole { get; set; }
    public string? ApplicationId { get; set; }
}

public class ApplicationAddUpdateSaveParams
{
    public string ApplicationId { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Roles has no initialiser and is null until assigned.
    /// </summary>
    public List<ApplicationRoleSaveParams> Roles { get; set; }
    public string TenantId { get; set; }
    public string? SystemUrl { get; set; }
}

public class ApplicationRoleSaveParams
{
    public string RoleId { get; set; }
    public string Name { get; set; }
}

public class TenantSyncModel : ChangeEntity
{
    public string TenantId { get; set; }
    public string Name { get; set; }
}

/// <summary>
/// Unlike the group form, the tenant add/update form carries no custom-field values.
/// </summary>
public class TenantAddUpdateSaveParams
{
    public string TenantId { get; set; }
    public string Name { get; set; }
    public DateTime ModifiedUtc { get; set; }
    public DateTime? DeletedUtc { get; set; }
}

public class TenantMinimumSaveParams
{
    public string TenantId { get; set; }
    public string Name { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

/// <summary>
/// Holds the same contact fields as AuthSharedUserSyncModel but no role, group or tenant lists.
/// </summary>
public class UserSyncModel : ChangeEntity
{
    public string UserId { get; set; }
    public string DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string MainPhone { get; set; }
    public string WorkPhone { get; set; }
    public string OtherEmail { get; set; }
    public string Email { get; set; }
}
