/*
 * Brings a tenant's custom fields and custom field values in line with supplied definitions and
 * value models, reading storage to decide between creating and updating. Import reads the tenant's
 * existing fields once, derives each definition's id through CustomFieldImportHelper, and sends it
 * to the custom field service's Add when no row has that id and to Update otherwise. ImportValues
 * reads the tenant's existing value ids once and passes to the value service only values whose id
 * is not among them, so values already present are never updated. Neither method calls SaveChanges
 * on storage directly.
 */
using System.Linq;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Helpers;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Custom.Core.Definitions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace PelveTix.Base.Core.Services.CustomFields;

public class CustomFieldImportService : PelveTix.Shared.Core.Services.ICustomFieldImportService
{
    // Private data members
    private ICustomFieldService _customFieldService;
    private SharedIdHelper _idHelper;
    private ICustomFieldValueService _customFieldValueService;
    private IStorage _storage;

    // Constructors
    public CustomFieldImportService(ICustomFieldService customFieldService,
        SharedIdHelper idHelper,
        ICustomFieldValueService customFieldValueService,
        IStorage storage
        )
	{
        _customFieldService = customFieldService;
        _idHelper = idHelper;
        _customFieldValueService = customFieldValueService;
        _storage = storage;
    }

    // Public methods
    public void Import(IEnumerable<PelveTix.Shared.Core.Models.CustomField.ICustomFieldDefinition> customFieldDefinitions, string tenantId)
    {
        // The tenant's fields are read once, before the loop, and the list is not refreshed, so
        // two definitions that yield the same id are both sent to Add. There is no DeletedUtc
        // filter, so a soft-deleted row with a matching id counts as existing and goes to Update.
        var customFields = _storage.CustomFields.Where(x => x.TenantId == tenantId).ToList();
        foreach(var cf in customFieldDefinitions)
        {
            // The id is computed from the tenant id and the definition, and this computed id is
            // used for the lookup and is set on the Add or Update model.
            var customFieldId = CustomFieldImportHelper.GetCustomFieldId(tenantId, cf);

            var existingCustomField = customFields.FirstOrDefault(x => x.CustomFieldId == customFieldId);
            if(existingCustomField == null)
            {
                // Every definition property is copied, including ReadOnly and AdditionalSettings,
                // with null as the last argument.
                _customFieldService.Add(new AddCustomFieldModel()
                {
                    CustomFieldId = customFieldId,
                    CustomFieldEntityId = cf.CustomFieldEntityId,
                    DataType = cf.DataType,
                    FieldType = cf.FieldType,
                    TabName = cf.TabName,
                    Title = cf.Title,
                    FieldNeedToBeAnonymized = cf.FieldNeedToBeAnonymized,
                    OptionFieldsJson = cf.OptionFieldsJson,
                    OptionValuesJson = cf.OptionValuesJson,
                    Encrypted = cf.Encrypted,
                    ReadOnly = cf.ReadOnly,
                    AdditionalSettings = cf.AdditionalSettings
                }, tenantId, null);
            }
            else
            {
                // The Update model has the same property set as the Add model. The matched row
                // decides only which branch runs, and none of its values are carried over.
                _customFieldService.Update(new UpdateCustomFieldModel()
                {
                    CustomFieldId = customFieldId,
                    CustomFieldEntityId = cf.CustomFieldEntityId,
                    DataType = cf.DataType,
                    FieldType = cf.FieldType,
                    TabName = cf.TabName,
                    Title = cf.Title,
                    FieldNeedToBeAnonymized = cf.FieldNeedToBeAnonymized,
                    OptionFieldsJson = cf.OptionFieldsJson,
                    OptionValuesJson = cf.OptionValuesJson,
                    Encrypted = cf.Encrypted,
                    ReadOnly = cf.ReadOnly,
                    AdditionalSettings = cf.AdditionalSettings
                }, tenantId, null);
            }
        }
    }

    /// <summary>
    /// Add-only import: an empty input makes no service calls, but the id query still runs.
    /// </summary>
    public void ImportValues(IEnumerable<PelveTix.Shared.Core.Models.CustomField.AddCustomFieldValueModel> customFieldValues, string tenantId)
    {
        // Only ids are projected, so the check below is a plain equality on CustomFieldValueId
        // against a list read once per call.
        var existingCustomFieldValueIds = _storage.CustomFieldValues.Where(x => x.TenantId == tenantId)
            .Select(x => x.CustomFieldValueId).ToList();

        foreach (var customFieldValue in customFieldValues)
        {

            // Matching is by value id alone within the tenant, and the id list is not extended
            // inside the loop, so duplicate ids in the input are each passed to Add.
            if (!existingCustomFieldValueIds.Any(x => x == customFieldValue.CustomFieldValueId))
            {
                // Add blocks until the value is stored, so its failures reach this method and
                // each add completes before the next one starts.
                _customFieldValueService.Add(customFieldValue, tenantId);
            }
        }
    }
}
