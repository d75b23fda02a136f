namespace PelveTix.Base.Core.Data.Entities.AuthSync;

/// <summary>
/// Specifies the entity types that can have custom fields in the authentication system.
/// </summary>
public enum AuthCustomFieldEntity
{
    /// <summary>
    /// Represents a user entity.
    /// </summary>
    User,

    /// <summary>
    /// Represents a group entity.
    /// </summary>
    Group
}
