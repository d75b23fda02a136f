/*
 * No-op custom field value service: every write or delete discards its arguments, and every read
 * returns a new, empty model or list. No field holds state, so a value passed to Add is never
 * returned by Get or by the list methods. The async members repeat the sync ones through
 * already-completed tasks and never observe their cancellation tokens. Because the lists are built
 * on each call, a caller may change what it gets back without touching later results.
 */
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
    public class FakeCustomFieldValueService : ICustomFieldValueService
    {
        /// <summary>
        /// Discards the model; GetAsync and Get stay blank afterwards.
        /// </summary>
        public void Add(AddCustomFieldValueModel model, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
        }

        /// <summary>
        /// Returns a new default model for any id, never null.
        /// </summary>
        public GetCustomFieldValueModel Get(string customFieldValueId, IDbTransactionHandler dbTransactionHandler = null)
        {
            return new GetCustomFieldValueModel();
        }

        public void Update(UpdateCustomFieldValueModel model, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
        }

        /// <summary>
        /// Always true, whether or not the id exists.
        /// </summary>
        public bool Delete(string id, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
            return true;
        }

        /// <summary>
        /// The values are ignored, so saving a list of values for an entity persists nothing.
        /// </summary>
        public void AddValuesForEntity
        (
            List<AddCustomFieldValueModel> values,
            string entityId,
            string tenantId,
            IDbTransactionHandler dbTransactionHandler = null
        )
        {
        }

        /// <summary>
        /// Ignores both the values and the CrudMode, so every mode behaves the same.
        /// </summary>
        public void UpdateValuesForEntity
        (
            List<AddCustomFieldValueModel> values,
            CrudMode mode,
            string entityId,
            string tenantId,
            IDbTransactionHandler dbTransactionHandler = null
        )
        {
        }

        /// <summary>
        /// Returns an empty list, so a view built from it shows no custom fields.
        /// </summary>
        public List<CustomFieldWithValueModel> GetCustomFieldsWithValues
        (
            string entityId,
            string customFieldEntityId,
            string tenantId,
            IDbTransactionHandler dbTransactionHandler = null
        )
        {
            return new List<CustomFieldWithValueModel>();
        }

        /// <summary>
        /// The multi-entity overload also ignores filterCustomFieldIds; any filter still yields an
        /// empty list.
        /// </summary>
        public List<CustomFieldWithValueModel> GetCustomFieldsWithValues
        (
            IEnumerable<string> entityIds,
            string customFieldEntityId,
            string tenantId,
            IEnumerable<string> filterCustomFieldIds = null,
            IDbTransactionHandler dbTransactionHandler = null
        )
        {
            return new List<CustomFieldWithValueModel>();
        }

        /// <summary>
        /// Returns an empty list whatever it receives. For example, three input values give zero
        /// save entries, so a convert-then-save round trip writes nothing.
        /// </summary>
        public List<AddCustomFieldValueModel> ConvertToSaveList(List<CustomFieldWithValueModel> values)
        {
            return new List<AddCustomFieldValueModel>();
        }

        public List<CustomFieldValueEntityModel> GetCustomFieldsWithEntityValues(List<string> customFieldIds,string customFieldEntityId, IDbTransactionHandler dbTransactionHandler = null)
        {
            return new List<CustomFieldValueEntityModel>();
        }

        /// <summary>
        /// Returns an empty list for any entity type and tenant.
        /// </summary>
        public List<CustomFieldWithStringValueModel> GetCustomFieldsWithStringValues(string customFieldEntityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
            return new List<CustomFieldWithStringValueModel>();
        }

        /// <summary>
        /// Does nothing, so no values change when an entity is anonymized.
        /// </summary>
        public void AnonymizeEntityCustomFieldValues(string customFieldEntityId, string anonymizingEntityId, IDbTransactionHandler dbTransactionHandler = null)
        {
        }

        /// <summary>
        /// Task.CompletedTask completes synchronously; awaiting it never yields and never throws,
        /// even for a cancelled token.
        /// </summary>
        public Task AddAsync(AddCustomFieldValueModel model, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {               
            return Task.CompletedTask;
        }

        public Task<GetCustomFieldValueModel> GetAsync(string customFieldValueId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            // Task.FromResult hands back an already-finished task that holds a new default model.
            return Task.FromResult(new GetCustomFieldValueModel());
        }

        public Task AddValuesForEntityAsync(List<AddCustomFieldValueModel> values, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.CompletedTask;
        }

        public Task UpdateValuesForEntityAsync(List<AddCustomFieldValueModel> values, CrudMode mode, string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.CompletedTask;
        }

        public Task<List<CustomFieldWithValueModel>> GetCustomFieldsWithValuesAsync(string entityId, string customFieldEntityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.FromResult(new List<CustomFieldWithValueModel>());
        }

        public Task<List<CustomFieldWithStringValueModel>> GetCustomFieldsWithStringValuesAsync(string customFieldEntityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.FromResult(new List<CustomFieldWithStringValueModel>());
        }

        public Task UpdateAsync(UpdateCustomFieldValueModel model, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Completes at once with true, like the sync Delete.
        /// </summary>
        public Task<bool> DeleteAsync(string id, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.FromResult(true);
        }

        public Task<List<CustomFieldWithValueModel>> GetCustomFieldsWithValuesAsync(IEnumerable<string> entityIds, string customFieldEntityId, string tenantId, IEnumerable<string> filterCustomFieldIds = null, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            return Task.FromResult(new List<CustomFieldWithValueModel>());
        }

        public Task<IEnumerable<CustomFieldValueEntityModel>> GetCustomFieldValuesAsync(string entityId, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            // The cast is needed because Task<T> is not covariant: a Task<List<T>> cannot be
            // returned as a Task<IEnumerable<T>>.
            return Task.FromResult(new List<CustomFieldValueEntityModel>() as IEnumerable<CustomFieldValueEntityModel>);
        }

        public Task<IEnumerable<CustomFieldValueEntityModel>> GetCustomFieldValuesAsync(IEnumerable<string> entityIds, string tenantId, IDbTransactionHandler dbTransactionHandler = null, CancellationToken cancellationToken = new CancellationToken())
        {
            // Same cast as the single-entity overload; the entity ids are ignored.
            return Task.FromResult(new List<CustomFieldValueEntityModel>() as IEnumerable<CustomFieldValueEntityModel>);
        }
    }
}
