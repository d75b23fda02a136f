/*
 * Seeds the settings store at startup. It adds the registered setting data types, then the setting
 * definitions that were registered directly in memory, then a fixed set of example values when
 * configuration allows it. Each step reads the current rows from IStorage once and passes only the
 * missing items to ISettingEntityService, so rows that already exist are never changed. Inject
 * runs the three steps in that order and blocks on each one, so the async methods can be called
 * from synchronous startup code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.Setting;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.Setting
{
    public class SettingDbManager
    {
        private readonly SettingEntitySettings _settingEntitySettings;
        private readonly IContextSettingListManager _contextSettingListManager;
        private readonly ISettingEntityService _settingEntityService;
        private readonly IEnumerable<ISettingDataType> _registeredSettingDataTypes;
        private readonly IStorage _storage;
        /// <summary>
        /// Only stores its dependencies and writes nothing, so seeding happens only when Inject or
        /// one of the async methods is called.
        /// </summary>
        public SettingDbManager(IStorage storage,
                                IEnumerable<ISettingDataType> registeredSettingDataTypes,
                                ISettingEntityService settingEntityService,
                                IContextSettingListManager contextSettingListManager,
                                SettingEntitySettings settingEntitySettings)
        {
            _storage = storage;
            _registeredSettingDataTypes = registeredSettingDataTypes;
            _settingEntityService = settingEntityService;
            _contextSettingListManager = contextSettingListManager;
            _settingEntitySettings = settingEntitySettings;
        }

        /// <summary>
        /// This method injects registered settings to database needs
        /// </summary>
        public void Inject()
        {
            // GetResult blocks the calling thread until the step finishes and rethrows its
            // exception directly rather than wrapped in an AggregateException, so a failed step
            // stops the later steps.
            InjectRegisteredDataTypesAsync().ConfigureAwait(false).GetAwaiter().GetResult();
            InjectInMemoryDefinitionsAsync().ConfigureAwait(false).GetAwaiter().GetResult();
            // Run each time test settings
            InjectExampleSettingValuesAsync().ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public async Task InjectRegisteredDataTypesAsync(CancellationToken cancellationToken = default)
        {
            // When no data types are registered, the data type table is not read at all.
            if (_registeredSettingDataTypes.Any())
            {
                // Loads every stored data type once, so each registered type is checked against
                // this in-memory list instead of with a separate query.
                var dbSettingEntityDataTypes = _storage.SettingEntityDataTypes.ToList();
                foreach (var settingDataType in _registeredSettingDataTypes)
                {
                    // Matches on id only. For example, if types A and B are registered and the
                    // database holds A, only B is added, and A's stored row is left as it is.
                    if (dbSettingEntityDataTypes.Any(x => x.SettingEntityDataTypeId == settingDataType.Id) == false)
                    {
                        await _settingEntityService.AddDataTypeAsync(settingDataType, cancellationToken);
                    }
                }
            }
        }

        public async Task InjectInMemoryDefinitionsAsync(CancellationToken cancellationToken = default)
        {
            // Takes only the definitions flagged as added directly in memory, and leaves out any
            // other definitions the list manager holds.
            var inMemorySettings = _contextSettingListManager.GetAll(addedDirectlyInMemory: true);
            if (inMemorySettings.Any())
            {
                // Soft-deleted definitions (DeletedUtc set) are excluded, so a setting name whose
                // only stored row is deleted gets a new definition row.
                var dbActiveEntityDefinitions = _storage.SettingEntityDefinitions.Where(x => x.DeletedUtc == null).ToList();
                foreach (var settingContextDefinition in inMemorySettings)
                {
                    // Existence is decided by SettingName alone. An active definition with the
                    // same name keeps its stored description, category and data type, even when
                    // the in-memory values differ.
                    if (dbActiveEntityDefinitions.Any(x => x.SettingName == settingContextDefinition.SettingName) == false)
                    {
                        // Add new setting to database
                        await _settingEntityService.AddDefinitionAsync(settingContextDefinition.Type, new SettingEntityDefinitionAddModel
                        {
                            SettingName = settingContextDefinition.SettingName,
                            Description = settingContextDefinition.Description,

                            ModuleName = settingContextDefinition.ModuleName,
                            ExampleData = settingContextDefinition.ExampleData,

                            CategoryName = settingContextDefinition.CategoryName,
                            SubCategoryName = settingContextDefinition.SubCategoryName,
                            DataType = settingContextDefinition.DataType,
                        }, cancellationToken);
                    }
                }
            }
        }

        public async Task InjectExampleSettingValuesAsync(CancellationToken cancellationToken = default)
        {
            // When the InjectExampleValues option is false, the method returns without writing
            // anything.
            if (_settingEntitySettings.InjectExampleValues == false) return;

            // Sample user injections
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.MenuLogoTypePath.Key, "PelveTix_Auth_User_TEST9999", "/base/images/logo_developer.png", cancellationToken: cancellationToken);
            // User-scoped values are added through the user data type, keyed by the setting key
            // and a user id string.
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.SkinBodyCssClass.Key, "PelveTix_Auth_User_TEST9999", "skin-4", cancellationToken: cancellationToken);
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.MenuSystemName.Key, "PelveTix_Auth_User_TEST9999", "PelveTix v5 Developer", cancellationToken: cancellationToken);

            // user coruplu kayıt örneği
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.MenuBackgroundColor.Key, "PelveTix_Auth_User_TEST9998", "#093AED", cancellationToken: cancellationToken);
            // Each call is awaited before the next one starts, so the values are added one at a
            // time in the order listed.
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.MenuBackgroundImagePath.Key, "PelveTix_Auth_User_TEST9998", "/base/images/vp-bg2.png", cancellationToken: cancellationToken);
            // The value here is a boolean rather than a string, so AddValueAsync accepts values of
            // types other than string.
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.MenuEnableProfilePhoto.Key, "PelveTix_Auth_User_0001", true, cancellationToken: cancellationToken);
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.MenuProfilePhotoPath.Key, "PelveTix_Auth_User_0001", "/base/images/superadmin-profile-icon.png", cancellationToken: cancellationToken);
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingUserDataType>(SharedSettingsDefinition.Theme.SkinBodyCssClass.Key, "PelveTix_Auth_User_TEST9996", "skin-3", cancellationToken: cancellationToken);

            // Sample tenant injections
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingTenantDataType>(SharedSettingsDefinition.Theme.MenuLogoTypePath.Key, TenantDefinitions.GetTestTenant().TenantId, "/base/images/logo_testcompany.png", cancellationToken: cancellationToken);
            // The tenant id comes from TenantDefinitions.GetTestTenant, which is called again for
            // each tenant-scoped value.
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingTenantDataType>(SharedSettingsDefinition.Theme.SkinBodyCssClass.Key, TenantDefinitions.GetTestTenant().TenantId, "skin-3", cancellationToken: cancellationToken);
            await _settingEntityService.AddValueAsync<SettingDataTypeDefinition.SettingTenantDataType>(SharedSettingsDefinition.Theme.MenuSystemName.Key, TenantDefinitions.GetTestTenant().TenantId, "PelveTix v5 Test", cancellationToken: cancellationToken);
        }
    }
}
