/*
 * Adds custom fields from the tenant configs through ICustomFieldService when their custom field
 * entity is already stored and the service returns nothing for the CustomFieldId. Import loads
 * CustomFieldEntities once. For each tenant's CustomFields it asks the service for the field and
 * builds an AddCustomFieldModel from the config values. Each add is logged and counted, and errors
 * are returned in the DataImportResult rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Base.Core.Models;
using PelveTix.Shared.Core.Data.ConfigImporters;
using PelveTix.Shared.Core.Data.DataImporters;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Data.ConfigImporters
{
    public class CustomFieldConfigImporter : ICustomFieldConfigImporter
    {
        #region Fields

        private ICustomFieldService _customFieldService;
        private IStorage _storage;

        #endregion

        #region Constructors

        public CustomFieldConfigImporter(ICustomFieldService customFieldService, IStorage storage)
        {
            _customFieldService = customFieldService;
            _storage = storage;
        }

        #endregion

        #region IConfigDataImporter

        public string ModuleName => "Base";

        public double GetSortOrder()
        {
            // Sort order 1.35 runs after the entity importer at 1.3, so the entity types of the
            // same config are in storage.
            return 1.35;
        }

        public DataImportResult Import(IEnumerable<TenantConfig> tenants)
        {
            var importResult = new DataImportResult(GetType().Name);
            if (tenants == null)
            {
                importResult.Exceptions.Add(new ArgumentException("Tenant collection is null!"));
                return importResult;
            }

            try
            {
                // Entities are read once, so the lookup by CustomFieldEntityId sees only what was
                // stored before this call. A field whose entity is missing is skipped without a
                // log line.
                var cfEntities = _storage.CustomFieldEntities.ToList();

                foreach (var tenant in tenants)
                {
                    foreach (var customField in tenant.CustomFields)
                    {
                        var cfEntity = cfEntities.FirstOrDefault(x => x.CustomFieldEntityId == customField.CustomFieldEntityId);

                        // Unlike the entity list, this asks the service once per field, so the
                        // existence test depends on what ICustomFieldService.Get returns at that
                        // moment.
                        var cfModel = _customFieldService.Get(customField.CustomFieldId);

                        // For example, a field whose entity ID is stored and whose ID the service
                        // does not return is added. If the entity is missing or the field already
                        // exists, nothing is added and nothing is logged.
                        if (cfModel == null && cfEntity != null)
                        {
                            // add customField
                            var model = new AddCustomFieldModel
                            {
                                CustomFieldId = customField.CustomFieldId,
                                Title = customField.Title,
                                TabName = customField.TabName,
                                DataType = customField.DataType,
                                FieldType = customField.FieldType,
                                FieldNeedToBeAnonymized = customField.FieldNeedToBeAnonymized,
                                CustomFieldEntityId = customField.CustomFieldEntityId,
                                OptionFieldsJson = customField.OptionFieldsJson,
                                OptionValuesJson = customField.OptionValuesJson
                            };

                            // The tenant passed is the custom field's own TenantId, not the
                            // TenantId of the enclosing TenantConfig.
                            _customFieldService.Add(model, customField.TenantId);
                            importResult.Logg.Add($"Added custom field with id: {customField.CustomFieldId}, title: {customField.Title}");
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
