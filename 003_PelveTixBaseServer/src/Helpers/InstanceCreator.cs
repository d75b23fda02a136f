/*
 * Builds the base services by hand, and caches one instance of each around a storage obtained from
 * IBaseDbFactory. CreateStorage keeps that storage, and each service field is filled once with
 * ??=. Passing clearStorage true drops the cached storage, but only services created afterwards
 * use the new one. Services already cached keep the storage they were built with. Transaction
 * handlers, date-time providers, and search and advanced-filter configurations are built fresh on
 * every call.
 */
using PelveTix.Base.Core.Data;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.FieldKey;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Base.Server.AppServices;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Services;
using DateTimeProvider = PelveTix.Shared.Core.Helpers.DateTimeProvider.UtcDateTimeProvider;
using PelveTix.Shared.Core.Data;
using Microsoft.Extensions.Logging;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Base.Core.Services.AdvancedFilter;
using PelveTix.Base.Server.Helpers.AdvancedFilters;
using PelveTix.Base.Server.Helpers.Search;

namespace PelveTix.Base.Server.Helpers;

public class InstanceCreator : IInstanceContractBaseCreator
{
    /// <summary>
    /// Shared by every service this creator builds, until a call passes clearStorage true.
    /// </summary>
    private IStorage? _storage;
    private readonly IBaseDbFactory _dbFactory;
    private readonly ILoggerFactory _loggerFactory;
    private CustomFieldAppService? _customFieldAppService;
    private ICustomFieldEntityService? _customFieldEntityService;
    private ICustomFieldService? _customFieldService;
    private ICustomFieldValueService? _customFieldValueService;
    private IFieldKeyService? _fieldKeyService;
    private IInstanceContractBaseCreator? _instanceContractBaseCreator;
    private readonly IEnvironmentHandler _environmentHandler;
    private SharedIdHelper? _baseIdHelper;
    private IFriendlyIdCounterService? _friendlyIdCounterService;

    public InstanceCreator(IBaseDbFactory dbFactory, ILoggerFactory loggerFactory, IEnvironmentHandler environmentHandler)
    {
        _dbFactory = dbFactory;
        _loggerFactory = loggerFactory;
        _environmentHandler = environmentHandler;
    }

    /// <summary>
    /// The flag is passed by ref and reset to false after the storage is dropped. That way, later
    /// steps in the same call reuse the storage just created instead of replacing it again.
    /// </summary>
    public IStorage CreateStorage(ref bool clearStorage)
    {
        if (clearStorage)
        {
            _storage = null;
            clearStorage = false;
        }
        return _storage ??= _dbFactory.Create();
    }
    public CustomFieldAppService CreateCustomFieldAppService(bool clearStorage = false)
    {
        // Once this service is cached, clearStorage has no effect, because CreateStorage is not
        // called again. CreateCustomFieldService gets false so that it reuses the storage made for
        // this service.
        if (_customFieldAppService == null)
        {
            _customFieldAppService = new CustomFieldAppService(CreateStorage(ref clearStorage), CreateCustomFieldService(false));
        }
        return _customFieldAppService;
    }

    public ICustomFieldEntityService CreateCustomFieldEntityService(bool clearStorage = false)
    {
        _customFieldEntityService ??= new CustomFieldEntityService(CreateStorage(ref clearStorage));
        return _customFieldEntityService;
    }

    public ICustomFieldService CreateCustomFieldService(bool clearStorage = false)
    {
        _customFieldService ??= new CustomFieldService(CreateStorage(ref clearStorage));
        return _customFieldService;
    }

    public IFieldKeyService CreateFieldKeyService(bool clearStorage = false)
    {
        // Example with clearStorage true: CreateStorage drops the storage, creates a new one and
        // sets the local flag to false. CreateSharedIdHelper(clearStorage) then receives false and
        // reuses that same new storage.
        _fieldKeyService ??= new FieldKeyService(CreateStorage(ref clearStorage), CreateDateTimeProvider(), CreateInstanceContractBaseCreator(), _dbFactory, CreateSharedIdHelper(clearStorage));
        return _fieldKeyService;
    }

