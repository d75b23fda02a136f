/*
 * Plain data carrier for one user activity: who did it, what kind it was, which entity it
 * concerns, and when it was added.
 */
using System;

namespace PelveTix.Base.Server.Models.CommandQueue;

public class ActivityContract
{
    public string UserName { get; set; }
    public string Message { get; set; }
    public string ActivityType { get; set; }
    public string EntityType { get; set; }
    public string EntityId { get; set; }
    public DateTime DateAdded { get; set; }
    public string UserId { get; set; }

}
