/*
 * A plain data shape for one activity: who acted, the kind of activity, the entity it concerns, a
 * message and when it was added.
 */
namespace PelveTix.Base.Server.Code.CommandQueues.CommandQueueProcesses
{
    public class ActivityContract
    {
        public string? UserName { get; set; }

        public string? Message { get; set; }

        public string? ActivityType { get; set; }

        public string? EntityType { get; set; }

        public string? EntityId { get; set; }

        public DateTime DateAdded { get; set; }

        public string? UserId { get; set; }
    }
}
