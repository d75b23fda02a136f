/*
 * Groups file attachment items under a name and a group source; the list starts empty.
 */
using System.Collections.Generic;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileAttachment;

public class FileGroupAttachmentItemViewModel
{
    public FileGroupAttachmentItemViewModel()
    {
        // The list is created here so views can enumerate it without a null check.
        List = new List<FileAttachmentItemViewModel>();
    }

    public string Name { get; set; }
    public string GroupSource { get; set; }
    public List<FileAttachmentItemViewModel> List { get; set; }
}
