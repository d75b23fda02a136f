/*
 * An Entity Framework Core context for the "Base" schema, which also serves as the IStorage
 * abstraction and as the store for ASP.NET data protection keys. Each entity appears twice: as a
 * public DbSet, and as an IQueryable through an explicit IStorage member. Code that holds only an
 * IStorage can therefore query, but must add, delete and attach through the IStorage methods.
 * Transactions fall back to InMemoryContextTransaction when the in-memory provider is in use. The
 * model sets the default schema, composite keys and one unique index, and removes the conventions
 * that turn nullable annotations into required columns.
 */
using Microsoft.AspNetCore.DataProtection.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore.Storage;
using PelveTix.Shared.Core.Data;
using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.AuthExport;
using PelveTix.Base.Core.Data.Entities.AuthSync;
using PelveTix.Base.Core.Data.Entities.News;
using PelveTix.Base.Core.Data.Entities.Setting;

namespace PelveTix.Base.Core.Data;

public class DatabaseManager : DbContext, IStorage, IDataProtectionKeyContext
{
    /// <summary>
    /// All provider and connection settings come from the options passed in; OnConfiguring adds
    /// none.
    /// </summary>
    public DatabaseManager(DbContextOptions<DatabaseManager> options) : base(options)
    {
        
    }

    public DbSet<CustomField> CustomFields { get; set; }
    /// <summary>
    /// Explicit implementation: through IStorage the set is seen only as IQueryable, so the DbSet
    /// mutating methods are not reachable there.
    /// </summary>
    IQueryable<CustomField> IStorage.CustomFields => CustomFields;
    public DbSet<CustomFieldValue> CustomFieldValues { get; set; }
    IQueryable<CustomFieldValue> IStorage.CustomFieldValues => CustomFieldValues;

    public DbSet<CustomFieldEntity> CustomFieldEntities { get; set; }
    IQueryable<CustomFieldEntity> IStorage.CustomFieldEntities => CustomFieldEntities;
    
    public DbSet<EmailQueue> EmailQueues { get; set; }
    IQueryable<EmailQueue> IStorage.EmailQueues => EmailQueues;
    
    public DbSet<EmailQueueFile> EmailQueueFiles { get; set; }
    IQueryable<EmailQueueFile> IStorage.EmailQueueFiles => EmailQueueFiles;

    public DbSet<ExportTemplate> ExportTemplates { get; set; }
    IQueryable<ExportTemplate> IStorage.ExportTemplates => ExportTemplates;

    public DbSet<ExportTemplateProperty> ExportTemplateProperties { get; set; }
    IQueryable<ExportTemplateProperty> IStorage.ExportTemplateProperties => ExportTemplateProperties;

    public DbSet<AuthUser> AuthUsers { get; set; }
    IQueryable<AuthUser> IStorage.AuthUsers => AuthUsers;
    
    public DbSet<AuthTenant> AuthTenants { get; set; }
    IQueryable<AuthTenant> IStorage.AuthTenants => AuthTenants;

    /// <summary>
    /// Keyed in OnModelCreating on AuthUserId plus AuthTenantId, so one user can be linked to one
    /// tenant at most once.
    /// </summary>
    public DbSet<AuthUserTenant> AuthUserTenants { get; set; }
    IQueryable<AuthUserTenant> IStorage.AuthUserTenants => AuthUserTenants;

    public DbSet<AuthGroup> AuthGroups { get; set; }
    IQueryable<AuthGroup> IStorage.AuthGroups => AuthGroups;
    
    /// <summary>
    /// Composite key AuthUserId plus AuthGroupId; a second row for the same pair fails on save.
    /// </summary>
    public DbSet<AuthUserGroup> AuthUserGroups { get; set; }
    IQueryable<AuthUserGroup> IStorage.AuthUserGroups => AuthUserGroups;
    public DbSet<AuthRole> AuthRoles { get; set; }
    IQueryable<AuthRole> IStorage.AuthRoles => AuthRoles;
    
    /// <summary>
    /// Composite key AuthUserId plus AuthRoleId.
    /// </summary>
    public DbSet<AuthUserRole> AuthUserRoles { get; set; }
    IQueryable<AuthUserRole> IStorage.AuthUserRoles => AuthUserRoles;

    public DbSet<AuthUserRoleEntity> AuthUserRoleEntities { get; set; }
    IQueryable<AuthUserRoleEntity> IStorage.AuthUserRoleEntities => AuthUserRoleEntities;

    public DbSet<AuthCustomFieldValue> AuthCustomFieldValues { get; set; }
    IQueryable<AuthCustomFieldValue> IStorage.AuthCustomFieldValues => AuthCustomFieldValues;

