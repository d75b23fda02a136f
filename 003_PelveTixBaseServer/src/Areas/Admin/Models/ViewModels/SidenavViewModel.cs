/*
 * Side-menu appearance data for the view: background colour and image, logos, system name and an
 * optional profile photo. The string fields start as empty strings rather than null.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

public sealed class SidenavViewModel
{
    public string MenuBackgroundColor { get; set; } = string.Empty;
    public string MenuBackgroundImagePath { get; set; } = string.Empty;
    public string MenuLogoPath { get; set; } = string.Empty;
    public string MenuSmallLogoPath { get; set; } = string.Empty;
    public string MenuSystemName { get; set; } = string.Empty;

    public bool MenuEnableProfilePhoto { get; set; }
    public string MenuProfilePhotoPath { get; set; } = string.Empty;
}
