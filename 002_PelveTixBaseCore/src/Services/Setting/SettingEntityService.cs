using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities.Setting;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models.Settings;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Services.Setting
{
    /// <summary>
    /// Database store of the settings: data types (the levels a value is scoped to), definitions
    /// and their JSON values. Soft-deleted definitions and values are never returned.
    /// </summary>
    public class SettingEntityService : ISettingEntityService
    {
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly BaseIdHelper _idHelper;

        public SettingEntityService(IStorage storage, IDateTimeProvider dateTimeProvider, BaseIdHelper idHelper)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _idHelper = idHelper;
        }

        public async Task AddDataTypeAsync(ISettingDataType settingDataType, CancellationToken cancellationToken = default)
        {
            await _storage.AddAsync(new SettingEntityDataType
            {
                SettingEntityDataTypeId = settingDataType.Id,
                Name = settingDataType.Name,
                SortOrder = settingDataType.SortOrder,
                EntityIdIsRequired = settingDataType.EntityIdIsRequired,
                EntityIdUsageName = settingDataType.EntityIdUsageName,
                EntityId2IsRequired = settingDataType.EntityId2IsRequired,
                EntityId2UsageName = settingDataType.EntityId2UsageName
            }, cancellationToken);

            await _storage.SaveChangesAsync(cancellationToken);
        }

        /// <summary>
        /// The id is generated when the model has none; type gives the shape of the values' JSON.
        /// </summary>
        public async Task AddDefinitionAsync(Type type, SettingEntityDefinitionAddModel model, CancellationToken cancellationToken = default)
        {
            // The id is filled in before validation, so a model without one is not rejected for a
            // missing id.
            if (string.IsNullOrEmpty(model.SettingEntityDefinitionId))
            {
                var friendlyId = await _idHelper.CreateFriendlyIdAsync<BaseIdDefinition.SettingEntityDefinition>(BaseIdDefinition.GeneralTenantId, cancellation: cancellationToken);
                model.SettingEntityDefinitionId = _idHelper.GenerateUniqueId<BaseIdDefinition.SettingEntityDefinition>(BaseIdDefinition.GeneralTenantId, friendlyId);
            }

            // All rule messages come back together in a single exception. Nothing is stored when
            // any rule fails.
            var errors = new SettingDefinitionAddValidator(model).Run();
            if (errors.Any())
            {
                throw new CustomValidationException("AddDefinition - Validation is invalid", errors.ToList());
            }

            // One timestamp for both fields, so a new definition has CreatedUtc equal to
            // ModifiedUtc.
            var now = _dateTimeProvider.Now();
            await _storage.AddAsync(new SettingEntityDefinition
            {
                SettingEntityDefinitionId = model.SettingEntityDefinitionId,
                SettingName = model.SettingName,
                Description = model.Description,
                AssemblyQualifiedName = type.AssemblyQualifiedName,
                DataType = model.DataType,
                ExampleJsonData = model.ExampleData == null ? null : SharedInstanceHelper.SerializeObject(model.ExampleData),
                CategoryName = model.CategoryName,
                SubCategoryName = model.SubCategoryName,
                ModuleName = model.ModuleName,
                CreatedUtc = now,
                ModifiedUtc = now
            }, cancellationToken);

            await _storage.SaveChangesAsync(cancellationToken);
        }

        /// <summary>
        /// Stores data as JSON at the level TDataType. A live value for the same level and entity
        /// ids is overwritten, so adding the same value again does not add a row.
        /// </summary>
        public async Task AddValueAsync<TDataType>(string settingName, string entityId, object data, string? entityId2 = null, CancellationToken cancellationToken = default)
            where TDataType : ISettingDataType, new()
        {
            // The instance only supplies the level's Id, its required flags and its usage names.
            var dataType = new TDataType();

            // Missing ids and an unknown setting are collected first, so one exception reports
            // every problem.
            var errors = new List<string>();
            if (dataType.EntityIdIsRequired && string.IsNullOrEmpty(entityId))
            {
                errors.Add($"{dataType.EntityIdUsageName ?? nameof(entityId)} is required");
            }
            if (dataType.EntityId2IsRequired && string.IsNullOrEmpty(entityId2))
            {
                errors.Add($"{dataType.EntityId2UsageName ?? nameof(entityId2)} is required");
            }

            // The lookup is by name over live definitions only. If several live definitions share
            // a name, the first found is used.
            var definition = await _storage.SettingEntityDefinitions
                .FirstOrDefaultAsync(x => x.SettingName == settingName && x.DeletedUtc == null, cancellationToken);
            if (definition == null)
            {
                errors.Add($"Setting {settingName} is not defined");
            }

            if (errors.Any())
            {
                throw new CustomValidationException("AddValue - Validation is invalid", errors);
            }

            // Taken once, so a new row gets the same CreatedUtc and ModifiedUtc.
            var now = _dateTimeProvider.Now();
            // The match covers the level and both entity ids. A null entityId2 matches only rows
            // without an EntityId2, so each combination keeps a single live row.
            var value = await _storage.SettingEntityValues.FirstOrDefaultAsync(x =>
                x.SettingEntityDefinitionId == definition.SettingEntityDefinitionId &&
                x.SettingEntityDataTypeId == dataType.Id &&
                x.EntityId == entityId && x.EntityId2 == entityId2 &&
                x.DeletedUtc == null, cancellationToken);

            if (value == null)
            {
                // An id is made only for a new row; an overwritten value keeps its id.
                var friendlyId = await _idHelper.CreateFriendlyIdAsync<BaseIdDefinition.SettingEntityValue>(BaseIdDefinition.GeneralTenantId, cancellation: cancellationToken);
                value = new SettingEntityValue
                {
                    SettingEntityValueId = _idHelper.GenerateUniqueId<BaseIdDefinition.SettingEntityValue>(BaseIdDefinition.GeneralTenantId, friendlyId),
                    SettingEntityDefinitionId = definition.SettingEntityDefinitionId,
                    SettingEntityDataTypeId = dataType.Id,
                    EntityId = entityId,
                    EntityId2 = entityId2,
                    CreatedUtc = now
                };
                // The entity is tracked from here on, so the JsonData set below still goes into
                // the insert.
                await _storage.AddAsync(value, cancellationToken);
            }

            // For an existing row this change to a tracked entity makes the save below an update.
            value.JsonData = SharedInstanceHelper.SerializeObject(data);
            value.ModifiedUtc = now;

            await _storage.SaveChangesAsync(cancellationToken);
        }

        public Task<List<SettingEntityValueModel>> GetUserEntityValuesAsync(string userId, CancellationToken cancellationToken = default)
        {
            // Only user-level values. Deleted values and values of deleted definitions are already
            // excluded by GetValuesAsync.
            return GetValuesAsync(x => x.SettingEntityDataTypeId == SettingDataTypeDefinition.SettingUserDataType.DataTypeId && x.EntityId == userId, cancellationToken);
        }

        public Task<List<SettingEntityValueModel>> GetTenantEntityValuesAsync(IEnumerable<string> tenantIds, CancellationToken cancellationToken = default)
        {
            // Read once into a list for the query; an empty list gives no values.
            var ids = tenantIds.ToList();
            return GetValuesAsync(x => x.SettingEntityDataTypeId == SettingDataTypeDefinition.SettingTenantDataType.DataTypeId && ids.Contains(x.EntityId), cancellationToken);
        }

        /// <summary>
        /// Values of the setting stored for any of entityIds, all from the one level with the
        /// highest sort order among them (a user value wins over a tenant value, say).
        /// </summary>
        public async Task<List<SettingEntityValueModel>> GetSettingValuesHigestOrder(string settingName, List<string> entityIds, CancellationToken cancellationToken = default)
        {
            // Any level matches here. The ids may belong to different levels, such as a user id
            // and its tenant ids.
            var values = await GetValuesAsync(x => x.SettingEntityDefinition.SettingName == settingName && entityIds.Contains(x.EntityId), cancellationToken);
            if (!values.Any())
            {
                return values;
            }

            // A data type id that is not in this table counts as sort order 0.
            var sortOrders = await _storage.SettingEntityDataTypes
                .ToDictionaryAsync(x => x.SettingEntityDataTypeId, x => x.SortOrder, cancellationToken);
            // Example: a tenant value at sort order 10 and a user value at 20 give 20, so only the
            // user value is kept.
            var highest = values.Max(x => sortOrders.GetValueOrDefault(x.SettingEntityDataTypeId));

            // Every value at the highest level is returned, so two entity ids at that level give
            // two values.
            return values.Where(x => sortOrders.GetValueOrDefault(x.SettingEntityDataTypeId) == highest).ToList();
        }

        /// <summary>
        /// All reads go through this base filter of live values of live definitions.
        /// </summary>
        private async Task<List<SettingEntityValueModel>> GetValuesAsync(System.Linq.Expressions.Expression<Func<SettingEntityValue, bool>> filter, CancellationToken cancellationToken)
        {
            var values = await _storage.SettingEntityValues
                .Where(x => x.DeletedUtc == null && x.SettingEntityDefinition.DeletedUtc == null)
                .Where(filter)
                .Select(x => new SettingEntityValueModel
                {
                    SettingEntityDefinitionId = x.SettingEntityDefinitionId,
                    SettingEntityValueId = x.SettingEntityValueId,
                    SettingEntityDataTypeId = x.SettingEntityDataTypeId,
                    SettingName = x.SettingEntityDefinition.SettingName,
                    JsonData = x.JsonData,
                    EntityId = x.EntityId,
                    EntityId2 = x.EntityId2,
                    AssemblyQualifiedName = x.SettingEntityDefinition.AssemblyQualifiedName
                })
                .ToListAsync(cancellationToken);

            foreach (var value in values)
            {
                // A value whose type no longer loads keeps its JSON but gets no Data.
                var type = value.AssemblyQualifiedName == null ? null : Type.GetType(value.AssemblyQualifiedName);
                // A null JsonData also leaves Data unset.
                if (type != null && value.JsonData != null)
                {
                    value.Data = SharedInstanceHelper.Create(type, value.JsonData);
                }
            }

            return values;
        }
    }
}
