/*
 * The result of saving a file, built from a file name and zero, one or many error messages, along
 * with a plain width and height pair for images.
 */
using PelveTix.Shared.Core.Models.FileStorage;

namespace PelveTix.Base.Core.Models.FileStorage;

public class FileStorageSaveResult : FileStorageDataModel
{
  public FileStorageSaveResult(string fileName)
  {
    FileName = fileName;
    Errors = new List<string>();
  }

  public FileStorageSaveResult(string fileName, string error)
  {
    FileName = fileName;
    Errors = new List<string> { error };
  }

  public FileStorageSaveResult(string fileName, IEnumerable<string> errors)
  {
    FileName = fileName;
    // A null errors sequence throws here.
    Errors = errors.ToList();
  }

  public List<string> Errors { get; set; }

  public bool IsSuccess
  {
    // Success needs both an empty error list and a non-empty inherited FileUrl, so a result built
    // with no errors still reports failure until FileUrl is set.
    get { return Errors.Count == 0 && !string.IsNullOrEmpty(FileUrl); }
  }
}

public class FileStorageImageInfo
{
  public int Width { get; set; }
  public int Height { get; set; }
}
