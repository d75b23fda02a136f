namespace PelveTix.Shared.Server.Helpers;

/// <summary>
/// Versions of the running product, as "major.minor.build" text: the base core assembly, the auth
/// contract and the module's own core assembly. A version with no matching reference stays null.
/// </summary>
public class ProductVersion
{
    public string BaseVersion { get; set; }
    public string AuthContractVersion { get; set; }
    public string ModuleVersion { get; set; }
}
