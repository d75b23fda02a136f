/*
 * File system helpers: file and directory existence, pattern-based listing with optional recursion
 * into subdirectories, reading file text, and path name and combining operations.
 */
namespace PelveTix.Base.Server.Code.Files;

public interface IFileService
{
    bool FileExists(string fileName);
    IEnumerable<string> GetFilesFromPath(string path, string pattern);
    IEnumerable<string> GetFilesFromPathIncludingAllSubDirectories(string path, string searchPattern = null);
    string ReadLinesFromFile(string path);
    string GetFileNameFromPath(string path);
    string GetCombinedPaths(params string[] paths);
    bool DirectoryExists(string path);
}
