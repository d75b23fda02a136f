/*
 * Holds optional settings for a file-storage operation, plus a pair type that maps an uploaded
 * file name to a new file name. After construction, every reference property is null and both
 * flags are false.
 */
using PelveTix.Shared.Core.Types;
using System.Collections.Generic;

namespace PelveTix.Base.Core.Models.FileStorage;

public class FileOptionalParam
{
  public FileOptionalParam()
  {
    ExtraRelativePath = null;
    IsOriginal = false;
    UserId = null;
    RequestId = null;
    ReferenceId = null;
    ReferenceName = null;
    TransformedFileNames = null;
  }

  public string ExtraRelativePath { get; set; }
  public bool IsOriginal { get; set; }
  public string UserId { get; set; }
  public string RequestId { get; set; }
  public string ReferenceId { get; set; }
  public string ReferenceName { get; set; }
  /// <summary>
  /// Stays null unless a caller assigns a list, so code that reads it must handle null.
  /// </summary>
  public List<FileOptionalTransformedFileName> TransformedFileNames { get; set; }
  public bool IsEntityFile { get; set; }
  public string Title { get; set; }
  public string Description { get; set; }
  public string MetaDataAsJson { get; set; }
}

public class FileOptionalTransformedFileName
{
  public string UploadFileName { get; set; }
  public string NewFileName { get; set; }
}
