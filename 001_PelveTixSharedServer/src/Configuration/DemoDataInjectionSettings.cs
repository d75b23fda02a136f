namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Inherits the job scheduling keys. InjectAtStartup is false unless configured.
/// </summary>
public class DemoDataInjectionSettings : JobSettings
{
    // Should sample/fake data be injected at start of application
    public bool InjectAtStartup { get; set; }
}
