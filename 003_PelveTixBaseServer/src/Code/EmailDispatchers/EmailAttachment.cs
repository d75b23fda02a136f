/*
 * Pairs an attachment's content stream with the file name given for it.
 */
using System.IO;

namespace PelveTix.Base.Server.Code.EmailDispatchers
{
    public class EmailAttachment
    {
        public EmailAttachment()
        {
        }

        public Stream Stream { get; set; }

        public string FileName { get; set; }
    }
}
