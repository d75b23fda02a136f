/*
 * Backs an email add/edit form: file-picker changes are handed to the parent through a callback,
 * and checkbox toggles on existing attachments add or remove their ids in the model's list of
 * attachments to keep.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Radzen;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels.Email;
using PelveTix.Base.Server.Components.VP;
using PelveTix.Base.Server.Components.VP.Forms;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Email;

public partial class EmailAddEditForm : ComponentBase
{
    [Parameter]
    [EditorRequired]
    public EmailAddOrEditViewModel Model { get; set; }

    [Parameter]
    public EventCallback<InputFileChangeEventArgs> FilesSelected { get; set; }

    [Parameter]
    public IReadOnlyList<IBrowserFile> SelectedFiles { get; set; } = [];

    [Parameter]
    public string FileInputId { get; set; } = "File";

    private Task OnFilesSelected(InputFileChangeEventArgs args)
    {
        // If the parent bound no handler, the returned task completes without doing anything.
        return FilesSelected.InvokeAsync(args);
    }

    private bool IsExistingAttachmentSelected(string emailQueueFileId)
    {
        // A null list is read as nothing selected.
        return Model.ExistingEmailAttachmentIds?.Contains(emailQueueFileId) ?? false;
    }

    private void ToggleExistingAttachment(string emailQueueFileId, bool isSelected)
    {
        if (string.IsNullOrEmpty(emailQueueFileId))
        {
            return;
        }

        // Creates the list on the first toggle so the Add below has a target.
        Model.ExistingEmailAttachmentIds ??= [];

        if (isSelected)
        {
            // The check keeps ids unique, so toggling the same attachment on twice stores it once.
            if (!Model.ExistingEmailAttachmentIds.Contains(emailQueueFileId))
            {
                Model.ExistingEmailAttachmentIds.Add(emailQueueFileId);
            }
        }
        else
        {
            // Removing an id that is not in the list leaves the list unchanged.
            Model.ExistingEmailAttachmentIds.Remove(emailQueueFileId);
        }
    }
}
