using System.Text.Json;
using PelveTix.Auth.Client.Types;
using PelveTix.Base.Core.Services.CommandQueueServices;
using PelveTix.Shared.Core.Models;

namespace PelveTix.Base.Server.Code.CommandQueues.CommandQueueProcesses;

/// <summary>
/// Saves the user activity an activity command message carries (an ActivityContract as JSON).
/// </summary>
public class CommandQueueActivityProcess : ICommandQueueProcess
{
    public const string ActivityIdPrefix = "Activity";

    private readonly ActivityCommandQueueService _activityCommandQueueService;

    public CommandQueueActivityProcess(ActivityCommandQueueService activityCommandQueueService)
    {
        _activityCommandQueueService = activityCommandQueueService;
    }

    public int MessageType => (int)MobileCommandMessageType.Activity;

    public ServiceStatus Execute(CommandMessageModel commandMessage)
    {
        // Web defaults match camelCase JSON names case-insensitively. A JSON null message gives
        // null here; malformed JSON throws, which the queue service records as a failed try.
        var activity = JsonSerializer.Deserialize<ActivityContract>(commandMessage.Message, new JsonSerializerOptions(JsonSerializerDefaults.Web));
        if (activity == null)
        {
            return new ServiceStatus(new[] { $"Command message {commandMessage.CommandMessageId} carries no activity!" });
        }

        // The contract's UserName becomes Name and DateAdded becomes CreatedUtc. The save's status
        // is returned unchanged, so an error status counts as a failed try.
        return _activityCommandQueueService.Save(new ActivityCommandQueueService.ActivityServiceSaveParams
        {
            Name = activity.UserName,
            Message = activity.Message,
            ActivityType = activity.ActivityType,
            EntityType = activity.EntityType,
            EntityId = activity.EntityId,
            CreatedUtc = activity.DateAdded,
            UserId = activity.UserId
        }, ActivityIdPrefix);
    }
}
