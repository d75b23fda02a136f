using System.Security.Claims;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Services.Menu;

/// <summary>
/// The user a menu is built for and the auth mode the application runs in; menu access checks
/// decide from it.
/// </summary>
public sealed class MenuEvaluationContext
{
    public MenuEvaluationContext(ClaimsPrincipal user, AuthModeType authModeType)
    {
        User = user;
        AuthModeType = authModeType;
    }

    public ClaimsPrincipal User { get; }

    public AuthModeType AuthModeType { get; }
}
