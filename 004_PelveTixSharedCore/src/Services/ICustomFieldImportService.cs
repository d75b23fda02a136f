/*
 * Imports custom field definitions, and separately their values, into one tenant.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Models.CustomField;
namespace PelveTix.Shared.Core.Services
{

    public interface ICustomFieldImportService
    {
        void Import(IEnumerable<ICustomFieldDefinition> customFieldDefinitions, string tenantId);
        void ImportValues(IEnumerable<AddCustomFieldValueModel> customFieldValues, string tenantId);
    }
}
