namespace PelveTix.Base.Server.Code.Logging;

/// <summary>
/// Logging shortcuts of the background jobs.
/// </summary>
public static class LoggingHelper
{
    /// <summary>
    /// Sends a heartbeat for the job on its first run and then on every heartbeatEveryNthRun-th
    /// run, counted by the job's own run counter, so a scheduled job shows it is alive without a
    /// heartbeat for every run.
    /// </summary>
    public static void LogJobHeartBeat(string jobName, int runCounter, string cronSchedulingExpression, int heartbeatEveryNthRun)
    {
        if (heartbeatEveryNthRun > 0 && runCounter % heartbeatEveryNthRun == 0)
        {
            HeartbeatClient.DefaultClient.Heartbeat($"Job '{jobName}' run {runCounter}, schedule: '{cronSchedulingExpression}'", jobName);
        }
    }
}
