using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace PelveTix.Base.Server.Authorization.FiltersAndAttributes;

/// <summary>
/// Lets a signed-in user through only when the user holds exactly the given number of claims of
/// the claim type, e.g. ("tid", 1) for a user of exactly one tenant.
/// </summary>
public class ClaimRequirementAttribute : TypeFilterAttribute
{
    public ClaimRequirementAttribute(string claimType, int numberOfClaims) : base(typeof(ClaimRequirement))
    {
        Arguments = new object[] { claimType, numberOfClaims };
    }
}

public class ClaimRequirement : IAuthorizationFilter
{
    private readonly string _claimType;
    private readonly int _numberOfClaims;

    public ClaimRequirement(string claimType, int numberOfClaims)
    {
        _claimType = claimType;
        _numberOfClaims = numberOfClaims;
    }

    public void OnAuthorization(AuthorizationFilterContext context)
    {
        var user = context.HttpContext.User;
        if (user?.Identity == null || !user.Identity.IsAuthenticated)
        {
            context.Result = new UnauthorizedResult();
            return;
        }

        if (user.Claims.Count(x => x.Type == _claimType) != _numberOfClaims)
        {
            context.Result = new ForbidResult();
        }
    }
}
