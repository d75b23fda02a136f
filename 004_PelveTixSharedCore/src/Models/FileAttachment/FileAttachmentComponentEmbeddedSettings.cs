/*
 * Settings for an embedded file attachment view, adding to AuthSharedEmbeddedUserModel: entity and
 * custom field entity ids, list and grouping modes and display toggles. The constructor defaults
 * to icons grouped by file category; every bool starts false.
 */
using PelveTix.Shared.Core.Models.Auth;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileAttachment;

public class FileAttachmentComponentEmbeddedSettings : AuthSharedEmbeddedUserModel
{
    public FileAttachmentComponentEmbeddedSettings()
    {
        ListType = FileAttachmentListTypeEnum.Icons;
        GroupType = FileAttachmentGroupTypeEnum.FileCategory;
    }

    public string? EntityId { get; set; }
    public string? CustomFieldEntityId { get; set; }
    
    public FileAttachmentListTypeEnum ListType { get; set; }
    public FileAttachmentGroupTypeEnum GroupType { get; set; }
    public bool HidePreviewImageInfo { get; set; }
    public bool HideFileUsages { get; set; }
    public bool ActivateFileFilters { get; set; }
}
