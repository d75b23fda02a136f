/*
 * Loads stored setting values for one user or for a set of tenants and writes them into the
 * context setting service. Each method fetches the entity values synchronously, finds the
 * registered data type whose id matches each value's data type id, and appends or updates the
 * context setting with its name, type, data and both entity ids. Values whose type id matches no
 * registered type are skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Services.ContextSettings;

namespace PelveTix.Base.Server.Code.Settings
{
    public class ContextSettingUpdateService : IContextSettingUpdateService
    {
        private ISettingEntityService _settingsEntityService;
        private IContextSettingService _contextSettingService;
        /// <summary>
        /// Registered data types, searched by id for each loaded value; if two share an id, the
        /// first in enumeration order is used.
        /// </summary>
        private IEnumerable<ISettingDataType> _registeredDataSettingTypes;

        public ContextSettingUpdateService(ISettingEntityService settingEntityService, 
            IContextSettingService contextSettingService,
            IEnumerable<ISettingDataType> registeredDataSettingTypes)
        {
            _settingsEntityService = settingEntityService;
            _contextSettingService = contextSettingService;
            _registeredDataSettingTypes = registeredDataSettingTypes;
        }

        public void InjectUserEntityValues(IEnumerable<Claim> userClaims)
        {
            // The user id comes from the first claim of type "userid"; with no such claim, nothing
            // is loaded.
            var userIdClaim = userClaims.FirstOrDefault(x => x.Type == "userid");
            if (userIdClaim != null)
            {
                // Blocks on the async fetch because this method is synchronous.
                var userEntityValues = _settingsEntityService.GetUserEntityValuesAsync(userIdClaim.Value).ConfigureAwait(false).GetAwaiter().GetResult();

                foreach (var userEntityValue in userEntityValues)
                {
                    // A value with an unregistered data type id yields null here and is left out
                    // of the context.
                    var dataType = _registeredDataSettingTypes.FirstOrDefault(x => x.Id == userEntityValue.SettingEntityDataTypeId);
                    if (dataType != null)
                    {
                        _contextSettingService.AppendOrUpdateSettingValue(userEntityValue.SettingName, dataType, userEntityValue.Data, userEntityValue.EntityId, userEntityValue.EntityId2);
                    }
                }
            }
        }

        public void InjectTenantEntityValues(IEnumerable<string> tenantIds)
        {
            // A null or empty tenant list skips the fetch entirely.
            if (tenantIds != null && tenantIds.Any())
            {
                var tenantEntityValues = _settingsEntityService.GetTenantEntityValuesAsync(tenantIds).ConfigureAwait(false).GetAwaiter().GetResult();

                foreach (var tenantEntityValue in tenantEntityValues)
                {
                    var dataType = _registeredDataSettingTypes.FirstOrDefault(x => x.Id == tenantEntityValue.SettingEntityDataTypeId);
                    if (dataType != null)
                    {
                        _contextSettingService.AppendOrUpdateSettingValue(tenantEntityValue.SettingName, dataType, tenantEntityValue.Data, tenantEntityValue.EntityId, tenantEntityValue.EntityId2);
                    }
                }
            }
        }
    }
}
