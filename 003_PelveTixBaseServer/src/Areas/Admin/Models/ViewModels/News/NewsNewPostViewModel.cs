/*
 * Form data for a new post: a list of setting options, the required selected setting id, an image
 * file, a comment and messages.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.News;

public class NewsNewPostViewModel
{
    public IList<SelectListItem> SettingList { get; set; }

    /// <summary>
    /// Validation fails with this message when no setting id is posted.
    /// </summary>
    [Required(ErrorMessage = "You must select a setting")]
    public string SelectedSettingsId { get; set; }

    public IFormFile PostImage { get; set; }
    public string Comment { get; set; }
    
    public string ErrorMessage { get; set; }
    public string SuccessMessage { get; set; }
}
