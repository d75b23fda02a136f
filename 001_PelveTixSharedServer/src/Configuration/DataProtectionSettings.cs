using System;

namespace PelveTix.Shared.Server.Configuration;

public class DataProtectionSettings
{
    public DataProtectionSettings()
    {
        // 365 days unless configured. IdleTimeoutInMinutes has no default and is 0.
        ExpireAuthTicketInDays = 365;
    }
    /// <summary>
    /// Define if UI apps should use Session Support to save things.
    /// Should only be necessary when custom coding that uses session, not part of the base framework
    /// </summary>
    public bool SessionEnabled { get; set; }
    /// <summary>
    /// Define how long the Session in the UI applications must stay idle to be cleared.
    /// </summary>
    public int IdleTimeoutInMinutes { get; set; }

    /// <summary>
    /// SessionDataProtectionMode
    /// </summary>
    public string DataProtectionMode { get; set; }

    /// <summary>
    /// SessionDataProtectionModeType
    /// </summary>
    public DataProtectionModeType DataProtectionModeType
    {
        get
        {
            // Null or empty falls back to UseDefault, unlike the cookie enum properties, which
            // throw on missing text.
            if (string.IsNullOrEmpty(DataProtectionMode))
            {
                return DataProtectionModeType.UseDefault;
            }

            var mode = DataProtectionModeType.UseDefault;
            // Names match case-sensitively, and numeric text also parses. Unknown text throws with
            // the raw value in the message on each read.
            if (System.Enum.TryParse(DataProtectionMode, out mode))
            {
                return mode;
            }
            throw new Exception("SessionDataProtectionMode error! Mode: " + DataProtectionMode);
        }
    }
    /// <summary>
    /// Define locations when choosing 'FileSystem'
    /// </summary>
    public string FileSystemDirectoryPath { get; set; }
    /// <summary>
    /// Used in FileSystem mode to differentiate protector key storage applications.
    /// </summary>
    public string ApplicationName { get; set; }
    /// <summary>
    /// How many days are the user login experation, before a cookie are auto removed and user must login to the application.
    /// </summary>
    public int ExpireAuthTicketInDays { get; set; }
    /// <summary>
    /// DataProtectionMode=SqlExternal additional setting
    /// Fallback to file storage if connectionstring value is set to empty.
    /// </summary>
    public bool UseSqlExternalDataProtection { get; set; }
}
