using System;
using System.Globalization;
using System.Linq;
using System.Resources;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;

namespace PelveTix.Shared.Server.Helpers;

/// <summary>
/// Gives the resources of a view's marker type (e.g. PartialResources) for the request's language:
/// the language's own resource set (MarkerType_sv) when the assembly has one, otherwise the
/// marker type's default set.
/// </summary>
public static class ViewLocalizationHelper
{
    public static ResourceManagerFacade GetManager(Type resourceType, HttpContext httpContext)
    {
        var culture = httpContext?.Features.Get<IRequestCultureFeature>()?.RequestCulture.UICulture ?? CultureInfo.CurrentUICulture;
        var cultureBaseName = $"{resourceType.FullName}_{culture.TwoLetterISOLanguageName}";
        var hasCultureResources = resourceType.Assembly.GetManifestResourceNames().Contains(cultureBaseName + ".resources");

        return new ResourceManagerFacade(hasCultureResources
            ? new ResourceManager(cultureBaseName, resourceType.Assembly)
            : new ResourceManager(resourceType));
    }
}
