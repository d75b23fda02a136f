/*
 * An attachment for a queued email, carried as raw bytes together with its content type and file
 * name.
 */
namespace PelveTix.Base.Core.Models.EmailQueue
{
    public class AddEmailQueueFileModel
    {
        public string EmailQueueFileId { get; set; }
        public byte[] Content { get; set; }
        public string ContentType { get; set; }
        public string FileName { get; set; }
        public string FileExtension { get; set; }
    }
}
