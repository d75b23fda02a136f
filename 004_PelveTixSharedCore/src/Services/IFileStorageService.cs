using System.IO;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Models.FileStorage;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Storage back end for files (physical folder, Azure Blob, none), addressed by path.
    /// </summary>
    public interface IFileStorageService
    {
        /// <summary>
        /// Name of the storage, recorded with each archived file.
        /// </summary>
        string Name { get; }
        Task<FileStorageResultType> PutAsync(string path, Stream content, string contentType, CancellationToken cancellationToken = default);
        Task<Stream> GetAsync(string path, CancellationToken cancellationToken = default);
        Task<bool> DeleteAsync(string path, CancellationToken cancellationToken = default);
    }
}
