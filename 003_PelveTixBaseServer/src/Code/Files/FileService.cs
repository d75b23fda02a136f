/*
 * Wraps local file system calls behind the file service interface: existence checks, listing files
 * by a regular expression or a wildcard pattern, reading text, and path helpers.
 */
using System.Text.RegularExpressions;

namespace PelveTix.Base.Server.Code.Files;

public class FileService : IFileService
{
    public bool FileExists(string fileName)
    {
        var fileInfo = new FileInfo(fileName);

        if (!fileInfo.Exists)
        {
            return false;
        }

        return true;
    }
    
    public IEnumerable<string> GetFilesFromPath(string path, string pattern)
    {
        // The pattern is a regular expression matched against each returned path (the folder plus
        // the file name), not only the file name. Only the top folder is searched, and filtering
        // is deferred until the result is enumerated.
        var files = Directory.EnumerateFiles(path).Where(name => Regex.IsMatch(name, pattern));
        return files;
    }
    
    public IEnumerable<string> GetFilesFromPathIncludingAllSubDirectories(string path, string searchPattern = null)
    {
        var list = new List<string>();

        string[] files = null;
                    
        // A wildcard pattern searches all subfolders; without a pattern, only files directly in
        // path are returned.
        if (!string.IsNullOrEmpty(searchPattern))
        {
            files = Directory.GetFiles(path, searchPattern, SearchOption.AllDirectories);
        }
        else
        {
            files = Directory.GetFiles(path);
        }

        if (files != null)
        {
            foreach (var p in files)
            {
                list.Add(p);
            }
        }
                    
        // The list is sorted with the default string comparer, so callers get a stable
        // alphabetical order.
        var result = list.OrderBy(x => x).ToList();
        return result;
    }

    public string ReadLinesFromFile(string path)
    {
        // Returns the whole file as one string, not split into lines.
        var content = File.ReadAllText(path);
        return content;
    }
    
    public string GetFileNameFromPath(string path)
    {
        var result = Path.GetFileName(path);
        return result;
    }

    public string GetCombinedPaths(params string[] paths)
    {
        var result = Path.Combine(paths);
        return result;
    }

    public bool DirectoryExists(string path)
    {
        var exists = Directory.Exists(path);
        return exists;
    }
}
