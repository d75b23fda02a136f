/*
 * Pairs a file extension with its category, both taken from the primary constructor; Name stays
 * null until it is set.
 */
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Core.Models.FileStorage;

public class FileValidExtensionModel(string extension, FileCategoryType fileType)
{
  public string Extension { get; set; } = extension;

  public string Name { get; set; }

  public FileCategoryType FileType { get; set; } = fileType;
}
