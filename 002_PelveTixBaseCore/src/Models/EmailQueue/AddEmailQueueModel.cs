/*
 * Input for EmailQueueService.Add, which requires From, To, Subject and Message and checks both
 * addresses with EmailValidator.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Base.Core.Models.EmailQueue
{
    public class AddEmailQueueModel
    {
        public string EmailQueueId { get; set; }
        public string From { get; set; }
        public string FromName { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// On the stored entity, UpdateRetryCount raises this by one per attempt, and an unsent
        /// email with Tries above zero counts as a failure for DeleteAllFailures.
        /// </summary>
        public int Tries { get; set; }
        public DateTime? SentDateUtc { get; set; }
        public string SenderReferenceId { get; set; }
        public string SenderReference { get; set; }
        public string LatestException { get; set; }
        public DateTime? LastTriedSendDateUtc { get; set; }
        public virtual IList<AddEmailQueueFileModel> EmailQueueFiles { get; set; }
    }
}
