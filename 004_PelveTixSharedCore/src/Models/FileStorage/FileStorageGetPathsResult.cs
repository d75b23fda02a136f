/*
 * Pairs the paths found by a storage lookup with its result type.
 */
namespace PelveTix.Shared.Core.Models.FileStorage;

public class FileStorageGetPathsResult
{
    public List<string> Paths { get; set; }
    public FileStorageResultType Result { get; set; }
}
