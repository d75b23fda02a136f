/*
 * Writes custom field values for one entity in one tenant: add, update, delete, and a combined
 * add, update and delete. Only add and update have sync versions. Update and the combined call
 * also take a CrudMode. Every method accepts an optional IDbTransactionHandler, null by default,
 * and the async ones also take a cancellation token defaulting to none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Services
{

    public interface ICustomFieldValueHelper
    {
        void AddValuesForEntity(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        void UpdateValuesForEntity(List<AddCustomFieldValueModel> values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        Task AddValuesForEntityAsync(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = default);
        Task UpdateValuesForEntityAsync(List<AddCustomFieldValueModel> values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = default);
        Task DeleteFieldValuesAsync(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = default);
        Task AddUpdateWithDeleteAsync(List<AddCustomFieldValueModel> values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = default);

    }
}
