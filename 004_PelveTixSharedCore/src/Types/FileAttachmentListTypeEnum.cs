namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// How the file attachment component lists its files.
    /// </summary>
    public enum FileAttachmentListTypeEnum
    {
        Default = 0,
        Icons = 1,
        HorizontalBoxItemsDisplayTooltip = 2,
    }
}
