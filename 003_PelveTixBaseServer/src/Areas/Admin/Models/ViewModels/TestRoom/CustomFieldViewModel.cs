/*
 * A custom field model with optional file panel settings and an error list.
 */
using System.Collections.Generic;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileUpload;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.TestRoom;

public class CustomFieldViewModel : CustomFieldModel
{
    /// <summary>
    /// The internal setter means only code in the same assembly can assign it; it stays null until
    /// set.
    /// </summary>
    public FileActionPanelOptionalSettings FileActionPanelOptionalSettings { get; internal set; }

    public ICollection<string> Errors { get; set; } = new List<string>();
}
