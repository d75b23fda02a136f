// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.SharedInterfaces
{
    /// <summary>
    /// JSON conversion as the auth contract does it.
    /// </summary>
    public interface IAuthContractJsonConverter
    {
        string SerializeObject(object value);
        T DeserializeObject<T>(string json);
    }

    /// <summary>
    /// Encrypts and decrypts text with a key made from the configured key and a per-value code.
    /// </summary>
    public interface IAuthContractCryptionHandler
    {
        string EncryptStringWithCode(string code, string plainText);
        string DecryptStringWithCode(string code, string encryptedText);
    }

    /// <summary>
    /// Logging as the auth contract does it.
    /// </summary>
    public interface IAuthContractLogger
    {
        void LogDebug(string message);
        void LogWarning(string message);
    }

    /// <summary>
    /// The clock.
    /// </summary>
    public interface IAuthContractDateTimeProvider
    {
        DateTime UtcNow { get; }
    }

    /// <summary>
    /// Reads and writes the JSON files of the config folder.
    /// </summary>
    public interface IAuthContractFileHandler
    {
        /// <summary>
        /// The contents of every config file with this name (without extension); none when there is no such file.
        /// </summary>
        IEnumerable<string> ReadJsonDataFromFiles(string fileNameWithoutExtension);

        void WriteJsonDataToFile(string jsonData, string fileName);
    }

    public interface IAuthContractThreading
    {
    }

    public interface IAuthContractAssemblyHandler
    {
    }
}
