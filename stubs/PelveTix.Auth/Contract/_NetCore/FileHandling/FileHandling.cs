// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using PelveTix.Auth.Contract._SharedInterfaces;
using PelveTix.Auth.Contract.Files;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Contract._NetCore.FileHandling
{
    /// <summary>
    /// The folders the application serves as static files.
    /// </summary>
    public interface IFileServerProvider
    {
        IList<FileServerOptions> FileServerOptions { get; }
    }

    public class FileServerProvider : IFileServerProvider
    {
        public FileServerProvider(IList<FileServerOptions> fileServerOptions)
        {
            FileServerOptions = fileServerOptions ?? new List<FileServerOptions>();
        }

        public IList<FileServerOptions> FileServerOptions { get; }
    }

    /// <summary>
    /// Reads and writes the files of the config folder with System.IO. Only files with the
    /// configured extension and at least MinFileLenSize bytes are read.
    /// </summary>
    public class NetCoreConfigFolderFileHandler : IConfigFolderFileHandler, IAuthContractFileHandler
    {
        private readonly ConfigFolderFileHandlerSettings _settings;

        public NetCoreConfigFolderFileHandler(ConfigFolderFileHandlerSettings settings)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public IEnumerable<string> ReadAllJsonData()
        {
            return GetFiles("*").Select(File.ReadAllText).ToList();
        }

        public IEnumerable<string> ReadJsonDataFromFiles(string fileNameWithoutExtension)
        {
            return GetFiles(fileNameWithoutExtension).Select(File.ReadAllText).ToList();
        }

        /// <summary>
        /// Writes (or overwrites) the file in the config folder, creating the folder if needed.
        /// </summary>
        public void WriteJsonDataToFile(string jsonData, string fileName)
        {
            Directory.CreateDirectory(_settings.PhysicalPath);
            File.WriteAllText(Path.Combine(_settings.PhysicalPath, Path.GetFileName(fileName)), jsonData);
        }

        private IEnumerable<string> GetFiles(string namePattern)
        {
            if (string.IsNullOrEmpty(_settings.PhysicalPath) || !Directory.Exists(_settings.PhysicalPath))
            {
                return Enumerable.Empty<string>();
            }

            return Directory.GetFiles(_settings.PhysicalPath, namePattern + (_settings.FileExtension ?? string.Empty))
                .Where(x => new FileInfo(x).Length >= _settings.MinFileLenSize)
                .OrderBy(x => x, StringComparer.OrdinalIgnoreCase)
                .ToList();
        }
    }
}
