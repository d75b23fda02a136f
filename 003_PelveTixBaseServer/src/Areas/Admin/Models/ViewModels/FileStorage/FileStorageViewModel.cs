/*
 * Shapes request and result data for the file storage screens: upload options, save results,
 * dropzone limits, archive listings and upload summaries. FileStorageBaseViewModel inherits three
 * folder URLs from FileStorageFolderUrlViewModel and picks one of them by its FileStorageType.
 * FileStorageBaseSaveResultViewModel stores only a list of SaveFileResult items. It derives
 * success, the error text and the uploaded and not-uploaded file lists from that list on each
 * read, so they follow its current contents. Most classes start their collections empty so views
 * can enumerate them without null checks.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using PelveTix.Auth.Client.Types.FileStorage;
using PelveTix.Base.Core.Models.FileStorage;
using PelveTix.Shared.Core.Models.FileItem;

namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage;

public class FileStorageBaseViewModel : FileStorageFolderUrlViewModel
{
    /// <summary>
    /// Strings start as "" rather than null, so ToString prints empty values, and FileStorageType
    /// starts at the enum's zero value. SimulateSaveFilesError, PreviewEnabled and the name and
    /// reference strings keep their defaults of false or null.
    /// </summary>
    public FileStorageBaseViewModel()
    {
        FileStorageType = default;
        TenantId = string.Empty;
        EntityId = string.Empty;
        FileTransformationId = string.Empty;
        UseUniqueFilePrefix = false;
        UserId = string.Empty;
        RequestId = string.Empty;
        EntityFilesCleanupBeforeAdd = false;
    }

    public FileStorageType FileStorageType { get; set; }
    public string TenantId { get; set; }
    public string EntityId { get; set; }
    public string FileTransformationId { get; set; }
    public bool EntityFilesCleanupBeforeAdd { get; set; }
    public bool UseUniqueFilePrefix { get; set; }
    public string UserId { get; set; }
    public string RequestId { get; set; }
    public bool SimulateSaveFilesError { get; set; }

    public bool PreviewEnabled { get; set; }

    public string EntityName { get; set; }
    public string FileTransformationName { get; set; }
    public string ReferenceId { get; set; }
    public string ReferenceName { get; set; }

    /// <summary>
    /// Writes only the first five settings, each as "Name: value," with no space after the comma.
    /// With defaults and type Public this gives "FileStorageType: Public,TenantId: ,EntityId:
    /// ,FileTransformationId: ,EntityFilesCleanupBeforeAdd: False,".
    /// </summary>
    public override string ToString()
    {
        return $"FileStorageType: {FileStorageType}," +
        $"TenantId: {TenantId}," +
        $"EntityId: {EntityId}," +
        $"FileTransformationId: {FileTransformationId}," +
        $"EntityFilesCleanupBeforeAdd: {EntityFilesCleanupBeforeAdd},";
    }

    /// <summary>
    /// Maps Public to the public folder URL, Admin to the hidden folder URL and AdminEncrypted to
    /// the hidden encrypted folder URL. Any other value returns null, and so does a matching folder
    /// URL that was never set.
    /// </summary>
    public string SelectedFolderUrl()
    {
        if (FileStorageType == FileStorageType.Public)
        {
            return FolderUrlPublicFiles;
        }
        if (FileStorageType == FileStorageType.Admin)
        {
            return FolderUrlAdminHiddenFiles;
        }
        if (FileStorageType == FileStorageType.AdminEncrypted)
        {
            return FolderUrlAdminHiddenEncryptedFiles;
        }
        return null;
    }

    public string ExtraRelativePath { get; set; }
}

public class FileStorageDropzoneSaveResultViewModel : FileStorageBaseSaveResultViewModel
{
    public FileStorageDropzoneSaveResultViewModel()
    {
        SaveFileResults = new List<SaveFileResult>();
    }
}

public class FileStorageBaseSaveResultViewModel
{
    public FileStorageBaseSaveResultViewModel()
    {
        SaveFileResults = new List<SaveFileResult>();
    }

    /// <summary>
    /// Every derived member below iterates this list directly, so setting it to null makes them
    /// throw.
    /// </summary>
    public List<SaveFileResult> SaveFileResults { get; set; }

    /// <summary>
    /// True only when no item reports failure, so an empty list yields true.
    /// </summary>
    public bool IsSuccess
    {
        get
        {
            foreach (var item in SaveFileResults)
            {
                if (!item.IsSuccess)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Builds "Failed!" followed by one "Error: ..." line for each error across all results, then a
    /// count line and one line for each file that was not uploaded. The first error follows
    /// "Failed!" with no separator. For example, a single error "x" and no missed files give
    /// "Failed!Error: x" plus a newline.
    /// </summary>
    public string FailedErrorResult
    {
        get
        {
            var message = $"Failed!";

            foreach (var item in SaveFileResults)
            {
                foreach (var err in item.Errors)
                {
                    message += $"Error: {err}" + global::System.Environment.NewLine;
                }
            }

            // NotUploadedFiles is rebuilt on every read, so this block flattens the results three
            // times: for Any, for Count and for the loop.
            if (NotUploadedFiles.Any())
            {
                message += $"NotUploaded files count: {NotUploadedFiles.Count}" + global::System.Environment.NewLine;

                foreach (var item in NotUploadedFiles)
                {
                    message += $"FileName: {item.FileName}, FileUrl: {item.FileUrl}" + global::System.Environment.NewLine;
                }
            }

            return message;
        }
    }

    /// <summary>
    /// Returns a new list that concatenates each result's uploaded files in order. Changing that
    /// list does not change SaveFileResults.
    /// </summary>
    public List<FileStorageSaveResult> UploadedFiles
    {
        get
        {
            var uploaded = new List<FileStorageSaveResult>();
            foreach (var item in SaveFileResults)
            {
                uploaded.AddRange(item.UploadedFiles);
            }

            return uploaded;
        }
    }
    /// <summary>
    /// Does the same flattening for files that were not uploaded; FailedErrorResult reads it to
    /// list them.
    /// </summary>
    public List<FileStorageSaveResult> NotUploadedFiles
    {
        get
        {
            var uploaded = new List<FileStorageSaveResult>();
            foreach (var item in SaveFileResults)
            {
                uploaded.AddRange(item.NotUploadedFiles);
            }

            return uploaded;
        }
    }
}

public class FileStorageDropzoneSettingsViewModel
{
    /// <summary>
    /// The defaults are four image extensions in one comma-separated string and a limit of five
    /// files.
    /// </summary>
    public FileStorageDropzoneSettingsViewModel()
    {
        AcceptedFileTypes = ".png,.jpeg,.jpg,.gif";
        MaxFiles = 5;
    }
    public string AcceptedFileTypes { get; set; } //".png,.jpeg,.jpg,.gif"
    public int MaxFiles { get; set; }
}

public class FileStorageArchieveFileResultViewModel
{
    public FileStorageArchieveFileResultViewModel()
    {
        // The item list starts empty, so a result with no items needs no null check.
        FileItems = new List<FileStorageArchieveFileItemViewModel>();
    }
    public string RequestId { get; set; }
    public List<FileStorageArchieveFileItemViewModel> FileItems { get; set; }
}

public class FileStorageArchieveFileItemViewModel
{
    public string UploadFileName { get; set; }
    public string FileName { get; set; }
    public string FileUrl { get; set; }
    public string FileGetUrl { get; set; }
    public string FileDeleteUrl { get; set; }
}

public class FileStorageRequestViewModel
{
    public FileStorageRequestViewModel()
    {
        FileItems = new List<FileItemGetModel>();
    }

    /// <summary>
    /// Typed as IEnumerable but initialised with an empty list, so it is null only if a caller
    /// assigns null.
    /// </summary>
    public IEnumerable<FileItemGetModel> FileItems { get; set; }
}

public class FileStoragePathViewModel
{
    public string Path { get; set; }
    public string PublicUrl { get; set; }
}

public class FileStorageSingleFileUpload
{
    /// <summary>
    /// Required makes model validation fail when no file is posted, and Display supplies "File" as
    /// the name in labels and messages.
    /// </summary>
    [Required]
    [Display(Name = "File")]
    public IFormFile FormFile { get; set; }
}

public class FileStorageUploadSummaryViewModel
{
    public IList<FileStorageSaveResult> NotUploadedFiles { get; set; } = new List<FileStorageSaveResult>();
    public IList<FileStorageSaveResult> UploadedFiles { get; set; } = new List<FileStorageSaveResult>();
    /// <summary>
    /// Errors is a public field, unlike the other members; the initialisers and the constructor
    /// both leave all three collections empty.
    /// </summary>
    public IList<string> Errors = new List<string>();

    public FileStorageUploadSummaryViewModel()
    {
        NotUploadedFiles = new List<FileStorageSaveResult>();
        UploadedFiles = new List<FileStorageSaveResult>();
        Errors = new List<string>();
    }

    /// <summary>
    /// These totals are set separately; nothing here keeps them in step with UploadedFiles.
    /// </summary>
    public int TotalFilesUploaded { get; set; }
    public long TotalSizeUploadedInBytes { get; set; }
    public string FriendlyUserOutput { get; set; }
    public FileStorageType SelectedFileStorageType { get; set; }
}

public class FileStorageViewModel : FileStorageFolderUrlViewModel
{
    /// <summary>
    /// Three independent single-file slots, each with its own required file.
    /// </summary>
    [BindProperty]
    public FileStorageSingleFileUpload FileUpload { get; set; }

    [BindProperty]
    public FileStorageSingleFileUpload FileUpload2 { get; set; }

    [BindProperty]
    public FileStorageSingleFileUpload FileUpload3 { get; set; }

    public FileStorageUploadSummaryViewModel Summary { get; set; }
    public string FileStorageName { get; set; }
    public FileStorageType FileStorageType { get; set; }
}

public class FileStorageFolderUrlViewModel
{
    /// <summary>
    /// The three URLs that SelectedFolderUrl chooses among.
    /// </summary>
    public string FolderUrlPublicFiles { get; set; }
    public string FolderUrlAdminHiddenFiles { get; set; }
    public string FolderUrlAdminHiddenEncryptedFiles { get; set; }
}
