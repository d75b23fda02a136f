/*
 * Adds a nullable string column ClientId to the Base.ApiBasicAuthTenantClients table, and removes
 * it again on rollback. Up and Down are the two directions the EF Core migrator runs. It chooses
 * between them by comparing this migration's id with the ids already recorded in the database.
 * BuildTargetModel describes the whole model as it stands once Up has run, including the new
 * ClientId property, so the next model diff starts from that state. Entity types are named by
 * strings rather than by CLR types, so this description does not reference the entity classes
 * themselves.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// Binds this migration to the DatabaseManager context, so it is only picked up when migrations
    /// run for that context type. The id in the Migration attribute is what the migrator sorts by
    /// and writes to its history table once Up succeeds. Changing the id makes an already-migrated
    /// database treat this as a new, unapplied migration and try to add the column again.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20220114214557_AddClientIdToBasicAuthClientTable")]
    public class AddClientIdToBasicAuthClientTable : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. Because the column is
        /// nullable, existing rows simply get NULL, and the ALTER works on a populated table
        /// without supplying a default value.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No length is given, so on SQL Server this string column maps to nvarchar(max),
            // matching the unbounded ClientId property in the target model below.
            migrationBuilder.AddColumn<string>(
                name: "ClientId",
                schema: "Base",
                table: "ApiBasicAuthTenantClients",
                nullable: true);
        }

        /// <summary>
        /// Runs when the database is migrated back to a state before this migration. Dropping the
        /// column discards every stored ClientId value, so running Down and then Up again leaves
        /// all rows with NULL in ClientId.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The schema and table must match those used in Up exactly, or the drop targets a
            // table that does not have the column and the rollback fails.
            migrationBuilder.DropColumn(
                name: "ClientId",
                schema: "Base",
                table: "ApiBasicAuthTenantClients");
        }

        /// <summary>
        /// Records the full model as of this migration. Within each entity, key columns come first
        /// and the other properties follow alphabetically. Relationships are added in a second
        /// group of Entity calls after all entity types are defined; calling Entity again with the
        /// same name extends the existing entity rather than creating a new one.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Tables without an explicit schema go into Base, while the Auth sync entities pass
            // Base.Sync to ToTable to override that. With the identity strategy, int keys flagged
            // ValueGeneratedOnAdd become SQL Server IDENTITY columns. MaxIdentifierLength 128 caps
            // the names EF builds for keys, indexes and constraints.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // This entity's name sits under Data.Base.Entities, unlike the others. The string must
            // equal the entity's full name in the live model; a different string would show up in
            // the next diff as one table removed and another added.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    // Plain DateTime timestamps are NOT NULL, whereas DeletedUtc uses DateTime?,
                    // so DeletedUtc is the only timestamp here that can be NULL.
                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("CustomFieldEntityId");

                    b.Property<int>("DataType");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("FieldNeedToBeAnonymized");

                    b.Property<int>("FieldType");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("OptionFieldsJson");

                    b.Property<string>("OptionValuesJson");

                    b.Property<string>("TabName");

                    // IsRequired makes TenantId NOT NULL. The other string columns stay nullable
                    // because string is a reference type and nothing marks them required.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    // Non-unique index on the column that the relationship section below uses as
                    // the foreign key to CustomFieldEntity.
                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // Has the same columns as SearchLuceneUpdateItem further down but is mapped to its own
            // table. ExecutedUtc and ErrorMessage are nullable, so a row can exist with neither
            // set.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // The database assigns this identity Id on insert, so new entities should
                    // leave it at 0; EF treats 0 as unset for a generated int key and leaves the
                    // column out of the INSERT.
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

            // AdvancedFilterTerm rows point to this entity's string key through the relationship
            // declared further down.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
                {
                    // Each term gets its own identity Id, so a template can hold several terms,
                    // and nothing stops two of them having the same Term text.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    // Index backing the foreign key from a term to its AdvancedFilterTemplate.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // Includes the ClientId property that Up adds. Keeping this entity in step with Up
            // means the next migration diffs against a model that already has the column and does
            // not add it a second time.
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

                    // TenantId is required here, while ClientId, Username, Name and Password are
                    // all nullable, so existing rows keep working with ClientId left NULL.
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

            // The key columns are not generated, so both ApplicationId and TenantId must be set
            // before an AuthApplication is inserted.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // The composite key lets the same ApplicationId appear once per TenantId. For
                    // example, ("app1","t1") and ("app1","t2") can both exist, but a second
                    // ("app1","t1") cannot.
                    b.HasKey("ApplicationId", "TenantId");

                    // The second argument puts this table in the Base.Sync schema instead of the
                    // default Base.
                    b.ToTable("AuthApplications", "Base.Sync");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthCustomFieldValue", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    // CustomFieldEntity is stored as an int here, whereas CustomField refers to
                    // CustomFieldEntity through a string id; no relationship is declared for this
                    // entity.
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

                    // The index on the two columns supports the composite foreign key to
                    // AuthApplication declared below. Its column order follows AuthApplication's
                    // key order.
                    b.HasIndex("ApplicationId", "ApplicationTenantId");

                    b.ToTable("AuthRoles", "Base.Sync");
                });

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

            // Links users to groups, with one row per pairing and no extra data.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    // The primary key (AuthUserId, AuthGroupId) makes each user-group pairing
                    // unique.
                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key covers the same two columns in reverse order. It adds a
                    // unique constraint led by AuthGroupId, which gives lookups from the group
                    // side an index as well.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("AuthUserGroups", "Base.Sync");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    // Same pattern as AuthUserGroup: the primary key is led by the user and the
                    // alternate key by the role, so both directions are indexed and each pair
                    // appears once.
                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("AuthUserRoles", "Base.Sync");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    // Uses its own identity Id rather than a composite key. One user-role pair can
                    // therefore own several rows that differ by EntityId.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // EntityId is the only string in this model with a length limit. At 128 it
                    // maps to a bounded nvarchar, while the other unbounded strings map to
                    // nvarchar(max).
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // Non-unique index on the user-role pair that backs the composite foreign key
                    // to AuthUserRole declared below.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("AuthUserRoleEntities", "Base.Sync");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    // As with the other join tables, the reversed alternate key adds a unique
                    // index led by AuthTenantId, so a tenant's users can be found without
                    // scanning.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.Property<string>("CustomFieldValueId")
                        .ValueGeneratedOnAdd();

                    // Each typed value column is nullable, and DataType is stored beside them as
                    // an int.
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

                    // Index backing the foreign key from a value to its CustomField.
                    b.HasIndex("CustomFieldId");

                    b.ToTable("CustomFieldValues");
                });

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

                    // Tries is a NOT NULL int, while LastTriedSendDateUtc and SentDateUtc are
                    // nullable timestamps.
                    b.Property<int>("Tries");

                    b.HasKey("EmailQueueId");

                    b.ToTable("EmailQueues");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    // A byte array maps to varbinary(max) on SQL Server, so each file's content is
                    // stored inline in this row.
                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    b.Property<string>("EmailQueueId");

                    b.Property<string>("FileExtension");

                    b.Property<string>("FileName");

                    b.HasKey("EmailQueueFileId");

                    // Index backing the foreign key from a file to its EmailQueue row.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ExportTemplateId");

                    b.Property<string>("PropertyId");

                    // SortOrder is a plain int with no unique constraint, so two properties of the
                    // same template can share a value.
                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // Neither key column is generated, so CounterId and TenantId must both be supplied.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FriendlyIdCounter", b =>
                {
                    b.Property<string>("CounterId");

                    b.Property<string>("TenantId");

                    // Count is a long, so it can reach 9,223,372,036,854,775,807 before
                    // overflowing.
                    b.Property<long>("Count");

                    // The key has one row per CounterId and TenantId pair, so each tenant keeps
                    // its own Count for the same CounterId. For example, ("order","t1") and
                    // ("order","t2") count independently.
                    b.HasKey("CounterId", "TenantId");

                    b.ToTable("FriendlyIdCounters");
                });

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

            // Relationship section. Foreign keys declared without OnDelete get EF's default for an
            // optional relationship, because their nullable string columns make the relationship
            // optional. Only the join tables below set Cascade explicitly.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
                {
                    // Terms refer to a template through the nullable AdvancedFilterTemplateId, so
                    // a term can exist with no template.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    // The two-column foreign key is matched position by position to
                    // AuthApplication's key: ApplicationId to ApplicationId, and
                    // ApplicationTenantId to TenantId. Swapping the order would pair a role's
                    // tenant with an application id.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("ApplicationId", "ApplicationTenantId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    // With Cascade, deleting an AuthGroup deletes its AuthUserGroup rows. The
                    // AuthUser relationship just below does the same, so a pairing row is removed
                    // when either side is removed.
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
                    // Deleting an AuthRole or an AuthUser cascades to the matching AuthUserRole
                    // rows, in the same way as the user-group pairings.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthRoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    // These two single-column foreign keys reuse AuthRoleId and AuthUserId, the
                    // same columns as the composite key to AuthUserRole below. A row with both set
                    // must therefore match an existing role, an existing user and an existing
                    // pairing of the two.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This relationship has no navigation on this side. The (AuthUserId,
                    // AuthRoleId) pair refers to AuthUserRole's primary key in that key's column
                    // order. It sets no cascade, unlike the pairing's own links to user and role,
                    // so deleting a pairing does not delete these rows in the model.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    // Deleting an AuthTenant or an AuthUser cascades to their AuthUserTenant rows,
                    // following the same pattern as groups and roles.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", "AuthTenant")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthTenantId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    // Values point to a CustomField, which in turn points to a CustomFieldEntity.
                    // This forms a chain from entity kind to field to stored value, and every link
                    // in it is optional.
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    // Files hang off an EmailQueue row through EmailQueueId. No cascade is set
                    // here, so deleting the queue row does not delete its files in the model.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    // Properties belong to an ExportTemplate through a nullable key. Their order
                    // within a template comes from SortOrder, not from insertion order.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
#pragma warning restore 612, 618
        }
    }
}
