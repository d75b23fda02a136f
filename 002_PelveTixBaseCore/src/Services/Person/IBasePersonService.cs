/*
 * Declares tenant-scoped operations on base persons. Add, update and delete each come in two
 * forms: a plain overload, and an overload that also takes transaction objects and an optional
 * storage. A separate group reads persons and edits or deletes those entered by users.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.Storage;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.BasePerson;

namespace PelveTix.Base.Core.Services.Person
{
    public interface IBasePersonService
    {
        Task<ServerResponse> AddAsync(BasePersonAddModel model, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// The transaction handler, the context transaction and an optional storage are passed in
        /// by the caller.
        /// </summary>
        Task<ServerResponse> AddAsync(BasePersonAddModel model, string tenantId, IDbTransactionHandler dbBaseTransactionHandler, IDbContextTransaction dbCrmContextTransaction, Data.IStorage storage = null, CancellationToken cancellationToken = default);

        Task<ServerResponse> DeleteAsync(string id, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike DeleteAsync, this finds the person by external id rather than by id and records
        /// the given delete sync date.
        /// </summary>
        Task<ServerResponse> FlagSyncDeleteAsync(string externalId, string tenantId, DateTime deleteSyncDate, CancellationToken cancellationToken = default);

        Task<ServerResponse> UpdateAsync(BasePersonUpdateModel model, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// The transaction parameters are the same as in the add overload, but the context
        /// transaction has a different name.
        /// </summary>
        Task<ServerResponse> UpdateAsync(BasePersonUpdateModel model, string tenantId, IDbTransactionHandler dbBaseTransactionHandler, IDbContextTransaction dbPIMContextTransaction, Data.IStorage storage = null, CancellationToken cancellationToken = default);

        /// <summary>
        /// The tenant's live persons, by display name.
        /// </summary>
        Task<IReadOnlyList<BasePersonListModel>> GetListAsync(string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Null when the tenant has no live person with the id.
        /// </summary>
        Task<BasePersonDetailsModel> GetDetailsAsync(string personId, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Only persons entered by a user can be edited or deleted here; synced persons give null
        /// or an error.
        /// </summary>
        Task<BasePersonEditModel?> GetUserEnteredForEditAsync(string personId, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// This takes the same edit model that GetUserEnteredForEditAsync returns, so an edit is
        /// loaded, changed and then sent back here.
        /// </summary>
        Task<ServerResponse> UpdateUserEnteredAsync(BasePersonEditModel model, string tenantId, CancellationToken cancellationToken = default);

        /// <summary>
        /// This works on user-entered persons by person id and is separate from DeleteAsync and
        /// FlagSyncDeleteAsync.
        /// </summary>
        Task<ServerResponse> DeleteUserEnteredAsync(string personId, string tenantId, CancellationToken cancellationToken = default);
    }
}
