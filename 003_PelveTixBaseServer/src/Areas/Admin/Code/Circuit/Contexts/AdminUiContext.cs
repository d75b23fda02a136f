/*
 * Holds the admin menu's display settings as read-only state, filled from an AdminUiSnapshot by
 * Set and emptied by Clear. Set copies each snapshot value, turning null strings into empty
 * strings so readers never see null, and then marks the context initialized. IsInitialized tells a
 * context that was never set apart from one set with empty values.
 */
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;

internal class AdminUiContext : IAdminUiContext
{
    public string MenuBackgroundColor { get; private set; } = string.Empty;
    public string MenuBackgroundImagePath { get; private set; } = string.Empty;
    public string MenuLogoPath { get; private set; } = string.Empty;
    public string MenuSmallLogoPath { get; private set; } = string.Empty;
    public string MenuSystemName { get; private set; } = string.Empty;
    public string MenuProfilePhotoPath { get; private set; } = string.Empty;
    public bool MenuEnableProfilePhoto { get; private set; }
    public bool IsInitialized { get; private set; }

    internal virtual void Set(AdminUiSnapshot snapshot)
    {
        // A null snapshot throws before any property changes, so the earlier values stay in place.
        ArgumentNullException.ThrowIfNull(snapshot);

        MenuBackgroundColor = snapshot.MenuBackgroundColor ?? string.Empty;
        MenuBackgroundImagePath = snapshot.MenuBackgroundImagePath ?? string.Empty;
        MenuLogoPath = snapshot.MenuLogoPath ?? string.Empty;
        MenuSmallLogoPath = snapshot.MenuSmallLogoPath ?? string.Empty;
        MenuSystemName = snapshot.MenuSystemName ?? string.Empty;
        MenuProfilePhotoPath = snapshot.MenuProfilePhotoPath ?? string.Empty;
        MenuEnableProfilePhoto = snapshot.MenuEnableProfilePhoto;
        IsInitialized = true;
    }

    /// <summary>
    /// Restores the same defaults a new instance has, including IsInitialized false, so callers can
    /// treat a cleared context like an unset one.
    /// </summary>
    internal virtual void Clear()
    {
        MenuBackgroundColor = string.Empty;
        MenuBackgroundImagePath = string.Empty;
        MenuLogoPath = string.Empty;
        MenuSmallLogoPath = string.Empty;
        MenuSystemName = string.Empty;
        MenuProfilePhotoPath = string.Empty;
        MenuEnableProfilePhoto = false;
        IsInitialized = false;
    }
}
