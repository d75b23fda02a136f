namespace PelveTix.Shared.Server.Services.Menu;

/// <summary>
/// Builds the links of menu items, from MVC (through IUrlHelper) or from Blazor (plain paths).
/// </summary>
public interface IMenuUrlBuilder
{
    /// <summary>
    /// The path of a controller action; an "Area" value becomes the leading segment.
    /// </summary>
    string Action(string action, string controller, object? values = null);

    string Content(string path);
}
