/*
 * Adds a non-nullable Encrypted flag to the CustomFields table in the Base schema and records the
 * full entity model that results. Up runs when the migration is applied and Down when it is
 * reverted. The two must stay mirror images so that a rollback leaves the schema as it was before.
 * BuildTargetModel is not a change script: it describes every entity, key, index and relationship
 * of DatabaseManager as they stand after this step, and EF Core's migration tooling reads it in
 * place of the live classes. Entities are first declared with their columns, then revisited in a
 * second pass that sets up their foreign keys.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using PelveTix.Base.Core.Data;
using PelveTix.Base.Core.Data.Base.Entities;
using PelveTix.Base.Core.Data.Entities;
using PelveTix.Base.Core.Data.Entities.AuthSync;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// Binds this migration to the DatabaseManager context. The string in Migration is its ID; EF
    /// Core sorts IDs to decide the run order and records each applied ID in its history table, so
    /// renaming the ID makes an applied migration look new.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20220124210939_AddedEncryptedToCustomFields")]
    public class AddedEncryptedToCustomFields : Migration
    {
        /// <summary>
        /// Existing rows need a value for the new non-nullable column, so they are filled with the
        /// default false. Every custom field that already exists therefore starts out marked as not
        /// encrypted.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "Encrypted",
                schema: "Base",
                table: "CustomFields",
                nullable: false,
                defaultValue: false);
        }

        /// <summary>
        /// Reverses Up by dropping the column. Any Encrypted values set since Up ran are lost, and
        /// applying Up again refills every row with false rather than restoring them.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "Encrypted",
                schema: "Base",
                table: "CustomFields");
        }

        /// <summary>
        /// Snapshot of the whole model after this migration, including tables it does not touch. If
        /// it disagrees with Up, the next generated migration will try to reconcile the difference.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Tables with no schema of their own are placed in Base. The identity strategy makes
            // SQL Server IDENTITY the default for generated integer keys. The 128 limit is the
            // length EF uses when shortening long generated names for keys, indexes and
            // constraints.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // The entity this migration changes. CustomFieldEntityId is an optional foreign key,
            // wired up in the second pass, and has its own index.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
            {
                b.Property<string>("CustomFieldId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<string>("CustomFieldEntityId");

                b.Property<int>("DataType");

                b.Property<DateTime?>("DeletedUtc");

                // The column added by Up. The snapshot and the script must agree, or the next
                // generated migration would try to add or drop the column again.
                b.Property<bool>("Encrypted");

                b.Property<bool>("FieldNeedToBeAnonymized");

                b.Property<int>("FieldType");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("OptionFieldsJson");

                b.Property<string>("OptionValuesJson");

                b.Property<string>("TabName");

                // Within this entity, TenantId is the only string marked required; the other
                // string columns accept null. Several tables below mark TenantId the same way.
                // Where IsRequired is absent, as on AuthCustomFieldValue, the column accepts null.
                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<string>("Title");

                b.HasKey("CustomFieldId");

                b.HasIndex("CustomFieldEntityId");

                b.ToTable("CustomFields");
            });

            // The integer key is filled by SQL Server IDENTITY. ExecutedUtc and ErrorMessage are
            // nullable, so a row can be stored before either is known. SearchLuceneUpdateItem
            // further down has the same columns in a separate table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<DateTime>("CreatedUtc");

                b.Property<string>("EntityId");

                b.Property<int>("EntityType");

                b.Property<string>("ErrorMessage");

                b.Property<DateTime?>("ExecutedUtc");

                b.Property<int>("LuceneCrudType");

                b.HasKey("Id");

                b.ToTable("AdvancedFilterLuceneUpdateItems");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTemplate", b =>
            {
                b.Property<string>("AdvancedFilterTemplateId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<int>("Entity");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("Name");

                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<string>("UserId");

                b.HasKey("AdvancedFilterTemplateId");

                b.ToTable("AdvancedFilterTemplates");
            });

            // Each term points to its template through a nullable, indexed
            // AdvancedFilterTemplateId. The relationship itself is declared near the end of the
            // method.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>("AdvancedFilterTemplateId");

                b.Property<int>("Entity");

                b.Property<bool>("Has");

                b.Property<string>("Term");

                b.HasKey("Id");

                b.HasIndex("AdvancedFilterTemplateId");

                b.ToTable("AdvancedFilterTerms");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
            {
                // The tenant ID is the key itself, so each tenant can appear in this table at most
                // once.
                b.Property<string>("TenantId")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Description");

                b.HasKey("TenantId");

                b.ToTable("AllowedTenants");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ApiBasicAuthTenantClient", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>("ClientId");

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("Name");

                b.Property<string>("Password");

                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<string>("Username");

                b.HasKey("Id");

                b.ToTable("ApiBasicAuthTenantClients");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthExport.AuthExportRoleEntityDate", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<DateTime>("LastSyncedModifiedUtc");

                b.Property<string>("RoleId");

                b.HasKey("Id");

                b.ToTable("AuthExportRoleEntityDates");
            });

            // No ValueGeneratedOnAdd here: both parts of the composite key (ApplicationId,
            // TenantId) must be supplied by the caller, and one ApplicationId can appear once per
            // tenant. The second ToTable argument puts the table in Base.Sync instead of the
            // default Base schema.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", b =>
            {
                b.Property<string>("ApplicationId");

                b.Property<string>("TenantId");

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("Name");

                b.Property<string>("SystemUrl");

                b.HasKey("ApplicationId", "TenantId");

                b.ToTable("AuthApplications", "Base.Sync");
            });

            // Values are stored as plain strings. This model declares no foreign key or index for
            // CustomFieldId, EntityId or TenantId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthCustomFieldValue", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<int>("CustomFieldEntity");

                b.Property<string>("CustomFieldId");

                b.Property<string>("EntityId");

                b.Property<string>("TenantId");

                b.Property<string>("Value");

                b.HasKey("Id");

                b.ToTable("AuthCustomFieldValues", "Base.Sync");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthGroup", b =>
            {
                b.Property<string>("GroupId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("Name");

                b.Property<string>("TenantId")
                    .IsRequired();

                b.HasKey("GroupId");

                b.ToTable("AuthGroups", "Base.Sync");
            });

            // ApplicationId and ApplicationTenantId together reference AuthApplication's two-part
            // key. The index over the pair supports that two-column foreign key.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
            {
                b.Property<string>("RoleId")
                    .ValueGeneratedOnAdd();

                b.Property<string>("ApplicationId");

                b.Property<string>("ApplicationTenantId");

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<bool>("IsEntityRole");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("Name");

                b.HasKey("RoleId");

                b.HasIndex("ApplicationId", "ApplicationTenantId");

                b.ToTable("AuthRoles", "Base.Sync");
            });

            // Unlike the other AuthSync entities, no schema is passed to ToTable, so this table is
            // created in the default Base schema.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthSyncCustomField", b =>
            {
                b.Property<string>("CustomFieldId")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Description");

                b.HasKey("CustomFieldId");

                b.ToTable("AuthSyncCustomFields");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", b =>
            {
                b.Property<string>("TenantId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("Name");

                b.HasKey("TenantId");

                b.ToTable("AuthTenants", "Base.Sync");
            });

            // Unlike AuthGroup, this table has no TenantId column. A user's tenants are recorded
            // through the AuthUserTenants join table below.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", b =>
            {
                b.Property<string>("UserId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<string>("DisplayName");

                b.Property<string>("FirstName");

                b.Property<string>("LastName");

                b.Property<DateTime>("ModifiedUtc");

                b.HasKey("UserId");

                b.ToTable("AuthUsers", "Base.Sync");
            });

            // A pure join table. The key (AuthUserId, AuthGroupId) makes each pairing unique. The
            // alternate key over the reversed pair adds a second unique index, led by AuthGroupId,
            // so lookups from the group side are indexed too. AuthUserRole and AuthUserTenant
            // below follow the same pattern.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
            {
                b.Property<string>("AuthUserId");

                b.Property<string>("AuthGroupId");

                b.HasKey("AuthUserId", "AuthGroupId");

                b.HasAlternateKey("AuthGroupId", "AuthUserId");

                b.ToTable("AuthUserGroups", "Base.Sync");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
            {
                b.Property<string>("AuthUserId");

                b.Property<string>("AuthRoleId");

                b.HasKey("AuthUserId", "AuthRoleId");

                b.HasAlternateKey("AuthRoleId", "AuthUserId");

                b.ToTable("AuthUserRoles", "Base.Sync");
            });

            // EntityId is required and capped at 128 characters. The two indexes match the foreign
            // keys set at the end: AuthRoleId serves the AuthRole link, and (AuthUserId,
            // AuthRoleId) serves the AuthUserRole link. The leading AuthUserId column of that
            // index also covers the AuthUser link.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>("AuthRoleId");

                b.Property<string>("AuthUserId");

                b.Property<string>("EntityId")
                    .IsRequired()
                    .HasMaxLength(128);

                b.Property<string>("Name");

                b.HasKey("Id");

                b.HasIndex("AuthRoleId");

                b.HasIndex("AuthUserId", "AuthRoleId");

                b.ToTable("AuthUserRoleEntities", "Base.Sync");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
            {
                b.Property<string>("AuthUserId");

                b.Property<string>("AuthTenantId");

                b.HasKey("AuthUserId", "AuthTenantId");

                b.HasAlternateKey("AuthTenantId", "AuthUserId");

                b.ToTable("AuthUserTenants", "Base.Sync");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", b =>
            {
                b.Property<string>("CustomFieldEntityId")
                    .ValueGeneratedOnAdd();

                b.Property<string>("Name");

                b.HasKey("CustomFieldEntityId");

                b.ToTable("CustomFieldEntities");
            });

            // One row holds a value for one custom field on one entity. All the typed value
            // columns are nullable, and the schema does not enforce which one is filled; DataType
            // is stored alongside them.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
            {
                b.Property<string>("CustomFieldValueId")
                    .ValueGeneratedOnAdd();

                b.Property<bool?>("BoolValue");

                b.Property<DateTime>("CreatedUtc");

                b.Property<string>("CustomFieldId");

                b.Property<int>("DataType");

                b.Property<DateTime?>("DateTimeValue");

                b.Property<decimal?>("DecimalValue");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<string>("EntityId");

                b.Property<int?>("IntValue");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("StringValue");

                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<TimeSpan?>("TimeSpanValue");

                b.HasKey("CustomFieldValueId");

                b.HasIndex("CustomFieldId");

                b.ToTable("CustomFieldValues");
            });

            // The send-related timestamps are nullable, so a message that has not been sent has no
            // SentDateUtc. Tries is a plain int with no bound in the schema.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueue", b =>
            {
                b.Property<string>("EmailQueueId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<string>("From");

                b.Property<string>("FromName");

                b.Property<DateTime?>("LastTriedSendDateUtc");

                b.Property<string>("LatestException");

                b.Property<string>("Message");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("SenderReference");

                b.Property<string>("SenderReferenceId");

                b.Property<DateTime?>("SentDateUtc");

                b.Property<string>("Subject");

                b.Property<string>("To");

                b.Property<int>("Tries");

                b.HasKey("EmailQueueId");

                b.ToTable("EmailQueues");
            });

            // Attachment bytes are stored inline in the row as binary data. EmailQueueId is an
            // optional foreign key to EmailQueue, declared in the second pass.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
            {
                b.Property<string>("EmailQueueFileId")
                    .ValueGeneratedOnAdd();

                b.Property<byte[]>("Content");

                b.Property<string>("ContentType");

                b.Property<string>("EmailQueueId");

                b.Property<string>("FileExtension");

                b.Property<string>("FileName");

                b.HasKey("EmailQueueFileId");

                b.HasIndex("EmailQueueId");

                b.ToTable("EmailQueueFiles");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplate", b =>
            {
                b.Property<string>("ExportTemplateId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<int>("Entity");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("Name");

                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<string>("UserId");

                b.HasKey("ExportTemplateId");

                b.ToTable("ExportTemplates");
            });

            // SortOrder is an ordinary int. The schema neither requires it to be unique within a
            // template nor orders rows by it.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>("ExportTemplateId");

                b.Property<string>("PropertyId");

                b.Property<int>("SortOrder");

                b.HasKey("Id");

                b.HasIndex("ExportTemplateId");

                b.ToTable("ExportTemplateProperties");
            });

            // The composite key (CounterId, TenantId) gives each named counter one row per tenant.
            // Count is 64-bit. Nothing here generates or increments it; that is left to the code
            // that reads and writes the row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FriendlyIdCounter", b =>
            {
                b.Property<string>("CounterId");

                b.Property<string>("TenantId");

                b.Property<long>("Count");

                b.HasKey("CounterId", "TenantId");

                b.ToTable("FriendlyIdCounters");
            });

            // Same shape as AdvancedFilterLuceneUpdateItem, kept in its own table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.SearchLuceneUpdateItem", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<DateTime>("CreatedUtc");

                b.Property<string>("EntityId");

                b.Property<int>("EntityType");

                b.Property<string>("ErrorMessage");

                b.Property<DateTime?>("ExecutedUtc");

                b.Property<int>("LuceneCrudType");

                b.HasKey("Id");

                b.ToTable("SearchLuceneUpdateItems");
            });

            // Second pass: reopening an entity declared above only adds relationships to it. A
            // CustomField belongs to at most one CustomFieldEntity, and because the foreign key is
            // nullable, a field can exist without one.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", "CustomFieldEntity")
                    .WithMany("CustomFields")
                    .HasForeignKey("CustomFieldEntityId");
            });

            // Each filter term is optionally attached to one template, which exposes its terms as
            // the AdvancedFilterTerms collection.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                    .WithMany("AdvancedFilterTerms")
                    .HasForeignKey("AdvancedFilterTemplateId");
            });

            // A composite foreign key whose columns follow the order of AuthApplication's key,
            // with the application ID first and the tenant second.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                    .WithMany("AuthRoles")
                    .HasForeignKey("ApplicationId", "ApplicationTenantId");
            });

            // Cascade means deleting a group or a user also deletes its membership rows rather
            // than leaving them behind. The relationships that name no OnDelete keep EF Core's
            // default for optional links.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthGroup", "AuthGroup")
                    .WithMany("AuthUserGroups")
                    .HasForeignKey("AuthGroupId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                    .WithMany("AuthUserGroups")
                    .HasForeignKey("AuthUserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                    .WithMany("AuthUserRoles")
                    .HasForeignKey("AuthRoleId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                    .WithMany("AuthUserRoles")
                    .HasForeignKey("AuthUserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Three links share overlapping columns. AuthUserId feeds both the AuthUser link and
            // the composite link to AuthUserRole, and AuthRoleId feeds both the AuthRole link and
            // that composite link. The AuthUserRole link has no navigation name on this side, so
            // only AuthUserRole exposes it, as a collection. None of the three names a delete
            // behaviour, unlike the cascading join tables.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                    .WithMany("AuthUserRoleEntities")
                    .HasForeignKey("AuthRoleId");

                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                    .WithMany("AuthUserRoleEntities")
                    .HasForeignKey("AuthUserId");

                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                    .WithMany("AuthUserRoleEntities")
                    .HasForeignKey("AuthUserId", "AuthRoleId");
            });

            // Same cascading pattern as AuthUserGroup: deleting a tenant or a user deletes the
            // matching membership rows.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", "AuthTenant")
                    .WithMany("AuthUserTenants")
                    .HasForeignKey("AuthTenantId")
                    .OnDelete(DeleteBehavior.Cascade);

                b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                    .WithMany("AuthUserTenants")
                    .HasForeignKey("AuthUserId")
                    .OnDelete(DeleteBehavior.Cascade);
            });

            // Values link to their CustomField through an optional foreign key. The Encrypted flag
            // added by this migration sits on the field definition, not on each value row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                    .WithMany("CustomFieldValues")
                    .HasForeignKey("CustomFieldId");
            });

            // Attachments link to their queued email through an optional key, so a file row can
            // exist with no EmailQueueId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                    .WithMany("EmailQueueFiles")
                    .HasForeignKey("EmailQueueId");
            });

            // Template properties link to their export template through an optional key. SortOrder
            // is stored per row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                    .WithMany("ExportTemplateProperties")
                    .HasForeignKey("ExportTemplateId");
            });
        }
    }
}
