/*
 * Maps a file-storage interface onto a single Azure Blob container. Every path has one leading
 * slash stripped, and CreateBlobByPath turns it into a blob client; on uploads it also creates the
 * container as private if it is missing. Listing walks the container's virtual folders using "/"
 * as the separator and collects files and folders into one shared BlobListResult, descending into
 * each folder until maxLevel is reached. Blob metadata from either SDK property type is copied
 * into BlobListItemProperties, so callers see a single shape.
 */
using Azure;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using Azure.Storage.Blobs.Specialized;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Models.FileStorage;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.FileStorage.AzureBlob
{

    public class FileAzureBlobStorageService: IFileStorageService
    {
        /// <summary>
        /// The one container that every operation targets; it may not exist on the service until
        /// the first upload creates it.
        /// </summary>
        private readonly BlobContainerClient _container;
        public string Name => "AzureBlob";
        public FileAzureBlobStorageService(BlobContainerClient container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        /// <summary>
        /// Returns true only when the blob existed and was removed; its snapshots are removed with
        /// it.
        /// </summary>
        public async Task<bool> DeleteAsync(string path, CancellationToken cancellationToken = default)
        {
            var blob = await CreateBlobByPath(path);
            return await blob.DeleteIfExistsAsync(DeleteSnapshotsOption.IncludeSnapshots);
        }

        /// <summary>
        /// The container is not created here, and the returned stream fetches content from the
        /// service lazily as it is read.
        /// </summary>
        public async Task<Stream> GetAsync(string path, CancellationToken cancellationToken = default)
        {
            var blob = await CreateBlobByPath(path);
            return await blob.OpenReadAsync();
        }

        /// <summary>
        /// When createIfNotExists is false, CreateBlobByPath reaches no await, so its task is
        /// already complete and GetResult returns at once. The URI is built from the blob client
        /// and is returned without any request to the service.
        /// </summary>
        public Task<Uri> GetDownloadUri(string path, CancellationToken cancellationToken = default)
        {
            var blob = CreateBlobByPath(path).ConfigureAwait(false).GetAwaiter().GetResult();
            var url = blob.Uri;
            return Task.FromResult(url);
        }
        

        /// <summary>
        /// The container is created on demand, and any existing blob at the same path is replaced.
        /// </summary>
        public async Task<FileStorageResultType> PutAsync(string path, Stream content, string contentType, CancellationToken cancellationToken = default)
        {

            var blob = await CreateBlobByPath(path, true);
            // Rewinds the stream so a caller that has just written into it uploads from the start
            // rather than from its end; the stream must therefore support seeking.
            content.Seek(0, SeekOrigin.Begin);
            var contentLen = content.Length;

            try
            {
                await blob.UploadAsync(content, overwrite: true);
                // The stream is closed only after a successful upload; if the upload throws, it is
                // left open for the caller.
                content.Close();
                return FileStorageResultType.Success;
            }
            catch (Azure.RequestFailedException ex)
            {
                // The service error is classified only by searching its message text.
                if (ex.Message.Contains("already exists"))
                    return FileStorageResultType.AlreadyExists;
                return default(FileStorageResultType);
            }
            catch (Exception ex)
            {
                return FileStorageResultType.Error;
            }
        }


        public Task<FileStorageGetPathsResult> GetPathsAsync(string targetDirectory, CancellationToken cancellationToken = default)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// maxLevel 1 lists only the direct children. Names are full prefixes that end in "/", e.g.
        /// "docs/2020/" under "docs".
        /// </summary>
        public async Task<List<string>> GetDirectoriesAsync(string directoryPath)
        {
            var result = await GetBlobListForPrefixRecursive(directoryPath, 1);
            return result.Items
                .Where(x => x.BlobListItemType == BlobListItemType.Directory)
                .Select(x => x.Name)
                .ToList();
        }

        /// <summary>
        /// Also lists only the direct children, and returns full blob names such as "docs/a.txt"
        /// rather than bare file names.
        /// </summary>
        public async Task<List<string>> GetFilesAsync(string directoryPath)
        {
            var result = await GetBlobListForPrefixRecursive(directoryPath, 1);
            return result.Items
                .Where(x => x.BlobListItemType == BlobListItemType.File)
                .Select(x => x.Name)
                .ToList();
        }

        /// <summary>
        /// Makes two requests, an existence check and then a properties fetch. Any failure is
        /// reported through the result's Exception instead of being thrown.
        /// </summary>
        public async Task<GetBlobResult> GetBlobAsync(string path, CancellationToken cancellationToken = default)
        {
            var result = new GetBlobResult();

            try
            {
                var blob = await CreateBlobByPath(path);
                var blobExists = await blob.ExistsAsync();

                if (blobExists)
                {
                    Response<BlobProperties> p = await blob.GetPropertiesAsync(cancellationToken: cancellationToken);
                    result.Blob = new BlobListItem(path, BlobListItemType.File, p);
                    result.Result = FileStorageResultType.Success;
                }
                else
                {
                    result.Result = FileStorageResultType.NotFound;
                }
            }
            catch (Exception e)
            {
                result.Result = FileStorageResultType.Error;
                result.Exception = e;
            }

            return result;
        }


        /// <summary>
        /// An empty path means the container root, so no "/" is appended there. Otherwise "/docs"
        /// becomes "docs/", which keeps "docs" from matching a sibling such as "docs2/".
        /// </summary>
        public async Task<BlobListResult> GetBlobListForPrefixRecursive(string directoryPath, int? maxLevel = null)
        {
            var blobList = new BlobListResult();
            directoryPath = FixValidPath(directoryPath);
            if (directoryPath.Length > 0)
                directoryPath = FixValidFolderPath(directoryPath);
            await GetBlobListForPrefixRecursive(blobList, _container, directoryPath, 0, maxLevel);

            return blobList;
        }

        /// <summary>
        /// All calls append to the same blobListResult in depth-first order, with each folder added
        /// before its contents. The root call runs at level 0. With maxLevel 1 a child folder has
        /// curLevel 1, which is not below 1, so it is listed but not entered. A null maxLevel walks
        /// the whole tree.
        /// </summary>
        private async Task GetBlobListForPrefixRecursive(BlobListResult blobListResult, BlobContainerClient container, string prefix, int level, int? maxLevel = null)
        {
            // With delimiter "/", each page holds the blobs directly under the prefix, and deeper
            // names are collapsed into one prefix entry per subfolder.
            await foreach (Page<BlobHierarchyItem> page in container.GetBlobsByHierarchyAsync(prefix: prefix, delimiter: "/")
                                                              .AsPages())
            {
                var blobs = page.Values
                    .Where(item => item.IsBlob)
                    .Select(item => item.Blob);

                foreach (var blobItem in blobs)
                {
                    var blobListItem =
                        new BlobListItem(blobItem.Name, BlobListItemType.File, blobItem.Properties);
                    blobListResult.Items.Add(blobListItem);

                }

                IEnumerable<string> prefixes =
                    page.Values
                        .Where(item => item.IsPrefix)
                        .Select(item => item.Prefix);

                foreach (string pre in prefixes)
                {
                    // Folder entries are virtual, so they carry empty properties.
                    var blobListItem = new BlobListItem(pre, BlobListItemType.Directory);
                    blobListResult.Items.Add(blobListItem);

                    var curLevel = (level + 1);
                    if (maxLevel != null)
                    {
                        if (curLevel >= maxLevel) continue;
                    }

                    await GetBlobListForPrefixRecursive(blobListResult, container, pre, level + 1, maxLevel);
                }
            }
        }

        /// <summary>
        /// Only one leading slash is removed: "//a" becomes "/a".
        /// </summary>
        private string FixValidPath(string path)
        {
            if (path.StartsWith("/"))
            {
                path = path.Substring(1);
            }
            return path;
        }
        private string FixValidFolderPath(string path)
        {
            if (!path.EndsWith("/"))
            {
                path = path + "/";
            }
            return path;
        }
        /// <summary>
        /// Returns a client without checking whether the blob exists. The service is contacted only
        /// when createIfNotExists is true.
        /// </summary>
        private async Task<BlobClient> CreateBlobByPath(string path, bool createIfNotExists = false)
        {
            path = FixValidPath(path);

            if (createIfNotExists)
            {
                var createResponse = await _container.CreateIfNotExistsAsync(PublicAccessType.None);

                // if the container was just created, keep its blobs private (the app serves them)
                // 201 = Created ( Empty content )
                if (createResponse != null && createResponse.GetRawResponse().Status == 201)
                {
                    await _container.SetAccessPolicyAsync(PublicAccessType.None);
                }
            }

            return _container.GetBlobClient(path);
        }
   

       

        /// <summary>
        /// Used for the single-blob properties fetch in GetBlobAsync.
        /// </summary>
        public static BlobListItemProperties ConvertToBlobProperties(BlobProperties properties)
        {
            return new BlobListItemProperties
            {
                LastModified = properties.LastModified,
                ContentLength = properties.ContentLength,
                ContentType = properties.ContentType,
                ContentEncoding = properties.ContentEncoding,
                ContentLanguage = properties.ContentLanguage
            };
        }

        /// <summary>
        /// Used for items returned by the hierarchy listing. It copies the same five fields as the
        /// overload above.
        /// </summary>
        public static BlobListItemProperties ConvertToBlobProperties(BlobItemProperties properties)
        {
            return new BlobListItemProperties
            {
                LastModified = properties.LastModified,
                ContentLength = properties.ContentLength,
                ContentType = properties.ContentType,
                ContentEncoding = properties.ContentEncoding,
                ContentLanguage = properties.ContentLanguage
            };
        }
    }

    /// <summary>
    /// Items is created in the constructor, so the recursive listing can add to it directly.
    /// </summary>
    public class BlobListResult
    {
        public List<BlobListItem> Items { get; set; }

        public BlobListResult()
        {
            Items = new List<BlobListItem>();
        }
    }

    /// <summary>
    /// One file or folder entry. For folders, Name is the full prefix, including the trailing "/".
    /// </summary>
    public class BlobListItem
    {
        public BlobListItem(string name, BlobListItemType blobListItemType)
        {
            Name = name;
            BlobListItemType = blobListItemType;
            Properties = new BlobListItemProperties();
        }

        public BlobListItem(string name, BlobListItemType blobListItemType, BlobItemProperties properties)
        {
            Name = name;
            BlobListItemType = blobListItemType;
            Properties = FileAzureBlobStorageService.ConvertToBlobProperties(properties);
        }
        /// <summary>
        /// GetBlobAsync reaches this overload by passing a Response&lt;BlobProperties&gt;, which
        /// converts implicitly to BlobProperties.
        /// </summary>
        public BlobListItem(string name, BlobListItemType blobListItemType, BlobProperties properties = null)
        {
            Name = name;
            BlobListItemType = blobListItemType;
            Properties = FileAzureBlobStorageService.ConvertToBlobProperties(properties);
        }

        public string Name { get; set; }
        public BlobListItemType BlobListItemType { get; set; }

        public BlobListItemProperties Properties { get; set; }
    }

   
    public class BlobListItemProperties
    {
        /// <summary>
        /// The setters are internal, so only this assembly fills these values.
        /// </summary>
        public DateTimeOffset? LastModified { get; internal set; }
        public long? ContentLength { get; internal set; }
        public string ContentType { get; internal set; }
        public string ContentEncoding { get; internal set; }
        public string ContentLanguage { get; internal set; }
    }


    /// <summary>
    /// Blob is set only when Result is Success, and Exception only when Result is Error.
    /// </summary>
    public class GetBlobResult
    {
        public BlobListItem Blob { get; set; }
        public FileStorageResultType Result { get; set; }
        public Exception Exception { get; set; }
    }

}
