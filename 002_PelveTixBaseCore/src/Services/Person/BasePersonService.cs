/*
 * Keeps per-tenant person records: it adds, updates, soft-deletes, lists and reads them, and
 * blanks the personal fields of persons deleted long ago. Add and update each come in two forms.
 * The inner form takes the caller's transaction handler and storage. The outer form opens a
 * transaction on the base handler and one on the injected storage, calls the inner form, commits
 * both, and rolls both back on an exception. Custom field values are written through the handler
 * before the person row is saved. Deletes only set DeletedUtc, and every read filters on tenant
 * and DeletedUtc == null.
 */
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.BasePerson;
using PelveTix.Shared.Core.Services;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using Microsoft.EntityFrameworkCore.Storage;
using PelveTix.Shared.Core.Data;
using Microsoft.EntityFrameworkCore;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Types;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.BasePerson;
using System.Linq;
using BasePersonEntity = PelveTix.Base.Core.Data.Entities.BasePerson;


namespace PelveTix.Base.Core.Services.Person
{
    public class BasePersonService : IAnonymizingService, IBasePersonService
    {
        /// <summary>
        /// Used by the outer add and update overloads, the deletes, the reads and anonymizing; the
        /// inner overloads use it only when the outer ones pass it in.
        /// </summary>
        private readonly IStorage _storage;
        private readonly ICustomFieldValueService _customFieldValueService;
        private readonly IDateTimeProvider _dateTimeProvider;
        private readonly IInstanceContractBaseCreator _instanceContractBaseCreator;
        /// <summary>
        /// Gives the inner add and update a storage of their own when the caller passes none.
        /// </summary>
        private IBaseDbFactory _dbFactory;

        /// <summary>
        /// Produces both the friendly id and the unique person id for new persons.
        /// </summary>
        private SharedIdHelper _idHelper;

