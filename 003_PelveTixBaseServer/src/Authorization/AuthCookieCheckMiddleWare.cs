/*
 * For signed-in users, checks the tenant id, tenant name and token cookies that the context
 * helpers read. If any of them is missing, it redirects to the tenant-choosing page with the
 * current path as ReturnUrl. Anonymous requests, and requests with all three cookies, go on to the
 * next middleware.
 */
using Microsoft.AspNetCore.Http;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Authorization {
	public class AuthCookieCheckMiddleWare {
		private readonly RequestDelegate next;
		private readonly AppSettings _appSettings;
		public AuthCookieCheckMiddleWare(RequestDelegate next, AppSettings appSettings) {
			this.next = next;
			_appSettings = appSettings;
		}
		public Task Invoke(HttpContext context) {
			var user = context.User;
			if (user != null && user.Identity != null) {
				bool IsAuthenticated = user.Identity.IsAuthenticated;
				if (IsAuthenticated) {
					string path = context.Request.Path.Value;
					string? active_tenant = context.GetActiveTenantIdCookie();
					string? active_tenantname = context.GetActiveTenantNameCookie();
					string? id_token = context.GetJwtCookie();
					if (active_tenant == null || active_tenantname == null || id_token==null) {
						// These pages and the script, style, map, image, font and icon paths are
						// exempt, so the chooser page and its assets can load without being
						// redirected again.
						if (!path.Contains("/ChooseTenantSignedIn")
							&& !path.Contains("/ChoosedTenantSignedIn")
							&& !path.Contains("/AccessDenied")
							&& !path.Contains("/TenantNotActive")
							&& !path.Contains("/Logout")
							&& !path.EndsWith(".js")
							&& !path.EndsWith(".css")
							&& !path.EndsWith(".js.map")
							&& !path.EndsWith(".png")
							&& !path.EndsWith(".woff")
							&& !path.EndsWith(".woff2")
							&& !path.EndsWith(".ico")
							) {
							string returnUrl = path;
							context.Response.Redirect("/Admin/AccountLocal/ChooseTenantSignedIn?ReturnUrl=" + returnUrl);
							// Returning here without calling next ends the pipeline after the
							// redirect.
							return Task.CompletedTask;
						}
					}
				}
			}
			return next.Invoke(context);
		}
	}
}
