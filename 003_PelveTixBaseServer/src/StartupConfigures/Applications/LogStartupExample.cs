namespace PelveTix.Base.Server.StartupConfigures.Applications;

/// <summary>
/// The example object the log startup step writes as JSON into a log scope.
/// </summary>
public class LogStartupExample
{
    public string Name { get; set; }
}
