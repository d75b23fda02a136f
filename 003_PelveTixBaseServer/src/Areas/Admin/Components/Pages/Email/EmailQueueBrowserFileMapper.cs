/*
 * Reads each file picked in a Blazor form fully into memory and maps it to a new email-queue file
 * record.
 */
using Microsoft.AspNetCore.Components.Forms;
using PelveTix.Shared.Core.Models.EmailQueue;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Email
{
    internal static class EmailQueueBrowserFileMapper
    {
        /// <summary>
        /// Per-file byte limit passed to OpenReadStream; a larger file makes the read fail, ending
        /// the whole batch.
        /// </summary>
        private const long MaxAttachmentSize = 26214400;

        public static async Task<List<EmailQueueFileModel>> BuildEmailQueueFiles(IEnumerable<IBrowserFile> selectedFiles)
        {
            var files = new List<EmailQueueFileModel>();

            foreach (var file in selectedFiles)
            {
                // Disposed at the end of each iteration, so only one browser stream is open at a
                // time.
                await using var browserStream = file.OpenReadStream(MaxAttachmentSize);
                using var memoryStream = new MemoryStream();
                await browserStream.CopyToAsync(memoryStream);

                // The extension comes from the name, so "report.pdf" gives ".pdf", and a name
                // without a dot gives an empty string.
                files.Add(new EmailQueueFileModel
                {
                    EmailQueueFileId = null,
                    Content = memoryStream.ToArray(),
                    FileExtension = Path.GetExtension(file.Name),
                    FileName = file.Name,
                    ContentType = file.ContentType
                });
            }

            return files;
        }
    }
}
