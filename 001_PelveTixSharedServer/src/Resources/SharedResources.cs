namespace PelveTix.Shared.Server.Resources
{
    /// <summary>
    /// Marker class for localized resource access
    /// Create Resources/SharedResources.{culture}.resx in your project and put your translations there
    /// IStringLocalizer service can be injected to controllers and you then can use indexer as given key 
    /// e.g. htmlLocalizer.Localizer["Hello from Resource"]
    /// </summary>
    public class SharedResources
    {
    }
}
