/*
 * Email settings that keep the raw Mode text and map it onto the base EmailMode each time it is
 * set. The class carries its own task flag and cron schedule because it derives from
 * EmailSettings, not JobSettings.
 */
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.Configuration;

public class MailSettings : EmailSettings
{
    public bool TaskEnabled { get; set; }
    public string CronSchedulingExpression { get; set; }
    private string _mode;
    public string Mode 
    {
        get
        {
            return _mode;
        }
        set
        {
            _mode = value;
            // The parse reads back the value just stored and is case-sensitive, so null, empty or
            // unknown text gives NotSpecified.
            if (System.Enum.TryParse(Mode, out EmailModeType mode))
            {
                base.EmailMode = mode;                
                return;
            }
            base.EmailMode = EmailModeType.NotSpecified;
        }
    }
}
