/*
 * Fulfils IFileStorageService without storing anything: writes and path listings report Success,
 * reads and download URIs return null, and deletes return false. A save through FileStorageHandler
 * therefore succeeds and is archived, while a later read yields a null content stream.
 */
using PelveTix.Shared.Core.Models.FileStorage;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.FileStorage
{
    /// <summary>
    /// Empty with no file support.
    /// </summary>
    public class NullStorageService : IFileStorageService
    {
        public string Name
        {
            get
            {
                return "Nullable";
            }
        }

        public Task<bool> DeleteAsync(string path, CancellationToken cancellationToken = default)
        {
            // False signals that nothing was removed; FileStorageHandler.DeleteFileAsync does not
            // check this value.
            return Task.FromResult(false);
        }

        public Task<Stream> GetAsync(string path, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<Stream>(null);
        }

        public Task<Uri> GetDownloadUri(string path, CancellationToken cancellationToken = default)
        {
            return Task.FromResult<Uri>(null);
        }

        public Task<FileStorageResultType> PutAsync(string path, Stream content, string contentType, CancellationToken cancellationToken = default)
        {
            // The content is discarded; Success is returned for any path, stream or content type.
            return Task.FromResult(FileStorageResultType.Success);
        }


        public Task<FileStorageGetPathsResult> GetPathsAsync(string targetDirectory, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(new FileStorageGetPathsResult() { Result = FileStorageResultType.Success });
        }
    }
}
