/*
 * Settings for an external sign-in provider: an enabled flag, a client id and a client secret.
 */
namespace PelveTix.Shared.Server.Configuration
{
    public interface IExternalProviderSetting
    {
        bool Enabled { get; set; }
        string ClientId { get; set; }
        string ClientSecret { get; set; }
    }
}
