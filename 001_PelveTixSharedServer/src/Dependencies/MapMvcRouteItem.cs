using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.Dependencies;

/// <summary>
/// Defaults and Constraints are typed object so anonymous objects can be passed through to MVC
/// route mapping, as in the examples.
/// </summary>
public class MapMvcRouteItem
{
    public string Name { get; set; }

    /// <summary>
    /// Example -> {language=en}/api/{deptdoc_no}/{controller=Home}/{action=Index}/{id?}/{**gddoc_relpath}
    /// </summary>
    public string Template { get; set; }

    /// <summary>
    /// Example new { language = "en-GB", controller = "Home", action = "Index" }
    /// </summary>
    public object Defaults { get; set; }

    /// <summary>
    /// Example new { language = @"^[^\.]{2}-{0-1}[^\.]{0,2}$" }
    /// Will not work when testing with REST Client
    /// </summary>
    public object Constraints { get; set; }
}
