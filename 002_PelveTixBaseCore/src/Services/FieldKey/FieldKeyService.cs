/*
 * Adds, updates and soft-deletes field keys. The AddAsync and UpdateAsync overloads without
 * transaction arguments begin one transaction through a base database handler and another on the
 * injected storage. They then call the overload that takes both, commit both, and roll both back
 * if anything throws. The inner overloads can be called by code that already owns the
 * transactions; they create a storage from the factory when none is given, and save through the
 * handler before saving the storage. DeleteAsync uses only the injected storage and sets
 * DeletedUtc.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.FieldKey;
using PelveTix.Shared.Core.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PelveTix.Base.Core.Services.FieldKey.ValidationRules;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers;
using FieldKeyIdDefinition = PelveTix.Custom.Core.Definitions.BaseIdDefinition.FieldKey;
using PelveTix.Shared.Core.Models.CustomField;

namespace PelveTix.Base.Core.Services.FieldKey
{
    public class FieldKeyService : IFieldKeyService
    {
        private readonly IStorage _storage;
        private readonly IDateTimeProvider _dateTimeProvider;
        private IBaseDbFactory _dbFactory;
        private IInstanceContractBaseCreator _instanceContractBaseCreator;
        private SharedIdHelper _idHelper;

        public FieldKeyService(IStorage storage, IDateTimeProvider dateTimeProvider, IInstanceContractBaseCreator instanceContractBaseCreator, IBaseDbFactory dbFactory, SharedIdHelper idHelper)
        {
            _storage = storage;
            _dateTimeProvider = dateTimeProvider;
            _instanceContractBaseCreator = instanceContractBaseCreator;
            _dbFactory = dbFactory;
            _idHelper = idHelper;
        }

        /// <summary>
        /// The order of steps matters: the id is generated when absent, then uniqueness is checked,
        /// then the required fields are validated. A generated id therefore satisfies the "Primary
        /// key is missing" rule.
        /// </summary>
        public async Task<ServerResponse> AddAsync(FieldKeyAddModel model, string tenantId,
            IDbTransactionHandler dbBaseTransactionHandler,
            IDbContextTransaction dbCrmContextTransaction,
            IStorage storage = null, CancellationToken cancellationToken = default)
        {
            if(storage == null)
            {
                storage = _dbFactory.Create();
            }

            if (string.IsNullOrEmpty(model.FieldKeyId))
            {
                // A friendly id is created first and passed to GenerateUniqueId, whose result
                // becomes the key. The model is changed in place, so the caller also sees the new
                // id.
                var firstId = _idHelper.CreateFriendlyId<FieldKeyIdDefinition>(tenantId, null);
                var secondId = _idHelper.GenerateUniqueId<FieldKeyIdDefinition>(tenantId, firstId, "Base");
                model.FieldKeyId = secondId;
            };

            var response = new ServerResponse() { EntityId = model.FieldKeyId };

            // The id check has no tenant or DeletedUtc condition, so it clashes with ids in any
            // tenant, including deleted rows.
            if (await storage.FieldKeys.AnyAsync(x => x.FieldKeyId == model.FieldKeyId, cancellationToken))
            {
                response.Errors.Add("Another entity already exists with the same id.");
                return response;
            }

            // The name check is scoped by model.TenantId, not the tenantId argument. Deleted rows
            // count too, so the name of a soft-deleted key cannot be reused in that tenant.
            if (await storage.FieldKeys.AnyAsync(x => x.FieldKeyName == model.FieldKeyName && x.TenantId == model.TenantId))
            {
                response.Errors.Add("Field key already exist!");
                return response;
            }

            var errors = new FieldKeyAddValidator(model, tenantId).Run();

            if (errors.Any())
            {
                response.Errors = errors;
                return response;
            }            

            // The row belongs to model.TenantId. Now is called twice, so CreatedUtc and
            // ModifiedUtc may differ slightly.
            var dbModelFieldKey = new Data.Entities.FieldKey(model.TenantId) 
            {
                FieldKeyId = model.FieldKeyId,
                FieldKeyName = model.FieldKeyName,
                ReferenceSourceId = model.ReferenceSourceId,
                FieldKeyType = model.FieldKeyType,
                EntitySourceName = model.EntitySourceName,
                CreatedUtc = _dateTimeProvider.Now(), 
                ModifiedUtc = _dateTimeProvider.Now(),
            };

            await storage.AddAsync(dbModelFieldKey);
            // The handler is saved before the storage. When called from the outer overload, both
            // saves stay inside the open transactions until they are committed there.
            await dbBaseTransactionHandler.SaveChangesAsync(cancellationToken);
            await storage.SaveChangesAsync(cancellationToken);

            return response;
        }

        public async Task<ServerResponse> AddAsync(FieldKeyAddModel model, string tenantId, CancellationToken cancellationToken = default)
        {
            // This response is replaced by the inner call's result, which carries the generated id
            // when one was created.
            var response = new ServerResponse() { EntityId = model.FieldKeyId};

            var dbBaseTransactionHandler = _instanceContractBaseCreator.CreateBaseDbTransactionHandler(true);
            IDbContextTransaction dbPIMContextTransaction = null;
            IDbContextTransaction dbBaseContextTransaction = null;
            try
            {
                // The base transaction begins first and the storage transaction second. Both are
                // committed after the inner call returns, even when it returns an error response;
                // in that case the inner call has written nothing.
                using (dbBaseContextTransaction = dbBaseTransactionHandler.BeginTransaction())
                    using (dbPIMContextTransaction = await _storage.BeginTransactionAsync())
            {
                response = await AddAsync(model, tenantId,
                       dbBaseTransactionHandler, dbPIMContextTransaction, _storage, cancellationToken
                       );
                await dbBaseContextTransaction.CommitAsync(cancellationToken);
               await dbPIMContextTransaction.CommitAsync(cancellationToken);
            }
            }
            catch (Exception e)
            {
                // Rollback failures are swallowed so that throw rethrows the original exception
                // with its stack trace.
                try { if (dbBaseContextTransaction != null) await dbBaseContextTransaction.RollbackAsync(); } catch (Exception) { }
                try { if (dbPIMContextTransaction != null) await dbPIMContextTransaction.RollbackAsync(); } catch (Exception) { }
                throw;
            }

            return response;
        }

        public async Task<ServerResponse> DeleteAsync(string id, string tenantId, CancellationToken cancellationToken = default)
        {

            var response = new ServerResponse() { EntityId = id };

            // An unknown id or a tenant mismatch is an error. A row that is already deleted
            // returns without changes, keeping its first DeletedUtc.
            var dbModel = await _storage.FieldKeys.FirstOrDefaultAsync(x => x.FieldKeyId == id && x.TenantId == tenantId, cancellationToken);
            if (dbModel == null)
            {
                response.Errors.Add("Entity could not be found, or it might have been deleted");
                return response;
            }

            if (dbModel.DeletedUtc != null)
            {
                return response;
            }

            var now = _dateTimeProvider.Now();

            dbModel.DeletedUtc = now;
            dbModel.ModifiedUtc = now;
            await _storage.SaveChangesAsync(cancellationToken);

            return response;
        }

        public async Task<ServerResponse> UpdateAsync(FieldKeyUpdateModel model, string tenantId, 
            IDbTransactionHandler dbBaseTransactionHandler, IDbContextTransaction dbPIMContextTransaction,
             IStorage storage = null, CancellationToken cancellationToken = default)
        {
            var response = new ServerResponse() { EntityId = model.FieldKeyId };
            if(storage == null)
            {
                storage = _dbFactory.Create();
            }

            // Only a row without DeletedUtc is loaded. Validation runs before the null check, but
            // its only rule looks at the incoming model, so a missing row reaches the "could not
            // be found" branch unless a required field fails first.
            var dbModel = await storage.FieldKeys.FirstOrDefaultAsync(x => x.DeletedUtc == null && x.FieldKeyId == model.FieldKeyId && x.TenantId == tenantId, cancellationToken);

            var validationErrors = new FieldKeyUpdateValidator(model, tenantId, dbModel).Run();
            if (validationErrors.Any())
            {
                return new ServerResponse()
                {
                    Errors = validationErrors
                };
            }

            if (dbModel == null)
            {
                response.Errors.Add("Entity could not be found, or it might have been deleted");
                return response;
            }

            // Excluding the key's own id lets an update keep its current name. The check is scoped
            // by model.TenantId and also counts deleted rows.
            if (await storage.FieldKeys.AnyAsync(x => x.FieldKeyName == model.FieldKeyName && x.TenantId == model.TenantId && x.FieldKeyId != model.FieldKeyId))
            {
                response.Errors.Add("Field key already exist!");
                return response;
            }

            // The row already loaded is passed in to avoid a second query. When no field differs,
            // nothing is saved and ModifiedUtc stays as it was.
            if (await HasChanges(model, tenantId, storage, dbModel, cancellationToken))
            {
                dbModel.FieldKeyName = model.FieldKeyName;
                dbModel.ReferenceSourceId = model.ReferenceSourceId;
                dbModel.EntitySourceName = model.EntitySourceName;
                dbModel.FieldKeyType = model.FieldKeyType;
                dbModel.ModifiedUtc = _dateTimeProvider.Now();
                
                await dbBaseTransactionHandler.SaveChangesAsync(cancellationToken);
                await storage.SaveChangesAsync(cancellationToken);
            }

            return response;
        }

        /// <summary>
        /// Loads the live row when none is passed. The comparison reads dbModel directly, so a live
        /// row for the id and tenant must exist.
        /// </summary>
        public async Task<bool> HasChanges(FieldKeyUpdateModel model, string tenantId, IStorage storage = null, Data.Entities.FieldKey dbModel = null, CancellationToken cancellationToken = default)
        {
            if (storage == null)
            {
                storage = _dbFactory.Create();
            }

            if(dbModel == null)
            {
                dbModel = await storage.FieldKeys.FirstOrDefaultAsync(x => x.DeletedUtc == null && x.FieldKeyId == model.FieldKeyId && x.TenantId == tenantId, cancellationToken);                
            }

            // String inequality in C# is ordinal and case-sensitive, so renaming "Size" to "size"
            // counts as a change. Identical name, reference source, entity source and type yield
            // false.
            return (dbModel.FieldKeyName != model.FieldKeyName || 
                dbModel.ReferenceSourceId != model.ReferenceSourceId || 
                dbModel.EntitySourceName != model.EntitySourceName ||
                dbModel.FieldKeyType != model.FieldKeyType);
        }

        public async Task<ServerResponse> UpdateAsync(FieldKeyUpdateModel model, string tenantId, CancellationToken cancellationToken = default)
        {
            // This empty response is replaced by the inner call's result, and that result is
            // returned after both commits.
            var response = new ServerResponse();

            var dbBaseTransactionHandler = _instanceContractBaseCreator.CreateBaseDbTransactionHandler(true);
            IDbContextTransaction dbPIMContextTransaction = null;
            IDbContextTransaction dbBaseContextTransaction = null;
            try
            {
                using (dbBaseContextTransaction = dbBaseTransactionHandler.BeginTransaction())
                    using (dbPIMContextTransaction = await _storage.BeginTransactionAsync())
            {
                response = await UpdateAsync(model, tenantId,
                       dbBaseTransactionHandler, dbPIMContextTransaction,
_storage, cancellationToken
                       );
                await dbBaseContextTransaction.CommitAsync(cancellationToken);
                await dbPIMContextTransaction.CommitAsync(cancellationToken);
            }
            }
            catch (Exception e)
            {
                // Both rollbacks are attempted independently, and any error from them is ignored
                // so the original exception propagates.
                try { if (dbBaseContextTransaction != null) await dbBaseContextTransaction.RollbackAsync(); } catch (Exception) { }
                try { if (dbPIMContextTransaction != null) await dbPIMContextTransaction.RollbackAsync(); } catch (Exception) { }
                throw;
            }

            return response;
        }
    }
}
