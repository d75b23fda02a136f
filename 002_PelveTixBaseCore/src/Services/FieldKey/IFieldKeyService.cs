/*
 * Declares asynchronous add, update and delete operations for field keys, each scoped to a tenant
 * id and returning a ServerResponse, plus a change check.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Storage;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FieldKey;


namespace PelveTix.Base.Core.Services.FieldKey
{
    public interface IFieldKeyService
    {
        Task<ServerResponse> AddAsync(FieldKeyAddModel model, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// This overload also takes a transaction handler, a context transaction, and a storage
        /// that defaults to null.
        /// </summary>
        Task<ServerResponse> AddAsync(FieldKeyAddModel model, string tenantId, IDbTransactionHandler dbBaseTransactionHandler, IDbContextTransaction dbCrmContextTransaction, Data.IStorage storage = null, CancellationToken cancellationToken = default);

        Task<ServerResponse> DeleteAsync(string id, string tenantId, CancellationToken cancellationToken = default);

        Task<ServerResponse> UpdateAsync(FieldKeyUpdateModel model, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// This mirrors the add overload, but the context transaction parameter has a different
        /// name.
        /// </summary>
        Task<ServerResponse> UpdateAsync(FieldKeyUpdateModel model, string tenantId, IDbTransactionHandler dbBaseTransactionHandler, IDbContextTransaction dbPIMContextTransaction, Data.IStorage storage = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// Storage and dbModel are both optional and default to null.
        /// </summary>
        Task<bool> HasChanges(FieldKeyUpdateModel model, string tenantId, Data.IStorage storage = null, Data.Entities.FieldKey dbModel = null, CancellationToken cancellationToken = default);
    }
}
