/*
 * Adds custom field entities and reads them by id or all at once. Each call takes an optional
 * IDbTransactionHandler, null by default, to share the caller's database context.
 */
using System.Collections.Generic;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.CustomField;


namespace PelveTix.Shared.Core.Services
{
    public interface ICustomFieldEntityService
    {
        void Add(AddCustomFieldEntityModel model, IDbTransactionHandler dbTransactionHandler = null);
        GetCustomFieldEntityModel GetById(string id, IDbTransactionHandler dbTransactionHandler = null);
        IEnumerable<GetCustomFieldEntityModel> GetAll(IDbTransactionHandler dbTransactionHandler = null);
    }
}
