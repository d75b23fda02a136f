using PelveTix.Base.Core.Models.FileStorage;

namespace PelveTix.Base.Server.Areas.Admin.Models;

/// <summary>
/// Outcome of saving one upload: the stored files (a transformation may store several), the files
/// that failed, and errors about the save as a whole.
/// </summary>
public class SaveFileResult
{
    public List<FileStorageSaveResult> UploadedFiles { get; set; } = new List<FileStorageSaveResult>();
    public List<FileStorageSaveResult> NotUploadedFiles { get; set; } = new List<FileStorageSaveResult>();
    public List<string> Errors { get; set; } = new List<string>();
    public long LengthInBytes { get; set; }

    /// <summary>
    /// True when no file failed and no error was added.
    /// </summary>
    public bool IsSuccess => NotUploadedFiles.Count == 0 && Errors.Count == 0;

    public void AddExtraError(string error)
    {
        Errors.Add(error);
    }
}
