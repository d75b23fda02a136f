/*
 * Creates tenant custom fields through the custom field service from the custom fields listed in
 * each tenant config. A field is added only when the service returns nothing for its CustomFieldId
 * and its CustomFieldEntityId matches a custom field entity already in the injected storage; other
 * fields are skipped without a log entry. Entities are loaded once before the loop. Each addition
 * is logged and counted in the DataImportResult, and a thrown exception stops the run and is
 * reported in it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using PelveTix.Auth.Contract.ConfigEntities.CustomFields;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Data.ConfigImporters.Tenants;

/// <summary>
/// CustomFieldTenantConfigImporter
/// </summary>
public class CustomFieldTenantConfigImporter : ITenantConfigImporter
{
    private readonly ICustomFieldService _customFieldService;
    /// <summary>
    /// This storage is injected directly, whereas the other tenant importers create theirs from a
    /// factory. It is used only to read the custom field entities.
    /// </summary>
    private IStorage _storage;
    public CustomFieldTenantConfigImporter(ICustomFieldService customFieldService, IStorage storage)
    {
        _customFieldService = customFieldService;
        _storage = storage;
    }

    /// <summary>
    /// GetModuleName
    /// </summary>
    /// <returns></returns> 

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
        return 3.0;
    }

    /// <summary>
    /// Import
    /// </summary>
    public DataImportResult Import(IEnumerable<TenantConfig> tenants)
    {
        DataImportResult result = new DataImportResult(this);
        if (tenants == null)
        {
            result.Exceptions.Add(new ArgumentException("Tenant collection is null!"));
            return result;
        }

        try
        {
            // The entities are read before the tenant loop, so entities added during this call are
            // not seen.
            List<CustomFieldEntity> customFieldEntities = _storage.CustomFieldEntities.ToList();
            foreach (var tenant in tenants)
            {
                foreach (var customField in tenant.CustomFields)
                {
                    CustomFieldEntity customFieldEntity = customFieldEntities.FirstOrDefault(x => x.CustomFieldEntityId == customField.CustomFieldEntityId);
                    if (_customFieldService.Get(customField.CustomFieldId, null) == null && customFieldEntity != null)
                    {
                        // Encrypted is set only for single-line text fields flagged IsEncrypted.
                        // For example, DataType text, FieldType singleline and IsEncrypted true
                        // gives true, while the same flag on a multiline field gives false.
                        AddCustomFieldModel addCustomFieldModel = new AddCustomFieldModel()
                        {
                            CustomFieldId = customField.CustomFieldId,
                            Title = customField.Title, 
                            TabName = customField.TabName,
                            DataType = customField.DataType,
                            FieldType = customField.FieldType,
                            FieldNeedToBeAnonymized = customField.FieldNeedToBeAnonymized,
                            CustomFieldEntityId = customField.CustomFieldEntityId,
                            OptionFieldsJson = customField.OptionFieldsJson,
                            OptionValuesJson = customField.OptionValuesJson,
                            Encrypted = customField.DataType == CustomFieldDataConfigType.text && customField.FieldType == CustomFieldConfigType.singleline && customField.IsEncrypted,
                        };

                        // Passes the field's own TenantId, not one taken from the enclosing tenant
                        // config.
                        _customFieldService.Add(addCustomFieldModel, customField.TenantId, null);

                        result.Logg.Add($"Added custom field with id: {customField.CustomFieldId}, title: {customField.Title}");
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