    /// <summary>
    /// Keyed on ApplicationId plus TenantId, so the same application id may exist once per tenant.
    /// </summary>
    public DbSet<AuthApplication> AuthApplications { get; set; }
    IQueryable<AuthApplication> IStorage.AuthApplications => AuthApplications;

    /// <summary>
    /// By EF convention the table takes this property's name under the Base default schema,
    /// matching the [Base].[AllowedTenants] name queried with raw SQL in BaseDbHelper, unless the
    /// entity maps its own table name.
    /// </summary>
    public DbSet<AllowedTenant> AllowedTenants { get; set; }
    IQueryable<AllowedTenant> IStorage.AllowedTenants => AllowedTenants;

    public DbSet<AuthSyncCustomField> AuthSyncCustomFields { get; set; }
    IQueryable<AuthSyncCustomField> IStorage.AuthSyncCustomFields => AuthSyncCustomFields;

    public DbSet<ApiBasicAuthTenantClient> ApiBasicAuthTenantClients { get; set; }
    IQueryable<ApiBasicAuthTenantClient> IStorage.ApiBasicAuthTenantClients => ApiBasicAuthTenantClients;
    
    /// <summary>
    /// Keyed on CounterId plus TenantId, so each tenant has its own row for a given counter id.
    /// </summary>
    public DbSet<FriendlyIdCounter> FriendlyIdCounters { get; set; }
    IQueryable<FriendlyIdCounter> IStorage.FriendlyIdCounters => FriendlyIdCounters;

    public DbSet<UserSubscription> UserSubscriptions { get; set; }
    IQueryable<UserSubscription> IStorage.UserSubscriptions => UserSubscriptions;
    
    public DbSet<CommandMessage> CommandMessages { get; set; }
    IQueryable<CommandMessage> IStorage.CommandMessages => CommandMessages;

    public DbSet<UserTenantSelection> UserTenantSelections { get; set; }
    IQueryable<UserTenantSelection> IStorage.UserTenantSelections => UserTenantSelections;

    public DbSet<FileItem> FileItems { get; set; }
    IQueryable<FileItem> IStorage.FileItems => FileItems;
    
    public DbSet<FileMetaItem> FileMetaItems { get; set; }
    IQueryable<FileMetaItem> IStorage.FileMetaItems => FileMetaItems;
    
    public DbSet<FileTransformation> FileTransformations { get; set; }
    IQueryable<FileTransformation> IStorage.FileTransformations => FileTransformations;
    
    public DbSet<FileValidUploadExtension> FileValidUploadExtensions { get; set; }
    IQueryable<FileValidUploadExtension> IStorage.FileValidUploadExtensions => FileValidUploadExtensions;
    
    public DbSet<FileArchiveItem> FileArchiveItems { get; set; }
    IQueryable<FileArchiveItem> IStorage.FileArchiveItems => FileArchiveItems;

    public DbSet<NewsDownloadSetting> NewsDownloadSettings { get; set; }
    IQueryable<NewsDownloadSetting> IStorage.NewsDownloadSettings => NewsDownloadSettings;

    public DbSet<NewsDownloadFeed> NewsDownloadFeeds { get; set; }
    IQueryable<NewsDownloadFeed> IStorage.NewsDownloadFeeds => NewsDownloadFeeds;
    public DbSet<NewsDownloadPhoto> NewsDownloadPhotos { get; set; }
    IQueryable<NewsDownloadPhoto> IStorage.NewsDownloadPhotos => NewsDownloadPhotos;

    public DbSet<NewsDownloadComment> NewsDownloadComments { get; set; }
    IQueryable<NewsDownloadComment> IStorage.NewsDownloadComments => NewsDownloadComments;

    public DbSet<RegisteredStartupConfigureItem> RegisteredStartupConfigureItems { get; set; }
    IQueryable<RegisteredStartupConfigureItem> IStorage.RegisteredStartupConfigureItems => RegisteredStartupConfigureItems;
    
    public DbSet<CustomStartupExecutor> CustomStartupExecutors { get; set; }
    IQueryable<CustomStartupExecutor> IStorage.CustomStartupExecutors => CustomStartupExecutors;
    
    public DbSet<CustomStartupExecutorItem> CustomStartupExecutorItems { get; set; }
    IQueryable<CustomStartupExecutorItem> IStorage.CustomStartupExecutorItems => CustomStartupExecutorItems;
    
    /// <summary>
    /// OnModelCreating puts a unique index on EntityId plus ConfigSortableType, so the database
    /// rejects a second row with the same pair when changes are saved.
    /// </summary>
    public DbSet<CustomStartupExecutorEntityConnection> CustomStartupExecutorEntityConnections { get; set; }
    IQueryable<CustomStartupExecutorEntityConnection> IStorage.CustomStartupExecutorEntityConnections => CustomStartupExecutorEntityConnections;

