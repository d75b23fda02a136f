using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Authorization.FiltersAndAttributes;

/// <summary>
/// Lets a request through only with the Basic credentials of a registered API basic-auth tenant
/// client.
/// </summary>
public class BasicAuthRequirementAttribute : TypeFilterAttribute
{
    /// <summary>
    /// TypeFilterAttribute builds the filter for each use and takes the web app service from
    /// dependency injection.
    /// </summary>
    public BasicAuthRequirementAttribute() : base(typeof(BasicAuthRequirement))
    {
    }
}

public class BasicAuthRequirement : IAuthorizationFilter
{
    private readonly ApiBasicAuthTenantClientWebAppService _apiBasicAuthTenantClientWebAppService;

    public BasicAuthRequirement(ApiBasicAuthTenantClientWebAppService apiBasicAuthTenantClientWebAppService)
    {
        _apiBasicAuthTenantClientWebAppService = apiBasicAuthTenantClientWebAppService;
    }

    public void OnAuthorization(AuthorizationFilterContext context)
    {
        // The challenge sets a result, which stops the request with 401. With valid credentials
        // the result stays null and the request goes on.
        if (!BasicAuthHttpContextHelper.TryGetCredentials(context.HttpContext, out var userName, out var password)
            || !_apiBasicAuthTenantClientWebAppService.ValidateUser(userName, password))
        {
            SimpleBasicAuthRequirement.Challenge(context);
        }
    }
}
