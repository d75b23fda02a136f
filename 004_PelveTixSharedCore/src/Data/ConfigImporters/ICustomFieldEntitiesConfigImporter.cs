using System.Collections.Generic;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Shared.Core.Data.ConfigImporters
{
    /// <summary>
    /// Imports the entity types that custom fields can attach to, using application configuration.
    /// </summary>
    public interface ICustomFieldEntitiesConfigImporter
    {
        DataImportResult Import(IEnumerable<ApplicationConfig> applications);
    }
}