    public DbSet<SettingEntityDataType> SettingEntityDataTypes { get; set; }
    IQueryable<SettingEntityDataType> IStorage.SettingEntityDataTypes => SettingEntityDataTypes;
    
    public DbSet<SettingEntityDefinition> SettingEntityDefinitions { get; set; }
    IQueryable<SettingEntityDefinition> IStorage.SettingEntityDefinitions => SettingEntityDefinitions;
    
    public DbSet<SettingEntityValue> SettingEntityValues { get; set; }
    IQueryable<SettingEntityValue> IStorage.SettingEntityValues => SettingEntityValues;

    public DbSet<AdvancedFilterTemplate> AdvancedFilterTemplates { get; set; }
    IQueryable<AdvancedFilterTemplate> IStorage.AdvancedFilterTemplates => AdvancedFilterTemplates;

    public DbSet<AdvancedFilterTerm> AdvancedFilterTerms { get; set; }
    IQueryable<AdvancedFilterTerm> IStorage.AdvancedFilterTerms => AdvancedFilterTerms;

    public DbSet<AdvancedFilterLuceneUpdateItem> AdvancedFilterLuceneUpdateItems { get; set; }
    IQueryable<AdvancedFilterLuceneUpdateItem> IStorage.AdvancedFilterLuceneUpdateItems => AdvancedFilterLuceneUpdateItems;

    public DbSet<SearchLuceneUpdateItem> SearchLuceneUpdateItems { get; set; }
    IQueryable<SearchLuceneUpdateItem> IStorage.SearchLuceneUpdateItems => SearchLuceneUpdateItems;

    public DbSet<AuthUserAccount> AuthUserAccounts { get; set; }
    IQueryable<AuthUserAccount> IStorage.AuthUserAccounts => AuthUserAccounts;

    public DbSet<AuthLocalSimpleUser> AuthLocalSimpleUsers { get; set; }
    IQueryable<AuthLocalSimpleUser> IStorage.AuthLocalSimpleUsers => AuthLocalSimpleUsers;

    public DbSet<AuthExportRoleEntityDate> AuthExportRoleEntityDates { get; set; }
    IQueryable<AuthExportRoleEntityDate> IStorage.AuthExportRoleEntityDates => AuthExportRoleEntityDates;

    public DbSet<BasePerson> BasePersons { get; set; }
    IQueryable<BasePerson> IStorage.BasePersons => BasePersons;

    public DbSet<FieldKey> FieldKeys { get; set; }
    IQueryable<FieldKey> IStorage.FieldKeys => FieldKeys;

    /// <summary>
    /// No using directive imports Entities.Journal, so the journal types are written with a
    /// namespace-qualified name.
    /// </summary>
    public DbSet<Entities.Journal.Journal> Journals { get; set; }
    IQueryable<Entities.Journal.Journal> IStorage.Journals => Journals;

    public DbSet<Entities.Journal.JournalEntry> JournalEntries { get; set; }
    IQueryable<Entities.Journal.JournalEntry> IStorage.JournalEntries => JournalEntries;

    public DbSet<TenantMigrationSaveData> TenantMigrationSaveData { get; set; }
    IQueryable<TenantMigrationSaveData> IStorage.TenantMigrationSaveData => TenantMigrationSaveData;

    public DbSet<TenantSeedDefinition> TenantSeedDefinitions { get; set; }
    IQueryable<TenantSeedDefinition> IStorage.TenantSeedDefinitions => TenantSeedDefinitions;

    public DbSet<ConfigInfoSaveData> ConfigInfoSaveData { get; set; }
    IQueryable<ConfigInfoSaveData> IStorage.ConfigInfoSaveData => ConfigInfoSaveData;

    public DbSet<AuthenticationTicket> AuthenticationTickets { get; set; }
    IQueryable<AuthenticationTicket> IStorage.AuthenticationTickets => AuthenticationTickets;

    public DbSet<EmailVerificationToken> EmailVerificationTokens { get; set; }
    IQueryable<EmailVerificationToken> IStorage.EmailVerificationTokens => EmailVerificationTokens;

    public DbSet<PasswordResetToken> PasswordResetTokens { get; set; }
    IQueryable<PasswordResetToken> IStorage.PasswordResetTokens => PasswordResetTokens;

    public DbSet<UserAgreementAcceptance> UserAgreementAcceptances { get; set; }
    IQueryable<UserAgreementAcceptance> IStorage.UserAgreementAcceptances => UserAgreementAcceptances;

    /// <summary>
    /// Data protection keys, when the settings keep them in this database (PersistKeysToDbContext).
    /// </summary>
    public DbSet<DataProtectionKey> DataProtectionKeys { get; set; }


