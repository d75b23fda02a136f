/*
 * Static helpers that store the active tenant id and the last login refresh time in the ASP.NET
 * Core session, which must be enabled for the request.
 */
using Microsoft.AspNetCore.Http;
using System;

namespace PelveTix.Base.Server.Authorization
{
    public class AuthSessionHelper
    {
        private static readonly string SessionActiveTenantId = "ActiveTenantId";
        private static readonly string SessionLastUserLoginRefreshTime = "LastUserLoginRefreshTime";

        public static void AddActiveTenantId(HttpContext context, string tenantId)
        {
            context.Session.SetString(SessionActiveTenantId, tenantId);
        }

        public static string GetActiveTenantId(HttpContext context)
        {
            return context.Session.GetString(SessionActiveTenantId);
        }

        public static void AddUserLoginRefreshTime(HttpContext context, DateTime date)
        {
            // Stored as a tick count, so the DateTime's Kind is not kept. Reading it back yields
            // an Unspecified-kind value with the same ticks.
            var dateAsStr = date.Ticks.ToString();
            context.Session.SetString(SessionLastUserLoginRefreshTime, dateAsStr);
        }

        public static DateTime GetUserLastLoginRefreshTime(HttpContext context)
        {
            var utcTicksAsStr = context.Session.GetString(SessionLastUserLoginRefreshTime);

            if (utcTicksAsStr != null)
            {
                var utcTicks = long.Parse(utcTicksAsStr);
                var date = new DateTime(utcTicks);
                return date;
            }

            // When nothing is stored, DateTime.MinValue is returned, which is earlier than any
            // real time.
            return DateTime.MinValue;
        }
    }
}
