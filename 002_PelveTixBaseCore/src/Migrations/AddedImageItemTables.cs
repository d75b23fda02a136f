/*
 * Adds two tables to the "Base" schema: ImageItems, which holds one row per image, and
 * ImageMetaItems, whose rows point back to an image through a nullable ImageItemId foreign key. Up
 * creates the parent table before the child so the foreign key has a target, and Down drops them
 * in the reverse order. BuildTargetModel describes the entire model as it stands once this
 * migration is applied, covering every entity type and relationship and not just the two new
 * tables. The migrations tooling treats that description as the target state, so it has to agree
 * with what Up creates.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to DatabaseManager, so tooling only applies it
    /// for that context. The Migration attribute's id sets its place in the ordered migration chain
    /// and is the value recorded in the migrations history table once it has run.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20230812085347_AddedImageItemTables")]
    public class AddedImageItemTables : Migration
    {
        /// <summary>
        /// Applies the schema change: two CREATE TABLE operations and one index, in an order where
        /// each step depends only on earlier ones.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ImageItems has to exist before ImageMetaItems is created, because the child's
            // foreign key constraint names this table as its principal.
            migrationBuilder.CreateTable(
                name: "ImageItems",
                schema: "Base",
                columns: table => new
                {
                    ImageItemId = table.Column<string>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    TenantId = table.Column<string>(nullable: false),
                    EntityId = table.Column<string>(maxLength: 128, nullable: true),
                    ImageEntityType = table.Column<int>(nullable: false),
                    FileStorageType = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    // The string ImageItemId is the sole primary key column and is declared
                    // non-nullable. Every row therefore needs a distinct id, and the value is
                    // supplied on insert rather than by an identity column.
                    table.PrimaryKey("PK_ImageItems", x => x.ImageItemId);
                });

            // The column set matches the ImageMetaItem entity in BuildTargetModel. ImageItemId is
            // nullable here, so a metadata row can be inserted without being attached to any
            // image. Width, Height, ContentSize and Original are non-nullable, so every row must
            // carry values for them.
            migrationBuilder.CreateTable(
                name: "ImageMetaItems",
                schema: "Base",
                columns: table => new
                {
                    ImageMetaItemId = table.Column<string>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    TenantId = table.Column<string>(nullable: false),
                    Url = table.Column<string>(nullable: true),
                    ContentType = table.Column<string>(nullable: true),
                    Width = table.Column<int>(nullable: false),
                    Height = table.Column<int>(nullable: false),
                    ImageItemId = table.Column<string>(nullable: true),
                    ContentSize = table.Column<long>(nullable: false),
                    Original = table.Column<bool>(nullable: false)
                },
                constraints: table =>
                {
                    // The primary key is only ImageMetaItemId, so one image can own any number of
                    // metadata rows.
                    table.PrimaryKey("PK_ImageMetaItems", x => x.ImageMetaItemId);
                    // With ReferentialAction.Restrict, the database rejects deleting an ImageItems
                    // row while any ImageMetaItems row still references it. The child rows have to
                    // be removed or detached first. A null ImageItemId is not checked against the
                    // principal table.
                    table.ForeignKey(
                        name: "FK_ImageMetaItems_ImageItems_ImageItemId",
                        column: x => x.ImageItemId,
                        principalSchema: "Base",
                        principalTable: "ImageItems",
                        principalColumn: "ImageItemId",
                        onDelete: ReferentialAction.Restrict);
                });

            // This non-unique index on the foreign key column keeps lookups of all metadata rows
            // for one image from scanning the whole table. Because it is not unique, many rows may
            // share the same ImageItemId, including null.
            migrationBuilder.CreateIndex(
                name: "IX_ImageMetaItems_ImageItemId",
                schema: "Base",
                table: "ImageMetaItems",
                column: "ImageItemId");
        }

        /// <summary>
        /// Reverts Up by dropping both tables. The dropped tables' data is lost, and Up does not
        /// restore it if the migration is reapplied.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // ImageMetaItems must go first. Its foreign key still references ImageItems, and
            // dropping the parent while that constraint exists would fail. The
            // IX_ImageMetaItems_ImageItemId index is dropped along with its table.
            migrationBuilder.DropTable(
                name: "ImageMetaItems",
                schema: "Base");

            // Once the child table and its constraint are gone, nothing references ImageItems any
            // longer, so it can be dropped.
            migrationBuilder.DropTable(
                name: "ImageItems",
                schema: "Base");
        }

        /// <summary>
        /// Builds the model snapshot that this migration leads to, using string entity names rather
        /// than CLR types. Entities defined in earlier steps appear here alongside the two new
        /// image entities. If its entries for ImageItem and ImageMetaItem disagree with Up, later
        /// model comparisons will report differences that do not exist in the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Entities with no explicit schema land in "Base". MaxIdentifierLength 128 bounds
            // generated constraint and index names to SQL Server's identifier limit. The
            // model-wide IdentityColumn strategy is the default for integer keys that are
            // generated on add.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // The CustomField entity lives in a different namespace from the rest but still maps
            // to the default "Base" schema. Its link to CustomFieldEntity is configured further
            // down with the other relationships.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // ValueGeneratedOnAdd marks the string key as one that gets a value when an
                    // entity is added without one. Unlike the int keys below, it carries no
                    // identity annotation.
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

                    // IsRequired makes TenantId non-nullable, so a CustomField cannot be saved
                    // without a tenant.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    // This index backs the CustomFieldEntityId foreign key defined in the
                    // relationship section.
                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // The int Id gets the SqlServer identity strategy, so the database numbers rows on
            // insert. ExecutedUtc and ErrorMessage are nullable, so a row can be recorded before
            // it has been processed.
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

            // AdvancedFilterTemplate owns its AdvancedFilterTerm rows through the one-to-many link
            // declared later. TenantId is required on it, while UserId is optional.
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
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    // This index supports the AdvancedFilterTemplateId foreign key, which is
                    // nullable, so a term can exist without a template.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // The key here is TenantId itself, so each tenant appears at most once in
            // AllowedTenants.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // This entity uses an identity int key, and TenantId is required. ClientId, Username
            // and Password are plain nullable string columns with no length limit or index.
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

            // The key combines ApplicationId and TenantId, so the same ApplicationId may appear
            // once per tenant. Because the key is composite, neither part is marked for value
            // generation, and both values have to be set before saving.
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

                    // ToTable's second argument puts this entity in the "Base.Sync" schema instead
                    // of the model's default "Base". The other AuthSync entities do the same,
                    // except AuthSyncCustomField.
                    b.ToTable("AuthApplications", "Base.Sync");
                });

            // Unlike most tenant-bearing entities here, TenantId is not marked IsRequired. It is a
            // nullable string column, as are CustomFieldId and EntityId, and none of them has a
            // relationship or index in this model.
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

            // A role points to its application through the pair ApplicationId and
            // ApplicationTenantId, matching AuthApplication's two-part key. The composite index on
            // that pair backs the foreign key declared later.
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

            // No schema is passed to ToTable, so AuthSyncCustomFields goes to the default "Base"
            // schema rather than "Base.Sync".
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

            // AuthUser has no TenantId column. Links to tenants go through AuthUserTenant rows
            // instead.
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

            // This is a join entity for users and groups. Its composite key (AuthUserId,
            // AuthGroupId) lets each user–group pair appear only once.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key holds the same two columns in reverse order, which adds a
                    // unique constraint whose index starts with AuthGroupId. The primary key
                    // already leads with AuthUserId, so lookups by either side can use an index.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("AuthUserGroups", "Base.Sync");
                });

            // This join entity links users and roles with the same key arrangement as
            // AuthUserGroup. The reversed alternate key gives a unique index that leads with
            // AuthRoleId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("AuthUserRoles", "Base.Sync");
                });

            // Each row ties a user and a role to one EntityId. It has its own identity Id, so the
            // same user, role and entity combination is not prevented from repeating by the key.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // EntityId is required and limited to 128 characters, the same limit
                    // ImageItems puts on its EntityId.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // This composite index serves the two-column foreign key to AuthUserRole
                    // declared later. Because it leads with AuthUserId, it also covers lookups by
                    // user, so only AuthRoleId gets a separate index.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("AuthUserRoleEntities", "Base.Sync");
                });

            // This join entity links users and tenants under the same pattern: a composite primary
            // key plus a reversed alternate key, so each user–tenant pair is unique and both sides
            // are indexed.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("AuthUserTenants", "Base.Sync");
                });

            // CommandMessageId is a long identity column, which leaves more room than the int
            // identities used elsewhere.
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

                    // TriesToProcess is a non-nullable counter, next to nullable
                    // FirstTryToProcessUtc and the last error's message and stack trace. Processed
                    // is a non-nullable flag.
                    b.Property<int>("TriesToProcess");

                    b.HasKey("CommandMessageId");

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

            // CustomFieldValue holds one nullable column per value kind (bool, DateTime, decimal,
            // int, string, TimeSpan) alongside an int DataType. Every value column can be null at
            // the same time, since none is required.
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

            // EmailQueue tracks a Tries count and nullable LastTriedSendDateUtc and SentDateUtc,
            // so a queued row can exist before any send attempt.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    // Attachment bytes are stored inline as a byte array column in
                    // EmailQueueFiles. The row is indexed by its EmailQueueId foreign key.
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

                    // SortOrder is a plain int with no unique constraint. Two properties of one
                    // template can share a value.
                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // The key pairs CounterId with TenantId, so each tenant keeps its own separate Count
            // for the same counter id. Count is a long, and neither key part is generated.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FriendlyIdCounter", b =>
                {
                    b.Property<string>("CounterId");

                    b.Property<string>("TenantId");

                    b.Property<long>("Count");

                    b.HasKey("CounterId", "TenantId");

                    b.ToTable("FriendlyIdCounters");
                });

            // This entry must match the ImageItems table created in Up: a required TenantId, a
            // nullable EntityId capped at 128 characters, and two non-nullable int columns.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ImageItem", b =>
                {
                    b.Property<string>("ImageItemId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    // HasMaxLength(128) here corresponds to maxLength: 128 on the EntityId column
                    // in Up. Changing one without the other would make the model and the schema
                    // diverge.
                    b.Property<string>("EntityId")
                        .HasMaxLength(128);

                    b.Property<int>("FileStorageType");

                    b.Property<int>("ImageEntityType");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.HasKey("ImageItemId");

                    b.ToTable("ImageItems");
                });

            // This entry mirrors the ImageMetaItems table from Up. Properties are listed
            // alphabetically after the key, but the column order in Up does not depend on this
            // order.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ImageMetaItem", b =>
                {
                    b.Property<string>("ImageMetaItemId")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("ContentSize");

                    b.Property<string>("ContentType");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<int>("Height");

                    // ImageItemId is a nullable string foreign key, and its index matches
                    // IX_ImageMetaItems_ImageItemId created in Up.
                    b.Property<string>("ImageItemId");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<bool>("Original");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Url");

                    b.Property<int>("Width");

                    b.HasKey("ImageMetaItemId");

                    b.HasIndex("ImageItemId");

                    b.ToTable("ImageMetaItems");
                });

            // SearchLuceneUpdateItem has the same shape as AdvancedFilterLuceneUpdateItem but maps
            // to its own table.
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

            // UserSubscription requires TenantId, while UserId and EntityId are nullable strings
            // with no index or relationship in this model.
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

            // UserTenantSelection has its own generated string key and no unique constraint on
            // UserId, so several selections may exist for one user.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.UserTenantSelection", b =>
                {
                    b.Property<string>("UserTenantSelectionId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("UserId");

                    b.HasKey("UserTenantSelectionId");

                    b.ToTable("UserTenantSelections");
                });

            // Relationships are declared in this second pass after all entity types exist, so
            // every principal named by string is already in the model. Calling Entity again with
            // the same name adds to the earlier definition instead of creating a new one.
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

            // The two-column foreign key maps onto AuthApplication's composite key in order, so
            // ApplicationTenantId corresponds to TenantId. Without an OnDelete call, this
            // relationship keeps the default delete behaviour.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("ApplicationId", "ApplicationTenantId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    // Cascade removes a user–group row when either its group or its user is
                    // deleted. Both foreign key columns are part of the primary key, so neither
                    // can be null.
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
                    // Deleting either the role or the user cascades to the AuthUserRole rows that
                    // reference it.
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
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This third relationship has no navigation on the dependent side. It links
                    // each row to the AuthUserRole whose composite key (AuthUserId, AuthRoleId)
                    // matches the row's two columns, using the same columns as the two
                    // single-column foreign keys above.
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

                    // The user side also cascades, so deleting an AuthUser removes its tenant
                    // links as well as its group and role links.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // A value links to its field through the nullable CustomFieldId. No OnDelete is given,
            // so the default behaviour for an optional relationship applies.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            // Files attach to a queued email through the nullable EmailQueueId, and no delete
            // behaviour is set.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });

            // This is the model side of the constraint created in Up. The foreign key is a
            // nullable string and no OnDelete is given, so EF treats it as optional with its
            // default delete behaviour. In the database it is enforced as the Restrict action from
            // Up.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ImageMetaItem", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ImageItem", "ImageItem")
                        .WithMany("ImageMetaItems")
                        .HasForeignKey("ImageItemId");
                });
#pragma warning restore 612, 618
        }
    }
}
