using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Models.CustomFieldValue;
using PelveTix.Shared.Core.Types;
using PelveTix.Shared.Server.GraphQL.Models.CustomFieldValue;

namespace PelveTix.Base.Server.AppServices
{
    /// <summary>
    /// The custom field values of the active tenant for the GraphQL handlers: reads go only to the
    /// tenant's values that are not deleted, writes go through the custom field value service.
    /// </summary>
    public class CustomFieldValueAppService
    {
        private readonly IStorage _storage;
        private readonly CustomFieldValueService _customFieldValueService;

        public CustomFieldValueAppService(IStorage storage, CustomFieldValueService customFieldValueService)
        {
            _storage = storage;
            _customFieldValueService = customFieldValueService;
        }

        public IEnumerable<GetCustomFieldWithValueModel> GetCustomFieldsWithValue(string entityId, string customFieldEntityId, string tenantId)
        {
            // Casting ints to enums does no range check, so an unknown number is passed through as
            // it is.
            return _customFieldValueService.GetCustomFieldsWithValues(entityId, customFieldEntityId, tenantId)
                .Select(x => new GetCustomFieldWithValueModel
                {
                    CustomFieldId = x.CustomFieldId,
                    CustomFieldEntityId = x.CustomFieldEntityId,
                    DataType = (CustomFieldDataType)x.DataType,
                    FieldType = (CustomFieldType)x.FieldType,
                    Title = x.Title,
                    TabName = x.TabName,
                    OptionFieldsJson = x.OptionFieldsJson,
                    OptionValuesJson = x.OptionValuesJson,
                    CustomFieldEntityName = x.CustomFieldEntityName,
                    CustomFieldValueId = x.CustomFieldValueId,
                    StringValue = x.StringValue,
                    DecimalValue = x.DecimalValue,
                    IntValue = x.IntValue,
                    BoolValue = x.BoolValue,
                    DateTimeValue = x.DateTimeValue,
                    TimeSpanValue = x.TimeSpanValue
                })
                .ToList();
        }

        /// <summary>
        /// Null when the tenant has no such value.
        /// </summary>
        public GetCustomFieldValueModel GetById(string id, string tenantId)
        {
            // The lookup runs over the tenant's live values, so an id of another tenant or a
            // deleted value gives null.
            return GetTenantValues(tenantId).FirstOrDefault(x => x.CustomFieldValueId == id)!;
        }

        public IEnumerable<GetCustomFieldValueModel> GetAll(int skip, int take, SortType sort, string tenantId)
        {
            var values = GetTenantValues(tenantId);
            // Any sort other than Descending is ascending by CreatedUtc. Skip and take are applied
            // after the sort, so pages follow creation order.
            values = sort == SortType.Descending ? values.OrderByDescending(x => x.CreatedUtc) : values.OrderBy(x => x.CreatedUtc);

            // Sorting, paging and the tenant filter run in one query.
            return values.Skip(skip).Take(take).ToList();
        }

        public GetCustomFieldValueModel Add(AddCustomFieldValueModel model, string tenantId)
        {
            _customFieldValueService.Add(model, tenantId);
            // The stored row is read back by the model's id, so the result shows what was saved
            // for this tenant. It is null if that id is not found.
            return GetById(model.CustomFieldValueId!, tenantId);
        }

        public GetCustomFieldValueModel Update(UpdateCustomFieldValueModel model, string tenantId)
        {
            _customFieldValueService.Update(model, tenantId);
            return GetById(model.CustomFieldValueId!, tenantId);
        }

        public bool Delete(string id, string tenantId)
        {
            // The service's result is returned unchanged.
            return _customFieldValueService.Delete(id, tenantId);
        }

        /// <summary>
        /// Stays an IQueryable, so the callers' filters, ordering and paging are added to this
        /// query.
        /// </summary>
        private IQueryable<GetCustomFieldValueModel> GetTenantValues(string tenantId)
        {
            return _storage.CustomFieldValues
                .Where(x => x.TenantId == tenantId && x.DeletedUtc == null)
                .Select(x => new GetCustomFieldValueModel
                {
                    CustomFieldValueId = x.CustomFieldValueId,
                    CustomFieldId = x.CustomFieldId,
                    EntityId = x.EntityId,
                    DataType = x.DataType,
                    StringValue = x.StringValue,
                    DecimalValue = x.DecimalValue,
                    IntValue = x.IntValue,
                    BoolValue = x.BoolValue,
                    DateTimeValue = x.DateTimeValue,
                    CreatedUtc = x.CreatedUtc,
                    ModifiedUtc = x.ModifiedUtc
                });
        }
    }
}