        public BasePersonService(
            IStorage storage,
            ICustomFieldValueService customFieldValueService,
            IDateTimeProvider dateTimeProvider,
            IInstanceContractBaseCreator instanceContractBaseCreator,
            IBaseDbFactory dbFactory,


            SharedIdHelper idHelper)
        {
            _storage = storage;
            _customFieldValueService = customFieldValueService;
            _dateTimeProvider = dateTimeProvider;
            _instanceContractBaseCreator = instanceContractBaseCreator;
            _dbFactory = dbFactory;

            _idHelper = idHelper;

        }
        /// <summary>
        /// Adds entity to DB
        /// </summary>
        /// <param name="model">add model</param>
        /// <param name="tenantId">tenantid</param>
        /// <param name="dbBaseTransactionHandler">Database transaction handler</param>
        /// <param name="dbCrmContextTransaction">Crm database transaction</param>
        /// <param name="storage">Storage</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public async Task<ServerResponse> AddAsync(
            BasePersonAddModel model,
            string tenantId,
            IDbTransactionHandler dbBaseTransactionHandler,
            Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction dbCrmContextTransaction,
            IStorage storage = null,
            CancellationToken cancellationToken = default)
        {
            // With no storage passed in, the entity is added to and saved on this freshly created
            // storage instead of one the caller controls.
            if (storage == null)
            {
                storage = _dbFactory.Create();
            }

            // Ids are generated only when PersonId is empty, and then both are replaced together.
            // A caller that supplies PersonId keeps whatever FriendlyId it sent. The friendly id
            // is made first because GenerateUniqueId takes it as an input.
            if (string.IsNullOrEmpty(model.PersonId))
            {
                // Create a new random friendly id
                var newFriendlyId = _idHelper.CreateFriendlyId<BaseIdDefinition.BasePerson>(tenantId, null);
                var newId = _idHelper.GenerateUniqueId<BaseIdDefinition.BasePerson>(tenantId, newFriendlyId, "Base");
                model.PersonId = newId;
                model.FriendlyId = newFriendlyId;
            }

            // EntityId is set before any check, so the early error returns below still carry the
            // id.
            var response = new ServerResponse() { EntityId = model.PersonId };

            // if friendly id as another item already signed return error.
            var existsAlready = await storage.BasePersons.FirstOrDefaultAsync(x => x.TenantId == tenantId && x.DeletedUtc == null && x.FriendlyId == model.FriendlyId, cancellationToken);
            // Only non-deleted persons of the same tenant count, so the friendly id of a
            // soft-deleted person can be reused.
            if (existsAlready != null)
            {
                response.Errors.Add("Another entity already exists with the same id.");
                return response;
            }

            // Validate model
            var validator = new BasePersonAddValidator(model, tenantId);
            // Validation runs after the duplicate check, so a duplicate friendly id is reported
            // alone even when the model has other errors too.
            var validationResult = validator.Run();
            if (validationResult.Any())
            {
                response.Errors = validationResult;
                return response;
            }

            // Create the entity
            var newModel = new BasePersonEntity(tenantId)
            {
                // Base
                PersonId = model.PersonId,
                FriendlyId = model.FriendlyId,
                UserId = model.UserId,
                ExternalId = model.ExternalUserId,


                // Model
                DisplayName = model.DisplayName,
                FirstName = model.FirstName,
                LastName = model.LastName,
                MainPhone = model.MainPhone,
                WorkPhone = model.WorkPhone,
                Email = model.Email,
                OtherEmail = model.OtherEmail,

                // General
                SourceType = model.SourceType,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = _dateTimeProvider.Now(),
            };

            // Determine if we should set the model sync values
            if (DataEntrySourceDefinition.IsSyncable(model.SourceType))
            {
                // For a syncable source, both sync timestamps take the same SyncDateUtc; other
                // sources leave them at the entity's defaults.
                newModel.SyncSourceCreatedUtc = model.SyncDateUtc;
                newModel.SyncSourceModifiedUtc = model.SyncDateUtc;
            }

            // Custom field values go through the transaction handler before the person entity is
            // added; nothing is written until the two saves below.
            await _customFieldValueService.AddValuesForEntityAsync(model.CustomFieldValues, model.PersonId, tenantId, dbBaseTransactionHandler, cancellationToken);

            await storage.AddAsync(newModel);

            // The handler saves first, then the storage; when called from the outer overload, a
            // throw from the second save reaches that overload's catch, which rolls back both
            // transactions.
            await dbBaseTransactionHandler.SaveChangesAsync(cancellationToken);
            await storage.SaveChangesAsync(cancellationToken);

            return response;
        }

        /// <summary>
        /// Runs the inner add inside two transactions of its own, one on the base handler and one
        /// on _storage, and commits them only if the inner add returns without throwing.
        /// </summary>
        public async Task<ServerResponse> AddAsync(BasePersonAddModel model, string tenantId, CancellationToken cancellationToken = default)
        {
            var response = new ServerResponse { EntityId = model.PersonId };
            IDbTransactionHandler baseDbTransactionHandler = _instanceContractBaseCreator.CreateBaseDbTransactionHandler(true);
            // Declared before the try so the catch can see which transactions were opened; a null
            // means that one had not been started when the exception was thrown.
            IDbContextTransaction dbPIMContextTransaction = null, dbBaseContextTransaction = null;

            try
            {
                // If the caller is not running a transaction, wrap the whole process inside one
                using (dbBaseContextTransaction = baseDbTransactionHandler.BeginTransaction())
                using (dbPIMContextTransaction = await _storage.BeginTransactionAsync())
                {
                    // Passing _storage makes the inner add write on the same storage whose
                    // transaction was just opened.
                    response = await AddAsync(model, tenantId, baseDbTransactionHandler, dbPIMContextTransaction, _storage, cancellationToken);

                    // The base transaction is committed before the storage transaction.
                    await dbBaseContextTransaction.CommitAsync(cancellationToken);
                    await dbPIMContextTransaction.CommitAsync(cancellationToken);
                }

            }
            catch (Exception)
            {
                // Each rollback has its own try, so a failing first rollback still lets the second
                // run, and the original exception is rethrown either way.
                try { if (dbBaseContextTransaction != null) await dbBaseContextTransaction.RollbackAsync(); } catch (Exception) { }
                try { if (dbPIMContextTransaction != null) await dbPIMContextTransaction.RollbackAsync(); } catch (Exception) { }

                // Keep throwing the exception up
                throw;
            }





            // Duplicate and validation errors come back inside the response without an exception,
            // so in those cases both transactions are committed although nothing was added.
            return response;
        }

