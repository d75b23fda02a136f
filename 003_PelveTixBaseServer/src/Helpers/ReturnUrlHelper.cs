/*
 * Chooses where to redirect after an action, staying on this site. The returnUrl is used if it is
 * local. Otherwise the request's referer header is used if it is local. Otherwise fallbackUrl is
 * returned without any check.
 */
using Microsoft.AspNetCore.Http;
using System;

namespace PelveTix.Base.Server.Helpers;

public class ReturnUrlHelper
{
    public static string GetUrl(string returnUrl, string fallbackUrl, HttpRequest request)
    {
        string referer = request != null ? request.Headers["referer"].ToString() : string.Empty;

        if (!IsLocalUrl(returnUrl, request))
        {
            if (IsLocalUrl(referer, request))
            {
                return referer;
            }

            return fallbackUrl;
        }

        return returnUrl;
    }

    private static bool IsLocalUrl(string url, HttpRequest request)
    {
        if (String.IsNullOrEmpty(url))
        {
            return false;
        }

        // "/path" is accepted. "//host", "/\host" and any URL starting with a backslash are
        // rejected, because browsers can read them as pointing to another host.
        if (url[0] == '/' || url[0] == '\\')
        {
            return url[0] == '/' && (url.Length == 1 || (url[1] != '/' && url[1] != '\\'));
        }

        // "~/" and "~/page" pass, while "~//host" and "~/\host" do not.
        if (url.Length > 1 && url[0] == '~' && url[1] == '/')
        {
            return url.Length == 2 || (url[2] != '/' && url[2] != '\\');
        }

        if (Uri.TryCreate(url, UriKind.Absolute, out var uri))
        {
            // Absolute URLs pass only over http or https, with the same authority (host and port)
            // as the request. Without a request, every absolute URL is rejected.
            return request != null
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && String.Equals(uri.Authority, request.Host.Value, StringComparison.OrdinalIgnoreCase);
        }

        // Anything else that parses as a relative URI, such as "page?id=1", counts as local.
        return Uri.TryCreate(url, UriKind.Relative, out _);
    }
}
