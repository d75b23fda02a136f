namespace PelveTix.Shared.Server.Configuration
{
    /// <summary>
    /// Numeric values are grouped by range: remote providers, local modes from 10, auth server at
    /// 100.
    /// </summary>
    public enum AuthModeType
    {
        NotSpecified = 0,
        OpenIdConnect = 1,

        LocalInMemory = 10,
        LocalRemoteAuthServer = 11,
        LocalCustom = 12,
        LocalSimple = 13,

        AuthServer = 100,
    }
}
