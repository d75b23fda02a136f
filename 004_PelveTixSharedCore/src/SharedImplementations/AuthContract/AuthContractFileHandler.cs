using PelveTix.Auth.Contract._NetCore.FileHandling;
using PelveTix.Auth.Contract.Files;

namespace PelveTix.Shared.Core.SharedImplementations.AuthContract
{
    /// <summary>
    /// The auth contract's file handling: the JSON files of the config folder the settings name.
    /// </summary>
    public class AuthContractFileHandler : NetCoreConfigFolderFileHandler
    {
        public AuthContractFileHandler(ConfigFolderFileHandlerSettings settings) : base(settings)
        {
        }
    }
}
