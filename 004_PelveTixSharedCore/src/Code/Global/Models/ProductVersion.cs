namespace PelveTix.Shared.Core.Code.Global.Models
{
    /// <summary>
    /// Versions (major.minor.build) of the base core, the auth contract and the module's core
    /// assembly the running module was built against; a version that could not be found stays null.
    /// </summary>
    public class ProductVersion
    {
        public string? BaseVersion { get; set; }
        public string? AuthContractVersion { get; set; }
        public string? ModuleVersion { get; set; }
    }
}
