/*
 * Allows the Hangfire dashboard only when the current HTTP context's user holds either the
 * background-jobs-manage role or the system-admin role.
 */
using Hangfire.Annotations;
using Hangfire.Dashboard;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Core.Definitions;

namespace PelveTix.Base.Server.Code.Hangfire;

public class HangfireDashboardAuthorizationFilter : IDashboardAuthorizationFilter
{
    public bool Authorize([NotNull] DashboardContext context)
    {
        var httpContext = context.GetHttpContext();
        var roles = httpContext.User.HasRole(SharedAppConfigDefinition.RoleBackgroundJobsManage) || httpContext.User.HasRole(SharedAppConfigDefinition.RoleSystemAdmin);
        return roles;
    }
}