        /// <summary>
        /// Marks an entity as deleted in the database
        /// </summary>
        /// <param name="id">Id of the entity to delete</param>
        /// <param name="tenantId">tenantId</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public async Task<ServerResponse> DeleteAsync(string id, string tenantId, CancellationToken cancellationToken = default)
        {
            // Soft-deletes one person of the tenant by setting DeletedUtc and ModifiedUtc to the
            // provider's current time.
            var response = new ServerResponse { EntityId = id };
            // The lookup does not filter on DeletedUtc, so an already-deleted person can be told
            // apart from one that does not exist.
            var person = await _storage.BasePersons.FirstOrDefaultAsync(x => x.PersonId == id && x.TenantId == tenantId, cancellationToken);

            if (person == null)
            {
                response.Errors.Add("Entity could not be found, or it might have been deleted");
                return response;
            }

            // If its already deleted, then do nothing, it is trying to delete an entity that is deleted
            if (person.DeletedUtc != null)
            {
                // A repeated delete returns a response with no errors and leaves the earlier
                // timestamps untouched.
                return response;
            }

            // Mark as deleted
            var updateTime = _dateTimeProvider.Now();
            // Both timestamps take one value read once from the provider, so they are always equal
            // after a delete.
            person.DeletedUtc = updateTime;
            person.ModifiedUtc = updateTime;

            // Save changes
            await _storage.SaveChangesAsync(cancellationToken);

            return response;
        }

        /// <summary>
        /// Works like DeleteAsync but also records deleteSyncDate in SyncSourceDeletedUtc.
        /// DeletedUtc still comes from the provider's clock, not from deleteSyncDate. For a person
        /// already deleted, nothing is written, so the sync date is dropped.
        /// </summary>
        public async Task<ServerResponse> FlagSyncDeleteAsync(
            string id,
            string tenantId,
            DateTime deleteSyncDate,
            CancellationToken cancellationToken = default)
        {
            var response = new ServerResponse { EntityId = id };
            var person = await _storage.BasePersons.FirstOrDefaultAsync(x => x.PersonId == id && x.TenantId == tenantId, cancellationToken);

            if (person == null)
            {
                response.Errors.Add("Entity could not be found, or it might have been deleted");
                return response;
            }

            // If its already deleted, then do nothing, it is trying to delete an entity that is deleted
            if (person.DeletedUtc != null)
            {
                return response;
            }

            // Mark as deleted
            var updateTime = _dateTimeProvider.Now();
            person.DeletedUtc = updateTime;
            person.ModifiedUtc = updateTime;

            // Only the sync delete date comes from the caller; the two local timestamps above
            // share the provider's time.
            person.SyncSourceDeletedUtc = deleteSyncDate;

            // Save changes
            await _storage.SaveChangesAsync(cancellationToken);

            return response;
        }

