/*
 * Runs for each request, but acts only when the path contains "signin-oidc". It then takes
 * active_tenant and active_tenantname from the query string and id_token from the posted form, and
 * writes them into auth cookies before passing the request on.
 */
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Authorization {
	public class AuthActiveTenantMiddleWare {
		private readonly RequestDelegate next;

		public AuthActiveTenantMiddleWare(RequestDelegate next) {
			this.next = next;
		}
		public Task Invoke(HttpContext context) {
			if (context.Request.Path.Value.Contains("signin-oidc")) {

				//active_tenant
				string? active_tenant = context.Request.Query["active_tenant"].ToString();
				string? active_tenantname = context.Request.Query["active_tenantname"].ToString();
				// Blocks on ReadFormAsync so the form body can be read inside this synchronous
				// Invoke.
				var asFormParams = Task.Run(async () => { var v = await context.Request.ReadFormAsync(); return v; });
				asFormParams.Wait();

				var formParams = asFormParams.Result;
				var id_token = formParams["id_token"];

				// A missing query key yields an empty string, so cookies are written only when a
				// tenant id is present.
				if (!String.IsNullOrEmpty(active_tenant)) {
					context.AddAuthCookies(active_tenant, active_tenantname, id_token);
				}

			}
			return next.Invoke(context);
		}
	}
}
