namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// Email dispatch mode. The numbers are the mode ids in the email play routes
    /// (/admin/blazor/email/play/{id}); the other names share those values.
    /// </summary>
    public enum EmailModeType
    {
        Unknown = 0,
        Smtp = 1,
        AwsSes = 2,
        Log = 3,
        MicrosoftGraph = 4,
        mailDropDispatcher = 5,
        Microsoft_AspNetCore_Identity_UI = 6,
        NotSpecified = Unknown,
        Aws = AwsSes,
        AWSSES = AwsSes,
        MockMode = Log,
    }
}
