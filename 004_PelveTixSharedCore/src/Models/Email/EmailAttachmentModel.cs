/*
 * Pairs an attachment's content stream with its file name.
 */
namespace PelveTix.Shared.Core.Models.Email;

public class EmailAttachmentModel
{
    public EmailAttachmentModel()
    {
    }

    public Stream Stream { get; set; }

    public string FileName { get; set; }
}
