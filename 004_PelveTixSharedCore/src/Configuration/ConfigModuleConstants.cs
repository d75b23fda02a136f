/*
 * String constants that name config modules. SharedSettingsDefinition tags its settings with Base.
 */
namespace PelveTix.Shared.Core.Configuration;

public class ConfigModuleConstants
{
    
    public const string Base = "Base";
    public const string Custom = "Custom";
    
    public const string Auth = "Auth";
}