    /// <summary>
    /// The in-memory provider throws on a database transaction by default, so a separate
    /// transaction object is returned instead, and callers keep the same begin and commit flow on
    /// either provider.
    /// </summary>
    public IDbContextTransaction BeginTransaction()
    {
        if (IsInMemory)
        {
            var transaction = new InMemoryContextTransaction();
            return transaction;
        }
        return this.Database.BeginTransaction();
    }

    /// <summary>
    /// A substring test on the provider name: "Microsoft.EntityFrameworkCore.InMemory" gives true
    /// and "Microsoft.EntityFrameworkCore.SqlServer" gives false. It is evaluated on every access.
    /// </summary>
    public bool IsInMemory => Database.ProviderName.Contains("InMemory");
    
    public void DetachAllEntities()
    {
        // Only entries with pending changes are taken; Unchanged entries stay tracked. The list is
        // copied first because changing an entry's State alters the tracker's collection while it
        // is being enumerated.
        var changedEntriesCopy = this.ChangeTracker.Entries()
            .Where(e => e.State == EntityState.Added ||
                        e.State == EntityState.Modified ||
                        e.State == EntityState.Deleted)
            .ToList();

        // Detaching drops the pending insert, update or delete, so the next SaveChanges no longer
        // sends it.
        foreach (var entry in changedEntriesCopy)
            entry.State = EntityState.Detached;
    }
    
    /// <summary>
    /// Forwards to DbContext.SaveChanges and returns the number of state entries written.
    /// </summary>
    int IStorage.SaveChanges()
    {
        return SaveChanges();
    }

    /// <summary>
    /// Starts tracking the entity as Added, together with any untracked entities reachable from it;
    /// the row is inserted on the next SaveChanges.
    /// </summary>
    T IStorage.Add<T>(T entity)
    {
        return Set<T>().Add(entity).Entity;
    }

    /// <summary>
    /// Marks the entity Deleted, attaching it first if it was untracked; the row is removed on the
    /// next SaveChanges.
    /// </summary>
    T IStorage.Delete<T>(T entity)
    {
        return Set<T>().Remove(entity).Entity;
    }

    /// <summary>
    /// Unlike DbContext.Attach, which marks an entity Unchanged, this marks it Modified, so the
    /// next SaveChanges updates all its properties even if none changed.
    /// </summary>
    T IStorage.Attach<T>(T entity)
    {
        Entry(entity).State = EntityState.Modified;
        return entity;
    }
    
    Task<int> IStorage.SaveChangesAsync(CancellationToken cancellationToken)
    {
        return SaveChangesAsync(cancellationToken);
    }
    
    /// <summary>
    /// Null is rejected up front with ArgumentNullException. AddAsync differs from Add only for
    /// value generators that need database access.
    /// </summary>
    async Task<T> IStorage.AddAsync<T>(T entity, CancellationToken cancellationToken)
    {
        if (entity == null)
            throw new ArgumentNullException(nameof(entity));

        return (await Set<T>().AddAsync(entity, cancellationToken)).Entity;
    }
    
    /// <summary>
    /// Mirrors BeginTransaction, including the in-memory fallback.
    /// </summary>
    public async Task<IDbContextTransaction> BeginTransactionAsync(CancellationToken cancellationToken = default)
    {
        if (!IsInMemory)
            return await Database.BeginTransactionAsync(cancellationToken);
        return await Task.FromResult(new InMemoryContextTransaction());
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        base.OnConfiguring(optionsBuilder);
    }

    /// <summary>
    /// The entities were written without nullable annotations, and the migrations create their
    /// string columns and navigations as optional; so a reference property is required only when
    /// it is a key or marked [Required], whatever its nullable annotation says.
    /// </summary>
    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        configurationBuilder.Conventions.Remove(typeof(NonNullableReferencePropertyConvention));
        configurationBuilder.Conventions.Remove(typeof(NonNullableNavigationConvention));
    }

    /// <summary>
    /// HasDefaultSchema places every table without its own schema under Base, which is why
    /// TableExistsAsync defaults to that schema. The order of properties in each composite key sets
    /// the order of the key columns.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.HasDefaultSchema("Base");
        modelBuilder.Entity<AuthUserTenant>().HasKey(c => 
            new { c.AuthUserId, c.AuthTenantId });
        modelBuilder.Entity<AuthUserGroup>().HasKey(c => 
            new { c.AuthUserId, c.AuthGroupId });
        modelBuilder.Entity<AuthUserRole>().HasKey(c => 
            new { c.AuthUserId, c.AuthRoleId });
        modelBuilder.Entity<AuthApplication>().HasKey(c =>
            new { c.ApplicationId, c.TenantId });
        modelBuilder.Entity<FriendlyIdCounter>().HasKey(c =>
            new {c.CounterId, c.TenantId});
        modelBuilder.Entity<CustomStartupExecutorEntityConnection>().HasIndex(p => 
            new { p.EntityId, p.ConfigSortableType }).IsUnique(); 
    }
}
