/*
 * Job settings that add the SyncToBasePersons flag to the inherited enable flag and schedule.
 */
namespace PelveTix.Shared.Server.Configuration;

public class AuthSyncSettings : JobSettings
{
    public bool SyncToBasePersons { get; set; }
}
