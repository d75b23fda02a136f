/*
 * Moves the composite foreign key that links AuthRoles rows in the Base.Sync schema to
 * AuthApplications. The old key used the AuthApplicationApplicationId and AuthApplicationTenantId
 * pair. The new key uses two existing columns, renamed to ApplicationId and ApplicationTenantId,
 * and still targets the (ApplicationId, TenantId) key of AuthApplications. Up removes the old
 * constraint, its index and the surplus column, renames the remaining columns, and then rebuilds
 * the index and constraint on them. Down runs the same sequence mirrored, and in both the order
 * matters because SQL Server keeps a column while anything still covers it. BuildTargetModel
 * describes the whole entity model as it stands once Up has run.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// The Migration attribute's id orders this class among the other migrations and is the value
    /// recorded in the migrations history table once Up has run. The DbContext attribute ties the
    /// migration to DatabaseManager, so only that context picks it up.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20201204084356_FixForeignKeyInAuthRole")]
    public class FixForeignKeyInAuthRole : Migration
    {
        /// <summary>
        /// Each teardown step must come before the step that removes what it depends on. The
        /// constraint and index go first, then the column they cover, and the rename and rebuild
        /// follow.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropped first because the constraint names AuthApplicationApplicationId, and SQL
            // Server will not drop a column that a foreign key still references.
            migrationBuilder.DropForeignKey(
                name: "FK_AuthRoles_AuthApplications_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles");

            // The index over the same pair must also go before the column, because SQL Server
            // refuses to drop a column that any index still includes.
            migrationBuilder.DropIndex(
                name: "IX_AuthRoles_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles");

            // Values held in this column are discarded and not copied anywhere. From here on a
            // role's application is read from the column renamed to ApplicationId below, so links
            // that lived only in this column are not carried over.
            migrationBuilder.DropColumn(
                name: "AuthApplicationApplicationId",
                schema: "Base.Sync",
                table: "AuthRoles");

            // The tenant half of the old key is kept and only renamed, so existing tenant values
            // stay in place for the new key.
            migrationBuilder.RenameColumn(
                name: "AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                newName: "ApplicationTenantId");

            // The former AuthApplicationId column becomes the application half of the new key. For
            // example, a role with AuthApplicationId 'app1' and AuthApplicationTenantId 't1'
            // afterwards points at the AuthApplications row keyed ('app1', 't1').
            migrationBuilder.RenameColumn(
                name: "AuthApplicationId",
                schema: "Base.Sync",
                table: "AuthRoles",
                newName: "ApplicationId");

            // Restates ApplicationId as a nullable string, with the same CLR type and nullability
            // it had before. This matches the AuthRole model further down, where ApplicationId has
            // no IsRequired. The step runs while no index or constraint covers the column yet.
            migrationBuilder.AlterColumn<string>(
                name: "ApplicationId",
                schema: "Base.Sync",
                table: "AuthRoles",
                nullable: true,
                oldClrType: typeof(string),
                oldNullable: true);

            // Rebuilds the index over the renamed pair in the same column order as the foreign key
            // that follows, so looking up roles by application and tenant can use it.
            migrationBuilder.CreateIndex(
                name: "IX_AuthRoles_ApplicationId_ApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                columns: new[] { "ApplicationId", "ApplicationTenantId" });

            // Creating the constraint makes SQL Server check existing rows. Every role whose
            // ApplicationId and ApplicationTenantId are both non-null must match an
            // AuthApplications row on (ApplicationId, TenantId), or the statement fails. Rows
            // where either part is NULL are not checked. Restrict blocks deleting an application
            // while roles still point to it.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthRoles_AuthApplications_ApplicationId_ApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                columns: new[] { "ApplicationId", "ApplicationTenantId" },
                principalSchema: "Base.Sync",
                principalTable: "AuthApplications",
                principalColumns: new[] { "ApplicationId", "TenantId" },
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Reverses Up in mirrored order. The new constraint and index come off before their
        /// columns are renamed back, and the old ones go on only after AuthApplicationApplicationId
        /// exists again.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_AuthRoles_AuthApplications_ApplicationId_ApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles");

            migrationBuilder.DropIndex(
                name: "IX_AuthRoles_ApplicationId_ApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles");

            // Both renames keep their values, so the data Up used for the key stays in
            // AuthApplicationTenantId and AuthApplicationId under their restored names.
            migrationBuilder.RenameColumn(
                name: "ApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                newName: "AuthApplicationTenantId");

            migrationBuilder.RenameColumn(
                name: "ApplicationId",
                schema: "Base.Sync",
                table: "AuthRoles",
                newName: "AuthApplicationId");

            // The same nullable-string restatement as in Up, applied to the column under its
            // restored name.
            migrationBuilder.AlterColumn<string>(
                name: "AuthApplicationId",
                schema: "Base.Sync",
                table: "AuthRoles",
                nullable: true,
                oldClrType: typeof(string),
                oldNullable: true);

            // Re-added as nullable with no default, so every existing row gets NULL here. The
            // role-to-application links set up by Up are not copied back into this column; they
            // stay only in AuthApplicationId.
            migrationBuilder.AddColumn<string>(
                name: "AuthApplicationApplicationId",
                schema: "Base.Sync",
                table: "AuthRoles",
                nullable: true);

            // The index and the constraint both name the column added just above, so they must
            // follow the AddColumn.
            migrationBuilder.CreateIndex(
                name: "IX_AuthRoles_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                columns: new[] { "AuthApplicationApplicationId", "AuthApplicationTenantId" });

            // Every value in AuthApplicationApplicationId is NULL at this point, so the row check
            // SQL Server runs while creating this constraint passes for all rows. It also leaves
            // every role without an application linked through this key.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthRoles_AuthApplications_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                columns: new[] { "AuthApplicationApplicationId", "AuthApplicationTenantId" },
                principalSchema: "Base.Sync",
                principalTable: "AuthApplications",
                principalColumns: new[] { "ApplicationId", "TenantId" },
                onDelete: ReferentialAction.Restrict);
        }

        /// <summary>
        /// Describes every entity, key, index and relationship as they stand after Up, naming
        /// entity types by string rather than by class. Entities that hold a foreign key appear a
        /// second time further down, where only their relationships are declared.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Tables given no schema of their own go into Base, so CustomFields becomes
            // Base.CustomFields. ToTable calls that name Base.Sync override this; Base.Sync is a
            // single schema whose name contains a dot. Names longer than 128 characters would be
            // shortened, but the longest constraint name used in this class has 82 characters and
            // stays whole.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Under the SQL Server defaults, string properties with no length become
            // nvarchar(max). Keys and indexed strings such as CustomFieldId and
            // CustomFieldEntityId are the exception and become nvarchar(450), so they can be
            // indexed.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("CustomFieldEntityId");

                    b.Property<int>("DataType");

                    // DeletedUtc is the only nullable timestamp here. CreatedUtc and ModifiedUtc
                    // are non-nullable value types and therefore map to NOT NULL columns.
                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("FieldNeedToBeAnonymized");

                    b.Property<int>("FieldType");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("OptionFieldsJson");

                    b.Property<string>("OptionValuesJson");

                    b.Property<string>("TabName");

                    // IsRequired makes TenantId NOT NULL, while the other reference-type strings
                    // in this entity stay nullable.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // SQL Server fills int keys marked as identity columns on insert. A new row
                    // leaves Id at zero, and the assigned number is read back when the row is
                    // saved.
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

            // AdvancedFilterTemplate is the principal for AdvancedFilterTerm, whose
            // AdvancedFilterTemplateId foreign key points at this string key.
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

            // The index on AdvancedFilterTemplateId backs the foreign key declared near the end of
            // this method.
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

            // AllowedTenant is keyed by TenantId alone and, in this model, has no relationship to
            // AuthTenant or to any other entity.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // The key is the pair (ApplicationId, TenantId), so one application id may appear
            // under several tenants. Any reference to an application, such as AuthRole's foreign
            // key, therefore needs both parts. Neither key column is marked ValueGeneratedOnAdd,
            // so both must be set before insert.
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

            // CustomFieldId and EntityId here are plain columns with no relationship or index
            // declared, unlike the same-named columns of CustomFieldValue further down.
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

            // ApplicationId and ApplicationTenantId are the columns renamed in Up. Both are
            // nullable strings, which keeps the link to AuthApplication optional, so a role may
            // exist without an application.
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

                    // The same index Up creates, with the same column order.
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

            // AuthTenant is the principal for AuthUserTenant, and deleting a tenant removes its
            // user links through the cascade declared further down.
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

            // The primary key (AuthUserId, AuthGroupId) and the reversed alternate key give two
            // unique indexes, one leading with each column. Lookups by user and lookups by group
            // can both use an index, and the same user-group pair cannot be stored twice.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("AuthUserGroups", "Base.Sync");
                });

            // Uses the same two-key layout as AuthUserGroup, here for user-role pairs. This pair
            // is also the target of AuthUserRoleEntity's composite foreign key.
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

                    // EntityId is NOT NULL and capped at 128 characters, which gives nvarchar(128)
                    // on SQL Server, so the database rejects longer values.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    // Only AuthRoleId gets an index of its own. The AuthUserId foreign key is
                    // served by the composite index below, because AuthUserId is that index's
                    // leading column.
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

            // Holds one nullable column per value type, from BoolValue through TimeSpanValue, next
            // to an int DataType and a required TenantId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.Property<string>("CustomFieldValueId")
                        .ValueGeneratedOnAdd();

                    b.Property<bool?>("BoolValue");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("CustomFieldId");

                    b.Property<int>("DataType");

                    b.Property<DateTime?>("DateTimeValue");

                    // With no precision set, EF Core maps decimal to decimal(18,2) on SQL Server,
                    // so 12.345 is stored as 12.35.
                    b.Property<decimal?>("DecimalValue");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("EntityId");

                    b.Property<int?>("IntValue");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("StringValue");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    // TimeSpan maps to the SQL Server time type, which only holds values from zero
                    // up to just under 24 hours. A span of 25 hours or a negative span cannot be
                    // stored.
                    b.Property<TimeSpan?>("TimeSpanValue");

                    b.HasKey("CustomFieldValueId");

                    b.HasIndex("CustomFieldId");

                    b.ToTable("CustomFieldValues");
                });

            // EmailQueue is the principal for EmailQueueFile. Tries is a NOT NULL int, while
            // LastTriedSendDateUtc and SentDateUtc are nullable.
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

                    // byte[] maps to varbinary(max), so each attachment's content is stored inside
                    // its row.
                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    b.Property<string>("EmailQueueId");

                    b.Property<string>("FileExtension");

                    b.Property<string>("FileName");

                    b.HasKey("EmailQueueFileId");

                    b.HasIndex("EmailQueueId");

                    b.ToTable("EmailQueueFiles");
                });

            // Has the same shape as AdvancedFilterTemplate, with a required TenantId, an optional
            // UserId and an int Entity. It is the principal for ExportTemplateProperty.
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

                    // SortOrder is a plain int with no unique index, so two properties of one
                    // template may share the same value.
                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // Has the same columns as AdvancedFilterLuceneUpdateItem but is mapped to its own
            // table.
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

            // From here on each block adds only relationships between the entities declared above.
            // A foreign key with no OnDelete call is optional, and its default delete behaviour is
            // no action in the database.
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

            // The model side of the constraint Up creates, and the column positions matter.
            // ApplicationId pairs with AuthApplication.ApplicationId, and ApplicationTenantId
            // pairs with AuthApplication.TenantId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("ApplicationId", "ApplicationTenantId");
                });

            // Cascade means deleting a group or a user also deletes the membership rows that name
            // it, so no AuthUserGroups row can outlive either side.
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

            // Deleting a role or a user cascades to its AuthUserRoles rows. In the database,
            // however, such a delete is blocked while an AuthUserRoleEntity row still references
            // that pair, because those links have no cascade.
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

            // Three links share two columns. AuthRoleId and AuthUserId each point at their own
            // principal, and together they point at the AuthUserRoles pair. When both are set, the
            // row's user and role must also exist as a user-role assignment. The last HasOne has
            // no navigation on this side.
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

            // Follows the same cascading pattern as AuthUserGroup, here for tenant membership.
            // Deleting either the tenant or the user removes the link row.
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

            // The link is optional, so CustomFieldId may be NULL. With no OnDelete, the database
            // blocks deleting a custom field that still has values.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            // Files belong to their EmailQueue entry without cascade. In the database, a queue
            // entry that still has files cannot be deleted until those files are removed or
            // detached.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // The last relationship links ExportTemplateProperty to its ExportTemplate, and like
            // the other plain links it is optional and has no cascade.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
        }
    }
}
