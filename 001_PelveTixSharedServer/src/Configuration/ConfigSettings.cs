namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Used for certain configuration files. Currently only Browser Language file is using this.
/// Example -> LanguageSettings:BrowserLanguageSettings
/// </summary>
public class ConfigSettings
{
    /// <summary>
    /// Should be an url that is relative  
    /// </summary>
    public string VirtualFolderPath{ get; set; }
    /// <summary>
    /// An physical path where the configuration folder exist. If not set it will use "VirtualFolderPath". If a server have a shared configuration folder for multiple applications this value can be used.
    /// </summary>
    public string PhysicalFolderPath { get; set; } 

}
