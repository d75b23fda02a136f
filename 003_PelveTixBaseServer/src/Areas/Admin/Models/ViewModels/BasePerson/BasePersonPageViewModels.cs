/*
 * Page models for the person list, details and edit screens, which share two translation JSON
 * strings through an abstract base. The validation attributes read these strings from the model
 * being validated.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Server.Helpers;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.BasePerson;

public abstract class BasePersonPageViewModel
{
    /// <summary>
    /// Empty skips this area during lookup, and the shared area is tried next.
    /// </summary>
    public string TranslationAreaJson { get; set; } = string.Empty;
    public string SharedTranslationAreaJson { get; set; } = string.Empty;
}

public sealed class BasePersonListPageViewModel : BasePersonPageViewModel
{
    public IReadOnlyList<BasePersonListModel> Persons { get; set; } = [];
}

public sealed class BasePersonDetailsPageViewModel : BasePersonPageViewModel
{
    public BasePersonDetailsModel? Person { get; set; }
}

public sealed class BasePersonEditPageViewModel : BasePersonPageViewModel
{
    public BasePersonAddOrEditViewModel? Person { get; set; }
}
