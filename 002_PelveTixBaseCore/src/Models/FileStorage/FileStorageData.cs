/*
 * Holds a file's path, name, content type and content stream; nothing here opens, reads or
 * disposes the stream.
 */
using System.Security.Cryptography;
using PelveTix.Shared.Core.Models.FileStorage;

namespace PelveTix.Base.Core.Models.FileStorage;

public class FileStorageData
{
  public string Path { get; set; }

  public string FileName { get; set; }

  public Stream Content { get; set; }

  public string ContentType { get; set; }
}
