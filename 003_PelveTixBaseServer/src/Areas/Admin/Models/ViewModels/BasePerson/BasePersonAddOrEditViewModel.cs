/*
 * Holds the add or edit form for one person, and inherits the translation JSON that its validation
 * attributes read to localize their messages. DisplayName and Email must be present and Email must
 * be a valid address, while OtherEmail is only checked for format. Each attribute argument is a
 * translation key, and it is shown as is when no translation is found.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;

public class BasePersonAddOrEditViewModel : BasePersonPageViewModel
{
    public string PersonId { get; set; }

    [BasePersonRequired("Display name is required.")]
    public string DisplayName { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }

    public string MainPhone { get; set; }
    public string WorkPhone { get; set; }

    [BasePersonRequired("Email is required.")]
    [BasePersonEmailAddress("Email must be a valid email address.")]
    public string Email { get; set; }

    [BasePersonEmailAddress("Other email must be a valid email address.")]
    public string OtherEmail { get; set; }

    /// <summary>
    /// Get-only and starts empty, so callers add messages to it rather than replace the list.
    /// </summary>
    public List<string> Errors { get; } = [];

    /// <summary>
    /// Removes leading and trailing whitespace from each text field and leaves null fields null;
    /// for example " Ann " becomes "Ann".
    /// </summary>
    public void TrimValues()
    {
        DisplayName = DisplayName?.Trim();
        FirstName = FirstName?.Trim();
        LastName = LastName?.Trim();

        MainPhone = MainPhone?.Trim();
        WorkPhone = WorkPhone?.Trim();

        Email = Email?.Trim();
        OtherEmail = OtherEmail?.Trim();
    }
}
