/*
 * Queues a command message of a MobileCommandMessageType with its text and build number. It tracks
 * processing attempts through a try count, the time of the first try, and the message and stack
 * trace of the last try.
 */
using PelveTix.Auth.Client.Types;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PelveTix.Base.Core.Data.Entities
{
    public class CommandMessage
    {
        /// <summary>
        /// The database assigns this long key on insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CommandMessageId { get; set; }
        public MobileCommandMessageType MessageType { get; set; }
        public string Message { get; set; }
        public string BuildNumber { get; set; }
        public bool Processed { get; set; }
        public DateTime CreatedUtc { get; set; }
        public int TriesToProcess { get; set; }
        public DateTime? FirstTryToProcessUtc { get; set; }
        public string? LastTryToProcessMessage { get; set; }
        public string? LastTryToProcessStackTrace { get; set; }
    }
}
