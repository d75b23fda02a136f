/*
 * Adds custom field entity definitions from application configs through the custom field entity
 * service, skipping any whose name already exists there. Each addition is logged and counted in a
 * DataImportResult. A null collection or a thrown exception ends the run early and is reported in
 * the result's Exceptions list rather than thrown, so entities added before a failure remain.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Data.ConfigImporters.Applications;

/// <summary>
/// CustomFieldEntitiesApplicationConfigImporter
/// </summary>
public class CustomFieldEntitiesApplicationConfigImporter : IApplicationConfigImporter
{
    private readonly ICustomFieldEntityService _customFieldEntityService;
    public CustomFieldEntitiesApplicationConfigImporter(ICustomFieldEntityService customFieldEntityService)
    {
        _customFieldEntityService = customFieldEntityService;
    }

    public string GetModuleName()
    {
        return "Base";
    }

    /// <summary>
    /// GetName
    /// </summary>
    /// <returns></returns>
    public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

    public double GetSortOrder()
    {
        return 2.0;
    }

    /// <summary>
    /// Import
    /// </summary>
    public DataImportResult Import(IEnumerable<ApplicationConfig> applications)
    {
        DataImportResult result = new DataImportResult(this);

        try
        {
            // This check sits inside the try, so both this early return and any later exception
            // come back as a result, never as a throw.
            if (applications == null)
            {
                result.Exceptions.Add(new ArgumentException("Applications collection is null!"));
                return result;
            }

            foreach (var application in applications)
            {

                // A null CustomFieldEntityDefinitions list throws here and is caught below, which
                // stops the remaining applications.
                foreach (var customFieldEntityDefinition in application.CustomFieldEntityDefinitions)
                {
                    // Matching is by Name alone, using ordinal, case-sensitive !=, and the stored
                    // entities are re-read for each definition. For example, an existing "Ticket"
                    // blocks any definition named "Ticket" whatever its id, but not one named
                    // "ticket".
                    if (_customFieldEntityService.GetAll(null).All(x => x.Name != customFieldEntityDefinition.Name))
                    {
                        _customFieldEntityService.Add(new AddCustomFieldEntityModel()
                        {
                            CustomFieldEntityId = customFieldEntityDefinition.CustomFieldEntityDefinitionId,
                            Name = customFieldEntityDefinition.Name
                        }, null);

                        result.Logg.Add($"Added custom entity with id: {customFieldEntityDefinition.CustomFieldEntityDefinitionId}, name: {customFieldEntityDefinition.Name}");
                        result.AddedItems += 1;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            result.Exceptions.Add(ex);
            return result;
        }

        return result;
    }

}
