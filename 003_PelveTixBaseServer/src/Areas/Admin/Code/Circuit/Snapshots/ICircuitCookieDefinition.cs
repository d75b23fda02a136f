namespace PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots
{
    /// <summary>
    /// Names the request cookies that are captured at prerender for the circuit.
    /// </summary>
    public interface ICircuitCookieDefinition
    {
        IReadOnlyCollection<string> CookieNames { get; }
    }
}
