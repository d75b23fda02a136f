/*
 * Removes the AuthExportRoleEntityDates table from the Base schema as an Entity Framework Core
 * migration of the DatabaseManager context, and can put back an empty table of the same shape. EF
 * Core's migrator calls Up when the database moves forward past this migration and Down when it is
 * rolled back before it. BuildTargetModel describes the whole model as it stands once Up has run,
 * and no entity for the dropped table appears in it. That model is built in two passes: first each
 * entity's columns, keys, indexes and table, then a second call per entity that adds its
 * relationships.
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
    /// The DbContext attribute ties this migration to the DatabaseManager context, so only that
    /// context's migration set applies it. The Migration attribute gives the ID that EF Core sorts
    /// on to order migrations and records in its history table once the migration has run.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20220819092659_RemovedAuthExportRoleEntityDateTable")]
    public class RemovedAuthExportRoleEntityDateTable : Migration
    {
        /// <summary>
        /// Has one step: dropping the table removes its rows together with its structure. Nothing
        /// is copied elsewhere first, so data in the table is gone after Up runs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both the table name and the Base schema must match the ones Down creates, so that Up
            // and Down stay exact inverses of each other.
            migrationBuilder.DropTable(
                name: "AuthExportRoleEntityDates",
                schema: "Base");
        }

        /// <summary>
        /// Rebuilds only the structure of the dropped table, with its columns, identity key and
        /// primary key constraint. The rows that Up removed are not brought back, so after a
        /// rollback the table exists again but is empty.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Id is an int identity column, so SQL Server assigns its values. CustomId is a
            // non-null DateTime despite its name, and Name is the only nullable column. Any change
            // to these column definitions makes the schema after Down differ from the schema
            // before Up.
            migrationBuilder.CreateTable(
                name: "AuthExportRoleEntityDates",
                schema: "Base",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    CustomId = table.Column<DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The constraint name follows EF Core's PK_<table> pattern. Keeping it means a
                    // later migration that refers to the key by name still finds it after a
                    // rollback.
                    table.PrimaryKey("PK_AuthExportRoleEntityDates", x => x.Id);
                });
        }

        /// <summary>
        /// Gives EF Core the full model after this migration, including entities this migration
        /// does not touch. Its contents have to match the schema that Up produces. If an entity
        /// here drifts from the real tables, the next migration EF Core works out will contain
        /// wrong create, alter or drop steps.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Base becomes the schema for every ToTable call below that names none, such as
            // CustomFields or EmailQueues. The 128 limit on identifiers matches SQL Server's
            // maximum name length. Identity is set as the model-wide default for generating key
            // values.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Each Entity call names its CLR type by string, so the model does not depend on the
            // entity classes themselves. This first call for CustomField sets only columns, key
            // and index; its relationship is added by a second call further down.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // The string key is marked as generated on add. By contrast, the keys of
                    // AuthApplication, FriendlyIdCounter and the join entities below are not
                    // marked this way, so callers must set those values themselves.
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

                    // IsRequired makes TenantId a non-null column. A string property without it,
                    // such as TenantId on AuthCustomFieldValue, maps to a nullable column.
                    b.Property<string>("TenantId") 
                        .IsRequired();

                    b.Property<string>("Title");

                    // The key is declared separately from the property list. Naming CustomFieldId
                    // here is what makes it the primary key.
                    b.HasKey("CustomFieldId");

                    // This index covers the foreign key column that the CustomFieldEntity
                    // relationship further down uses.
                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // Has the same column set as SearchLuceneUpdateItem further down, with an identity int
            // key. ExecutedUtc and ErrorMessage are nullable, so a row can exist before anything
            // is recorded against it.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // The identity annotation repeats the model-wide default on each int key in
                    // this model, so SQL Server assigns Id on insert.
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

            // The parent side of AdvancedFilterTerm. The link itself is declared only on the term
            // side, further down.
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

            // AdvancedFilterTemplateId is a nullable string, so a term row can exist without a
            // template. The index supports lookups by template.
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

            // Holds only a string key and a description. No relationship further down points at
            // this table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // Stored in the Base schema like the other entities outside AuthSync. TenantId is
            // required here, while ClientId, Username and Password are nullable strings.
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

            // The first entity in this model with a composite key, and it is mapped to the
            // Base.Sync schema instead of the default.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // Because the key is ApplicationId plus TenantId, the same ApplicationId can
                    // appear once per tenant. AuthRole refers to it through a matching pair of
                    // columns.
                    b.HasKey("ApplicationId", "TenantId");

                    // The named schema argument here and the positional one used in the later
                    // AuthSync mappings both set the schema. Each maps the table to Base.Sync.
                    b.ToTable("AuthApplications", schema: "Base.Sync");
                });

            // Stores CustomFieldId and EntityId as plain strings with no relationship declared, so
            // the database does not check them against any other table.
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

            // GroupId is the key that AuthUserGroup.AuthGroupId refers to, and TenantId is
            // required on this table.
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

            // ApplicationId and ApplicationTenantId together form the foreign key to
            // AuthApplication's two-column key. Both are nullable, so a role can exist without an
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

                    // The column order here matches AuthApplication's key, ApplicationId then
                    // TenantId, which the relationship further down depends on.
                    b.HasIndex("ApplicationId", "ApplicationTenantId");

                    b.ToTable("AuthRoles", "Base.Sync");
                });

            // Unlike its neighbours under AuthSync, this entity names no schema, so its table goes
            // into the default Base schema.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    b.ToTable("AuthSyncCustomFields");
                });

            // The parent of AuthUserTenant rows. Deleting a tenant cascades to those rows through
            // the relationship further down.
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

            // Has no TenantId column. A user's link to tenants is held only through the
            // AuthUserTenant join table.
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

            // A join between users and groups whose key is the pair of foreign keys. This means a
            // given user and group can be linked at most once.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key adds a unique constraint on the same two columns in
                    // reverse order. It gives a second index that starts with AuthGroupId, next to
                    // the primary key that starts with AuthUserId.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("AuthUserGroups", "Base.Sync");
                });

            // Has the same layout as AuthUserGroup, with AuthRoleId in place of AuthGroupId. Its
            // key (AuthUserId, AuthRoleId) is the target of AuthUserRoleEntity's composite foreign
            // key.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("AuthUserRoles", "Base.Sync");
                });

            // Links a user and a role to an EntityId. The identity Id is the key, so the same
            // user, role and entity can be stored more than once.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // The only property in this model with a length limit: the column is non-null
                    // and at most 128 characters.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // The column order matches AuthUserRole's key (AuthUserId, AuthRoleId), so
                    // this index backs the composite relationship declared further down.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("AuthUserRoleEntities", "Base.Sync");
                });

            // The same join pattern again, this time between users and tenants, with a reversed
            // alternate key on AuthTenantId then AuthUserId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("AuthUserTenants", "Base.Sync");
                });

            // The parent of CustomField rows, through CustomField.CustomFieldEntityId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // Holds one nullable column for each value kind (bool, DateTime, decimal, int, string,
            // TimeSpan) next to an int DataType. A row can therefore carry a value in any of these
            // columns.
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

            // The parent of EmailQueueFile rows. Tries is a non-null int, while
            // LastTriedSendDateUtc and SentDateUtc are nullable, so a row can exist before any
            // send has been attempted.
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

            // Belongs to an email through a nullable EmailQueueId, which is indexed for lookups by
            // email.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    // A byte array property maps to a binary column on SQL Server, so the file
                    // content is stored in the row itself.
                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    b.Property<string>("EmailQueueId");

                    b.Property<string>("FileExtension");

                    b.Property<string>("FileName");

                    b.HasKey("EmailQueueFileId");

                    b.HasIndex("EmailQueueId");

                    b.ToTable("EmailQueueFiles");
                });

            // Has the same column layout as AdvancedFilterTemplate, and is the parent of
            // ExportTemplateProperty rows.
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

            // SortOrder is a plain int with no uniqueness rule, so two properties of one template
            // can share a value.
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

            // The key is CounterId plus TenantId, so each tenant has its own row per counter.
            // Count is a long.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.FriendlyIdCounter", b =>
                {
                    b.Property<string>("CounterId");

                    b.Property<string>("TenantId");

                    b.Property<long>("Count");

                    b.HasKey("CounterId", "TenantId");

                    b.ToTable("FriendlyIdCounters");
                });

            // Matches AdvancedFilterLuceneUpdateItem column for column but maps to its own table.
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

            // A second Entity call for a type already configured adds to that configuration
            // instead of replacing it. From here on, each call only adds relationships.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            // Terms point to one template and a template lists many terms. The foreign key uses
            // the column indexed above.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            // The foreign key has two columns, and their order pairs ApplicationId with
            // AuthApplication.ApplicationId and ApplicationTenantId with AuthApplication.TenantId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("ApplicationId", "ApplicationTenantId");
                });

            // Cascade is set on both sides, so deleting either a group or a user removes its
            // membership rows.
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

            // Deleting a role or a user removes the matching AuthUserRole rows through these
            // cascades.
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

            // Points to both AuthRole and AuthUser, and none of these three relationships names a
            // delete behaviour.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This relationship has no navigation on this side. It ties the (AuthUserId,
                    // AuthRoleId) pair to an AuthUserRole row, over the same columns that the two
                    // single-column relationships above use.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            // Like the other join tables, both sides cascade, so deleting a tenant or a user
            // removes its AuthUserTenant rows.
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

            // The foreign key is nullable and uses the CustomFieldId index declared above, so a
            // value can exist without a field.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            // Attachments point to their email through the indexed EmailQueueId column.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // The last relationship in the model. Its index is declared earlier, and no delete
            // behaviour is set here.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
#pragma warning restore 612, 618
        }
    }
}
