namespace PelveTix.Base.Server.Components.VP.Forms;

/// <summary>
/// Look of a VPAlert. Flat is the only variant the pages use.
/// </summary>
public enum VPAlertVariant
{
    Flat
}
