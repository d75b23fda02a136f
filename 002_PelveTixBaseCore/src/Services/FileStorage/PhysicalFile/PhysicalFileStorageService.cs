/*
 * Stores files on local disk beneath the root directory from
 * PhysicalFileStorageSetting.UploadRootPath. Every incoming path passes through GetFullPath,
 * whether it uses forward slashes or starts with a separator. GetFullPath anchors the path under
 * the root and rejects anything that resolves outside it or to the root itself. PutAsync only
 * creates new files: for an existing target it compares lengths and reports AlreadyExists or
 * Conflict instead of overwriting. Delete and listing failures become false or result codes, while
 * GetAsync lets file errors propagate and returns an open read stream for the caller to dispose.
 */
using PelveTix.Shared.Core.Models.FileStorage;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Configuration.Validation;

namespace PelveTix.Base.Core.Services.FileStorage.PhysicalFile
{
    public class PhysicalFileStorageService : IFileStorageService
    {
        private PhysicalFileStorageSetting _physicalFileStorageSetting;
        /// <summary>
        /// Buffer size passed to CopyToAsync in PutAsync.
        /// </summary>
        private const int DefaultCopyBufferSize = 1024 * 80; // 80 KB
        private readonly string _storePath;
        public string Name
        {
            get
            {
                return "PhysicalFile";
            }
        }


        public PhysicalFileStorageService(PhysicalFileStorageSetting physicalFileStorageSetting)
        {
            if (physicalFileStorageSetting == null)
            {
                throw new ArgumentNullException(nameof(physicalFileStorageSetting));
            }

            _physicalFileStorageSetting = physicalFileStorageSetting;

            // Made absolute and given a trailing separator once, so the prefix check in
            // GetFullPath cannot accept a sibling directory sharing the name's start, e.g. root
            // "/store/" rejects "/store2/a".
            _storePath = Path.GetFullPath(physicalFileStorageSetting.UploadRootPath);

            if (!_storePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                _storePath = _storePath + Path.DirectorySeparatorChar;
            }
        }

        public Task<bool> DeleteAsync(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();
            try
            {
                path = GetFullPath(path);
                // File.Delete does not throw for an absent file, so that case still returns true;
                // any exception, including a path rejected by GetFullPath, returns false.
                File.Delete(path);
            }
            catch (DirectoryNotFoundException)
            {
                return Task.FromResult(false);
            }
            catch (Exception)
            {
                return Task.FromResult(false);
            }


            return Task.FromResult(true);
        }

        public Task<Stream> GetAsync(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            path = GetFullPath(path);
            // A missing file throws to the caller; the FileStream stays open until the caller
            // disposes it, and FileShare.Read lets other readers open the file meanwhile.
            Stream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);

            return Task.FromResult(stream);
        }

        public Task<Uri> GetDownloadUri(string path, CancellationToken cancellationToken = default(CancellationToken))
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Built from the absolute local path, so the Uri is a file URI.
            return Task.FromResult(new Uri(GetFullPath(path)));
        }

        public async Task<FileStorageResultType> PutAsync(string path, Stream content, string contentType, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (content == null)
            {
                throw new ArgumentNullException(nameof(content));
            }

            if (string.IsNullOrEmpty(contentType))
            {
                throw new ArgumentException("Content type is required", nameof(contentType));
            }

            cancellationToken.ThrowIfCancellationRequested();

            path = GetFullPath(path);
            // Creates every missing folder on the way, such as tenant and extra-path folders.
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            try
            {
                long length = content.Length;

                // FileMode.CreateNew throws IOException when the file already exists, sending
                // control to the filtered catch below instead of overwriting.
                using (FileStream fileStream = File.Open(path, FileMode.CreateNew))
                {
                    // Rewinds because an earlier step may already have read the content.
                    content.Position = 0L;
                    try
                    {
                        await content.CopyToAsync(fileStream, DefaultCopyBufferSize, cancellationToken);
                    }
                    catch
                    {
                        // A copy that fails midway removes its partial file, so the failure
                        // reaches the caller instead of being taken for an existing file.
                        try
                        {
                            fileStream.Dispose();
                        }
                        finally
                        {
                            File.Delete(path);
                        }
                        throw;
                    }
                    return FileStorageResultType.Success;
                }
            }
            catch (IOException) when (File.Exists(path))
            {
                using (FileStream fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    content.Position = 0L;
                    // Only lengths are compared: an existing 2048-byte file and a new 2048-byte
                    // stream give AlreadyExists even if the bytes differ, while 2048 against 2050
                    // gives Conflict.
                    if (content.Length == fileStream.Length)
                    {
                        return FileStorageResultType.AlreadyExists;
                    }
                    else
                    {
                        return FileStorageResultType.Conflict;
                    }
                }
            }
        }

        public Task<FileStorageGetPathsResult> GetPathsAsync(string targetDirectory, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var fileStorageGetPathsResult = new FileStorageGetPathsResult();

            try
            {
                targetDirectory = GetFullPath(targetDirectory);
                // Lists full paths of files directly in the folder; subfolders are not searched.
                var files = Directory.GetFiles(targetDirectory);
                fileStorageGetPathsResult.Paths = files.ToList();
                fileStorageGetPathsResult.Result = FileStorageResultType.Success;
                return Task.FromResult(fileStorageGetPathsResult);
            }
            catch (DirectoryNotFoundException)
            {
                fileStorageGetPathsResult.Result = FileStorageResultType.NotFound;
            }
            catch
            {
                // Any other failure, including a path rejected by GetFullPath, becomes Error.
                fileStorageGetPathsResult.Result = FileStorageResultType.Error;
            }

            return Task.FromResult(fileStorageGetPathsResult);
        }

        private string GetFullPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("Path is required", nameof(path));

            // Ensure relative paths are relative (they may have '/')
            path = path.Replace('/', Path.DirectorySeparatorChar);
            
            // If file url begins with a separator and store path ends with one, remove it from the fileurl
            if (path.StartsWith(Path.DirectorySeparatorChar) && _storePath.EndsWith(Path.DirectorySeparatorChar))
            {
                // Without this, Path.Combine would treat the rooted path as absolute and discard
                // _storePath; "/t1/a.png" becomes "t1/a.png".
                path = path.Substring(1);
            }

            var fullPath = Path.GetFullPath(Path.Combine(_storePath, path));
            // With root "/store/": "t1/a.png" resolves to "/store/t1/a.png" and passes; "../x"
            // resolves to "/x" and is rejected. "/" becomes empty after the trim and resolves to
            // the root itself, which the length check rejects. The ordinal prefix test is
            // case-sensitive.
            if (!fullPath.StartsWith(_storePath, StringComparison.Ordinal) || fullPath.Length == _storePath.Length)
            {
                throw new ArgumentException("Path resolves outside store path", nameof(path));
            }
            return fullPath;
        }
    }
}
