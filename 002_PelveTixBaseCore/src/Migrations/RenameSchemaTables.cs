/*
 * Moves twenty-three existing tables from the connection's default schema into a schema named
 * Base, keeping their names, and moves them back on rollback. Up first makes sure Base exists and
 * then transfers each table. Down transfers the same tables, in the same order, out of Base again.
 * Because each old and new name is identical, every RenameTable call only changes the schema, so
 * on SQL Server it becomes a schema transfer rather than a rename, and the rows go along with the
 * table. BuildTargetModel records the entity model as it stands once Up has run, with Base as the
 * default schema.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to the DatabaseManager context, so it is
    /// applied only with that context's migrations. The Migration id is the key EF Core writes to
    /// its history table and uses to order migrations.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20201118191402_RenameSchemaTables")]
    public class RenameSchemaTables : Migration
    {
        /// <summary>
        /// EnsureSchema has to run before any transfer, because moving a table into a schema fails
        /// when that schema does not exist. Each later call passes a null source schema, which
        /// means the unqualified table in the connection's default schema, and passes Base as the
        /// target.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // On SQL Server this creates Base only when it is missing, so running Up against a
            // database that already has the schema does not fail at this step.
            migrationBuilder.EnsureSchema(
                name: "Base");
            // The argument order is name, schema, newName, newSchema. Since name equals newName,
            // no rename happens, only the move. For example, Sync_Auth_UserTenants in the default
            // schema ends up as Base.Sync_Auth_UserTenants with its data still in it.
            migrationBuilder.RenameTable("Sync_Auth_UserTenants", null, "Sync_Auth_UserTenants", "Base");
            migrationBuilder.RenameTable("Sync_Auth_Users", null, "Sync_Auth_Users", "Base");
            migrationBuilder.RenameTable("Sync_Auth_UserRoles", null, "Sync_Auth_UserRoles", "Base");
            migrationBuilder.RenameTable("Sync_Auth_UserRoleEntities", null, "Sync_Auth_UserRoleEntities", "Base");
            migrationBuilder.RenameTable("Sync_Auth_UserGroups", null, "Sync_Auth_UserGroups", "Base");
            migrationBuilder.RenameTable("Sync_Auth_Tenants", null, "Sync_Auth_Tenants", "Base");
            migrationBuilder.RenameTable("Sync_Auth_Roles", null, "Sync_Auth_Roles", "Base");
            migrationBuilder.RenameTable("Sync_Auth_Groups", null, "Sync_Auth_Groups", "Base");
            migrationBuilder.RenameTable("Sync_Auth_CustomFieldValues", null, "Sync_Auth_CustomFieldValues", "Base");
            migrationBuilder.RenameTable("Sync_Auth_Applications", null, "Sync_Auth_Applications", "Base");
            // List order does not matter for foreign keys. A schema transfer keeps the constraints
            // that point to or from the table, so a table can move before or after the tables it
            // references.
            migrationBuilder.RenameTable("SearchLuceneUpdateItems", null, "SearchLuceneUpdateItems", "Base");
            migrationBuilder.RenameTable("ExportTemplates", null, "ExportTemplates", "Base");
            migrationBuilder.RenameTable("ExportTemplateProperties", null, "ExportTemplateProperties", "Base");
            migrationBuilder.RenameTable("EmailQueues", null, "EmailQueues", "Base");
            migrationBuilder.RenameTable("EmailQueueFiles", null, "EmailQueueFiles", "Base");
            migrationBuilder.RenameTable("CustomFieldValues", null, "CustomFieldValues", "Base");
            migrationBuilder.RenameTable("CustomFields", null, "CustomFields", "Base");
            migrationBuilder.RenameTable("CustomFieldEntities", null, "CustomFieldEntities", "Base");
            migrationBuilder.RenameTable("AuthSyncCustomFields", null, "AuthSyncCustomFields", "Base");
            migrationBuilder.RenameTable("AllowedTenants", null, "AllowedTenants", "Base");
            migrationBuilder.RenameTable("AdvancedFilterTerms", null, "AdvancedFilterTerms", "Base");
            migrationBuilder.RenameTable("AdvancedFilterTemplates", null, "AdvancedFilterTemplates", "Base");
            migrationBuilder.RenameTable("AdvancedFilterLuceneUpdateItems", null, "AdvancedFilterLuceneUpdateItems", "Base");
        }
        /// <summary>
        /// Reverses Up table by table: the source schema is Base and the target schema is null, so
        /// each table returns to the connection's default schema under the same name. The Base
        /// schema created in Up is not dropped here, so it remains after a rollback.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Leaving out the fourth argument passes a null newSchema, and that null is what sends
            // the table back to the default schema instead of leaving it in Base.
            migrationBuilder.RenameTable("Sync_Auth_UserTenants", "Base", "Sync_Auth_UserTenants");
            migrationBuilder.RenameTable("Sync_Auth_Users", "Base", "Sync_Auth_Users");
            migrationBuilder.RenameTable("Sync_Auth_UserRoles", "Base", "Sync_Auth_UserRoles");
            migrationBuilder.RenameTable("Sync_Auth_UserRoleEntities", "Base", "Sync_Auth_UserRoleEntities");
            migrationBuilder.RenameTable("Sync_Auth_UserGroups", "Base", "Sync_Auth_UserGroups");
            migrationBuilder.RenameTable("Sync_Auth_Tenants", "Base", "Sync_Auth_Tenants");
            migrationBuilder.RenameTable("Sync_Auth_Roles", "Base", "Sync_Auth_Roles");
            migrationBuilder.RenameTable("Sync_Auth_Groups", "Base", "Sync_Auth_Groups");
            migrationBuilder.RenameTable("Sync_Auth_CustomFieldValues", "Base", "Sync_Auth_CustomFieldValues");
            migrationBuilder.RenameTable("Sync_Auth_Applications", "Base", "Sync_Auth_Applications");
            migrationBuilder.RenameTable("SearchLuceneUpdateItems", "Base", "SearchLuceneUpdateItems");
            migrationBuilder.RenameTable("ExportTemplates", "Base", "ExportTemplates");
            migrationBuilder.RenameTable("ExportTemplateProperties", "Base", "ExportTemplateProperties");
            migrationBuilder.RenameTable("EmailQueues", "Base", "EmailQueues");
            migrationBuilder.RenameTable("EmailQueueFiles", "Base", "EmailQueueFiles");
            migrationBuilder.RenameTable("CustomFieldValues", "Base", "CustomFieldValues");
            migrationBuilder.RenameTable("CustomFields", "Base", "CustomFields");
            migrationBuilder.RenameTable("CustomFieldEntities", "Base", "CustomFieldEntities");
            migrationBuilder.RenameTable("AuthSyncCustomFields", "Base", "AuthSyncCustomFields");
            migrationBuilder.RenameTable("AllowedTenants", "Base", "AllowedTenants");
            migrationBuilder.RenameTable("AdvancedFilterTerms", "Base", "AdvancedFilterTerms");
            migrationBuilder.RenameTable("AdvancedFilterTemplates", "Base", "AdvancedFilterTemplates");
            migrationBuilder.RenameTable("AdvancedFilterLuceneUpdateItems", "Base", "AdvancedFilterLuceneUpdateItems");
        }
        /// <summary>
        /// Describes every entity type, key, index and relationship as the model stands after Up.
        /// Entity types are named by strings, so no entity classes are needed here. All entity
        /// blocks come first, and a second Entity call for the same name further down adds that
        /// type's relationships.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // HasDefaultSchema("Base") is why none of the ToTable calls below names a schema: each
            // table resolves to Base, which matches where Up put it. The model-wide identity
            // strategy makes every int key marked ValueGeneratedOnAdd a database identity column.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // This type's full name is under Data.Base.Entities, while every other type here is
            // under Data.Entities. The string must match the entity's full type name exactly, and
            // the relationship block near the end refers to it by the same string.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // String keys are marked as generated on add but carry no identity annotation,
                    // unlike the int Id keys elsewhere in this model.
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

                    // IsRequired makes TenantId NOT NULL. The same call appears on
                    // AdvancedFilterTemplate, AuthGroup, CustomFieldValue and ExportTemplate, but
                    // not on AuthCustomFieldValue's TenantId.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    // This index backs the optional foreign key to CustomFieldEntity that is
                    // configured near the end of this method.
                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // A queue-style table with an identity key, a nullable ExecutedUtc and an
            // ErrorMessage. SearchLuceneUpdateItem below has exactly the same columns in its own
            // table. EntityType and LuceneCrudType are stored as plain ints.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // The database assigns Id as an IDENTITY value on insert, so the key is known
                    // only after the row is saved.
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

            // AdvancedFilterTemplate is the one side of the template-to-terms relationship set up
            // at the end of this method. It holds no column pointing to its terms; each term
            // points to it instead.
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

                    // This is the nullable foreign key to a template, indexed below. A term with
                    // null here belongs to no template.
                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // AllowedTenant, like AuthSyncCustomField, holds only a string key and a description
            // and takes part in no relationship in this model.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", b =>
                {
                    // ApplicationId has no ValueGeneratedOnAdd because it is only half of the
                    // composite key, so both halves must be set before insert.
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // With a composite key, the same ApplicationId can appear once per tenant. For
                    // example, (A, T1) and (A, T2) are two distinct rows. Anything that refers to
                    // an application must carry both values, which is why AuthRole has two columns
                    // for it.
                    b.HasKey("ApplicationId", "TenantId");

                    b.ToTable("Sync_Auth_Applications");
                });

            // No relationship is configured for this table. CustomFieldId, EntityId and TenantId
            // are therefore plain columns without foreign key constraints, and CustomFieldEntity
            // is an int rather than a reference to the CustomFieldEntities table.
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

                    b.ToTable("Sync_Auth_CustomFieldValues");
                });

            // Groups reach users only through Sync_Auth_UserGroups, and those link rows are
            // deleted together with the group.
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

                    b.ToTable("Sync_Auth_Groups");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    b.Property<string>("RoleId")
                        .ValueGeneratedOnAdd();

                    // AuthApplicationApplicationId and AuthApplicationTenantId together form the
                    // foreign key to AuthApplication. AuthApplicationId is a separate column that
                    // is not part of that key.
                    b.Property<string>("AuthApplicationApplicationId");

                    b.Property<string>("AuthApplicationId");

                    b.Property<string>("AuthApplicationTenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("IsEntityRole");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("RoleId");

                    // The index covers both foreign key columns, in the same order as
                    // AuthApplication's composite key.
                    b.HasIndex("AuthApplicationApplicationId", "AuthApplicationTenantId");

                    b.ToTable("Sync_Auth_Roles");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    b.ToTable("AuthSyncCustomFields");
                });

            // Users are linked to tenants through Sync_Auth_UserTenants, whose rows cascade away
            // when the tenant is deleted.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("TenantId");

                    b.ToTable("Sync_Auth_Tenants");
                });

            // Deleting a user cascades to its group, role and tenant link rows. It does not
            // cascade to Sync_Auth_UserRoleEntities, whose relationships set no delete behaviour
            // here.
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

                    b.ToTable("Sync_Auth_Users");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    // The primary key (AuthUserId, AuthGroupId) makes each user-group pair unique
                    // and gives an index led by the user.
                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key on the same two columns in reverse order adds a unique
                    // constraint led by AuthGroupId, so lookups by group are indexed too. It
                    // cannot conflict with the primary key because both cover the same pair.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserGroups");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    // The same two-key pattern as user groups. This primary key (AuthUserId,
                    // AuthRoleId) is also the target of the composite foreign key from
                    // AuthUserRoleEntity.
                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserRoles");
                });

            // Each row ties a user, a role and an EntityId together. The row is linked to the
            // role, to the user and to the user-role pair through three foreign keys that share
            // the same two columns.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // Required with a maximum length of 128, so the column is NOT NULL. It is the
                    // only string property in this model with a length limit.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    // This index backs the single-column foreign key to AuthRole.
                    b.HasIndex("AuthRoleId");

                    // This index matches the composite foreign key to AuthUserRole. Its leading
                    // AuthUserId column also serves the foreign key to AuthUser, so no separate
                    // AuthUserId index is listed.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("Sync_Auth_UserRoleEntities");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    // As with groups and roles, the reversed alternate key gives a unique index
                    // led by the tenant, next to the primary key led by the user.
                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserTenants");
                });

            // This is the principal for CustomField through CustomFieldEntityId. Its rows carry
            // only a key and a name.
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

                    // Each value type has its own nullable column next to the int DataType. The
                    // schema itself does not tie DataType to which of BoolValue, DateTimeValue,
                    // DecimalValue, IntValue, StringValue or TimeSpanValue is filled.
                    b.Property<bool?>("BoolValue");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("CustomFieldId");

                    b.Property<int>("DataType");

                    b.Property<DateTime?>("DateTimeValue");

                    b.Property<decimal?>("DecimalValue");

                    b.Property<DateTime?>("DeletedUtc");

                    // EntityId is a plain string with no foreign key. Only CustomFieldId is
                    // constrained, through the relationship near the end.
                    b.Property<string>("EntityId");

                    b.Property<int?>("IntValue");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("StringValue");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<TimeSpan?>("TimeSpanValue");

                    b.HasKey("CustomFieldValueId");

                    // This index backs the optional foreign key to CustomField.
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

                    // LastTriedSendDateUtc and SentDateUtc are nullable while Tries is a non-null
                    // int, so a row can exist with no attempt recorded and a count of zero.
                    b.Property<DateTime?>("LastTriedSendDateUtc");

                    // LatestException is a single string column, so it can hold only one exception
                    // text per row.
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

                    // A byte[] property maps to a binary column, so the file content is stored
                    // directly in this row rather than referenced elsewhere.
                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    // This is the nullable foreign key to EmailQueue, indexed below. A file row
                    // with null here is not attached to any queued email.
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

                    // As on AdvancedFilterTemplate, TenantId is required while UserId stays
                    // nullable.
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

                    // This is the nullable foreign key to ExportTemplate, indexed below. SortOrder
                    // is a non-null int with no index of its own.
                    b.Property<string>("ExportTemplateId");

                    b.Property<string>("PropertyId");

                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // This has the same column set as AdvancedFilterLuceneUpdateItem, but it is a separate
            // table with its own identity sequence.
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

            // From here on, each Entity call reopens a type declared above and adds only
            // relationships. The first argument to HasOne names the principal type and the second
            // names the navigation, while WithMany names the collection on the principal.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // No OnDelete is set, so this optional relationship keeps EF Core's default
                    // and the database does not cascade deletes from CustomFieldEntities to
                    // CustomFields.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
                {
                    // This is optional and does not cascade, the same as the relationship above,
                    // so deleting a template is not carried through to its terms by the database.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    // The column order (ApplicationId part, TenantId part) must line up with
                    // AuthApplication's key order (ApplicationId, TenantId), or the foreign key
                    // would compare the wrong columns.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("AuthApplicationApplicationId", "AuthApplicationTenantId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    // Both sides of this link cascade, so removing either a group or a user
                    // deletes the membership rows that reference it.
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
                    // Both sides cascade here as well, so deleting a role or a user removes the
                    // user-role rows. This includes the pairs that AuthUserRoleEntity rows point
                    // to.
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
                    // Neither this relationship nor the one to AuthUser sets OnDelete, so these
                    // rows are not removed by the database when their role or user goes away.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This third relationship has no navigation on AuthUserRoleEntity. It points
                    // at AuthUserRole's primary key using the same two columns, so whenever both
                    // are set, the row's user and role must together name an existing user-role
                    // pair.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    // Deleting a tenant or a user removes its rows from Sync_Auth_UserTenants
                    // through these two cascades.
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
                    // This is optional and without cascade, so a value row's CustomFieldId must
                    // name an existing custom field or be null.
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    // No cascade is configured, so the database does not remove file rows together
                    // with their queued email.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    // No cascade is configured, so the database does not remove property rows
                    // together with their export template.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
        }
    }
}
