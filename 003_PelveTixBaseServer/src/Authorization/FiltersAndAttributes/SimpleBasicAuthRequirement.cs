using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace PelveTix.Base.Server.Authorization.FiltersAndAttributes;

/// <summary>
/// Lets a request through only with the Basic credentials given to the attribute.
/// </summary>
public class SimpleBasicAuthRequirementAttribute : TypeFilterAttribute
{
    public SimpleBasicAuthRequirementAttribute(string userName, string password) : base(typeof(SimpleBasicAuthRequirement))
    {
        // The credentials are fixed in the attribute where it is applied.
        Arguments = new object[] { userName, password };
    }
}

public class SimpleBasicAuthRequirement : IAuthorizationFilter
{
    private readonly string _userName;
    private readonly string _password;

    public SimpleBasicAuthRequirement(string userName, string password)
    {
        _userName = userName;
        _password = password;
    }

    public void OnAuthorization(AuthorizationFilterContext context)
    {
        // Both comparisons are ordinal and case-sensitive.
        if (!BasicAuthHttpContextHelper.TryGetCredentials(context.HttpContext, out var userName, out var password)
            || userName != _userName || password != _password)
        {
            Challenge(context);
        }
    }

    /// <summary>
    /// Answers 401 with a Basic challenge.
    /// </summary>
    public static void Challenge(AuthorizationFilterContext context)
    {
        // The header makes browsers ask for credentials, and the set result stops the pipeline.
        context.HttpContext.Response.Headers.WWWAuthenticate = "Basic";
        context.Result = new UnauthorizedResult();
    }
}
