/*
 * Carries the admin menu settings that AdminUiContext.Set copies. Every string starts empty and
 * MenuEnableProfilePhoto starts false, so a new instance describes a blank menu.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;

public sealed class AdminUiSnapshot
{
    public string MenuBackgroundColor { get; set; } = string.Empty;
    public string MenuBackgroundImagePath { get; set; } = string.Empty;
    public string MenuLogoPath { get; set; } = string.Empty;
    public string MenuSmallLogoPath { get; set; } = string.Empty;
    public string MenuSystemName { get; set; } = string.Empty;
    public string MenuProfilePhotoPath { get; set; } = string.Empty;
    public bool MenuEnableProfilePhoto { get; set; }
}
