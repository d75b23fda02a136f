namespace PelveTix.Base.Server.Components.VP.Forms;

/// <summary>
/// Colour of a VPAlert; Info is also the fallback for any other value.
/// </summary>
public enum VPAlertStyle
{
    Info,
    Success,
    Warning,
    Danger
}