    public IInstanceContractBaseCreator CreateInstanceContractBaseCreator()
    {
        // This is a separate InstanceCreator with its own empty caches, built from the same
        // factory, logger factory and environment handler. It does not share this instance's
        // storage or services. It is cached, so repeated calls return the same second creator.
        _instanceContractBaseCreator ??= new InstanceCreator(_dbFactory, _loggerFactory, _environmentHandler);
        return _instanceContractBaseCreator;
    }

    public ICustomFieldValueService CreateCustomFieldValueService(bool clearStorage = false)
    {
        // The ref call has already reset clearStorage by the time CreateFriendlyCounterService
        // runs. The counter service is therefore built on the same storage, or reused from the
        // cache.
        _customFieldValueService ??= new CustomFieldValueService(CreateStorage(ref clearStorage), new BaseIdHelper(CreateFriendlyCounterService(clearStorage)));
        return _customFieldValueService;
    }

    /// <summary>
    /// Returns a new handler on each call. With createNewContext false, the handler has no context
    /// yet, and the caller must call CreateContext before using it.
    /// </summary>
    public IDbTransactionHandler CreateBaseDbTransactionHandler(bool createNewContext = true)
    {
        var transactionHandler = new BaseDbTransactionHandler(_dbFactory);
        if (createNewContext)
        {
            transactionHandler.CreateContext();
        }
        return transactionHandler;
    }

    public SharedIdHelper CreateSharedIdHelper(bool clearStorage = false)
    {
        _baseIdHelper ??= new SharedIdHelper(CreateFriendlyCounterService(clearStorage));
        return _baseIdHelper;
    }

    public IFriendlyIdCounterService CreateFriendlyCounterService(bool clearStorage = false)
    {
        _friendlyIdCounterService ??= new FriendlyIdCounterService(CreateStorage(ref clearStorage));
        return _friendlyIdCounterService;
    }

    /// <summary>
    /// Not cached, so every call returns a new UTC provider through the DateTimeProvider alias.
    /// </summary>
    public IDateTimeProvider CreateDateTimeProvider()
    {
        return new DateTimeProvider();
    }

    /// <summary>
    /// The full-text search index, in the folder the SearchIndexFolder setting names under the web
    /// root.
    /// </summary>
    public ISearchConfiguration CreateSearchConfiguration(bool createNewContext = true)
    {
        var searchSettings = SearchSettingsManager.Create(SettingsHelper.GetConfigurationSection("SearchIndexFolder").Value, _environmentHandler.WebRootPath);
        // createNewContext is passed as the clearStorage flag. With the default true, the cached
        // storage is discarded and the update service gets a new one, which later-created services
        // will also use.
        return new SearchConfiguration(_loggerFactory, searchSettings, new LuceneCharacterHelper(), new SearchLuceneUpdateService(CreateStorage(ref createNewContext)));
    }

    /// <summary>
    /// The advanced filter index, in the folder the AdvancedFilterIndexFolder setting names under
    /// the web root.
    /// </summary>
    public IAdvancedFilterConfiguration CreateAdvancedFilterConfiguration(bool createNewContext = true)
    {
        var advancedFilterSettings = AdvancedFilterSettingsManager.Create(SettingsHelper.GetConfigurationSection("AdvancedFilterIndexFolder").Value, _environmentHandler.WebRootPath);
        var luceneCharacterHelper = new LuceneCharacterHelper();
        var advancedFilterLuceneUpdateService = new AdvancedFilterLuceneUpdateService(CreateStorage(ref createNewContext));
        // CreateCustomFieldAppService uses the storage just created only if it was not cached
        // already. Otherwise the cached instance keeps its earlier storage.
        var advancedFilterService = new AdvancedFilterService(_loggerFactory, advancedFilterSettings, CreateCustomFieldAppService(), luceneCharacterHelper, advancedFilterLuceneUpdateService);
        return new AdvancedFilterConfiguration(_loggerFactory, advancedFilterSettings, luceneCharacterHelper, advancedFilterService, advancedFilterLuceneUpdateService);
    }
}
