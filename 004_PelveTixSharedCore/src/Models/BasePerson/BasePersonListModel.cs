namespace PelveTix.Shared.Core.Models.BasePerson;

/// <summary>
/// A person as listed. SourceType tells where the person was entered (by a user or by sync).
/// </summary>
public class BasePersonListModel
{
    public string PersonId { get; set; }
    public string? DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string? Email { get; set; }
    public string? MainPhone { get; set; }
    public string SourceType { get; set; }
}

/// <summary>
/// A person with all contact fields, as shown on the details page.
/// </summary>
public class BasePersonDetailsModel : BasePersonListModel
{
    public string? WorkPhone { get; set; }
    public string? OtherEmail { get; set; }
}

/// <summary>
/// The fields a user may change on a person entered by a user.
/// </summary>
public class BasePersonEditModel
{
    public string PersonId { get; set; }
    public string? DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string? MainPhone { get; set; }
    public string? WorkPhone { get; set; }
    public string? Email { get; set; }
    public string? OtherEmail { get; set; }
}
