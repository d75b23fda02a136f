// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System.Collections.Generic;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Contract._SharedInterfaces
{
    /// <summary>
    /// Reads the config folder.
    /// </summary>
    public interface IConfigFolderFileHandler
    {
        /// <summary>
        /// The contents of every config file in the folder, in file name order; none when the
        /// folder does not exist.
        /// </summary>
        IEnumerable<string> ReadAllJsonData();
    }

    /// <summary>
    /// The logger of the config entity services.
    /// </summary>
    public interface IContractLogger : IAuthContractLogger
    {
    }
}
