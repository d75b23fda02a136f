namespace PelveTix.Shared.Core.Models.EmailQueue
{
    /// <summary>
    /// Sent is 0, so a default status reads as sent.
    /// </summary>
    public enum EmailQueueModeType
    {
        Sent = 0,
        NotSent = 1,
        Warning = 2,
        Error = 3,
        /// <summary>
        /// The name the email queue page gives a message that waits for its first try.
        /// </summary>
        Pending = NotSent
    }
}
