// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.

namespace PelveTix.Auth.Contract.Files
{
    /// <summary>
    /// Where the config files are: the folder, the extension of the files to read, and the size
    /// below which a file is taken to be empty and skipped.
    /// </summary>
    public class ConfigFolderFileHandlerSettings
    {
        public string PhysicalPath { get; set; }
        public string FileExtension { get; set; }
        public int MinFileLenSize { get; set; }
    }
}
