/*
 * Registers each configured tenant as an allowed tenant of the Base module when no allowed tenant
 * with the same TenantId is stored. Import loads the stored AllowedTenants once, walks the given
 * TenantConfig items and passes new ones to AllowedTenantService.Add, adding a log line and
 * counting AddedItems for each add. Errors go into the returned DataImportResult and are not
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;
using PelveTix.Base.Core.Models;
using PelveTix.Base.Core.Services;
using PelveTix.Shared.Core.Data.ConfigImporters;
using PelveTix.Shared.Core.Data.DataImporters;

namespace PelveTix.Base.Core.Data.ConfigImporters
{
    public class AllowedTenantConfigImporter : IAllowedTenantConfigImporter
    {
        #region Fields

        private AllowedTenantService _allowedTenantService;
        private IStorage _storage;

        #endregion

        #region Constructors

        public AllowedTenantConfigImporter(AllowedTenantService allowedTenantService, IStorage storage)
        {
            _allowedTenantService = allowedTenantService;
            _storage = storage;
        }

        #endregion

        #region IConfigDataImporter

        public string ModuleName => "Base";

        public double GetSortOrder()
        {
            // 1.4 is the highest sort order among the importers in these files, which use 1.1, 1.3
            // and 1.35.
            return 1.4;
        }

        public DataImportResult Import(IEnumerable<TenantConfig> tenants)
        {
            var importResult = new DataImportResult(GetType().Name);
            // A null collection is reported as an ArgumentException inside the result, so the
            // caller still gets a result object.
            if (tenants == null)
            {
                importResult.Exceptions.Add(new ArgumentException("Tenant collection is null!"));
                return importResult;
            }

            try
            {
                // This list is loaded once before the loop, and the TenantId check below compares
                // only against it; e.g. config tenants a and b with a already stored adds only b.
                var dbTenants = _storage.AllowedTenants.ToList();

                foreach (var tenant in tenants)
                {
                    var alreadyExisting = dbTenants.FirstOrDefault(x => x.TenantId == tenant.TenantId);
                    var exists = dbTenants.Any(x => x.TenantId == tenant.TenantId);
                    if (!exists)
                    {
                        // add tenant
                        _allowedTenantService.Add(new AddAllowedTenantModel { TenantId = tenant.TenantId, Description = tenant.Name });
                        importResult.Logg.Add($"Added allowed tenant with id: {tenant.TenantId}, name: {tenant.Name}");
                        importResult.AddedItems++;
                    }
                }


            }
            catch (Exception e)
            {
                // Any exception, including one from AllowedTenantService.Add, ends the loop;
                // tenants handled before it keep their log lines and their count.
                importResult.Exceptions.Add(e);
                return importResult;
            }

            return importResult;
        }

        #endregion IConfigDataImporter
    }
}
