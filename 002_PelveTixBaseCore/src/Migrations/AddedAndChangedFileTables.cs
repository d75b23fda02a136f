/*
 * Replaces the two image tables in the Base schema with three file tables and records the entity
 * model that results. Up drops ImageMetaItems and ImageItems, then creates FileTransformations,
 * FileItems and FileMetaItems in that order, so each foreign key finds its principal table already
 * present, and indexes both foreign-key columns. Down runs the same steps in reverse: it drops the
 * file tables dependents-first and rebuilds the image tables with their old columns. Neither
 * direction copies rows, so whatever the dropped tables held is gone once the step runs.
 * BuildTargetModel describes every entity, key, index and relationship of DatabaseManager as it
 * stands after Up.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using PelveTix.Base.Core.Data;

#nullable disable

namespace PelveTix.Base.Core.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(DatabaseManager))]
    [Migration("20230828080746_AddedAndChangedFileTables")]
    public class AddedAndChangedFileTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The dependent table goes first. ImageMetaItems holds the foreign key to ImageItems,
            // so the database would refuse to drop ImageItems while this table still exists.
            // Dropping the table removes its rows as well, and nothing here moves them into the
            // new file tables.
            migrationBuilder.DropTable(
                name: "ImageMetaItems",
                schema: "Base");

            // ImageItems can be dropped only now that no table references it. Its
            // ImageResizeModeType column moves to FileTransformations below. Its ImageType column
            // gives way to the separate FileCategoryType and FileStorageType columns on FileItems.
            migrationBuilder.DropTable(
                name: "ImageItems",
                schema: "Base");

            // FileTransformations is created first because FileItems references it. Unlike
            // FileItems and FileMetaItems, it has no TenantId column, so nothing in this table
            // scopes its rows to a tenant. ImageSizes is a single nullable string column, and the
            // schema puts no constraint on its content.
            migrationBuilder.CreateTable(
                name: "FileTransformations",
                schema: "Base",
                columns: table => new
                {
                    FileTransformationId = table.Column<string>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    FileCategoryType = table.Column<int>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    ExtraRelativePath = table.Column<string>(nullable: true),
                    ImageResizeModeType = table.Column<int>(nullable: false),
                    ImageSizes = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The key is a plain string column, not an identity column, so the database
                    // does not produce its values. FileItems.FileTransformationId must match it
                    // exactly for the foreign key to hold.
                    table.PrimaryKey("PK_FileTransformations", x => x.FileTransformationId);
                });

            // FileItems is created second: its foreign key needs FileTransformations, and
            // FileMetaItems needs FileItems in turn. FileTransformationId is nullable, so a file
            // item may have no transformation. EntityId is capped at 128 characters, the same cap
            // the dropped ImageItems table used, and TenantId is required.
            migrationBuilder.CreateTable(
                name: "FileItems",
                schema: "Base",
                columns: table => new
                {
                    FileItemId = table.Column<string>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    EntityId = table.Column<string>(maxLength: 128, nullable: true),
                    FileCategoryType = table.Column<int>(nullable: false),
                    FileStorageType = table.Column<int>(nullable: false),
                    FileTransformationId = table.Column<string>(nullable: true),
                    TenantId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // FileItemId is the string primary key that FileMetaItems.FileItemId points
                    // at.
                    table.PrimaryKey("PK_FileItems", x => x.FileItemId);
                    // With Restrict, the database refuses to delete a FileTransformations row
                    // while any FileItems row still names it, so those items must be cleared or
                    // deleted first. A null FileTransformationId is not checked against the
                    // principal table, which is why items without a transformation are accepted.
                    table.ForeignKey(
                        name: "FK_FileItems_FileTransformations_FileTransformationId",
                        column: x => x.FileTransformationId,
                        principalSchema: "Base",
                        principalTable: "FileTransformations",
                        principalColumn: "FileTransformationId",
                        onDelete: ReferentialAction.Restrict);
                });

            // FileMetaItems is created last because it depends on FileItems. Compared with the
            // dropped ImageMetaItems, FileUrl replaces ImageUrl and ContentSizeInBytes replaces
            // SizeInBytes. Height and Width become nullable, so a row can describe content that
            // has no pixel dimensions. IsOriginal and MimeType keep their old shape.
            migrationBuilder.CreateTable(
                name: "FileMetaItems",
                schema: "Base",
                columns: table => new
                {
                    FileMetaItemId = table.Column<string>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    FileItemId = table.Column<string>(nullable: true),
                    FileUrl = table.Column<string>(nullable: true),
                    ContentSizeInBytes = table.Column<long>(nullable: false),
                    IsOriginal = table.Column<bool>(nullable: false),
                    MimeType = table.Column<string>(nullable: true),
                    Height = table.Column<int>(nullable: true),
                    Width = table.Column<int>(nullable: true),
                    TenantId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // Each meta row has its own string key, so one file item can own several meta
                    // rows: for example, one row with IsOriginal set plus further rows that share
                    // the same FileItemId.
                    table.PrimaryKey("PK_FileMetaItems", x => x.FileMetaItemId);
                    // The same Restrict rule applies one level down. A FileItems row cannot be
                    // deleted while meta rows reference it. Removing a file therefore takes three
                    // steps in order: delete its FileMetaItems rows, then the FileItems row, and
                    // then, if wanted, the FileTransformations row.
                    table.ForeignKey(
                        name: "FK_FileMetaItems_FileItems_FileItemId",
                        column: x => x.FileItemId,
                        principalSchema: "Base",
                        principalTable: "FileItems",
                        principalColumn: "FileItemId",
                        onDelete: ReferentialAction.Restrict);
                });

            // This index on the foreign-key column keeps two operations from scanning FileItems:
            // fetching the items of one transformation, and the database's reference check when a
            // transformation is deleted. The target model below declares the same index with
            // HasIndex on FileItem, so the two must stay in step.
            migrationBuilder.CreateIndex(
                name: "IX_FileItems_FileTransformationId",
                schema: "Base",
                table: "FileItems",
                column: "FileTransformationId");

            // This index serves fetching all meta rows of one file item and the reference check
            // when a FileItems row is deleted. It matches the HasIndex on FileItemId in the
            // FileMetaItem model below.
            migrationBuilder.CreateIndex(
                name: "IX_FileMetaItems_FileItemId",
                schema: "Base",
                table: "FileMetaItems",
                column: "FileItemId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down runs in the reverse order of Up. FileMetaItems goes first because it references
            // FileItems, which in turn references FileTransformations. Every row in the three file
            // tables is dropped along with the tables.
            migrationBuilder.DropTable(
                name: "FileMetaItems",
                schema: "Base");

            // FileItems can go now that no meta rows reference it.
            migrationBuilder.DropTable(
                name: "FileItems",
                schema: "Base");

            // At this point FileTransformations has no dependent tables left, so it can be dropped
            // last.
            migrationBuilder.DropTable(
                name: "FileTransformations",
                schema: "Base");

            // ImageItems is rebuilt before ImageMetaItems because ImageMetaItems' foreign key
            // needs it. The table comes back empty, since the rows Up dropped are not restored. It
            // regains ImageType and ImageResizeModeType, and it has no FileStorageType column and
            // no link to a transformation.
            migrationBuilder.CreateTable(
                name: "ImageItems",
                schema: "Base",
                columns: table => new
                {
                    ImageItemId = table.Column<string>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    EntityId = table.Column<string>(maxLength: 128, nullable: true),
                    ImageResizeModeType = table.Column<int>(nullable: false),
                    ImageType = table.Column<int>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    TenantId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // ImageItemId is the string primary key that ImageMetaItems.ImageItemId
                    // references.
                    table.PrimaryKey("PK_ImageItems", x => x.ImageItemId);
                });

            // ImageMetaItems returns with non-nullable Height and Width, so it cannot hold rows
            // without dimensions. It also uses ImageUrl and SizeInBytes where the file tables used
            // FileUrl and ContentSizeInBytes.
            migrationBuilder.CreateTable(
                name: "ImageMetaItems",
                schema: "Base",
                columns: table => new
                {
                    ImageMetaItemId = table.Column<string>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    Height = table.Column<int>(nullable: false),
                    ImageItemId = table.Column<string>(nullable: true),
                    ImageUrl = table.Column<string>(nullable: true),
                    IsOriginal = table.Column<bool>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    MimeType = table.Column<string>(nullable: true),
                    SizeInBytes = table.Column<long>(nullable: false),
                    TenantId = table.Column<string>(nullable: false),
                    Width = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ImageMetaItems", x => x.ImageMetaItemId);
                    // With Restrict, an ImageItems row cannot be deleted while ImageMetaItems rows
                    // still reference it. A null ImageItemId passes without a check.
                    table.ForeignKey(
                        name: "FK_ImageMetaItems_ImageItems_ImageItemId",
                        column: x => x.ImageItemId,
                        principalSchema: "Base",
                        principalTable: "ImageItems",
                        principalColumn: "ImageItemId",
                        onDelete: ReferentialAction.Restrict);
                });

            // This recreates the only secondary index the image tables had, on the foreign-key
            // column. ImageItems has no index beyond its primary key.
            migrationBuilder.CreateIndex(
                name: "IX_ImageMetaItems_ImageItemId",
                schema: "Base",
                table: "ImageMetaItems",
                column: "ImageItemId");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The method describes the entity model that the database matches once Up has run, and
            // it must agree with the operations above. The model-wide settings work as follows.
            // Entities with no explicit schema land in Base, the schema every operation in Up and
            // Down uses. Identifiers are limited to 128 characters. Integer keys marked
            // ValueGeneratedOnAdd become SQL Server identity columns.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Each property list puts the key first and then the other properties in alphabetical
            // order. Physical column order comes from the CreateTable operations, not from here.
            // CustomField sits in a different namespace from most entities but maps to the default
            // Base schema. Its foreign key to CustomFieldEntity is declared in the relationship
            // section further down.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // This string key is marked ValueGeneratedOnAdd but has no identity
                    // annotation, so the database does not produce its value. Every single-column
                    // string key in this model is declared the same way.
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

                    // IsRequired makes the column non-null. Every TenantId in this model that is
                    // not part of a key is required, with one exception: AuthCustomFieldValue,
                    // where it is optional.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // This is an integer key with the identity annotation, so SQL Server assigns
                    // its value on insert. The same shape recurs on AdvancedFilterTerm,
                    // ApiBasicAuthTenantClient, AuthCustomFieldValue, AuthUserRoleEntity,
                    // ExportTemplateProperty and SearchLuceneUpdateItem. CommandMessage uses it
                    // too, with a long key.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("EntityId");

                    b.Property<int>("EntityType");

                    b.Property<string>("ErrorMessage");

                    // ExecutedUtc and ErrorMessage are both nullable, so a row can be stored
                    // before anything is recorded about its execution.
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

                    // This index backs the foreign key to AdvancedFilterTemplate that is declared
                    // in the relationship section. The key is optional, so a term may have no
                    // template.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // The key is TenantId alone, so each tenant id appears at most once. No relationship
            // to this entity is declared in the model.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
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

            // Passing Base.Sync to ToTable overrides the default Base schema for this table. All
            // AuthSync entities except AuthSyncCustomField do the same.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // With a composite key, the same ApplicationId may appear once for each
                    // TenantId. Any reference to an application must carry both parts, which is
                    // why AuthRole holds both ApplicationId and ApplicationTenantId.
                    b.HasKey("ApplicationId", "TenantId");

                    b.ToTable("AuthApplications", "Base.Sync");
                });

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

                    // Here CustomFieldEntity is a plain int and CustomFieldId a plain string.
                    // Unlike CustomFieldValue, this entity has no relationship to CustomFields or
                    // CustomFieldEntities and no index.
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

                    // This composite index matches the two-column foreign key to AuthApplication
                    // declared below. Both columns are optional, so a role need not belong to an
                    // application.
                    b.HasIndex("ApplicationId", "ApplicationTenantId");

                    b.ToTable("AuthRoles", "Base.Sync");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    // ToTable gets no schema argument here, so this AuthSync table is created in
                    // Base, not in Base.Sync.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key covers the primary-key columns in reverse order. It adds a
                    // unique constraint whose index leads with AuthGroupId, so lookups by group
                    // are indexed as well as lookups by user. The pair stays unique either way.
                    // AuthUserRoles and AuthUserTenants use the same arrangement.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // EntityId is the only required column besides the key. It is capped at 128
                    // characters, like EntityId on FileItems.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // Two indexes serve three foreign keys. AuthRoleId alone backs the link to
                    // AuthRole. The composite (AuthUserId, AuthRoleId) backs the link to
                    // AuthUserRole and, through its leading column, the link to AuthUser, which is
                    // why no separate AuthUserId index is declared.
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

            // The key is a long identity, unlike the int keys elsewhere. TriesToProcess, Processed
            // and the FirstTry and LastTry columns carry no constraints, so keeping them
            // consistent is left to the code that writes them.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.Property<string>("CustomFieldValueId")
                        .ValueGeneratedOnAdd();

                    // Alongside DataType there is one nullable column per value type: bool,
                    // DateTime, decimal, int, string and TimeSpan. The model does not tie DataType
                    // to the column that holds the value, so it constrains none of them.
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
            // EmailQueue's attachments are kept in EmailQueueFiles and linked back through
            // EmailQueueId. That relationship is declared in the relationship section.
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

                    // Attachment bytes are stored in the row itself as a binary column, next to
                    // their content type, extension and file name.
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

            // FileItem must mirror the FileItems table created in Up: EntityId capped at 128
            // characters, TenantId required, and an index on FileTransformationId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FileItem", b =>
                {
                    b.Property<string>("FileItemId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("EntityId")
                        .HasMaxLength(128);

                    b.Property<int>("FileCategoryType");

                    b.Property<int>("FileStorageType");

                    b.Property<string>("FileTransformationId");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.HasKey("FileItemId");

                    b.HasIndex("FileTransformationId");

                    b.ToTable("FileItems");
                });

            // Height and Width are int?, matching the nullable columns that Up creates for
            // FileMetaItems.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FileMetaItem", b =>
                {
                    b.Property<string>("FileMetaItemId")
                        .ValueGeneratedOnAdd();

                    b.Property<long>("ContentSizeInBytes");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("FileItemId");

                    b.Property<string>("FileUrl");

                    b.Property<int?>("Height");

                    b.Property<bool>("IsOriginal");

                    b.Property<string>("MimeType");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<int?>("Width");

                    b.HasKey("FileMetaItemId");

                    b.HasIndex("FileItemId");

                    b.ToTable("FileMetaItems");
                });

            // FileTransformation has no TenantId and no navigation back to FileItems. The link is
            // one-way, declared with WithMany() on FileItem below.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FileTransformation", b =>
                {
                    b.Property<string>("FileTransformationId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("ExtraRelativePath");

                    b.Property<int>("FileCategoryType");

                    b.Property<int>("ImageResizeModeType");

                    b.Property<string>("ImageSizes");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("FileTransformationId");

                    b.ToTable("FileTransformations");
                });

            // The composite key (CounterId, TenantId) gives each counter id one row per tenant,
            // and that row holds its Count. Neither key part is generated, so both must be
            // supplied on insert.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FriendlyIdCounter", b =>
                {
                    b.Property<string>("CounterId");

                    b.Property<string>("TenantId");

                    b.Property<long>("Count");

                    b.HasKey("CounterId", "TenantId");

                    b.ToTable("FriendlyIdCounters");
                });

            // SearchLuceneUpdateItem has the same columns and key shape as
            // AdvancedFilterLuceneUpdateItem, kept in a separate table.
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

            // UserId and EntityId are optional plain strings with no relationship and no index, so
            // nothing in the model ties them to AuthUsers or to any entity table.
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

            // Relationships are declared in a second pass, after every entity exists, so each
            // HasOne can name its principal as a string. Where no OnDelete is given, as here, the
            // optional foreign key keeps EF Core's default for optional relationships. On the
            // database side that default becomes Restrict, as seen in Up.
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

            // This two-column foreign key lines up with AuthApplication's composite primary key
            // column for column: ApplicationId maps to ApplicationId, and ApplicationTenantId maps
            // to TenantId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("ApplicationId", "ApplicationTenantId");
                });

            // With Cascade, deleting an AuthGroup or an AuthUser removes its AuthUserGroups join
            // rows instead of being blocked by them. The same holds for AuthUserRoles and
            // AuthUserTenants below.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This third link has no navigation name. Its foreign key (AuthUserId,
                    // AuthRoleId) matches AuthUserRole's primary key in the same order, so a row
                    // with both columns set must name an existing user-role pair. None of these
                    // three links sets OnDelete, so they keep the default for optional
                    // relationships instead of cascading.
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

            // CustomField is the principal here even though it sits in a different namespace. The
            // index on CustomFieldId declared earlier backs this key, and CustomField reaches its
            // values through the CustomFieldValues collection.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    // EmailQueueId is optional, so an attachment row may exist without a queue
                    // entry. The index on EmailQueueId declared earlier backs this lookup.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    // ExportTemplateProperty rows hang off a template through ExportTemplateId.
                    // SortOrder is a plain int, so nothing in the model keeps it unique within a
                    // template.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FileItem", b =>
                {
                    // WithMany() with no argument means FileTransformation has no collection of
                    // file items. Finding the items of one transformation therefore takes a query
                    // on FileItems.FileTransformationId, which is indexed.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.FileTransformation", "FileTransformation")
                        .WithMany()
                        .HasForeignKey("FileTransformationId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FileMetaItem", b =>
                {
                    // FileItem exposes its meta rows through the FileMetaItems collection. The
                    // optional FileItemId and the default delete behaviour match the nullable
                    // column and the Restrict action created in Up.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.FileItem", "FileItem")
                        .WithMany("FileMetaItems")
                        .HasForeignKey("FileItemId");
                });
        }
    }
}
