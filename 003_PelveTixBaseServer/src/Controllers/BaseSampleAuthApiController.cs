/*
 * Exposes three sample GET endpoints, each guarded by a different authorization attribute, that
 * echo back what the request proved. One returns the tenant id from a tid claim, one returns the
 * tenant id resolved from basic-auth credentials through ApiBasicAuthTenantClientWebAppService,
 * and one returns a fixed message.
 */
using Microsoft.AspNetCore.Mvc;
using PelveTix.Base.Server.Authorization;
using PelveTix.Base.Server.Authorization.FiltersAndAttributes;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Controllers
{
    [Route("api/base/[controller]")]
    [ApiExplorerSettings(GroupName = "base")]
    [ApiController]
    public class BaseSampleAuthApiController : ControllerBase
    {
        private ApiBasicAuthTenantClientWebAppService _apiBasicAuthTenantClientWebAppService;

        public BaseSampleAuthApiController(ApiBasicAuthTenantClientWebAppService apiBasicAuthTenantClientWebAppService)
        {
            _apiBasicAuthTenantClientWebAppService = apiBasicAuthTenantClientWebAppService;
        }

        // GET: api/base/BaseSampleAuthApi/OnlyOneClaimTypeTenantId
        [ClaimRequirement("tid", 1)]
        [HttpGet]
        [Route("OnlyOneClaimTypeTenantId")]
        public string OnlyOneClaimTypeTenantId()
        {
            List<System.Security.Claims.Claim> list = HttpContext.User.Claims.ToList();
            // First throws InvalidOperationException when the user has no tid claim; when there
            // are several, the first in claim order is used.
            System.Security.Claims.Claim myClaim = list.First(x => x.Type == "tid");
            return "TentantIdValue: " + myClaim.Value;
        }

        // GET: api/base/BaseSampleAuthApi/BasicAuth
        [BasicAuthRequirement()]
        [HttpGet]
        [Route("BasicAuth")]
        public string BasicAuth()
        {
            string? tenantId = BasicAuthHttpContextHelper.GetUserTenantId(HttpContext, _apiBasicAuthTenantClientWebAppService);
            // When no tenant id comes back, the caller still gets HTTP 200, with an error text in
            // place of the tenant id.
            if (tenantId != null)
            {
                return "Woho! Your'e in with basic auth using BasicAuth, TenantId: " + tenantId;
            }
            return "Request is incorrect!";
        }

        // GET: api/base/BaseSampleAuthApi/SimplestBasicAuth
        [SimpleBasicAuthRequirement("user", "pass")]
        [HttpGet]
        [Route("SimplestBasicAuth")]
        public string SimplestBasicAuth()
        {
            return "Woho! Your'e in with basic auth using SimplestBasicAuth!";
        }

    }
}
