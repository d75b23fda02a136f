/*
 * Adds a per-tenant counter table to the database through Entity Framework Core and can remove it
 * again. Up creates the FriendlyIdCounters table in the Base schema, keyed on CounterId plus
 * TenantId, with a 64-bit Count column. Down drops that same table, which reverses Up.
 * BuildTargetModel does not touch the database. It records the whole entity model as it stands
 * once Up has run, so it repeats every entity, key, index and relationship, not only the new
 * counter.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using PelveTix.Base.Core.Data.Base;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to DatabaseManager, so it is applied only when
    /// migrations run against that context. The Migration attribute supplies the identifier that
    /// sets this migration's place in the sequence. That identifier is also written to the
    /// migrations history table once the migration is applied, so changing it afterwards makes the
    /// migration look as if it had never run.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20211101090238_AddedFriendlyIdCounter")]
    public class AddedFriendlyIdCounter : Migration
    {
        /// <summary>
        /// Up runs when the database is migrated forward past this migration. It makes one schema
        /// change and copies no data, so the new table starts empty.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table goes into the Base schema. All three columns are non-null, so every
            // counter row must name both its counter and its tenant, and Count cannot be left out.
            // A long holds counts up to 9,223,372,036,854,775,807.
            migrationBuilder.CreateTable(
                name: "FriendlyIdCounters",
                columns: table => new
                {
                    CounterId = table.Column<string>(nullable: false),
                    TenantId = table.Column<string>(nullable: false),
                    Count = table.Column<long>(nullable: false)
                },
                schema: "Base",
                constraints: table =>
                {
                    // The composite primary key allows one row per counter per tenant. For
                    // example, counter "A" in tenant "T1" and counter "A" in tenant "T2" are two
                    // separate rows, while a second insert of ("A", "T1") violates the key.
                    table.PrimaryKey("PK_FriendlyIdCounters", x => new { x.CounterId, x.TenantId });
                });
        }

        /// <summary>
        /// Down runs when the database is rolled back to before this migration. It must undo
        /// exactly what Up created and nothing else.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table removes every stored count with it. Re-applying Up afterwards
            // starts all counters from an empty table.
            migrationBuilder.DropTable(
                name: "FriendlyIdCounters",
                schema: "Base");
        }

        /// <summary>
        /// This method declares the model snapshot for the point after Up. For that reason it lists
        /// all entities, and its FriendlyIdCounter entry has to match the table that Up builds.
        /// Editing it changes only how the model is described here; the database changes only
        /// through Up and Down.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Any ToTable call without a schema lands in Base, and only the auth tables below
            // override this with Base.Sync. Because the default value-generation strategy is
            // IdentityColumn, integer keys marked ValueGeneratedOnAdd become SQL Server identity
            // columns. The maximum identifier length of 128 matches SQL Server's limit on names.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // String properties without IsRequired are nullable, and value-type properties such as
            // int, bool and DateTime are non-null unless declared with a question mark. The same
            // rule holds in every entity below.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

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

                    // IsRequired makes TenantId non-null even though it is a string, so no custom
                    // field can be stored without a tenant.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    // CustomFieldId is a string key set when the row is added. It is not an
                    // identity column.
                    b.HasKey("CustomFieldId");

                    // The index on CustomFieldEntityId supports the foreign key to
                    // CustomFieldEntity that is declared in the relationship section near the end.
                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // Each row has an identity key, an entity id with an integer entity type, and an
            // integer Lucene operation type.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // The explicit annotation repeats the model-wide identity strategy for this
                    // int key. The database assigns the value, so callers leave it unset on
                    // insert.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("EntityId");

                    b.Property<int>("EntityType");

                    b.Property<string>("ErrorMessage");

                    // ExecutedUtc and ErrorMessage are both nullable, so a row can be stored
                    // before it has any execution time or error recorded.
                    b.Property<DateTime?>("ExecutedUtc");

                    b.Property<int>("LuceneCrudType");

                    b.HasKey("Id");

                    b.ToTable("AdvancedFilterLuceneUpdateItems");
                });

            // UserId is nullable while TenantId is required, so a template can be stored for a
            // tenant without naming a user.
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

            // Has is a non-null bool stored next to each Term, and Entity is an integer.
            // AdvancedFilterTemplateId is a nullable string that ties terms to a template.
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

                    // This index backs the template-to-terms relationship configured below, where
                    // one AdvancedFilterTemplate has many AdvancedFilterTerms.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // The tenant id itself is the primary key, so the same tenant id can appear only once
            // in this table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // The key is an identity int, and TenantId is required. Username, Password and Name
            // are nullable strings with no length limit set here.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ApiBasicAuthTenantClient", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("Password");

                    // A client row cannot exist without a tenant, because this column is non-null.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Username");

                    b.HasKey("Id");

                    b.ToTable("ApiBasicAuthTenantClients");
                });

            // This entity has no tenant column and no index on RoleId, so RoleId values are not
            // required to be unique here.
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

            // The auth entities from here on are mapped into the Base.Sync schema through the
            // two-argument ToTable calls, not into the default Base schema.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // The composite key means one application id can appear once per tenant.
                    // AuthRole refers back to it through a matching two-column foreign key.
                    b.HasKey("ApplicationId", "TenantId");

                    // The second argument to ToTable is the schema name. Leaving it out would
                    // place the table in Base.
                    b.ToTable("AuthApplications","Base.Sync");
                });

            // CustomFieldEntity is an integer here, not a string id, and TenantId is nullable,
            // unlike the TenantId on the CustomField entity.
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

                    b.ToTable("AuthCustomFieldValues","Base.Sync");
                });

            // TenantId is required, so every group belongs to exactly one tenant.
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

                    b.ToTable("AuthGroups","Base.Sync");
                });

            // ApplicationId and ApplicationTenantId together form the foreign key to
            // AuthApplication. Both are nullable strings, so a role may exist without an
            // application.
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

                    // This two-column index matches the composite key of AuthApplication, in the
                    // same order, so the join from role to application can use it.
                    b.HasIndex("ApplicationId", "ApplicationTenantId");

                    b.ToTable("AuthRoles","Base.Sync");
                });

            // This table is mapped without a schema argument, so it sits in the Base schema even
            // though its type lives in the AuthSync namespace.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    b.ToTable("AuthSyncCustomFields");
                });

            // The tenant id is the key. Users are linked to tenants through AuthUserTenant rather
            // than through a column on the user.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("TenantId");

                    b.ToTable("AuthTenants","Base.Sync");
                });

            // The user row carries no tenant column. Tenant, group and role membership are all
            // held in the separate link tables below.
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

                    b.ToTable("AuthUsers","Base.Sync");
                });

            // This is a pure link table: each row pairs one user with one group, and the pair is
            // the primary key, so the same membership cannot be stored twice.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key repeats the two columns in reverse order, with the group
                    // first. It adds a second unique constraint, so lookups that start from the
                    // group also have a matching key.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("AuthUserGroups","Base.Sync");
                });

            // User-role links follow the same pattern as user-group links: a composite primary key
            // with the user first, and an alternate key with the role first.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("AuthUserRoles","Base.Sync");
                });

            // This is a role assignment scoped to a specific entity. It has its own identity key,
            // so one user and role pair can have many rows, one for each EntityId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // EntityId is required and capped at 128 characters, unlike most strings in
                    // this model, which have no maximum length.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // This index covers the two-column foreign key to AuthUserRole that is
                    // declared further down. Its column order matches that table's primary key.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("AuthUserRoleEntities","Base.Sync");
                });

            // Users and tenants are linked many-to-many here, with the same primary and reversed
            // alternate key layout as the group and role links.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("AuthUserTenants","Base.Sync");
                });

            // Each custom field entity has a string key and a nullable Name. CustomField rows
            // point to it through CustomFieldEntityId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // DataType is stored with a separate nullable column for each kind of value: bool,
            // DateTime, decimal, int, string and TimeSpan. A row can therefore keep its value in
            // the column that suits its type and leave the others null.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.Property<string>("CustomFieldValueId")
                        .ValueGeneratedOnAdd();

                    // The question mark makes the bool nullable, so an unset value stays distinct
                    // from false.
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

            // Queued emails track delivery through nullable LastTriedSendDateUtc and SentDateUtc,
            // a LatestException text and a non-null Tries count.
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

                    // Tries is a non-null int, so a newly inserted row must carry a value, even if
                    // that value is zero.
                    b.Property<int>("Tries");

                    b.HasKey("EmailQueueId");

                    b.ToTable("EmailQueues");
                });

            // Attachments are stored in their own rows and point to an EmailQueue through a
            // nullable EmailQueueId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    // Content is held as a byte array in the row itself, so each attachment's full
                    // contents are stored in this table.
                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    b.Property<string>("EmailQueueId");

                    b.Property<string>("FileExtension");

                    b.Property<string>("FileName");

                    b.HasKey("EmailQueueFileId");

                    b.HasIndex("EmailQueueId");

                    b.ToTable("EmailQueueFiles");
                });

            // Export templates follow the same shape as AdvancedFilterTemplate: required TenantId,
            // nullable UserId, an integer Entity and soft-delete and audit timestamps.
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

            // Each property row links a template to a PropertyId, with an identity key of its own.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ExportTemplateId");

                    b.Property<string>("PropertyId");

                    // SortOrder is a non-null int held per row. The mapping sets no uniqueness on
                    // it, so two properties of the same template can share a value.
                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // This entry must describe the same table Up creates. It is mapped without a schema,
            // so it falls into the Base default, which matches the schema argument used in Up.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FriendlyIdCounter", b =>
                {
                    // Neither key column is marked ValueGeneratedOnAdd, so callers must supply
                    // both CounterId and TenantId when they add a row.
                    b.Property<string>("CounterId");

                    b.Property<string>("TenantId");

                    b.Property<long>("Count");

                    // The key order here, CounterId then TenantId, matches the primary key that Up
                    // builds.
                    b.HasKey("CounterId", "TenantId");

                    b.ToTable("FriendlyIdCounters");
                });

            // This entity has the same columns and identity key as AdvancedFilterLuceneUpdateItem,
            // but it is mapped to its own table.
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

            // Calling Entity again with a name already used extends that earlier configuration
            // instead of adding a second type. This section adds only relationships, now that
            // every entity type has been declared above.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // CustomFieldEntityId is a nullable string, so the relationship is optional.
                    // No delete behaviour is set here, so removing a CustomFieldEntity is not
                    // declared to cascade to its fields.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    // The two-column foreign key must list its columns in the same order as
                    // AuthApplication's key, (ApplicationId, TenantId). Otherwise the columns
                    // would pair up wrongly.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("ApplicationId", "ApplicationTenantId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    // Cascade means deleting a group also deletes every membership row that points
                    // to it. AuthGroupId is part of the primary key and therefore non-null, so the
                    // link is required.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthGroup", "AuthGroup")
                        .WithMany("AuthUserGroups")
                        .HasForeignKey("AuthGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    // A deleted user likewise takes its group memberships with it. The user-role
                    // and user-tenant link tables below use the same cascade rule on both sides.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    // These relationships use nullable foreign key columns and set no delete
                    // behaviour, unlike the link tables, which cascade.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This third relationship has no navigation name on the dependent side. It
                    // ties each row to the AuthUserRole with the same user and role through the
                    // pair of columns that forms that table's key.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    // Deleting a tenant cascades to its user-tenant links, but not to the users
                    // themselves.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", "AuthTenant")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthTenantId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Values hang off CustomField through a nullable CustomFieldId. The key type lives in
            // the Data.Base.Entities namespace, so its full name must be used here.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            // EmailQueue has many EmailQueueFiles through EmailQueueId. No cascade is set, so
            // deleting a queued email is not declared to remove its attachment rows.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // ExportTemplate has many ExportTemplateProperties through the indexed
            // ExportTemplateId. The nullable key makes a property row's template optional.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
        }
    }
}
