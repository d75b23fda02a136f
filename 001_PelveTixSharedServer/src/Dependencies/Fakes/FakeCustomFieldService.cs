using System;
using PelveTix.Auth.Contract.Models;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
    public class FakeCustomFieldService : ICustomFieldService
    {
        public ServerResponse<string> Add(AddCustomFieldModel model, string tenantId,
            IDbTransactionHandler dbTransactionHandler = null)
        {
            return new ServerResponse<string>();
        }

        public AuthCustomFieldModel Get(string customFieldId, IDbTransactionHandler dbTransactionHandler = null)
        {
            return new AuthCustomFieldModel();
        }

        public ServerResponse<string> Update(UpdateCustomFieldModel model, string tenantId,
            IDbTransactionHandler dbTransactionHandler = null)
        {
            return new ServerResponse<string>();
        }

        /// <summary>
        /// Reports true for any id and tenant, even though nothing was stored.
        /// </summary>
        public bool Delete(string id, string tenantId, IDbTransactionHandler dbTransactionHandler = null)
        {
            return true;
        }

        public List<AuthCustomFieldModel> GetCustomFieldsByEntity(string customFieldEntityId, string tenantId)
        {
            throw new NotImplementedException();
        }
    }
}
