/*
 * Holds a user auth-info record and a service that stores command messages. The service copies a
 * CommandMessageParams into a CommandMessage entity, adds it through the injected IStorage, saves,
 * and returns the new message id.
 */
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Primitives;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;

namespace PelveTix.Base.Server.Code.ApiClients.CommandMessages {  
	public class CommandMessageUserAuthInfo {
		public string ApplicationId { get; set; }
		public string UserId { get; set; }
		public DateTime CreatedDate { get; set; }
		public DateTime ExpireDate { get; set; }
	}
	public class CommandMessageService : ICommandMessageService {
		public class CommandMessageParams {
			public int MessageType { get; set; }
			public string Message { get; set; }
			public string BuildNumber { get; set; }
			public bool Processed { get; set; }
			public DateTime CreatedUtc { get; set; }
		}
		private IStorage _storage;
		public CommandMessageService(IStorage storage) {
			_storage = storage;
		}

		public long AddCommandMessage(CommandMessageParams commandMessageParams) {
			// MessageType arrives as an int and is cast straight to MobileCommandMessageType; C#
			// allows int values that match no named member.
			CommandMessage commandMessage = new CommandMessage() {
				MessageType = (PelveTix.Auth.Client.Types.MobileCommandMessageType)commandMessageParams.MessageType,
				Message = commandMessageParams.Message,
				BuildNumber = commandMessageParams.BuildNumber,
				Processed = commandMessageParams.Processed,
				CreatedUtc = commandMessageParams.CreatedUtc
			};
			// Add is followed immediately by SaveChanges, so each call persists exactly one
			// message.
			CommandMessage result = _storage.Add<CommandMessage>(commandMessage);
			_storage.SaveChanges();
			// The id is read from the object Add returned, after SaveChanges has run.
			return result.CommandMessageId;
		}
	}
}
