/*
 * Read-only contract for admin menu appearance: colors, logos, system name and profile photo
 * settings, plus an IsInitialized flag for whether the context is ready.
 */
namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;

public interface IAdminUiContext
{
    bool IsInitialized { get; }
    string MenuBackgroundColor { get; }
    /// <summary>
    /// Background image, logo and profile photo paths are nullable, unlike small logo path and
    /// system name.
    /// </summary>
    string? MenuBackgroundImagePath { get; }
    string? MenuLogoPath { get; }
    string MenuSmallLogoPath { get; }
    string MenuSystemName { get; }
    string? MenuProfilePhotoPath { get; }
    bool MenuEnableProfilePhoto { get; }
}
