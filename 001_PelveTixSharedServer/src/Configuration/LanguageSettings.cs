/*
 * Plain language options: whether the picker shows, the default culture and the cookie naming.
 */
namespace PelveTix.Shared.Server.Configuration;

public class LanguageSettings
{
    public bool ShowSelectLanguage { get; set; }
    public string DefaultCulture { get; set; }
    public bool UseDefaultCookieName { get; set; }
}
