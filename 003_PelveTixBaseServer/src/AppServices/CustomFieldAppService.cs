using System.Linq.Expressions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Base.Core.Definitions.TestData;
using PelveTix.Shared.Core.Helpers.Validation;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.AppServices
{
    /// <summary>
    /// Read side of custom fields for one tenant, with writes passed to ICustomFieldService; rows
    /// with DeletedUtc set are never returned.
    /// </summary>
    public class CustomFieldAppService
    {
        private readonly IStorage _storage;
        private readonly ICustomFieldService _customFieldService;

        public CustomFieldAppService(IStorage storage, ICustomFieldService customFieldService)
        {
            _storage = storage;
            _customFieldService = customFieldService;
        }

        /// <summary>
        /// A stored custom field as the GraphQL fields return it.
        /// </summary>
        private static readonly Expression<Func<CustomField, GetCustomFieldModel>> ToModel = x => new GetCustomFieldModel
        {
            CustomFieldId = x.CustomFieldId,
            CustomFieldEntityId = x.CustomFieldEntityId,
            CustomFieldEntityName = x.CustomFieldEntity.Name,
            DataType = (CustomFieldDataType)(int)x.DataType,
            FieldType = (CustomFieldType)(int)x.FieldType,
            Title = x.Title,
            TabName = x.TabName,
            FieldNeedToBeAnonymized = x.FieldNeedToBeAnonymized,
            OptionFieldsJson = x.OptionFieldsJson,
            OptionValuesJson = x.OptionValuesJson,
            CreatedUtc = x.CreatedUtc,
            ModifiedUtc = x.ModifiedUtc
        };

        /// <summary>
        /// The tenant's custom fields of a custom field entity (of every entity when none is
        /// given), oldest or newest first; take 0 means all of them.
        /// </summary>
        public IEnumerable<GetCustomFieldModel> GetAll(int skip, int take, SortType sort, string customFieldEntityId, string tenantId)
        {
            var customFields = _storage.CustomFields
                .Where(x => x.TenantId == tenantId && (string.IsNullOrEmpty(customFieldEntityId) || x.CustomFieldEntityId == customFieldEntityId) && x.DeletedUtc == null);
            // Ordering comes before Skip and Take so each page is cut from a stable CreatedUtc
            // order.
            customFields = sort == SortType.Descending ? customFields.OrderByDescending(x => x.CreatedUtc) : customFields.OrderBy(x => x.CreatedUtc);
            customFields = customFields.Skip(skip);
            // A take of 0 or below leaves the result unbounded.
            if (take > 0)
            {
                customFields = customFields.Take(take);
            }

            // ToModel is an expression, so the query provider turns it into the query and joins
            // CustomFieldEntity for its name.
            return customFields
                .Select(ToModel)
                .ToList();
        }

        /// <summary>
        /// The tenant's custom field; null when the tenant has none with the id.
        /// </summary>
        public GetCustomFieldModel GetById(string id, string tenantId)
        {
            // The null-forgiving operator only silences the warning; the result is still null when
            // no row matches.
            return _storage.CustomFields
                .Where(x => x.TenantId == tenantId && x.CustomFieldId == id && x.DeletedUtc == null)
                .Select(ToModel)
                .FirstOrDefault()!;
        }

        /// <summary>
        /// The custom fields the application implements (the predefined set, not the stored ones).
        /// </summary>
        public IEnumerable<GetCustomFieldModel> GetAllImplemented()
        {
            return CustomFieldImplementedData.GetAll().Select(x => new GetCustomFieldModel
            {
                CustomFieldId = x.CustomFieldId,
                CustomFieldEntityId = x.CustomFieldEntityId,
                DataType = (CustomFieldDataType)(int)x.DataType,
                FieldType = (CustomFieldType)(int)x.FieldType,
                Title = x.Title,
                TabName = x.TabName,
                FieldNeedToBeAnonymized = x.FieldNeedToBeAnonymized,
                OptionFieldsJson = x.OptionFieldsJson,
                OptionValuesJson = x.OptionValuesJson
            }).ToList();
        }

        /// <summary>
        /// Adds the custom field and returns it as stored; invalid input throws a
        /// CustomValidationException with the error keys.
        /// </summary>
        public GetCustomFieldModel Add(AddCustomFieldModel model, string tenantId)
        {
            var response = _customFieldService.Add(model, tenantId);
            ThrowIfInvalid("Add", response);
            // Reads the row back by the id the service returned, so the model carries the stored
            // timestamps and entity name.
            return GetById(response.Data, tenantId);
        }

        /// <summary>
        /// Updates the custom field and returns it as stored; invalid input throws a
        /// CustomValidationException with the error keys.
        /// </summary>
        public GetCustomFieldModel Update(UpdateCustomFieldModel model, string tenantId)
        {
            var response = _customFieldService.Update(model, tenantId);
            ThrowIfInvalid("Update", response);
            return GetById(response.Data, tenantId);
        }

        /// <summary>
        /// Passes the service's result through unchanged; no validation errors are raised here.
        /// </summary>
        public bool Delete(string id, string tenantId)
        {
            return _customFieldService.Delete(id, tenantId);
        }

        /// <summary>
        /// The exception message starts with the action name, and the response errors are copied
        /// into a new list.
        /// </summary>
        private static void ThrowIfInvalid(string action, ServerResponse response)
        {
            if (!response.IsValid)
            {
                throw new CustomValidationException(action + " - Validation is invalid", response.Errors.ToList());
            }
        }
    }
}
