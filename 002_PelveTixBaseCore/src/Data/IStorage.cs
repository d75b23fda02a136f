using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.AuthExport;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using Microsoft.EntityFrameworkCore.Storage;
using PelveTix.Base.Core.Data.Entities.News;
using PelveTix.Base.Core.Data.Entities.Setting;
using PelveTix.Base.Core.Data.Base.Entities;

namespace PelveTix.Base.Core.Data;

/// <summary>
/// Interface for the storage service that integrates with Entity Framework Core.
/// </summary>
public interface IStorage : IDisposable
{

    /// <summary>
    /// Queryable list of CustomFieldEntities entities.
    /// </summary>
    IQueryable<CustomFieldEntity> CustomFieldEntities { get; }

    /// <summary>
    /// Queryable list of CustomFields entities.
    /// </summary>
    IQueryable<CustomField> CustomFields { get; }

    /// <summary>
    /// Queryable list of CustomFieldValues entities.
    /// </summary>
    IQueryable<CustomFieldValue> CustomFieldValues { get; }

    /// <summary>
    /// Queryable list of EmailQueues entities.
    /// </summary>
    IQueryable<EmailQueue> EmailQueues { get; }

    /// <summary>
    /// Queryable list of EmailQueueFiles entities.
    /// </summary>
    IQueryable<EmailQueueFile> EmailQueueFiles { get; }

    /// <summary>
    /// Queryable list of ExportTemplates entities.
    /// </summary>
    IQueryable<ExportTemplate> ExportTemplates { get; }

    /// <summary>
    /// Queryable list of ExportTemplateProperties entities.
    /// </summary>
    IQueryable<ExportTemplateProperty> ExportTemplateProperties { get; }

    /// <summary>
    /// Queryable list of AuthTenants entities.
    /// </summary>
    IQueryable<AuthTenant> AuthTenants { get; }

    /// <summary>
    /// Queryable list of AuthUserTenants entities.
    /// </summary>
    IQueryable<AuthUserTenant> AuthUserTenants { get; }

    /// <summary>
    /// Queryable list of AuthGroups entities.
    /// </summary>
    IQueryable<AuthGroup> AuthGroups { get; }

    /// <summary>
    /// Queryable list of AuthUserGroups entities.
    /// </summary>
    IQueryable<AuthUserGroup> AuthUserGroups { get; }

    /// <summary>
    /// Queryable list of AuthRoles entities.
    /// </summary>
    IQueryable<AuthRole> AuthRoles { get; }

    /// <summary>
    /// Queryable list of AuthUserRoles entities.
    /// </summary>
    IQueryable<AuthUserRole> AuthUserRoles { get; }

    /// <summary>
    /// Queryable list of AuthCustomFieldValues entities.
    /// </summary>
    IQueryable<AuthCustomFieldValue> AuthCustomFieldValues { get; }

    /// <summary>
    /// Queryable list of AuthUsers entities.
    /// </summary>
    IQueryable<AuthUser> AuthUsers { get; }

    /// <summary>
    /// Queryable list of AuthUserRoleEntities entities.
    /// </summary>
    IQueryable<AuthUserRoleEntity> AuthUserRoleEntities { get; }

    /// <summary>
    /// Queryable list of AuthApplications entities.
    /// </summary>
    IQueryable<AuthApplication> AuthApplications { get; }

    /// <summary>
    /// Queryable list of AllowedTenants entities.
    /// </summary>
    IQueryable<AllowedTenant> AllowedTenants { get; }

    /// <summary>
    /// Queryable list of AuthSyncCustomFields entities.
    /// </summary>
    IQueryable<AuthSyncCustomField> AuthSyncCustomFields { get; }

    /// <summary>
    /// Queryable list of ApiBasicAuthTenantClients entities.
    /// </summary>
    IQueryable<ApiBasicAuthTenantClient> ApiBasicAuthTenantClients { get; }

    /// <summary>
    /// Queryable list of FriendlyIdCounters entities.
    /// </summary>
    IQueryable<FriendlyIdCounter> FriendlyIdCounters { get; }

    /// <summary>
    /// Queryable list of UserSubscriptions entities.
    /// </summary>
    IQueryable<UserSubscription> UserSubscriptions { get; }

