/*
 * Gives an HttpContext typed access to named settings. Each call resolves IContextSettingService
 * from the request's service provider and forwards the setting name, the context itself and true
 * to the matching service method. No state is kept between calls, and each getter is a one-line
 * pass-through, so lookup, conversion and defaults all live in the service. The service must be
 * registered, because the resolved instance is used without a null check.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Server.Services.ContextSettings;

namespace PelveTix.Shared.Server.Helpers;

public static class HttpContextSettingExtension
{
    public static string GetSettingStringValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingStringValue(settingName, context, true);
    }

    public static bool GetSettingBooleanValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingBooleanValue(settingName, context, true);
    }

    public static int GetSettingIntValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingIntValue(settingName, context, true);
    }

    public static decimal GetSettingDecimalValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingDecimalValue(settingName, context, true);
    }

    public static double GetSettingDoubleValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingDoubleValue(settingName, context, true);
    }

    public static DateTime GetSettingDateTimeValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingDateTimeValue(settingName, context, true);
    }

    /// <summary>
    /// T is handed straight to the service, which decides how the stored value is converted.
    /// </summary>
    public static T GetSettingValueByType<T>(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingValueByType<T>(settingName, context, true);
    }

    /// <summary>
    /// An empty string when no level holds a translation.
    /// </summary>
    public static string GetSettingTranslationAreaJsonValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingTranslationAreaJsonValue(settingName, context, true);
    }

    /// <summary>
    /// Returns the service's SettingEntityContextValue unconverted, unlike the typed getters above.
    /// </summary>
    public static SettingEntityContextValue GetSettingValue(this HttpContext context, string settingName)
    {
        return CreateSettingService(context).GetSettingValue(settingName, context, true);
    }

    /// <summary>
    /// RequestServices is the request-scoped provider, so a scoped registration yields the same
    /// instance for every call within one request.
    /// </summary>
    public static IContextSettingService CreateSettingService(this HttpContext context)
    {
        return context.RequestServices.GetService<IContextSettingService>()!;
    }
}
