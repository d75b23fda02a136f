using System;
using System.Resources;

namespace PelveTix.Shared.Server.Helpers;

/// <summary>
/// Wraps a ResourceManager so a lookup never throws and never returns null or empty for a non-null
/// name.
/// </summary>
public class ResourceManagerFacade
{
    private readonly ResourceManager _resourceManager;

    public ResourceManagerFacade(ResourceManager resourceManager)
    {
        _resourceManager = resourceManager;
    }

    /// <summary>
    /// Alternative to _resourceManager.GetString(name); returns the fallback, or else the name, when no value is defined.
    /// </summary>
    public string GetString(string name,string fallback = null)
    {
        try
        {
            var value = _resourceManager.GetString(name);
            // A key defined with an empty value counts as missing, the same as an absent key.
            if (string.IsNullOrEmpty(value))
            {
                return fallback ?? name;
            }
            return value;
        }
        catch (Exception)
        {
            // Any failure, including a null name or missing resources, falls back the same way. A
            // null name with no fallback returns null.
            return fallback ?? name;
        }

    }
}