    /// <summary>
    /// Queryable list of CommandMessages entities.
    /// </summary>
    IQueryable<CommandMessage> CommandMessages { get; }

    /// <summary>
    /// Queryable list of UserTenantSelections entities.
    /// </summary>
    IQueryable<UserTenantSelection> UserTenantSelections { get; }

    /// <summary>
    /// Queryable list of FileItems entities.
    /// </summary>
    IQueryable<FileItem> FileItems { get; }

    /// <summary>
    /// Queryable list of FileMetaItems entities.
    /// </summary>
    IQueryable<FileMetaItem> FileMetaItems { get; }

    /// <summary>
    /// Queryable list of FileTransformations entities.
    /// </summary>
    IQueryable<FileTransformation> FileTransformations { get; }

    /// <summary>
    /// Queryable list of FileValidUploadExtensions entities.
    /// </summary>
    IQueryable<FileValidUploadExtension> FileValidUploadExtensions { get; }

    /// <summary>
    /// Queryable list of FileArchiveItems entities.
    /// </summary>
    IQueryable<FileArchiveItem> FileArchiveItems { get; }

    /// <summary>
    /// Queryable list of NewsDownloadSettings entities.
    /// </summary>
    IQueryable<NewsDownloadSetting> NewsDownloadSettings { get; }

    /// <summary>
    /// Queryable list of NewsDownloadFeeds entities.
    /// </summary>
    IQueryable<NewsDownloadFeed> NewsDownloadFeeds { get; }

    /// <summary>
    /// Queryable list of NewsDownloadPhotos entities.
    /// </summary>
    IQueryable<NewsDownloadPhoto> NewsDownloadPhotos { get; }

    /// <summary>
    /// Queryable list of NewsDownloadComments entities.
    /// </summary>
    IQueryable<NewsDownloadComment> NewsDownloadComments { get; }

    /// <summary>
    /// Queryable list of RegisteredStartupConfigureItems entities.
    /// </summary>
    IQueryable<RegisteredStartupConfigureItem> RegisteredStartupConfigureItems { get; }

    /// <summary>
    /// Queryable list of CustomStartupExecutors entities.
    /// </summary>
    IQueryable<CustomStartupExecutor> CustomStartupExecutors { get; }

    /// <summary>
    /// Queryable list of CustomStartupExecutorItems entities.
    /// </summary>
    IQueryable<CustomStartupExecutorItem> CustomStartupExecutorItems { get; }

    /// <summary>
    /// Queryable list of CustomStartupExecutorEntityConnections entities.
    /// </summary>
    IQueryable<CustomStartupExecutorEntityConnection> CustomStartupExecutorEntityConnections { get; }

    /// <summary>
    /// Queryable list of SettingEntityDataTypes entities.
    /// </summary>
    IQueryable<SettingEntityDataType> SettingEntityDataTypes { get; }

    /// <summary>
    /// Queryable list of SettingEntityDefinitions entities.
    /// </summary>
    IQueryable<SettingEntityDefinition> SettingEntityDefinitions { get; }

    /// <summary>
    /// Queryable list of SettingEntityValues entities.
    /// </summary>
    IQueryable<SettingEntityValue> SettingEntityValues { get; }

    /// <summary>
    /// Queryable list of AdvancedFilterTemplates entities.
    /// </summary>
    IQueryable<AdvancedFilterTemplate> AdvancedFilterTemplates { get; }

    /// <summary>
    /// Queryable list of AdvancedFilterTerms entities.
    /// </summary>
    IQueryable<AdvancedFilterTerm> AdvancedFilterTerms { get; }

    /// <summary>
    /// Queryable list of AdvancedFilterLuceneUpdateItems entities.
    /// </summary>
    IQueryable<AdvancedFilterLuceneUpdateItem> AdvancedFilterLuceneUpdateItems { get; }

    /// <summary>
    /// Queryable list of SearchLuceneUpdateItems entities.
    /// </summary>
    IQueryable<SearchLuceneUpdateItem> SearchLuceneUpdateItems { get; }

    /// <summary>
    /// Queryable list of AuthUserAccounts entities.
    /// </summary>
    IQueryable<AuthUserAccount> AuthUserAccounts { get; }

