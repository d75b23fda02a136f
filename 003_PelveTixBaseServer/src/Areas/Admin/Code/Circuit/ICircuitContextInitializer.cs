using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;

namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit
{
    /// <summary>
    /// A consumer step run by <see cref="AdminCircuitStateHost"/> after the base circuit
    /// initialization succeeded, in ascending <see cref="SortOrder"/> (a positive finite value).
    /// </summary>
    public interface ICircuitContextInitializer
    {
        double SortOrder { get; }

        Task InitializeAsync(CircuitCookieSnapshot cookieSnapshot, CancellationToken cancellationToken);
    }
}
