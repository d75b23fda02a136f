// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using PelveTix.Auth.Contract._SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Contract._NetCore
{
    /// <summary>
    /// JSON conversion with Newtonsoft.Json and its default settings.
    /// </summary>
    public class NetCoreConfigJsonConverter : IAuthContractJsonConverter
    {
        public string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    /// <summary>
    /// Writes to the .NET logging of the host.
    /// </summary>
    public class NetCoreContractLogger : IContractLogger
    {
        private readonly ILogger _logger;

        public NetCoreContractLogger(ILogger<NetCoreContractLogger> logger)
        {
            _logger = logger;
        }

        public void LogDebug(string message) => _logger.LogDebug(message);

        public void LogWarning(string message) => _logger.LogWarning(message);
    }
}
