// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.Client.Models
{
    /// <summary>
    /// A command message as it travels between PelveTix systems (PUT api/CommandMessages). The
    /// receiver fills in CommandMessageId and ResponseStatus.
    /// </summary>
    public class CommandMessageWebContract
    {
        public long CommandMessageId { get; set; }
        public MobileCommandMessageType MessageType { get; set; }
        public string Message { get; set; }
        public string BuildNumber { get; set; }
        public DateTime CreatedUtc { get; set; }
        public string UserApiKey { get; set; }
        public ResponseStatusType ResponseStatus { get; set; }
    }

    public enum ResponseStatusType
    {
        NoError = 0,
        ErrorOccurred = 1,
        Unauthorized = 2,
    }
}
