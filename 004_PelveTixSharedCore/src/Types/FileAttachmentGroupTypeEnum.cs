namespace PelveTix.Shared.Core.Types
{
    /// <summary>
    /// How the file attachment component groups its files.
    /// </summary>
    public enum FileAttachmentGroupTypeEnum
    {
        FileCategory = 0,
        Images = 1,
        Cards = 2,
    }
}