        /// <summary>
        /// Update the database with a new model
        /// </summary>
        /// <param name="model">The updated model</param>
        /// <param name="tenantId">tenant id</param>
        /// <param name="dbBaseTransactionHandler">Database transaction handler</param>
        /// <param name="dbPIMContextTransaction">PIM database transaction</param>
        /// <param name="storage">Storage</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public async Task<ServerResponse> UpdateAsync(
            BasePersonUpdateModel model,
            string tenantId,
            IDbTransactionHandler dbBaseTransactionHandler,
            Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction dbPIMContextTransaction,
            IStorage storage = null,
            CancellationToken cancellationToken = default)
        {
            // Overwrites a stored person's fields with the model's values, after a duplicate
            // friendly id check and validation against the stored row.
            var response = new ServerResponse { EntityId = model.PersonId };

            if (storage == null)
            {
                storage = _dbFactory.Create();
            }

            // Verified entity
            var dbModel = await storage.BasePersons.FirstOrDefaultAsync(x => x.DeletedUtc == null && x.PersonId == model.PersonId && x.TenantId == tenantId, cancellationToken);

            // The conflict check leaves out the person being updated, so keeping its own friendly
            // id passes. Only non-deleted persons of the tenant count. For example, friendly id
            // "A" held by a deleted person does not block another person from taking it.
            if (await storage.BasePersons.Where(x => x.TenantId == tenantId && x.DeletedUtc == null && x.FriendlyId == model.FriendlyId && x.PersonId != model.PersonId).CountAsync(cancellationToken) > 0)
            {
                response.Errors.Add("Another entity already exists with the same id.");
                return response;
            }

            // Validate model
            var validator = new BasePersonUpdateValidator(model, tenantId, dbModel);
            // The validator gets the stored row found above, which is null when the person is
            // missing or already deleted.
            var validationResult = validator.Run();
            if (validationResult.Any())
            {
                // A new response is returned here, so on a validation failure EntityId is not set,
                // unlike the duplicate-id error above.
                return new ServerResponse { Errors = validationResult };
            }

            // Custom field values are updated in Update mode through the handler and are saved by
            // the handler save below.
            await _customFieldValueService.UpdateValuesForEntityAsync(model.CustomFieldValues, CrudMode.Update, model.PersonId, tenantId, dbBaseTransactionHandler, cancellationToken);

            // Update the db model
            dbModel.FriendlyId = model.FriendlyId;
            // These assignments copy the model as given, so a null in the model replaces the
            // stored value.
            dbModel.UserId = model.UserId;
            dbModel.ExternalId = model.ExternalUserId;

            // Contract Properties
            dbModel.DisplayName = model.DisplayName;
            dbModel.FirstName = model.FirstName;
            dbModel.LastName = model.LastName;
            dbModel.MainPhone = model.MainPhone;
            dbModel.WorkPhone = model.WorkPhone;
            dbModel.Email = model.Email;
            dbModel.OtherEmail = model.OtherEmail;

            // ModifiedUtc is refreshed on every update that passes the checks, even when no field
            // actually changed.
            dbModel.ModifiedUtc = _dateTimeProvider.Now();

            dbModel.SourceType = model.SourceType;

            // Determine if we should set the model sync values
            if (DataEntrySourceDefinition.IsSyncable(model.SourceType))
            {
                // Only the modified sync time is set here; the created sync time written at add
                // stays as it was.
                dbModel.SyncSourceModifiedUtc = model.SyncDateUtc;
            }

            // The same save order as in the add: the handler first, then the storage.
            await dbBaseTransactionHandler.SaveChangesAsync(cancellationToken);
            await storage.SaveChangesAsync(cancellationToken);

            return response;

        }

        /// <summary>
        /// The update counterpart of the outer add: two transactions, the inner update, commit
        /// both, and on an exception roll back both and rethrow.
        /// </summary>
        public async Task<ServerResponse> UpdateAsync(BasePersonUpdateModel model, string tenantId, CancellationToken cancellationToken = default)
        {
            // Replaced by the inner update's result; it stays empty only if an exception is
            // thrown, and then it is never returned.
            var response = new ServerResponse();

            IDbTransactionHandler baseDbTransactionHandler = _instanceContractBaseCreator.CreateBaseDbTransactionHandler(true);
            IDbContextTransaction dbPIMContextTransaction = null, dbBaseContextTransaction = null;

            try
            {
                // If the caller is not running a transaction, wrap the whole process inside one
                using (dbBaseContextTransaction = baseDbTransactionHandler.BeginTransaction())
                using (dbPIMContextTransaction = await _storage.BeginTransactionAsync())
                {
                    // Passing _storage keeps the inner update on the storage whose transaction was
                    // just opened.
                    response = await UpdateAsync(model, tenantId, baseDbTransactionHandler, dbPIMContextTransaction, _storage, cancellationToken);

                    await dbBaseContextTransaction.CommitAsync(cancellationToken);
                    await dbPIMContextTransaction.CommitAsync(cancellationToken);
                }

            }
            catch (Exception)
            {
                try { if (dbBaseContextTransaction != null) await dbBaseContextTransaction.RollbackAsync(); } catch (Exception) { }
                try { if (dbPIMContextTransaction != null) await dbPIMContextTransaction.RollbackAsync(); } catch (Exception) { }

                // Keep throwing the exception up
                throw;
            }




            return response;
        }


        /// <summary>
        /// Returns the tenant's non-deleted persons sorted by DisplayName and then LastName. The
        /// projection is part of the query, so only the listed columns are read. A tenant with no
        /// persons gives an empty list.
        /// </summary>
        public async Task<IReadOnlyList<BasePersonListModel>> GetListAsync(string tenantId, CancellationToken cancellationToken = default)
        {
            return await _storage.BasePersons
                .Where(x => x.TenantId == tenantId && x.DeletedUtc == null)
                .OrderBy(x => x.DisplayName).ThenBy(x => x.LastName)
                .Select(x => new BasePersonListModel
                {
                    PersonId = x.PersonId,
                    DisplayName = x.DisplayName,
                    FirstName = x.FirstName,
                    LastName = x.LastName,
                    Email = x.Email,
                    MainPhone = x.MainPhone,
                    SourceType = x.SourceType
                })
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Returns the task directly rather than awaiting it. The result is null when the person is
        /// missing, belongs to another tenant or is soft-deleted.
        /// </summary>
        public Task<BasePersonDetailsModel> GetDetailsAsync(string personId, string tenantId, CancellationToken cancellationToken = default)
        {
            return _storage.BasePersons
                .Where(x => x.PersonId == personId && x.TenantId == tenantId && x.DeletedUtc == null)
                .Select(x => new BasePersonDetailsModel
                {
                    PersonId = x.PersonId,
                    DisplayName = x.DisplayName,
                    FirstName = x.FirstName,
                    LastName = x.LastName,
                    Email = x.Email,
                    MainPhone = x.MainPhone,
                    SourceType = x.SourceType,
                    WorkPhone = x.WorkPhone,
                    OtherEmail = x.OtherEmail
                })
                .FirstOrDefaultAsync(cancellationToken);
        }

        /// <summary>
        /// Gives an edit model only for a non-deleted person of the tenant whose SourceType is
        /// User; any other person gives null.
        /// </summary>
        public async Task<BasePersonEditModel?> GetUserEnteredForEditAsync(string personId, string tenantId, CancellationToken cancellationToken = default)
        {
            var person = await FindUserEnteredAsync(personId, tenantId, cancellationToken);
            if (person == null)
            {
                return null;
            }

            return new BasePersonEditModel
            {
                PersonId = person.PersonId,
                DisplayName = person.DisplayName,
                FirstName = person.FirstName,
                LastName = person.LastName,
                MainPhone = person.MainPhone,
                WorkPhone = person.WorkPhone,
                Email = person.Email,
                OtherEmail = person.OtherEmail
            };
        }

        /// <summary>
        /// Changes the person's own fields through UpdateAsync; ids and the user link stay as
        /// stored.
        /// </summary>
        public async Task<ServerResponse> UpdateUserEnteredAsync(BasePersonEditModel model, string tenantId, CancellationToken cancellationToken = default)
        {
            // The stored row supplies the ids, the user link, the external id and the source type.
            // The model supplies only the name, phone and email fields, so a caller cannot change
            // those stored values through this path. The call goes through the outer UpdateAsync,
            // so it runs in its own transactions.
            var person = await FindUserEnteredAsync(model.PersonId, tenantId, cancellationToken);
            if (person == null)
            {
                // A person that is missing, deleted or not entered by a user gets the same error.
                return ServerResponse.WithError(UserEnteredNotFoundError);
            }

            return await UpdateAsync(new BasePersonUpdateModel
            {
                PersonId = person.PersonId,
                FriendlyId = person.FriendlyId,
                UserId = person.UserId,
                ExternalUserId = person.ExternalId,
                SourceType = person.SourceType,
                DisplayName = model.DisplayName,
                FirstName = model.FirstName,
                LastName = model.LastName,
                MainPhone = model.MainPhone,
                WorkPhone = model.WorkPhone,
                Email = model.Email,
                OtherEmail = model.OtherEmail
            }, tenantId, cancellationToken);
        }

        /// <summary>
        /// Checks that the person is user-entered and then delegates. DeleteAsync looks the person
        /// up again and does the soft delete itself.
        /// </summary>
        public async Task<ServerResponse> DeleteUserEnteredAsync(string personId, string tenantId, CancellationToken cancellationToken = default)
        {
            if (await FindUserEnteredAsync(personId, tenantId, cancellationToken) == null)
            {
                return ServerResponse.WithError(UserEnteredNotFoundError);
            }

            return await DeleteAsync(personId, tenantId, cancellationToken);
        }

        /// <summary>
        /// Shared by the update and delete paths, so a caller cannot tell a missing person from one
        /// that came from another source.
        /// </summary>
        private const string UserEnteredNotFoundError = "Person could not be found, or it was not entered by a user.";

        /// <summary>
        /// The row is read without tracking because it is only checked and copied; UpdateAsync
        /// later loads the person again through a tracking query on the same _storage.
        /// </summary>
        private Task<BasePersonEntity> FindUserEnteredAsync(string personId, string tenantId, CancellationToken cancellationToken)
        {
            return _storage.BasePersons.AsNoTracking().FirstOrDefaultAsync(x =>
                x.PersonId == personId && x.TenantId == tenantId && x.DeletedUtc == null &&
                x.SourceType == DataEntrySourceDefinition.User, cancellationToken);
        }

        /// <summary>
        /// Will search for entities to anonymize and do it for them
        /// </summary>
        /// <param name="itemShouldBeAnonymousAfterTheseDays">Items that was deleted before this number of days, will be anonymized</param>
        public async Task AnonymizeItemsAsync(int itemShouldBeAnonymousAfterTheseDays, CancellationToken cancellationToken = default)
        {
            // The cutoff is that many days before now. With 30 days, a person deleted 31 days ago
            // is anonymized and one deleted 29 days ago is not. A negative count moves the cutoff
            // into the future.
            var anonymousOlderThanThis = _dateTimeProvider.Now().AddDays(-itemShouldBeAnonymousAfterTheseDays);

            // No tenant filter is applied, so deleted persons of every tenant are selected,
            // provided they have not been anonymized before.
            var entitiesToAnonymize = await _storage.BasePersons.Where(x =>
                x.DeletedUtc != null && // Deleted
                x.DeletedUtc < anonymousOlderThanThis && // was deleted before the specified amount of days
                x.AnonymizedUtc == null // Not anonymized before
                ).ToListAsync(cancellationToken);

            foreach (var entity in entitiesToAnonymize)
            {
                // Only the personal fields become "-"; PersonId, FriendlyId, UserId, ExternalId
                // and SourceType are kept.
                entity.DisplayName = "-";
                entity.FirstName = "-";
                entity.LastName = "-";
                entity.MainPhone = "-";
                entity.WorkPhone = "-";
                entity.Email = "-";
                entity.OtherEmail = "-";

                entity.ModifiedUtc = _dateTimeProvider.Now();
                // Setting AnonymizedUtc keeps the person out of later runs' selection.
                entity.AnonymizedUtc = _dateTimeProvider.Now();
            }

            // One save writes every anonymized person at once; if none were selected, there is
            // nothing to write.
            await _storage.SaveChangesAsync(cancellationToken);
        }
    }
}
