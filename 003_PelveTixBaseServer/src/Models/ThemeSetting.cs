/*
 * Plain holder for menu and skin appearance: logo and image paths, a system name, a background
 * colour, a body CSS class, and a nullable profile-photo flag that can be left unset.
 */
namespace PelveTix.Base.Server.Models;

public class ThemeSetting
{
    public string MenuLogoTypePath { get; set; }
    public string MenuSmallLogoTypePath { get; set; }
    public string MenuSystemName { get; set; }
    public bool? MenuEnableProfilePhoto { get; set; }
    public string MenuBackgroundColor { get; set; }
    public string MenuBackgroundImagePath { get; set; }
    public string MenuProfilePhotoPath { get; set; }
    public string SkinBodyCssClass { get; set; }
}
