/*
 * Job settings that add nothing to the inherited TaskEnabled flag and cron schedule.
 */
namespace PelveTix.Shared.Server.Configuration;

public class CommandQueueSettings : JobSettings
{      
}              
