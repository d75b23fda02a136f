/*
 * Holds one queued email's attached file as raw bytes with content type, file name and extension.
 */
namespace PelveTix.Shared.Core.Models.EmailQueue;

public class EmailQueueFileModel
{
    public string? EmailQueueFileId { get; set; }
    public byte[] Content { get; set; }
    public string ContentType { get; set; }  
    public string FileName { get; set; }  
    public string FileExtension { get; set; }  
}
