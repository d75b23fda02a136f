/*
 * Returns the default view from Index only to callers who satisfy the
 * PelveTix_Base_Policy_GraphiQL authorization policy.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace PelveTix.Base.Server.Controllers
{
    [Authorize(Policy = "PelveTix_Base_Policy_GraphiQL")]
    public class GraphiQLController : Controller
    {
        public IActionResult Index()
        {
            return View();
        }
    }
}
