namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Email mode used to send emails
/// </summary>
public enum EmailModeType
{
    /// <summary>
    /// Not Specified
    /// </summary>
    NotSpecified = 0,

    /// <summary>
    /// SMTP
    /// </summary>
    Smtp = 1,

    /// <summary>
    /// Amazon SES
    /// </summary>
    AWSSES = 2,

    /// <summary>
    /// Log
    /// </summary>
    Log = 3,
    
    /// <summary>
    /// Custom
    /// </summary>
    Custom = 10,
}
