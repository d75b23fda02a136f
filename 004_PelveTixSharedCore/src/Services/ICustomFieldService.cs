/*
 * Adds, reads, updates and deletes custom fields. Add and Update return a ServerResponse carrying
 * a string, and Delete reports success as a bool. Add, Update, Delete and GetCustomFieldsByEntity
 * take a tenant id, while Get takes only the field id. Every call except GetCustomFieldsByEntity
 * accepts an optional IDbTransactionHandler, null by default.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomField;


namespace PelveTix.Shared.Core.Services
{
    public interface ICustomFieldService
    {
        ServerResponse<string> Add(AddCustomFieldModel model, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        AuthCustomFieldModel Get(string customFieldId, IDbTransactionHandler dbTransactionHandler = null);
        ServerResponse<string> Update(UpdateCustomFieldModel model, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        bool Delete(string id, string tenantId, IDbTransactionHandler dbTransactionHandler = null);
        List<AuthCustomFieldModel> GetCustomFieldsByEntity(string customFieldEntityId, string tenantId);

    }
}
