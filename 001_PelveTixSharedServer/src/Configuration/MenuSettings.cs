namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Mainly used to adjust site maps location after application have been install.
/// </summary>
public class MenuSettings
{
    /// <summary>
    /// Define the app-logo that is placed in the upper left corner of the apps
    /// <example>Example img/logo.png </example>
    /// </summary>
    public string Logotype { get; set; }
    /// <summary>
    /// When the menu in minimized, this logo is placed in the upper left corner of the apps.
    /// </summary>
    public string SmallLogotype { get; set; }
    /// <summary>
    /// Should users be allowed to change Profile photo?
    /// </summary>
    public bool EnableProfilePhoto { get; set; }
    /// <summary>
    /// Will be showed in the minimized menu.
    /// <example>Eg "MY·SYSTEM"</example>
    /// </summary>
    public string SystemName { get; set; }
    /// <summary>
    /// Paint the background color behind the menu spesified for the site.
    /// </summary>
    public string BackgroundColor { get; set; }
    /// <summary>
    /// Menu that adjust its size when the users left the mouse cursor over the menu. While this setting is true, the menu will NOT adjust its size when the users left the mouse cursor over the menu.
    /// </summary>
    public bool PreventAutoCollapse { get; set; }
    /// <summary>
    /// Allows the users to amplify the menu when minimized with buttons with icons instead of text menu entries.
    /// </summary>
    public bool EnableCompactMode { get; set; }

    /// <summary>
    /// Like every value in this class, these have no default: absent keys leave strings null and
    /// the booleans false, so PreventAutoCollapse false keeps auto-collapse on.
    /// </summary>
    public string CustomComponent { get; set; }

    public string BackgroundImage { get; set; }
}
