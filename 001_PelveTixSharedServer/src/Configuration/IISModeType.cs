namespace PelveTix.Shared.Server.Configuration
{
    /// <summary>
    /// Describes how the app is hosted under IIS; None means no IIS hosting.
    /// </summary>
    public enum IISModeType
    {
        None = 0,
        IISOutOfProcess = 1,
        // The names of the ASP.NET Core IIS options each mode configures.
        IISIntegration = IISOutOfProcess,
        IISInProcess = 2,
        IISServer = IISInProcess,
    }
}
