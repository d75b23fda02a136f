using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models.CustomField;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Server.Dependencies.Fakes
{
    public class FakeCustomFieldEntityService : ICustomFieldEntityService
    {
        public void Add(AddCustomFieldEntityModel model, IDbTransactionHandler dbTransactionHandler = null)
        {
        }

        /// <summary>
        /// Returns a new default model for any id, so lookups never come back null.
        /// </summary>
        public GetCustomFieldEntityModel GetById(string id, IDbTransactionHandler dbTransactionHandler = null)
        {
            return new GetCustomFieldEntityModel();
        }

        public IEnumerable<GetCustomFieldEntityModel> GetAll(IDbTransactionHandler dbTransactionHandler = null)
        {
            return new List<GetCustomFieldEntityModel>();
        }
    }
}
