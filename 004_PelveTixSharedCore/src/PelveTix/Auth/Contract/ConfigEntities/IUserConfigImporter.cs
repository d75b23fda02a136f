using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Users;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// Imports user configuration for one module, in the order given by GetSortOrder.
    /// </summary>
    public interface IUserConfigImporter
    {
        DataImportResult Import(IEnumerable<UserConfig> users);
        double GetSortOrder();
        string ModuleName { get; }
    }
}
