using PelveTix.Base.Core.Models.FileStorage;

namespace PelveTix.Base.Server.Areas.Admin.Models;

/// <summary>
/// Gathers the uploaded and not uploaded files of several saves.
/// </summary>
public class FileStorageResultLists
{
    public List<FileStorageSaveResult> NotUploadedFiles { get; } = new List<FileStorageSaveResult>();
    public List<FileStorageSaveResult> UploadedFiles { get; } = new List<FileStorageSaveResult>();

    public void Add(IEnumerable<FileStorageSaveResult> notUploadedFiles, IEnumerable<FileStorageSaveResult> uploadedFiles)
    {
        NotUploadedFiles.AddRange(notUploadedFiles);
        UploadedFiles.AddRange(uploadedFiles);
    }
}
