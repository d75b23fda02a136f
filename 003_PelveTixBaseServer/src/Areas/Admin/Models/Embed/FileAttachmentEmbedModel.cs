/*
 * Carries settings for embedding a file attachment list in admin pages, adding the owning entity,
 * an optional custom field entity, list and group types, and display switches to the shared
 * embedded-user model.
 */
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.Areas.Admin.Models.Embed;

public class FileAttachmentEmbedModel : AuthSharedEmbeddedUserModel
{
    /// <summary>
    /// Preview image info and file usages start hidden, so callers must set them false to show
    /// them.
    /// </summary>
    public FileAttachmentEmbedModel()
    {
        HidePreviewImageInfo = true;
        HideFileUsages = true;
    }

    public string EntityId { get; set; }
    public string? CustomFieldEntityId { get; set; }
    public FileAttachmentListTypeEnum ListType { get; set; }
    public FileAttachmentGroupTypeEnum GroupType { get; set; }
    public bool HidePreviewImageInfo { get; set; }
    public bool HideFileUsages { get; set; }
    public bool ActivateFileFilters { get; set; }
}
