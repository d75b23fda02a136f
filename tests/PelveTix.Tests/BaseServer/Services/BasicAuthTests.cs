using System.Text;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.Authorization.FiltersAndAttributes;
using PelveTix.Base.Server.Controllers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// Basic credentials of a registered tenant client let a request through to its tenant;
/// anything else gets a 401 with a Basic challenge.
/// </summary>
public class BasicAuthTests
{
    /// <summary>
    /// Builds a filter context; a null header leaves Authorization absent.
    /// </summary>
    private static AuthorizationFilterContext Request(string? authorization)
    {
        var http = new DefaultHttpContext();
        if (authorization != null)
        {
            http.Request.Headers.Authorization = authorization;
        }
        return new AuthorizationFilterContext(new ActionContext(http, new RouteData(), new ActionDescriptor()), []);
    }

    /// <summary>
    /// Encodes "user:password" as UTF-8, then as Base64.
    /// </summary>
    private static string Basic(string credentials) => "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials));

    [Fact]
    public void ClientCredentials_PassToTheTenant_AndWrongOrMalformedOnesAreChallenged()
    {
        using var db = new AdminDb();
        var storage = db.NewContext();
        var clients = new ApiBasicAuthTenantClientWebAppService(storage, new ApiBasicAuthTenantClientService(storage, new UtcDateTimeProvider()));
        // The password itself contains a colon.
        clients.Add(new AddApiBasicAuthTenantClientViewModel
        {
            ApiBasicAuthTenantClientName = "Shop", ApiBasicAuthTenantClientUsername = "shop", ApiBasicAuthTenantClientPassword = "s3:cret",
            ApiBasicAuthTenantClientClientId = "c1", EntityId = "E1", EntityName = "Order"
        }, "T1");
        var filter = new BasicAuthRequirement(clients);

        // Only the first colon separates the user name, so "s3:cret" is read as the whole
        // password.
        var good = Request(Basic("shop:s3:cret"));
        filter.OnAuthorization(good);
        var controller = new BaseSampleAuthApiController(clients) { ControllerContext = new ControllerContext { HttpContext = good.HttpContext } };

        // A null Result lets the request through.
        Assert.Null(good.Result);
        // The controller reads tenant T1, which the filter set from the client's record.
        Assert.Equal("Woho! Your'e in with basic auth using BasicAuth, TenantId: T1", controller.BasicAuth());
        // Wrong password, no colon, invalid Base64, another scheme and no header must all be
        // challenged.
        foreach (var refused in new[] { Request(Basic("shop:wrong")), Request(Basic("shop")), Request("Basic not-base64!"), Request("Bearer abc"), Request(null) })
        {
            filter.OnAuthorization(refused);
            Assert.IsType<UnauthorizedResult>(refused.Result);
            // The challenge header is exactly "Basic".
            Assert.Equal("Basic", refused.HttpContext.Response.Headers.WWWAuthenticate.ToString());
        }
    }
}
