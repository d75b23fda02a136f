using Microsoft.Extensions.Logging.Abstractions;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.Types;
using PelveTix.Base.Core.Services.CommandQueueServices;
using PelveTix.Base.Server.Code.ApiClients.CommandMessages;
using PelveTix.Base.Server.Code.CommandQueues;
using PelveTix.Base.Server.Code.CommandQueues.CommandQueueProcesses;
using PelveTix.Base.Server.Controllers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Tests.BaseServer.Admin;
using Xunit;

namespace PelveTix.Tests.BaseServer.Services;

/// <summary>
/// Command messages are stored only with a valid key and a type some process handles; the
/// queue run processes them and counts a try for one that fails.
/// </summary>
public class CommandMessageTests
{
    [Fact]
    public void PutCommandMessage_StoresHandledTypes_AndTheQueueProcessesThem()
    {
        using var db = new AdminDb();
        // Only the Activity process is registered, so ReportSystemInfo has no handler.
        var processes = new ICommandQueueProcess[] { new CommandQueueActivityProcess(new ActivityCommandQueueService(db.NewContext())) };
        var api = new CommandMessageApiController(new CommandMessageAuthenticationService(), new CommandMessageService(db.NewContext()), processes);
        CommandMessageWebContract Put(MobileCommandMessageType type, string message, string key) => api.CommandMessages(new CommandMessageWebContract
        {
            MessageType = type, Message = message, BuildNumber = "1.0", CreatedUtc = DateTime.UtcNow, UserApiKey = key
        }).Value!;
        // A 40-character key is accepted; "short" is refused.
        var key = new string('k', 40);

        var activity = Put(MobileCommandMessageType.Activity, "{\"userName\":\"Anna\",\"message\":\"Signed in\",\"dateAdded\":\"2024-01-02T00:00:00\"}", key);
        // Malformed JSON is still stored; it only fails when the queue processes it.
        var broken = Put(MobileCommandMessageType.Activity, "not json", key);
        Assert.Equal((ResponseStatusType.NoError, ResponseStatusType.NoError), (activity.ResponseStatus, broken.ResponseStatus));
        Assert.Equal(ResponseStatusType.Unauthorized, Put(MobileCommandMessageType.Activity, "{}", "short").ResponseStatus);
        // A type no process handles is refused and never stored.
        Assert.Equal(ResponseStatusType.ErrorOccurred, Put(MobileCommandMessageType.ReportSystemInfo, "{}", key).ResponseStatus);

        var result = new CommandQueueService(db.NewContext(), new CommandQueueProcessFactory(processes), new UtcDateTimeProvider(), NullLogger<CommandQueueService>.Instance).ProcessUnhandledMessages();

        var rows = db.NewContext().CommandMessages.ToDictionary(x => x.CommandMessageId);
        // Two rows: the refused messages were never stored. One handled, one failed.
        Assert.Equal((1, 1, 2), (result.NumberOfHandled, result.NumberOfFailed, rows.Count));
        Assert.True(rows[activity.CommandMessageId].Processed);
        // The failed message stays unprocessed with one try counted.
        Assert.Equal((false, 1), (rows[broken.CommandMessageId].Processed, rows[broken.CommandMessageId].TriesToProcess));
    }
}