    /// <summary>
    /// Queryable list of AuthLocalSimpleUsers entities.
    /// </summary>
    IQueryable<AuthLocalSimpleUser> AuthLocalSimpleUsers { get; }

    /// <summary>
    /// Queryable list of AuthExportRoleEntityDates entities.
    /// </summary>
    IQueryable<AuthExportRoleEntityDate> AuthExportRoleEntityDates { get; }

    /// <summary>
    /// Queryable list of BasePersons entities.
    /// </summary>
    IQueryable<BasePerson> BasePersons { get; }

    /// <summary>
    /// Queryable list of FieldKeys entities.
    /// </summary>
    IQueryable<FieldKey> FieldKeys { get; }

    /// <summary>
    /// Queryable list of Journals entities.
    /// </summary>
    IQueryable<Entities.Journal.Journal> Journals { get; }

    /// <summary>
    /// Queryable list of JournalEntries entities.
    /// </summary>
    IQueryable<Entities.Journal.JournalEntry> JournalEntries { get; }

    /// <summary>
    /// Queryable list of TenantMigrationSaveData entities.
    /// </summary>
    IQueryable<TenantMigrationSaveData> TenantMigrationSaveData { get; }

    /// <summary>
    /// Queryable list of TenantSeedDefinitions entities.
    /// </summary>
    IQueryable<TenantSeedDefinition> TenantSeedDefinitions { get; }

    /// <summary>
    /// Queryable list of ConfigInfoSaveData entities.
    /// </summary>
    IQueryable<ConfigInfoSaveData> ConfigInfoSaveData { get; }

    /// <summary>
    /// Queryable list of AuthenticationTickets entities.
    /// </summary>
    IQueryable<AuthenticationTicket> AuthenticationTickets { get; }

    /// <summary>
    /// Queryable list of EmailVerificationTokens entities.
    /// </summary>
    IQueryable<EmailVerificationToken> EmailVerificationTokens { get; }

    /// <summary>
    /// Queryable list of PasswordResetTokens entities.
    /// </summary>
    IQueryable<PasswordResetToken> PasswordResetTokens { get; }

    /// <summary>
    /// Queryable list of UserAgreementAcceptances entities.
    /// </summary>
    IQueryable<UserAgreementAcceptance> UserAgreementAcceptances { get; }

    /// <summary>
    /// Begins a new database transaction.
    /// </summary>
    /// <returns>The database transaction instance.</returns>
    IDbContextTransaction BeginTransaction();

    /// <summary>
    /// Gets a value indicating whether the underlying database is an in-memory database.
    /// </summary>
    bool IsInMemory { get; }

    /// <summary>
    /// Detaches all entities from the database context.
    /// </summary>
    void DetachAllEntities();

    /// <summary>
    /// Synchronously saves all changes made in this context to the database.
    /// </summary>
    /// <returns>The number of state entries written to the database.</returns>
    int SaveChanges();

    /// <summary>
    /// Attaches an entity to the database context.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity to attach.</param>
    /// <returns>The attached entity.</returns>
    T Attach<T>(T entity) where T : class;

    /// <summary>
    /// Adds an entity to the database context.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity to add.</param>
    /// <returns>The added entity.</returns>
    T Add<T>(T entity) where T : class;

    /// <summary>
    /// Deletes an entity from the database context.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity to delete.</param>
    /// <returns>The deleted entity.</returns>
    T Delete<T>(T entity) where T : class;

    /// <summary>
    /// Asynchronously saves all changes made in this context to the database.
    /// </summary>
    /// <returns>A task that represents the asynchronous save operation.</returns>
    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Asynchronously adds an entity to the database context.
    /// </summary>
    /// <typeparam name="T">The type of the entity.</typeparam>
    /// <param name="entity">The entity to add.</param>
    /// <returns>A task that represents the asynchronous add operation.</returns>
    Task<T> AddAsync<T>(T entity, CancellationToken cancellationToken = default) where T : class;

    /// <summary>
    /// Asynchronously begins a new database transaction.
    /// </summary>
    /// <returns>A task that represents the asynchronous transaction begin operation.</returns>
    Task<IDbContextTransaction> BeginTransactionAsync(CancellationToken cancellationToken = default);

}
