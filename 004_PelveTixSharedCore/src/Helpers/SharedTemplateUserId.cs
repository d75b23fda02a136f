/*
 * Pairs an integer id with a string user id.
 */
namespace PelveTix.Shared.Core.Helpers;

public class SharedTemplateUserId
{
    public int UniqueId { get; set; }
    public string UserId { get; set; }
}
