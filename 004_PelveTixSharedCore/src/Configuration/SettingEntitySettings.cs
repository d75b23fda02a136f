/*
 * Holds one flag, off by default, for injecting example setting values.
 */
namespace PelveTix.Shared.Core.Configuration;

public class SettingEntitySettings
{
    public bool InjectExampleValues { get; set; } = false;
}
