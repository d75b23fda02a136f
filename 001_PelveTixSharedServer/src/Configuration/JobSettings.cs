namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Used by "Background Tasks" inherits this settings.
/// </summary>
public class JobSettings
{
    /// <summary>
    /// Defines if the background tasks should be executed
    /// </summary>
    public bool TaskEnabled { get; set; }
    /// <summary>
    /// Defines the time span that the background task is executed
    /// </summary>
    public string CronSchedulingExpression { get; set; }
}
