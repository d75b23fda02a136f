// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Client.Models.Image
{
    /// <summary>
    /// A file sent in a command message, its content as base64.
    /// </summary>
    public class FileDataItem
    {
        public string FileName { get; set; }
        public string DataAsBase64 { get; set; }
        public string EntityId { get; set; }
        public string FileTransformationId { get; set; }
        public string ExtraRelativePath { get; set; }
        public string ReferenceId { get; set; }
        public string ReferenceName { get; set; }
        public string UserId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string MetaDataAsJson { get; set; }
    }
}
