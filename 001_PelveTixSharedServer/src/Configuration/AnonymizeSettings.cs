namespace PelveTix.Shared.Server.Configuration;

/// <summary>
/// Inherits the job scheduling keys. The day count is 0 unless configured.
/// </summary>
public class AnonymizeSettings : JobSettings
{
    /// <summary>
    /// Anonymize data on entities when Deleted is more than these amount of days.
    /// </summary>
    public int AnonymizeDataWhenDeletedMoreThanTheseDays { get; set; }
}
