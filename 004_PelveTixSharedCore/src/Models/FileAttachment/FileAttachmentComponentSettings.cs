/*
 * Display settings for a file attachment list: list and grouping modes, optional tooltip settings
 * and a filter toggle. The constructor defaults to icons grouped by file category.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.FileAttachment;

public class FileAttachmentComponentSettings
{
    public FileAttachmentComponentSettings()
    {
        ListType = FileAttachmentListTypeEnum.Icons;
        GroupType = FileAttachmentGroupTypeEnum.FileCategory;
    }
    public FileAttachmentListTypeEnum ListType { get; set; }
    public FileAttachmentGroupTypeEnum GroupType { get; set; }
    public DisplayTooltipSettings? DisplayTooltipSettings { get; set; }
    public bool ActivateFileFilters { get; set; }
}
