/*
 * Holds twelve int counts, one per kind of record: auth users and their role entities, roles,
 * groups and tenants, as well as roles, groups, custom field values, tenants, applications, user
 * accounts and persons.
 */
namespace PelveTix.Base.Core.Models;

public class SyncTablesViewModel
{
  public int NumOfAuthUserRoleEntities { get; set; }
  public int NumOfAuthUserRoles { get; set; }
  public int NumOfAuthUserGroups { get; set; }
  public int NumOfAuthUserTenants { get; set; }
  public int NumOfAuthUsers { get; set; }
  public int NumOfAuthRoles { get; set; }
  public int NumOfAuthGroups { get; set; }
  public int NumOfAuthCustomFieldValues { get; set; }
  public int NumOfAuthTenants { get; set; }
  public int NumOfAuthApplications { get; set; }
  public int NumOfAuthUserAccounts { get; set; }
  public int NumOfPersons { get; set; }
}
