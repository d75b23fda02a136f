/*
 * Entity for a locally stored user account with a hashed password and profile fields marked as
 * GDPR personal data. Tenant ids, roles and extra claims are kept as JSON text columns. Each JSON
 * column has an unmapped typed property that deserializes on every read and serializes on every
 * write.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Gdpr;

namespace PelveTix.Base.Core.Data.Entities;

public class AuthLocalSimpleUser : ChangeEntity
{
    #region Properties

    [Key]
    public string? AuthLocalSimpleUserId { get; set; }
    public string? UserId { get; set; }

    [GdprPersonalDataCategory(Name = "User Name")]
    public string? UserName { get; set; }

    public string? HashedPassword { get; set; }

    [GdprPersonalDataCategory(Name = "Display Name")]
    public string? DisplayName { get; set; }

    [GdprPersonalDataCategory(Name = "First Name")]
    public string? FirstName { get; set; }

    [GdprPersonalDataCategory(Name = "Last Name")]
    public string? LastName { get; set; }

    public bool IsActive { get; set; }

    [GdprPersonalDataCategory(Name = "Email")]
    public string? Email { get; set; }

    public bool EmailConfirmed { get; set; }

    public string? TenantIdsJson { get; set; }
    /// <summary>
    /// The getter builds a new collection from TenantIdsJson on each read, so changing the returned
    /// collection is not saved; assign a new value to update the column.
    /// </summary>
    [NotMapped]
    public IEnumerable<string>? TenantIds
    {
        get => JsonConvert.DeserializeObject<IEnumerable<string>>(TenantIdsJson!);
        set => TenantIdsJson = JsonConvert.SerializeObject(value);
    }

    public string? RolesJson { get; set; }
    [NotMapped]
    public IEnumerable<AuthSharedUserRoleModel>? Roles
    {
        get => JsonConvert.DeserializeObject<IEnumerable<AuthSharedUserRoleModel>>(RolesJson!);
        set => RolesJson = JsonConvert.SerializeObject(value);
    }

    public string? AdditionalClaimsJson { get; set; }
    [NotMapped]
    public IEnumerable<AuthClaimModel>? AdditionalClaims
    {
        // Returns null when the column is null; assigning null stores the JSON text null.
        get => AdditionalClaimsJson == null ? null : JsonConvert.DeserializeObject<IEnumerable<AuthClaimModel>>(AdditionalClaimsJson);
        set => AdditionalClaimsJson = JsonConvert.SerializeObject(value);
    }

    #endregion
}
