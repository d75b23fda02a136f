using Microsoft.AspNetCore.StaticFiles;

namespace PelveTix.Base.Core.Helpers;

public class ContentTypeHelper
{
    private static readonly FileExtensionContentTypeProvider Provider = new();

    /// <summary>
    /// The MIME type for the file name's extension, e.g. "image/png" for "a.png"; an unknown or
    /// missing extension gives "application/octet-stream".
    /// </summary>
    public static string GetMimeType(string fileName)
    {
        return Provider.TryGetContentType(fileName ?? string.Empty, out var contentType)
            ? contentType
            : "application/octet-stream";
    }
}
