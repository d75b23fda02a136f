/*
 * Creates custom field entities from the CustomFieldEntityDefinitions of each ApplicationConfig
 * through ICustomFieldEntityService. A definition is added only when no existing entity has the
 * same Name, and the new entity takes the definition's ID. Each add is logged and counted in the
 * returned DataImportResult. Any exception is collected there instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Definitions;
using PelveTix.Base.Core.Models;
using PelveTix.Shared.Core.Data.ConfigImporters;
using PelveTix.Shared.Core.Data.DataImporters;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Data.ConfigImporters
{
    public class CustomFieldEntitiesConfigImporter : ICustomFieldEntitiesConfigImporter
    {
        #region Fields

        private ICustomFieldEntityService _customFieldEntityService;

        #endregion

        #region Constructors

        public CustomFieldEntitiesConfigImporter(ICustomFieldEntityService customFieldEntityService)
        {
            _customFieldEntityService = customFieldEntityService;
        }

        #endregion

        #region IConfigDataImporter

        public string ModuleName => "Base";

        public double GetSortOrder()
        {
            // Sort order 1.3 means on one pass it runs before the custom field importer.
            return 1.3;
        }

        public DataImportResult Import(IEnumerable<ApplicationConfig> applications)
        {
            var importResult = new DataImportResult(GetType().Name);

            try
            {
                // The null check sits inside the try, but it returns early the same way as the
                // other importers, with an ArgumentException in the result.
                if (applications == null)
                {
                    importResult.Exceptions.Add(new ArgumentException("Applications collection is null!"));
                    return importResult;
                }

                foreach (var appConfig in applications)
                {
                    foreach (var customFieldEntityDefinition in appConfig.CustomFieldEntityDefinitions)
                    {
                        // GetAll is called for every definition, so the check sees what the
                        // service returns at that point, not a snapshot taken before the loop.
                        var existing = _customFieldEntityService.GetAll();
                        // Matching is by Name only. All on an empty sequence is true, so with no
                        // stored entities every definition is added. Example: with stored names
                        // {User}, a definition named User that has a new ID is skipped.
                        if (existing.All(x => x.Name != customFieldEntityDefinition.Name))
                        {
                            // add custom field entity
                            _customFieldEntityService.Add(new AddCustomFieldEntityModel()
                            {
                                CustomFieldEntityId = customFieldEntityDefinition.CustomFieldEntityDefinitionId,
                                Name = customFieldEntityDefinition.Name
                            });

                            importResult.Logg.Add($"Added custom entity with id: {customFieldEntityDefinition.CustomFieldEntityDefinitionId}, name: {customFieldEntityDefinition.Name}");
                            importResult.AddedItems++;
                        }


                    }
                }
            }
            catch (Exception e)
            {
                importResult.Exceptions.Add(e);
                return importResult;
            }

            return importResult;
        }

        #endregion IConfigDataImporter
    }
}
