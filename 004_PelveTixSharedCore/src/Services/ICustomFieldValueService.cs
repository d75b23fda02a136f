using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Types;


namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Values of custom fields per entity and tenant. Pass a handler to take part in its
    /// transaction.
    /// </summary>
    public interface ICustomFieldValueService
    {
        void Add(AddCustomFieldValueModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null);
        Task AddAsync(AddCustomFieldValueModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default);
        void Update(UpdateCustomFieldValueModel model, string tenantId, IDbTransactionHandler? dbTransactionHandler = null);

        void AddValuesForEntity(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null);
        Task AddValuesForEntityAsync(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Applies mode (add, update or delete) to the entity's values.
        /// </summary>
        void UpdateValuesForEntity(List<AddCustomFieldValueModel>? values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null);
        Task UpdateValuesForEntityAsync(List<AddCustomFieldValueModel>? values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// The custom fields of customFieldEntityId, each with its value for entityId.
        /// </summary>
        List<CustomFieldWithValueModel> GetCustomFieldsWithValues(string entityId, string customFieldEntityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null);
        Task<List<CustomFieldWithStringValueModel>> GetCustomFieldsWithStringValuesAsync(string customFieldEntityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// The stored values of one entity.
        /// </summary>
        Task<IEnumerable<CustomFieldValueEntityModel>> GetCustomFieldValuesAsync(string entityId, string tenantId, IDbTransactionHandler? dbTransactionHandler = null, CancellationToken cancellationToken = default);

        List<AddCustomFieldValueModel> ConvertToSaveList(List<CustomFieldWithValueModel> values);
    }
}
