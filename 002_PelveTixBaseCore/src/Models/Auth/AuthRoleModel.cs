/*
 * Two plain data holders: a role with a name, an entity-role flag and a list of entries, where
 * each entry is an entity name paired with its id.
 */
namespace PelveTix.Base.Core.Models.Auth;

public class AuthRoleModel
{
  public string RoleId { get; set; }
  public string Name { get; set; }
  public bool IsEntityRole { get; set; }

  public List<AuthRoleEntityModel> RoleEntities { get; set; }
}

public class AuthRoleEntityModel
{
  public string Name { get; set; }
  public string EntityId { get; set; }
}
