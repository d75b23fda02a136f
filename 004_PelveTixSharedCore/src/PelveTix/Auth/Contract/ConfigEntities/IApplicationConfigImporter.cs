using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Auth.Contract.ConfigEntities
{
    /// <summary>
    /// Imports application configuration for one module. GetSortOrder sets the order among
    /// importers.
    /// </summary>
    public interface IApplicationConfigImporter
    {
        DataImportResult Import(IEnumerable<ApplicationConfig> applications);
        double GetSortOrder();
        string ModuleName { get; }
    }
}
