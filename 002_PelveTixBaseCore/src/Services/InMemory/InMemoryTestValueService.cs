/*
 * Stores a new test value for one tenant in the in-memory storage, and fills in an identifier when
 * the caller gives none. InMemoryTestValueAddModel carries the input, with TenantId fixed at
 * construction. Add turns it into an InMemoryTestValue stamped with the provider's current time
 * and not marked deleted.
 */
using PelveTix.Base.Core.Data.InMemory;
using PelveTix.Base.Core.Data.InMemory.Entities;
using PelveTix.Custom.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;

namespace PelveTix.Base.Core.Services.InMemory
{
    public class InMemoryTestValueService
    {
        private InMemoryStorage _inMemoryStorage;
        private SharedIdHelper _idHelper;
        private IDateTimeProvider _dateTimeProvider;

        public InMemoryTestValueService(InMemoryStorage inMemoryStorage, SharedIdHelper sharedIdHelper, IDateTimeProvider dateTimeProvider)
        {
            _inMemoryStorage = inMemoryStorage;
            _idHelper = sharedIdHelper;
            _dateTimeProvider = dateTimeProvider;
        }

        public void Add(InMemoryTestValueAddModel model)
        {
            // A null or empty id is replaced by one from the shared id helper for this tenant. It
            // is written back onto the model, so the caller can read the id that was used.
            if (string.IsNullOrEmpty(model.TestValueId))
            {
                model.TestValueId = _idHelper
                    .GenerateUniqueMigrationSafeId<BaseIdDefinition.InMemoryTestValue>(model.TenantId,
                        "Base");
            }

            var testValue = new InMemoryTestValue(model.TenantId)
            {
                TestValueId = model.TestValueId,
                Name = model.Name,
                Description = model.Description,
                ShortName = model.ShortName,
                CreatedUtc = _dateTimeProvider.Now(),
                ModifiedUtc = _dateTimeProvider.Now(),
                DeletedUtc = null
            };

            _inMemoryStorage.Add(testValue);
        }
    }

    /// <summary>
    /// Input for Add. The tenant can be set only through the constructor, because TenantId has a
    /// private setter.
    /// </summary>
    public class InMemoryTestValueAddModel
    {
        public InMemoryTestValueAddModel(string tenantId)
        {
            TenantId = tenantId;
        }

        public string? TestValueId { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
        public string TenantId { get; private set; }
    }
}
