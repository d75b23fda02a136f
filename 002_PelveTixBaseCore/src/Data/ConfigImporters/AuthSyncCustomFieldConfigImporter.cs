/*
 * Creates AuthSyncCustomField rows for configured custom fields that belong to the user or group
 * custom field entity definitions from AuthDefinitions. Import loads the stored rows once and adds
 * a row for each matching field that is not yet stored. It calls SaveChanges once at the end, and
 * only when the result is dirty. Failures are collected in the returned DataImportResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Shared.Core.Data.ConfigImporters;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Base.Core.Data.ConfigImporters
{
    public class AuthSyncCustomFieldConfigImporter : IAuthSyncCustomFieldConfigImporter
    {
        #region Fields

        private IStorage _storage;

        #endregion

        #region Constructors

        public AuthSyncCustomFieldConfigImporter(IStorage storage)
        {
            _storage = storage;
        }

        #endregion

        #region IConfigDataImporter

        public string ModuleName => "Base";

        public double GetSortOrder()
        {
            // Sort order 1.1 puts this importer before the custom field importer at 1.35.
            return 1.1;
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
                var dbAuthSyncCfs = _storage.AuthSyncCustomFields.ToList();

                foreach (var tenant in tenants)
                {
                    foreach (var customField in tenant.CustomFields)
                    {
                        // The lookup is by CustomFieldId against the list loaded before the loops.
                        var cf = dbAuthSyncCfs.FirstOrDefault(x => x.CustomFieldId == customField.CustomFieldId);
                        var customFieldEntityUserId = AuthDefinitions.GetCustomFieldUserDefinitionId();
                        var customFieldEntityGroupId = AuthDefinitions.GetCustomFieldGroupDefinitionId();

                        // Both conditions must hold: no stored row, and an entity ID equal to the
                        // user or group definition ID. A new field on any other entity is skipped.
                        if (cf == null && (customField.CustomFieldEntityId == customFieldEntityUserId || customField.CustomFieldEntityId == customFieldEntityGroupId))
                        {
                            // add cf:
                            cf = new AuthSyncCustomField { CustomFieldId = customField.CustomFieldId, Description = customField.Title };
                            _storage.Add(cf);
                            importResult.Logg.Add($"Added auth sync custom field with id: {customField.CustomFieldId}, title: {customField.Title}");
                            importResult.AddedItems++;
                        }

                    }
                }

                // SaveChanges runs once for all adds. An exception earlier in the loop jumps to
                // the catch, so this call is skipped and rows added to storage during this call
                // are not saved here.
                if (importResult.IsDirty)
                {
                    _storage.SaveChanges();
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
