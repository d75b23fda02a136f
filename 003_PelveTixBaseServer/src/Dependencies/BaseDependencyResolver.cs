/*
 * Registers the Base module's services, helpers, admin circuit state, search indexes and GraphQL
 * fields into a dependency injection collection. Register first builds a temporary provider from
 * the registrations that already exist, so ConfigurationItemsContainer and AppSettings can be read
 * while the collection is still being filled. It then chooses the account and auth services by the
 * configured AuthModeType. It ends with five private helpers that run in a fixed order. The
 * remaining methods identify the resolver and give its sort order and dependency type to whatever
 * loads and orders resolvers.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System.Reflection;
using PelveTix.Base.Server.Configuration.MenuExportPlugins;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Dependencies;
using PelveTix.Shared.Server.Services.Menu;
using PelveTix.Base.Server.Code;
using PelveTix.Base.Server.Areas.Admin.Code.ExportTemplate;
using PelveTix.Base.Server.Areas.Admin.Code.Services.Menu;
using PelveTix.Base.Server.Areas.Admin.Interfaces;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Server.AppServices;
using PelveTix.Base.Server.Authorization;
using PelveTix.Base.Server.Code.Assemblys;
using PelveTix.Base.Server.Code.Bundler;
using PelveTix.Base.Server.Code.CommandQueues;
using PelveTix.Base.Server.Code.CommandQueues.CommandQueueProcesses;
using PelveTix.Base.Server.Code.CommandQueues.Services;
using PelveTix.Base.Server.Code.EmailDispatchers;
using PelveTix.Base.Server.Code.Files;
using PelveTix.Base.Server.Code.Hangfire;
using PelveTix.Base.Server.Code.Impersonate;
using PelveTix.Base.Server.Code.News;
using PelveTix.Base.Server.Code.Settings;
using PelveTix.Base.Server.Helpers;
using PelveTix.Base.Server.Helpers.ExportTemplate;
using PelveTix.Base.Server.Models.Blazor;
using PelveTix.Shared.Core.Code.RegisterUser;
using PelveTix.Shared.Core.Code.ReportSystem;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Definitions.Settings;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Helpers.DateTimeProvider;
using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Services.CustomFieldFile;
using PelveTix.Shared.Core.Services.ExportTemplate;
using PelveTix.Shared.Server.Jobs;
using PelveTix.Base.Server.Areas.Admin.WebAppServices.TestRoom;
using PelveTix.Shared.Server.Services;
using PelveTix.Shared.Server.Authorization;
using PelveTix.Shared.Core.Services.AuthSync;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Base.Core.Services.AuthSync;
using PelveTix.Base.Core.Services.Gdpr;
using PelveTix.Auth.Contract.ConfigEntities.Importers;
using PelveTix.Base.Core.Data.ConfigImporters.Applications;
using PelveTix.Base.Core.Data.ConfigImporters.Tenants;
using PelveTix.Shared.Server.Services.ContextSettings;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Authorization;
using PelveTix.Base.Core.Data.InMemory;
using PelveTix.Base.Core.Services.AuthInMemory;
using PelveTix.Base.Core.Data.CustomConfigImportExporter;
using PelveTix.Base.Core.Services.TenantMigrationServices;
using PelveTix.Base.Core.Services.InMemory;
using PelveTix.Base.Core.Services.Person;
using PelveTix.Base.Core.Services.PersonUser;
using PelveTix.Base.Server.Authorization;
using PelveTix.Base.Core.Services.AuthSimple;
using PelveTix.Base.Server.Authorization;
using PelveTix.Base.Core.Services.CustomFields;
using PelveTix.Base.Core.Services.FieldKey;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Core.Services;
using PelveTix.Base.Core.Services.AllowedTenants;
using PelveTix.Base.Core.Services.CommandQueueServices;
using PelveTix.Base.Core.Services.EmailQueue;
using PelveTix.Base.Core.Services.News;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;
using PelveTix.Base.Core.Services.Setting;
using PelveTix.Base.Core.Services.ExportTemplate;
using PelveTix.Base.Core.Services.CustomStartupExecutors;
using PelveTix.Base.Core.Services.RegisteredStartupConfigureItem;
using PelveTix.Base.Core.Services.CustomFieldFile;
using static PelveTix.Shared.Core.Definitions.Settings.SettingDataTypeDefinition;
using PelveTix.Custom.Core.Helpers;
using PelveTix.Base.Core.Services.TenantSeed;
using PelveTix.Base.Core.Services.AdvancedFilter;
using PelveTix.Base.Core.Services.AuthEmailUser;
using PelveTix.Base.Server.Areas.Admin.Code.BlazorHelpers;
using PelveTix.Base.Server.Areas.Admin.Code.ControllerHelpers;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Contexts;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Initialization;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Localization;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Snapshots;
using PelveTix.Base.Server.Areas.Admin.Code.Circuit.Tenant;
using PelveTix.Base.Server.Components.VP.Dialogs;
using PelveTix.Base.Server.GraphQLActions.AdvancedFilter;
using PelveTix.Base.Server.GraphQLActions.CustomField;
using PelveTix.Base.Server.GraphQLActions.CustomFieldEntity;
using PelveTix.Base.Server.GraphQLActions.CustomFieldValue;
using PelveTix.Base.Server.GraphQLActions.Export;
using PelveTix.Base.Server.GraphQLActions.Search;
using PelveTix.Base.Server.Helpers.AdvancedFilters;
using PelveTix.Base.Server.Helpers.ExportEntities;
using PelveTix.Base.Server.GraphQLHandlers;
using PelveTix.Base.Server.Helpers.Search;
using PelveTix.Shared.Core.Helpers.Search;
using PelveTix.Shared.Server.GraphQL.Actions;

namespace PelveTix.Base.Server.Dependencies
{
    public class BaseDependencyResolver : IDependencyResolver, IConfigSortable
    {
        public string GetModuleName() => "Base";

        /// <summary>
        /// MethodBase.GetCurrentMethod().DeclaringType is the class that declares this method, so
        /// the result is "BaseDependencyResolver". A subclass that does not override GetName gets
        /// the same string.
        /// </summary>
        public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;
        /// <summary>
        /// The IConfigSortable sort order for this resolver is a fixed value of 1.
        /// </summary>
        public double GetSortOrder() => 1;

        /// <summary>
        /// Adds registrations in place; nothing is resolved from the final container here. Where a
        /// service type is added more than once, a single GetService returns the last registration,
        /// and IEnumerable&lt;T&gt; returns all of them in the order they were added.
        /// </summary>
        public void Register(IServiceCollection services, EnvironmentMode environmentMode)
        {
            // This provider is built from a snapshot of the collection as it stands on entry.
            // AppSettings and ConfigurationItemsContainer must therefore be registered before
            // Register runs, and nothing added below is visible through this provider.
            var provider = services.BuildServiceProvider();

            // GetService returns null when the type is not registered. The code tolerates that for
            // this value, because the Gdpr block below only runs when it is non-null.
            var apiBasicAuthSettings = provider.GetService<ConfigurationItemsContainer>();
            // Unlike the container above, appSettings is dereferenced without a check, for
            // MailSettings, AuthSettings and SettingEntitySettings. A missing AppSettings
            // registration therefore throws NullReferenceException inside Register.
            var appSettings = provider.GetService<AppSettings>();

            // TryAddSingleton keeps any IHttpContextAccessor that is already registered and only
            // adds HttpContextAccessor when there is none.
            services.TryAddSingleton<IHttpContextAccessor, HttpContextAccessor>();
            services.AddSingleton<IDateTimeProvider, UtcDateTimeProvider>();

            services.AddTransient<IMenuLayerProvider, MenuLayerProvider>();
            // NullMenuExportPlugin is the only IMenuExportPlugin this resolver adds. Any plugin
            // registered later wins a single resolution, and both appear in an enumeration.
            services.AddTransient<IMenuExportPlugin, NullMenuExportPlugin>();
            services.AddTransient<Menu>();

            services.AddTransient<IJobManager, HangfireJobManager>();

            services.AddTransient<CustomFieldEntityAppService>();
            services.AddTransient<ICustomFieldEntityService, CustomFieldEntityService>();

            services.AddTransient<CustomFieldAppService>();
            services.AddTransient<ICustomFieldService, CustomFieldService>();

            services.AddTransient<CustomFieldValueAppService>();
            // CustomFieldValueService can be resolved by its class and by its interface. Being
            // transient, each request for either gets a new instance, so the two never share
            // state.
            services.AddTransient<CustomFieldValueService>();
            services.AddTransient<ICustomFieldValueService, CustomFieldValueService>();
            services.AddTransient<ICustomFieldValueHelper, CustomFieldValueHelper>();

            // The name is fully qualified because PelveTix.Base.Core.Services, which is also
            // imported, declares a different ExportTemplateService. That type is registered in
            // RegisterGraphQLActions.
            services.AddTransient<IExportTemplateService, PelveTix.Base.Core.Services.ExportTemplate.ExportTemplateService>();
            services.AddTransient<IExportTemplateWebAppService, ExportTemplateWebAppService>();
            services.AddTransient<ExportTemplateDataManager>();
            services.AddTransient<IExportTemplateExcelHandler, ExportTemplateExcelHandler>();
            services.AddTransient<IExportTemplateEntityServiceResolver, ExportTemplateEntityServiceResolver>();
            services.AddTransient<IExportTemplateHelper, ExportTemplateHelper>();
            // The test entity service is the only IExportTemplateEntityService registered by this
            // module.
            services.AddTransient<IExportTemplateEntityService, TestEntityExportTemplateEntityService>();

            services.AddTransient<EmailQueueService>();
            services.AddTransient<IEmailQueueService, EmailQueueService>();
            services.AddTransient<EmailSendQueueAppService>();
            services.AddTransient<EmailDispatcherFactory>();
            services.AddTransient<EmailWebAppService>();
            services.AddTransient<TestRoomWebAppService>();
            // Five IEmailDispatcher implementations are added. Resolving
            // IEnumerable<IEmailDispatcher> yields all five in this order: SMTP, AWS SES, log,
            // Microsoft Graph, not-defined. A plain IEmailDispatcher resolves to
            // NotDefiniedEmailDispatcher because it is registered last.
            services.AddTransient<IEmailDispatcher, SmtpEmailDispatcher>();
            services.AddTransient<IEmailDispatcher, AWSSESEmailDispatcher>();
            services.AddTransient<IEmailDispatcher, LogEmailDispatcher>();
            services.AddTransient<IEmailDispatcher, MicrosoftGraphEmailDispatcher>();
            services.AddTransient<IEmailDispatcher, NotDefiniedEmailDispatcher>();
            // The EmailSettings object read from the startup snapshot is registered as an
            // instance, so every consumer gets that same object for the application's lifetime.
            services.AddSingleton<EmailSettings>(appSettings.MailSettings);

            services.AddTransient<IAuthSyncUserService, AuthSyncUserService>();
            services.AddTransient<AuthSyncTenantService>();
            services.AddTransient<IAuthSyncTenantService, AuthSyncTenantService>();
            services.AddTransient<AuthSyncApplicationService>();
            services.AddTransient<IAuthSyncApplicationService, AuthSyncApplicationService>();
            services.AddTransient<AuthSyncGroupService>();
            services.AddTransient<IAuthSyncGroupService, AuthSyncGroupService>();
            services.AddTransient<AuthSyncRoleService>();
            services.AddTransient<IAuthSyncRoleService, AuthSyncRoleService>();
            services.AddTransient<AuthCustomFieldValueService>();
            services.AddTransient<AuthSyncPersonService>();
            services.AddTransient<AuthSyncWebAppService>();
            services.AddTransient<SystemConfigurationWebAppService>();
            services.AddTransient<CustomFieldWebAppService>();
            services.AddTransient<IAllowedTenantService, AllowedTenantService>();
            services.AddTransient<IAllowedTenantSubscribeManager, AllowedTenantSubscribeManager>();
            services.AddTransient<AuthSyncCustomFieldService>(); 
            services.AddTransient<ApiBasicAuthTenantClientService>();
            services.AddTransient<ApiBasicAuthTenantClientWebAppService>();
            // This is the default append provider for every mode. In InMemory mode a second one is
            // added below, so a single resolution then gets
            // AuthInMemoryRegisterUserAppendProvider, while an enumeration gets both.
            services.AddTransient<IRegisterUserAppendProvider, RegisterUserDoNothingAppendProvider>();

            // A null AuthSettings throws at the first mode comparison below.
            var authSettings = appSettings.AuthSettings;

            // The four branches are exclusive. InMemory and Simple get local user services,
            // EmbeddedDB and LocalRemoteAuthServer get the remote-auth-server account service, and
            // every other mode except None gets the dummy account service. With None, neither
            // IAccountWebAppService nor IAuthWebAppService is registered, so anything that needs
            // them fails at resolution.
            if (authSettings.AuthModeType == AuthModeType.InMemory)
            {
                services.AddTransient<IAccountWebAppService, AccountLocalWebAppService>();
                services.AddTransient<IAuthWebAppService, AuthWebAppService>();

                services.AddTransient<IAuthLocalUserService, AuthInMemoryUserService>();
                services.AddTransient<IRegisterUserAppendProvider, AuthInMemoryRegisterUserAppendProvider>();
                services.AddTransient<IAuthEmailUserService, EmailAuthInMemoryUserService>();
            }
            else if (authSettings.AuthModeType == AuthModeType.Simple)
            {
                services.AddTransient<IAccountWebAppService, AccountLocalWebAppService>();
                services.AddTransient<IAuthWebAppService, AuthWebAppService>();
                // AuthSimpleUserService is registered under both interfaces as separate transient
                // registrations, so each interface yields its own instance.
                services.AddTransient<IAuthLocalUserService, AuthSimpleUserService>();
                services.AddTransient<IAuthSimpleUserService, AuthSimpleUserService>();
                services.AddTransient<IAllowedTenantSubscribeClient, AuthSimpleUserAllowedTenantSubscribeClient>();
                // In Simple mode this is the first ITenantMigrationEntityService added. It is
                // followed later by the custom field and base person services, and an enumeration
                // returns them in that order.
                services.AddTransient<ITenantMigrationEntityService, AuthSimpleTenantMigrationUserService>();
                services.AddTransient<IAuthEmailUserService, EmailAuthSimpleUserService>();
            }
            else if (authSettings.AuthModeType == AuthModeType.EmbeddedDB ||
                     authSettings.AuthModeType == AuthModeType.LocalRemoteAuthServer)
            {
                services.AddTransient<IAccountWebAppService, AccountLocalRemoteAuthServerWebAppService>();
                services.AddTransient<IAuthWebAppService, AuthWebAppService>();
                services.AddTransient<IAuthLocalRemoteUserService, AuthLocalRemoteUserService>();
            }
            else if (authSettings.AuthModeType != AuthModeType.None)
            {
                services.AddTransient<IAccountWebAppService, AccountLocalDummyWebAppService>();
                services.AddTransient<IAuthWebAppService, AuthWebAppService>();
            }
            // The modes without a local user store send no account emails.
            if (authSettings.AuthModeType != AuthModeType.InMemory && authSettings.AuthModeType != AuthModeType.Simple)
            {
                // Since the condition covers every mode except InMemory and Simple, it includes
                // None. In that mode this dummy is the only IAuthEmailUserService registered.
                services.AddTransient<IAuthEmailUserService, EmailDummyAuthEmailUserService>();
            }

            services.AddTransient<AuthExternalProvidersWebAppService>();

            services.AddTransient<IAuthLoginBaseDebugHelper, AuthLoginBaseDebugHelper>();
            services.AddTransient<AccountHelperService>();

            services.AddTransient<IInstanceContractBaseCreator, InstanceCreator>();

            services.AddTransient<UserSubscriptionService>();
            services.AddTransient<ISubscriptionService, SubscriptionService>();

            services.AddTransient<HomePageHelper>();
            services.AddTransient<ErrorPageHelper>();

            services.AddTransient<TenantInfoHelper>();
            
            // A fresh provider is built so that IDateTimeProvider resolves to the
            // UtcDateTimeProvider added above. The Gdpr object is created right away with that
            // instance and the configured GDPR assemblies. Its time provider comes from this
            // temporary provider, not from the final container. When ConfigurationItemsContainer
            // is not registered, no Gdpr singleton is added at all.
            if (apiBasicAuthSettings != null)
            {
                provider = services.BuildServiceProvider();
                services.AddSingleton(new Gdpr(provider.GetService<IDateTimeProvider>(), apiBasicAuthSettings.GdprAssemblies));
            }

            services.AddTransient<UserClaimsRefreshService>();

            // Importers are collected by interface. Two application importers and three tenant
            // importers are registered, and an enumeration yields them in this order.
            services.AddTransient<IApplicationConfigImporter, CustomFieldEntitiesApplicationConfigImporter>();
            services.AddTransient<IApplicationConfigImporter, ApplicationConfigSaveDataImporter>();
            services.AddTransient<ITenantConfigImporter, CustomFieldTenantConfigImporter>();
            services.AddTransient<ITenantConfigImporter, AllowedTenantConfigImporter>();
            services.AddTransient<ITenantConfigImporter, AuthSyncCustomFieldTenantConfigImporter>();

            services.AddTransient<IFriendlyIdCounterService, FriendlyIdCounterService>();

            services.AddTransient<IAssemblyService, AssemblyService>();

            services.AddTransient<ProductVersionService>();

            services.AddTransient<SharedLoginHelper>();
            services.AddTransient<IAuthLoginLogoutProcessHandler, AuthLoginLogoutProcessHandler>();
            services.AddTransient<IAuthPreSignInBehaviour, AuthPreSignInBehaviour>();
            services.AddTransient<IAuthLoginBehaviour, AuthLoginBehaviour>();
            services.AddTransient<IAuthLogoutBehaviour, AuthLogoutBehaviour>();

            services.AddTransient<IFileService, FileService>();
            services.AddTransient<BundlerService>();

            services.AddTransient<ImpersonateWebAppService>();
            services.AddTransient<IImpersonateFilter, ImpersonateFilter>();

            services.AddTransient<UserTenantSelectionService>();
            services.AddTransient<IUserTenantSelectionService, UserTenantSelectionService>();

            services.AddTransient<ICommandQueueService, CommandQueueService>();
            services.AddTransient<ICommandQueueProcessFactory, CommandQueueProcessFactory>();
            // Both command queue processes are registered under the same interface. Each is
            // resolvable only as part of an enumeration, since a single resolution returns the
            // file data process.
            services.AddTransient<ICommandQueueProcess, CommandQueueActivityProcess>();
            services.AddTransient<ICommandQueueProcess, CommandQueueFileDataProcess>();
            services.AddTransient<ActivityCommandQueueService>();
            services.AddTransient<FileDataCommandQueueService>();

            services.AddTransient<IReportSystemAppendProvider, ReportSystemBaseAppendProvider>();

            services.AddTransient<INewsAppService, NewsAppService>();
            services.AddTransient<NewsDownloadService>();
            services.AddTransient<NewsWebAppService>();

            services.AddTransient<SharedIdHelper>();

            services.AddTransient<IRegisteredStartupConfigureItemService, RegisteredStartupConfigureItemService>();
            services.AddTransient<ICustomStartupExecutorService, CustomStartupExecutorService>();

            services.AddTransient<IContextSettingService, ContextSettingService>();
            // The list manager is a singleton, so one instance is shared across all requests and
            // circuits. In contrast, the ContextSettingService that uses it is transient.
            services.AddSingleton<IContextSettingListManager, ContextSettingListManager>();

            // Default, tenant and user setting data types are all added under ISettingDataType and
            // are available together through an enumeration.
            services.AddTransient<ISettingDataType, SettingDefaultDataType>();
            services.AddTransient<ISettingDataType, SettingTenantDataType>();
            services.AddTransient<ISettingDataType, SettingUserDataType>();
            services.AddTransient<ISettingEntityService, SettingEntityService>();
            services.AddTransient<SettingDbManager>();

            services.AddTransient<IContextSettingUpdateService, ContextSettingUpdateService>();
            // The generic AddSingleton takes its service type from the property's declared type,
            // and the container hands out this exact object to every consumer.
            services.AddSingleton(appSettings.SettingEntitySettings);
            services.AddTransient<ISettingWebAppService, SettingWebAppService>();
            services.AddTransient<ICustomConfigImportExporter, CustomBaseTestConfigImportExporter>();
            services.AddTransient<SharedConfigImportExportHelper>();

            // One InMemoryStorage instance is created at registration time and shared by every
            // consumer, so its contents last as long as the container.
            services.AddSingleton<InMemoryStorage>(new InMemoryStorage());

            services.AddTransient<InMemoryTestValueService>();

            services.AddTransient<TenantMigrationServiceManager>();
            services.AddTransient<ITenantMigrationService, BaseTenantMigrationService>();
            services.AddTransient<BaseTenantMigrationService>();
            services.AddTransient<ITenantMigrationEntityService, CustomFieldTenantMigrationService>();
            // Persons migrate beside the custom fields, and BasePersonService is the anonymizing
            // job's service. The demo and test data jobs take their params and the container's
            // demo/test data set-ups from here.
            services.AddTransient<ITenantMigrationEntityService, PelveTix.Base.Core.Services.BasePerson.BasePersonTenantMigrationService>();
            // BasePersonService is also registered below as IBasePersonService. The two
            // registrations are separate transients and produce separate instances.
            services.AddTransient<IAnonymizingService, BasePersonService>();
            services.AddTransient<PelveTix.Base.Server.Jobs.DemoTestData.DemoTestGeneralJobParams>();
            // Each resolution creates a new DemoTestDataSetupCollection from the container's demo
            // and test data set-ups. GetRequiredService throws here if ConfigurationItemsContainer
            // is not registered, even though Register itself tolerated its absence.
            services.AddTransient<PelveTix.Base.Core.Data.DataImporters.Demo.IDemoTestDataSetupCollection>(serviceProvider =>
                new PelveTix.Base.Core.Data.DataImporters.Demo.DemoTestDataSetupCollection(serviceProvider.GetRequiredService<ConfigurationItemsContainer>().DemoTestDataSetups));
            services.AddTransient<ICustomFieldValueTenantMigrationService, CustomFieldValueTenantMigrationService>();
            services.AddTransient<TenantMigrationPersistanceService>();

            services.AddTransient<ICustomFieldFileTransformationManager, CustomFieldFileTransformationManager>();
            services.AddTransient<ICustomFieldFileTransformationService, BaseCustomFieldFileTransformationService>();

            services.AddTransient<IConfigInfoWebAppService, ConfigInfoWebAppService>();

            services.AddTransient<IBasePersonService, BasePersonService>();
            services.AddTransient<IPersonUserService, PersonUserService>();

            services.AddTransient<AuthEmbeddedUserManager>();

            services.AddTransient<FileAttachmentWebAppService>();

            services.AddTransient<ICustomFieldImportService, CustomFieldImportService>();
            services.AddTransient<CustomFieldDynamicPropertiesWebAppService>();

            services.AddTransient<IFieldKeyService, FieldKeyService>();

            // Scoped, so each request scope or Blazor circuit gets its own MenuState.
            services.AddScoped<MenuState>();

            // The helpers are called in this order. Where a helper adds a service type that is
            // also added elsewhere, whichever registration comes last wins a single resolution.
            RegisterBaseCoreServices(services);
            RegisterSearchServices(services);
            RegisterAdminCircuitServices(services);
            RegisterAdminServices(services);
            RegisterGraphQLActions(services);
        }

        /// <summary>
        /// Services of the core part that the services above take.
        /// </summary>
        private static void RegisterBaseCoreServices(IServiceCollection services)
        {
            services.AddTransient<BaseIdHelper>();
            services.AddTransient<SettingAdministrationService>();
            services.AddTransient<ITenantSeedDefinitionService, TenantSeedDefinitionService>();
            services.AddTransient<ITenantSeedInjectionService, TenantSeedInjectionService>();
            // AddMemoryCache only tries to add its services, so it registers nothing new when an
            // IMemoryCache is already present.
            services.AddMemoryCache();
        }

        /// <summary>
        /// Full-text search and the advanced filter, on the index folders the settings name under
        /// the web root (as InstanceCreator builds them).
        /// </summary>
        private static void RegisterSearchServices(IServiceCollection services)
        {
            services.AddTransient<SearchLuceneUpdateService>();
            services.AddTransient<AdvancedFilterLuceneUpdateService>();
            services.AddTransient<AdvancedFilterTemplateService>();
            services.AddTransient<LuceneCharacterHelper>();
            // The factory runs on the first resolution of this singleton. It reads the
            // SearchIndexFolder setting and the web root path, so IEnvironmentHandler must be
            // registered by then. The service type is the return type of
            // SearchSettingsManager.Create.
            services.AddSingleton(serviceProvider => SearchSettingsManager.Create(SettingsHelper.GetConfigurationSection("SearchIndexFolder").Value, serviceProvider.GetRequiredService<IEnvironmentHandler>().WebRootPath));
            services.AddTransient<ISearchService, SearchService>();
            services.AddTransient<SearchAppService>();
            services.AddTransient<AdvancedFilterAppService>();
            // This works the same way as the search settings above, but uses the
            // AdvancedFilterIndexFolder setting. It gives the advanced filter index a folder
            // separate from the search index.
            services.AddSingleton(serviceProvider => AdvancedFilterSettingsManager.Create(SettingsHelper.GetConfigurationSection("AdvancedFilterIndexFolder").Value, serviceProvider.GetRequiredService<IEnvironmentHandler>().WebRootPath));
            services.AddTransient<IAdvancedFilterService, AdvancedFilterService>();
            services.AddTransient<AdvancedFilterWebAppService>();
            services.AddTransient<SearchWebAppService>();
            // The index writers, and the updaters that move the update queues into the indexes.
            services.AddTransient<ISearchConfiguration, SearchConfiguration>();
            services.AddTransient<IAdvancedFilterConfiguration, AdvancedFilterConfiguration>();
            services.AddTransient<SearchIndexUpdater>();
            services.AddTransient<AdvancedFilterIndexUpdater>();
        }

        /// <summary>
        /// State of an admin Blazor circuit: one of each per circuit, under its class and its
        /// interface alike.
        /// </summary>
        private static void RegisterAdminCircuitServices(IServiceCollection services)
        {
            // Each interface is forwarded through a factory to the class's scoped registration, so
            // the class and its interface return one shared instance per circuit. A plain
            // AddScoped<ICurrentBaseContext, CurrentBaseContext> would create a second instance
            // with its own state.
            services.AddScoped<CurrentBaseContext>();
            services.AddScoped<ICurrentBaseContext>(serviceProvider => serviceProvider.GetRequiredService<CurrentBaseContext>());
            services.AddScoped<CircuitCookieContext>();
            services.AddScoped<ICircuitCookieContext>(serviceProvider => serviceProvider.GetRequiredService<CircuitCookieContext>());
            services.AddScoped<AdminUiContext>();
            services.AddScoped<IAdminUiContext>(serviceProvider => serviceProvider.GetRequiredService<AdminUiContext>());
            // The initializer is scoped, so it can hold per-circuit state alongside the contexts
            // above. The snapshot readers, providers and authorizer are transient and hold nothing
            // between uses.
            services.AddScoped<AdminCircuitInitializer>();
            services.AddTransient<CultureSnapshotApplier>();
            services.AddTransient<CircuitCookieSnapshotReader>();
            services.AddTransient<ICircuitCookieDefinition, BaseCircuitCookieDefinition>();
            services.AddTransient<IAdminUiSnapshotProvider, DefaultAdminUiSnapshotProvider>();
            services.AddTransient<ITenantCandidateProvider, DefaultTenantCandidateProvider>();
            services.AddTransient<TenantAuthorizer>();
        }

        /// <summary>
        /// The admin pages' services and the Blazor widgets' state.
        /// </summary>
        private static void RegisterAdminServices(IServiceCollection services)
        {
            services.AddTransient<ISettingDataTypeValidateParamFactory, SettingDataTypeValidateParamFactory>();
            services.AddTransient<AdminDashboardWebAppService>();
            services.AddTransient<AdminMenuWebAppService>();
            services.AddTransient<IAdminUiWebAppService, AdminUiWebAppService>();
            services.AddTransient<BasePersonWebAppService>();
            services.AddTransient<SettingAdministrationWebAppService>();
            services.AddTransient<TenantMigrationWebAppService>();
            services.AddTransient<TenantSeedDefinitionWebAppService>();
            services.AddTransient<TenantSeedInjectionWebAppService>();
            services.AddTransient<IFileStorageWebAppService, FileStorageWebAppService>();
            services.AddTransient<IFileStorageDependencyWebAppService, FileStorageDependencyWebAppService>();
            services.AddTransient<IFileStorageFetchWebAppService, FileStorageFetchWebAppService>();
            services.AddTransient<FileStorageControllerHelper>();
            // VPDialogService is scoped, so each circuit has its own dialog state.
            services.AddScoped<VPDialogService>();
            // This is Radzen's AddRadzenComponents extension method, called in static form, which
            // adds the Radzen component services to the same collection.
            Radzen.ServiceCollectionExtensions.AddRadzenComponents(services);
            // RightSidebarState is scoped, so the sidebar state is kept separately for each
            // circuit.
            services.AddScoped<RightSidebarState>();
        }

        /// <summary>
        /// The GraphQL fields of the Base module and their handlers; BaseQuery and BaseMutation
        /// gather every IBaseQuery and IBaseMutation registered.
        /// </summary>
        private static void RegisterGraphQLActions(IServiceCollection services)
        {
            services.AddTransient<CustomFieldEntityHandler>();
            services.AddTransient<CustomFieldHandler>();
            services.AddTransient<CustomFieldValueHandler>();
            services.AddTransient<AdvancedFilterHandler>();
            services.AddTransient<SearchHandler>();
            services.AddTransient<ExportPropertyHandler>();
            services.AddTransient<ExportPropertyAppService>();
            services.AddTransient<ExportTemplateManager>();
            services.AddTransient<ExportHelper>();

            // The queries and mutations are collected by interface, and an enumeration of
            // IBaseQuery or IBaseMutation yields them in registration order. For example,
            // IBaseQuery yields CustomFieldEntityQuery first and ExportTemplateQuery last.
            services.AddTransient<IBaseQuery, CustomFieldEntityQuery>();
            services.AddTransient<IBaseQuery, CustomFieldQuery>();
            services.AddTransient<IBaseMutation, CustomFieldMutation>();
            services.AddTransient<IBaseQuery, CustomFieldValueQuery>();
            services.AddTransient<IBaseMutation, CustomFieldValueMutation>();
            services.AddTransient<IBaseQuery, AdvancedFilterQuery>();
            services.AddTransient<IBaseMutation, AdvancedFilterMutation>();
            services.AddTransient<IBaseQuery, SearchQuery>();
            services.AddTransient<IBaseQuery, ExportPropertyQuery>();

            // The export templates' GraphQL fields, on the Add/Update/Delete export template service.
            services.AddTransient<PelveTix.Base.Core.Services.ExportTemplateService>();
            services.AddTransient<ExportTemplateAppService>();
            services.AddTransient<ExportTemplateHandler>();
            services.AddTransient<IBaseQuery, ExportTemplateQuery>();
            services.AddTransient<IBaseMutation, ExportTemplateMutation>();
        }

        /// <summary>
        /// Reports this resolver as DependencyType.Base.
        /// </summary>
        public DependencyType GetDependencyType() => DependencyType.Base;

    }
}
