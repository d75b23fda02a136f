/*
 * Synced copy of a user account, stored in table AuthUserAccounts in schema Base.Sync and linked
 * to its AuthUser through AuthUserId. Only DeletedUtc of its timestamps is nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using PelveTix.Auth.Contract.Types;

namespace PelveTix.Base.Core.Data.Entities.AuthSync;

[Table("AuthUserAccounts", Schema = "Base.Sync")]
public class AuthUserAccount
{
    [Key] public string? UserAccountId { get; set; }

    #region Navigations

    [ForeignKey(nameof(AuthUser))] public string? AuthUserId { get; set; }
    public virtual AuthUser? AuthUser { get; set; }

    #endregion

    public string? UserName { get; set; }
    public AccountType AccountType { get; set; }
    public DateTime? DeletedUtc { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}
