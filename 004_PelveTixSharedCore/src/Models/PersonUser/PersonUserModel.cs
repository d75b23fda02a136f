/*
 * Links a person id to a user id and a display name.
 */
namespace PelveTix.Shared.Core.Models.PersonUser;

public class PersonUserModel
{
    public string PersonId { get; set; }
    public string UserId { get; set; }
    public string DisplayName { get; set; }
}
