/*
 * Queues outgoing email per tenant. Each row holds the sender, recipients, optional copy and
 * blind-copy lists, subject and body, along with a try counter, the latest exception, send and
 * last-try times, and attached files as EmailQueueFile rows.
 */
using PelveTix.Shared.Core.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class EmailQueue : BaseEntity
    {
        public EmailQueue(string tenantId) : base(tenantId)
        {

        }
        /// <summary>
        /// With no argument, the constructor falls back to a fixed default tenant id, the same one
        /// EmailQueueFile uses.
        /// </summary>
        public EmailQueue() : base("PelveTix_Base_Tenant_PelveTixCompany")
        {
        }
        [Key]
        public string EmailQueueId { get; set; }
        public string From { get; set; }
        public string FromName { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string SenderReferenceId { get; set; }
        public string SenderReference { get; set; }
        public int Tries { get; set; }
        public DateTime? SentDateUtc { get; set; }
        public string LatestException { get; set; }
        public DateTime? LastTriedSendDateUtc { get; set; }
        public virtual ICollection<EmailQueueFile> EmailQueueFiles { get; set; }
        /// <summary>
        /// The copy lists are nullable strings, and this class does not fix how several addresses
        /// are written in one.
        /// </summary>
        public string? CopiesToEmailAddresses { get; set; }
        public string? BlindCopiesToEmailAddresses { get; set; }
    }

    public class EmailQueueFile
    {
        public EmailQueueFile(string tenantId)
        {
            // A null or empty tenant id is replaced with the fixed default, so TenantId is never
            // null or empty after construction.
            if (string.IsNullOrEmpty(tenantId))
                tenantId = "PelveTix_Base_Tenant_PelveTixCompany";


            TenantId = tenantId;
        }
        [Key]
        public string EmailQueueFileId { get; set; }

        [ForeignKey(nameof(EmailQueue))]
        public string EmailQueueId { get; set; }
        public virtual EmailQueue EmailQueue { get; set; }

        public byte[] Content { get; set; }
        public string ContentType { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
        /// <summary>
        /// ContentLength is an int, so it cannot record sizes above int.MaxValue (about 2 GB).
        /// </summary>
        public int ContentLength { get; set; }
        public string TenantId { get; set; }
    }
}
