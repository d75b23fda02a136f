/*
 * Manages startup executors, each a named configuration with ordered items, and the connections
 * that link an entity and a config type to one executor. AddAsync fills a missing id, validates,
 * stages the executor and its items, and saves them with one final SaveChangesAsync call. Reads
 * leave out executors and items whose DeletedUtc is set. Connection lookup tries the given entity
 * first, then falls back to the row whose entity id is "default" for that config type;
 * AddConnectionAsync writes such rows and uses "default" when no entity is given.
 */
using System.Linq.Expressions;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Models;
using PelveTix.Shared.Core.Models.CustomExecutor;
using PelveTix.Shared.Core.Services;

 namespace PelveTix.Base.Core.Services.CustomStartupExecutors;

 public class CustomStartupExecutorService : ICustomStartupExecutorService
 {
     private readonly IStorage _storage;
     /// <summary>
     /// Used only when an executor arrives without an id.
     /// </summary>
     private readonly BaseIdHelper _idHelper;
     /// <summary>
     /// Source of the CreatedUtc and ModifiedUtc stamps on new executors and items.
     /// </summary>
     private readonly IDateTimeProvider _dateTimeProvider;

     public CustomStartupExecutorService(IStorage storage, BaseIdHelper idHelper, IDateTimeProvider dateTimeProvider)
     {
         _storage = storage;
         _idHelper = idHelper;
         _dateTimeProvider = dateTimeProvider;
     }

     public async Task<ServiceStatus> AddAsync(AddCustomStartupExecutorModel model,
         CancellationToken cancellationToken = default)
     {
       
         // An id supplied by the caller is kept as is; a new id is made only when it is null or
         // empty. The model is changed, so the caller sees the generated id.
         if (string.IsNullOrEmpty(model.CustomStartupExecutorId))
         {
             var tenantId = "VP_PelveTix_Tenant_FenteVia";
             // A friendly prefix is made first under the fixed tenant id and then passed to
             // GenerateUniqueId, which builds the final id from it.
             var prefix = _idHelper.CreateFriendlyId<BaseIdDefinition.CustomStartupExecutor>(tenantId, null);
             
             model.CustomStartupExecutorId = _idHelper.GenerateUniqueId<BaseIdDefinition.CustomStartupExecutor>(tenantId, prefix);
         }
         
         var validator = new CustomStartupExecutorAddValidator(model);
         var foundErrors = validator.Run();
         // On validation errors nothing is added and the errors come back in the status instead of
         // an exception.
         if (foundErrors.Any())
         {
             return new ServiceStatus(foundErrors);
         }
         
         // Cancellation is checked before the executor and before each item, all of which precede
         // the one SaveChangesAsync call at the end.
         cancellationToken.ThrowIfCancellationRequested();
         await _storage.AddAsync(new CustomStartupExecutor()
         {
             CustomStartupExecutorId = model.CustomStartupExecutorId,
             Name = model.Name,
             Description = model.Description,
             ConfigSortableType = model.ConfigSortableType,
             CreatedUtc = _dateTimeProvider.Now(),
             ModifiedUtc = _dateTimeProvider.Now(),
             DeletedUtc = null
         }, cancellationToken);
         
         // A null item list becomes an empty one, so the loop runs zero times and only the
         // executor is stored.
         if (model.Items == null)
         {
             model.Items = new List<BaseCustomStartupExecutorItemModel>();
         }
         
         foreach (var item in model.Items)
         {
             cancellationToken.ThrowIfCancellationRequested();
             // Each item is linked to its executor by the executor id; the item's own id is not
             // set here.
             await _storage.AddAsync(new CustomStartupExecutorItem()
             {
                 CustomStartupExecutorId = model.CustomStartupExecutorId,
                 StartupClassName =  item.StartupClassName,
                 SortOrder = item.SortOrder,
                 CreatedUtc = _dateTimeProvider.Now(),
                 ModifiedUtc = _dateTimeProvider.Now(),
                 DeletedUtc = null
             }, cancellationToken);
         }
         
         await _storage.SaveChangesAsync(cancellationToken);
         // The success status carries the executor id, which may be the one generated above.
         return new ServiceStatus(model.CustomStartupExecutorId, true);
     }


     /// <summary>
     /// Returns null when no executor with this id has a null DeletedUtc.
     /// </summary>
     public CustomStartupExecutorInfoModel? GetById(string id)
     {
         var customStartupExecutor = _storage.CustomStartupExecutors.Where(cse => cse.CustomStartupExecutorId == id && cse.DeletedUtc == null)
             .Select(cse =>  new CustomStartupExecutorInfoModel()
         {
             CustomStartupExecutorId = cse.CustomStartupExecutorId,
             Name = cse.Name,
             Description = cse.Description,
             ConfigSortableType = cse.ConfigSortableType,
             CreatedUtc =  cse.CreatedUtc,
             ModifiedUtc = cse.ModifiedUtc,
             Items = cse.CustomStartupExecutorItems.Where(x => x.DeletedUtc == null).Select(y => new CustomStartupExecutorItemModel()
             {
                 Id = y.CustomStartupExecutorItemId,
                 StartupClassName = y.StartupClassName,
                 SortOrder = y.SortOrder,
                 CreatedUtc = y.CreatedUtc,
                 ModifiedUtc = y.ModifiedUtc
             }).ToList()
         }).FirstOrDefault();
         if (customStartupExecutor != null)
         {
             // Items are sorted by SortOrder after the query, in memory; for example, items with
             // SortOrder 3, 1, 2 come back as 1, 2, 3.
             customStartupExecutor.Items = customStartupExecutor.Items.OrderBy(x => x.SortOrder).ToList();
         }
         return customStartupExecutor;
     }
     
     /// <summary>
     /// Executor in the result comes from GetById, so it is null when the connected executor has
     /// been soft-deleted even though the connection row was found.
     /// </summary>
     public CustomStartupExecutorConnectionModel? GetConnectionByEntityIdAndType(string entityId, ConfigSortableType configSortableType)
     {
         var connection = _storage.CustomStartupExecutorEntityConnections.FirstOrDefault(x => x.EntityId == entityId && x.ConfigSortableType ==  configSortableType);
         if (connection != null)
         {
             return new CustomStartupExecutorConnectionModel()
             {
                 ConnectionId = connection.CustomStartupExecutorEntityConnectionId,
                 Executor = GetById(connection.CustomStartupExecutorId)
             };
         }

         // When this entity has no connection of its own, the default connection for the type is
         // used, which may itself be null.
         return GetConnectionByType(configSortableType);
     }
     
     public CustomStartupExecutorConnectionModel? GetConnectionByType(ConfigSortableType configSortableType)
     {
         // "default" is the same entity id that AddConnectionAsync uses when no entity is given.
         var connection = _storage.CustomStartupExecutorEntityConnections.FirstOrDefault(x =>x.EntityId == "default" && x.ConfigSortableType ==  configSortableType);
         if (connection != null)
         {
             return new CustomStartupExecutorConnectionModel()
             {
                 ConnectionId = connection.CustomStartupExecutorEntityConnectionId,
                 Executor = GetById(connection.CustomStartupExecutorId)
             };
         }

         return null;
     }

     public async Task<ServiceStatus> AddConnectionAsync(
         ConfigSortableType configSortableType,
         string customStartupExecutorId,
         string entityId = "default",
         CancellationToken cancellationToken = default)
     {
         
         cancellationToken.ThrowIfCancellationRequested();
         await _storage.AddAsync(new CustomStartupExecutorEntityConnection()
         {
             CustomStartupExecutorId = customStartupExecutorId,
             EntityId = entityId,
             ConfigSortableType =  configSortableType
         }, cancellationToken);
         
         await _storage.SaveChangesAsync(cancellationToken);
         // After saving, the row matching all three values is read back to get its generated id,
         // which is returned as a string in the success status.
         return new ServiceStatus(_storage.CustomStartupExecutorEntityConnections.First(x => x.EntityId == entityId && x.ConfigSortableType == configSortableType&& x.CustomStartupExecutorId == customStartupExecutorId).CustomStartupExecutorEntityConnectionId.ToString(), true);
     }
 }
