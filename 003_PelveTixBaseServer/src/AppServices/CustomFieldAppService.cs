using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Base.Server.AppServices
{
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
        /// The tenant's custom fields of a custom field entity, oldest or newest first; take 0
        /// means all of them.
        /// </summary>
        public IEnumerable<GetCustomFieldModel> GetAll(int skip, int take, SortType sort, string customFieldEntityId, string tenantId)
        {
            var customFields = _storage.CustomFields
                .Where(x => x.TenantId == tenantId && x.CustomFieldEntityId == customFieldEntityId && x.DeletedUtc == null);
            customFields = sort == SortType.Descending ? customFields.OrderByDescending(x => x.CreatedUtc) : customFields.OrderBy(x => x.CreatedUtc);
            customFields = customFields.Skip(skip);
            if (take > 0)
            {
                customFields = customFields.Take(take);
            }

            return customFields
                .Select(x => new GetCustomFieldModel
                {
                    CustomFieldId = x.CustomFieldId,
                    CustomFieldEntityId = x.CustomFieldEntityId,
                    DataType = (CustomFieldDataType)(int)x.DataType,
                    FieldType = (CustomFieldType)(int)x.FieldType,
                    Title = x.Title,
                    TabName = x.TabName,
                    FieldNeedToBeAnonymized = x.FieldNeedToBeAnonymized,
                    OptionFieldsJson = x.OptionFieldsJson,
                    OptionValuesJson = x.OptionValuesJson,
                    CreatedUtc = x.CreatedUtc,
                    ModifiedUtc = x.ModifiedUtc
                })
                .ToList();
        }
    }
}
