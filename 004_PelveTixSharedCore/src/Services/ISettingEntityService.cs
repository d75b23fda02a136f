using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Models.Settings;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Stored settings: data types (the levels a value is scoped to), definitions and their values.
    /// </summary>
    public interface ISettingEntityService
    {
        Task AddDataTypeAsync(ISettingDataType settingDataType, CancellationToken cancellationToken = default);

        /// <summary>
        /// type is the class whose JSON form the values of this definition take.
        /// </summary>
        Task AddDefinitionAsync(Type type, SettingEntityDefinitionAddModel model, CancellationToken cancellationToken = default);

        /// <summary>
        /// Adds a value of the named setting at the level TDataType, for entityId (and entityId2).
        /// </summary>
        Task AddValueAsync<TDataType>(string settingName, string entityId, object data, string? entityId2 = null, CancellationToken cancellationToken = default)
            where TDataType : ISettingDataType, new();

        Task<List<SettingEntityValueModel>> GetUserEntityValuesAsync(string userId, CancellationToken cancellationToken = default);

        Task<List<SettingEntityValueModel>> GetTenantEntityValuesAsync(IEnumerable<string> tenantIds, CancellationToken cancellationToken = default);

        /// <summary>
        /// Values of the named setting for the given entity ids, from the level with the highest
        /// sort order that holds any.
        /// </summary>
        Task<List<SettingEntityValueModel>> GetSettingValuesHigestOrder(string settingName, List<string> entityIds, CancellationToken cancellationToken = default);
    }
}
