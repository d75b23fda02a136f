/*
 * Add and update models for a person. Both inherit unchanged from a base that extends
 * SharedBaseEntityModel with a person id, first and last name, and optional contact fields and
 * display name.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.BasePerson;

public class BasePersonAddModel : BasePersonBaseModel
{
}


public class BasePersonBaseModel : SharedBaseEntityModel
{
    public string PersonId { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string? MainPhone { get; set; }
    public string? WorkPhone { get; set; }
    public string? Email { get; set; }
    public string? OtherEmail { get; set; }
    public string? DisplayName { get; set; }
}

public class BasePersonUpdateModel : BasePersonBaseModel
{
}
