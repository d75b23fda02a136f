/*
 * Extends FileStorageDropzoneViewModel with two free strings; the constructor adds nothing.
 */
namespace PelveTix.Base.Server.Areas.Admin.Models.ViewModels.FileStorage.Test;

public class FileStorageDropzoneTestViewModel : FileStorageDropzoneViewModel
{
    public FileStorageDropzoneTestViewModel()
    {
    }

    public string Test1 { get; set; }
    public string Test2 { get; set; }
}
