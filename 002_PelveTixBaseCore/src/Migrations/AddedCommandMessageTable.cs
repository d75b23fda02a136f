/*
 * Creates the SQL Server table that holds queued command messages, removes it again on rollback,
 * and records what the whole database model looks like once that table exists. Up adds
 * CommandMessages in the Base schema with an identity bigint key, and Down drops the same table.
 * BuildTargetModel rebuilds every entity, key, index and relationship as EF Core sees them after
 * this step. EF Core compares that picture with the current model when the next migration is
 * added. The CommandMessage entity declared in BuildTargetModel must therefore keep the same
 * columns that Up creates.
 */
#pragma warning disable CS1591
#pragma warning disable CS8669

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    ///     Adds the CommandMessages table for queued command messages
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20221109140247_AddedCommandMessageTable")]
    public class AddedCommandMessageTable : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table name and schema must match the CommandMessage entity in BuildTargetModel,
            // whose table lands in Base through the default schema. Only Message, BuildNumber and
            // the three last-try columns accept NULL. No column has a default, so every insert
            // must supply MessageType, Processed, CreatedUtc and TriesToProcess, and SQL Server
            // fills CommandMessageId from the identity.
            migrationBuilder.CreateTable(
                name: "CommandMessages",
                schema: "Base",
                columns: table => new
                {
                    CommandMessageId = table.Column<long>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    MessageType = table.Column<int>(nullable: false),
                    Message = table.Column<string>(nullable: true),
                    BuildNumber = table.Column<string>(nullable: true),
                    Processed = table.Column<bool>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    TriesToProcess = table.Column<int>(nullable: false),
                    FirstTryToProcessUtc = table.Column<DateTime>(nullable: true),
                    LastTryToProcessMessage = table.Column<string>(nullable: true),
                    LastTryToProcessStackTrace = table.Column<string>(nullable: true)
                },
                constraints: table => { table.PrimaryKey("PK_CommandMessages", x => x.CommandMessageId); });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverses Up by removing the table together with every queued message in it. The
            // schema must be the one Up used, or the drop would look for the table in the wrong
            // schema.
            migrationBuilder.DropTable(
                name: "CommandMessages",
                schema: "Base");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Every table configured below without its own schema goes into Base. The 128 limit is
            // SQL Server's identifier length, and numeric keys marked as generated on add use
            // identity columns unless told otherwise.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Custom field definitions keyed by a string id, each optionally tied to a
            // CustomFieldEntity through CustomFieldEntityId. That foreign key is indexed and wired
            // up in the relationship section further down.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("CustomFieldEntityId");

                    b.Property<int>("DataType");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("Encrypted");

                    b.Property<bool>("FieldNeedToBeAnonymized");

                    b.Property<int>("FieldType");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("OptionFieldsJson");

                    b.Property<string>("OptionValuesJson");

                    b.Property<string>("TabName");

                    // IsRequired makes TenantId a NOT NULL column, so a custom field row cannot be
                    // stored without a tenant. The same rule appears on every other entity below
                    // that calls IsRequired on TenantId.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // A queue of Lucene index changes for advanced filters, with an identity int key.
            // ExecutedUtc and ErrorMessage are nullable, so a row can exist before it has been
            // executed or has failed. SearchLuceneUpdateItem further down has exactly the same
            // shape but uses its own table.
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

            // A saved filter template per tenant, optionally tied to a user. Its terms live in
            // AdvancedFilterTerms and point back to it through AdvancedFilterTemplateId.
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

            // Each term belongs to at most one template through a nullable string foreign key. The
            // index on AdvancedFilterTemplateId supports loading all terms of one template and
            // backs the relationship declared later.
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

            // A single-column table whose string TenantId is the whole key, so each tenant id can
            // appear only once.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // Basic-auth API clients are scoped to a required tenant and use an identity int key,
            // with soft-delete and timestamp columns like the other tenant tables.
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

            // Application ids are unique per tenant rather than globally, because the key combines
            // ApplicationId and TenantId. AuthRole refers to an application by both values through
            // ApplicationId and ApplicationTenantId.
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

                    // The second argument places this table in the Base.Sync schema instead of the
                    // Base default, as it does for every AuthSync entity except
                    // AuthSyncCustomField.
                    b.ToTable("AuthApplications", "Base.Sync");
                });

            // Custom field values for synced auth data, keyed by an identity int.
            // CustomFieldEntity is a plain int column here and has no relationship to the
            // CustomFieldEntities table.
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

            // A role can belong to an application through the two-column foreign key ApplicationId
            // plus ApplicationTenantId, which matches AuthApplication's composite key. The index
            // on that pair backs the relationship declared later.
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

            // No schema is given, so this table lands in Base despite its AuthSync namespace.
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

                    b.Property<string>("Email");

                    b.Property<string>("FirstName");

                    b.Property<string>("LastName");

                    b.Property<string>("MainPhone");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("OtherEmail");

                    b.Property<string>("WorkPhone");

                    b.HasKey("UserId");

                    b.ToTable("AuthUsers", "Base.Sync");
                });

            // A join row between users and groups. The composite primary key stops the same user
            // and group pair from being stored twice.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key adds a unique constraint on the same pair in reverse
                    // order, which also gives an index led by AuthGroupId for lookups from the
                    // group side. AuthUserRole and AuthUserTenant follow the same pattern.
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

            // Records a role granted to a user for one particular entity. Rows have their own
            // identity key, so a user and role pair can have many entity rows.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // EntityId is the only string column in this model limited to 128 characters,
                    // and it is also NOT NULL. Longer ids would be rejected by the database.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // This composite index covers the (AuthUserId, AuthRoleId) foreign key to
                    // AuthUserRole declared later. The single-column AuthRoleId index serves the
                    // separate foreign key to AuthRole.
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

            // This must stay in step with the table that Up creates. Its columns and nullability
            // here match the ones passed to CreateTable above, with CreatedUtc and TriesToProcess
            // as non-null values.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CommandMessage", b =>
                {
                    b.Property<long>("CommandMessageId")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("BuildNumber");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("FirstTryToProcessUtc");

                    b.Property<string>("LastTryToProcessMessage");

                    b.Property<string>("LastTryToProcessStackTrace");

                    b.Property<string>("Message");

                    b.Property<int>("MessageType");

                    b.Property<bool>("Processed");

                    b.Property<int>("TriesToProcess");

                    b.HasKey("CommandMessageId");

                    // Without an explicit schema this table falls back to Base from
                    // HasDefaultSchema, which is why Up creates it in Base.
                    b.ToTable("CommandMessages");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // One value of a custom field for one entity. Each kind of value has its own nullable
            // column, so a row can hold a bool, DateTime, decimal, int, string or TimeSpan value
            // beside its DataType number.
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

                    b.Property<bool>("Encrypted");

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

            // Attachments for a queued email. Content is stored as a byte array in the row itself,
            // and the indexed EmailQueueId links each file to its EmailQueue.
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

            // Counters are kept per tenant: the key combines CounterId and TenantId, so the same
            // counter id can appear once for each tenant. Count is a long value stored in that
            // row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FriendlyIdCounter", b =>
                {
                    b.Property<string>("CounterId");

                    b.Property<string>("TenantId");

                    b.Property<long>("Count");

                    b.HasKey("CounterId", "TenantId");

                    b.ToTable("FriendlyIdCounters");
                });

            // This has the same columns and key as AdvancedFilterLuceneUpdateItem but is stored in
            // its own table for search index updates.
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

            // Records a user's subscription to an entity within a required tenant, with the usual
            // created, modified and soft-delete timestamps.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.UserSubscription", b =>
                {
                    b.Property<string>("UserSubscriptionId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("EntityId");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("UserId");

                    b.HasKey("UserSubscriptionId");

                    b.ToTable("UserSubscriptions");
                });

            // Calling Entity again for an already declared type adds to its configuration rather
            // than replacing it. This second group of calls adds only the relationships between
            // the entities configured above.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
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
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("ApplicationId", "ApplicationTenantId");
                });

            // Both sides cascade, so deleting a group or a user also deletes its join rows. The
            // same pattern is used for AuthUserRole and AuthUserTenant. Relationships without
            // OnDelete keep EF Core's default delete behaviour for optional foreign keys.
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

            // AuthRoleId and AuthUserId each act as a foreign key to their own principal. They are
            // also reused together as the composite foreign key below.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This relationship has no navigation on the dependent side. It ties the
                    // (AuthUserId, AuthRoleId) pair to AuthUserRole's primary key, so when both
                    // ids are set they must name an existing user and role assignment.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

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

            // Values link to their field definition through the indexed CustomFieldId. A value row
            // whose CustomFieldId is NULL is allowed because the column is nullable.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // Export template properties belong to a template through ExportTemplateId. SortOrder
            // gives their order within the template, since nothing else in the row orders them.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
        }
    }
}
