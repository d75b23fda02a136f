namespace PelveTix.Base.Server.Areas.Admin;

/// <summary>
/// Names of the authorization policies the admin pages require; a member's name is the policy
/// name (SharedAppConfigDefinition.PolicyName_*).
/// </summary>
public enum PelveTixPermissions
{
    PelveTix_Base_Policy_EmailQueueManage,
}
