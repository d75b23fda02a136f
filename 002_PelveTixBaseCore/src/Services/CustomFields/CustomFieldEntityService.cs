/*
 * Stores and reads custom field entities, each an id and a name. Add checks the model with
 * ValidateAdd and throws on any error, then writes a new entity. GetById and GetAll return copies
 * projected into read models. Every method takes an optional transaction handler and gets its
 * storage from BaseDbTransactionStorageFactory with it, so the work can join a caller's
 * transaction.
 */
using PelveTix.Base.Core.Data;
 using PelveTix.Base.Core.Data.Entities;
 using PelveTix.Base.Core.Definitions;
 using PelveTix.Shared.Core.Data;
 using PelveTix.Shared.Core.Helpers.Validation;
 using PelveTix.Shared.Core.Models.CustomField;
 using PelveTix.Shared.Core.Services;
 
 namespace PelveTix.Base.Core.Services.CustomFields;
 
 public class CustomFieldEntityService : ICustomFieldEntityService
 {
     private readonly IStorage _storage;
     
     public CustomFieldEntityService(IStorage storage)
     {
         _storage = storage;
     }
 
     public void Add(AddCustomFieldEntityModel model, IDbTransactionHandler dbTransactionHandler = null)
     {
         // Both checks always run, so a model missing both id and name reports both error keys in
         // one exception.
         var validationErrors = ValidateAdd(model);
         if (validationErrors.Any())
         {
             throw new CustomValidationException("Add - Validation is invalid", validationErrors);
         }
         
         var customFieldEntity = new CustomFieldEntity
         {
             CustomFieldEntityId = model.CustomFieldEntityId,
             Name = model.Name,
         };
         
         // Without a handler the entity is saved at once; with one, the method only adds it and
         // leaves saving to the caller.
         var availableStorage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
         availableStorage.Add(customFieldEntity);
         if (dbTransactionHandler == null)
         {
             availableStorage.SaveChanges();
         }
     }
     
     /// <summary>
     /// Returns null when no entity has this id.
     /// </summary>
     public GetCustomFieldEntityModel? GetById(string id, IDbTransactionHandler dbTransactionHandler = null)
     {
         return BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler).CustomFieldEntities
             .Where(x => x.CustomFieldEntityId == id)
             .Select(x => new GetCustomFieldEntityModel
             {
                 CustomFieldEntityId = x.CustomFieldEntityId,
                 Name = x.Name
             })
             .FirstOrDefault();
     }
     
     /// <summary>
     /// ToList runs the query here, so the caller gets a finished list rather than a deferred
     /// query.
     /// </summary>
     public IEnumerable<GetCustomFieldEntityModel> GetAll(IDbTransactionHandler dbTransactionHandler = null)
     {
         var baseStorage = BaseDbTransactionStorageFactory.GetStorage(_storage, dbTransactionHandler);
         return baseStorage.CustomFieldEntities
             .Select(x => new GetCustomFieldEntityModel
             {
                 CustomFieldEntityId = x.CustomFieldEntityId,
                 Name = x.Name
             })
             .ToList();
     }
 
     /// <summary>
     /// An empty returned list means the model is valid; a null or empty string counts as missing.
     /// </summary>
     private List<string> ValidateAdd(AddCustomFieldEntityModel model)
     {
         List<string> foundErrors = new List<string>();
         if (string.IsNullOrEmpty(model.Name))
         {
             foundErrors.Add(ErrorKeys.CustomFieldEntityNameRequired);
         }
         if (string.IsNullOrEmpty(model.CustomFieldEntityId))
         {
             foundErrors.Add(ErrorKeys.CustomFieldEntityIdRequired);  
         }
 
         return foundErrors;
     }
 }
