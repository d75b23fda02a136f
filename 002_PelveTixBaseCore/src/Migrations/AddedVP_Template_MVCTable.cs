/*
 * Adds the VP_Template_Mvcs table to the database that the DatabaseManager context maps, and
 * removes it again when the migration is rolled back. Up creates the table with a string primary
 * key, a required TenantId, and nullable Title, Description, AnonymizedUtc and DeletedUtc columns.
 * Down drops that table. BuildTargetModel describes every entity, key, index and relationship that
 * EF Core expects the schema to match once this migration is applied, including the entity that Up
 * adds. The column list in Up and the VP_Template_Mvc entry in BuildTargetModel must describe the
 * same shape, or EF's record of the schema and the real table drift apart.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to DatabaseManager. The Migration id is the key
    /// EF stores in its history table and uses to order migrations, so changing it makes EF treat
    /// this as a migration it has not yet applied.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20200520134150_AddedVP_Template_MVCTable")]
    public class AddedVP_Template_MVCTable : Migration
    {
        /// <summary>
        /// Applies the change by creating one table. It touches no existing table, so running it on
        /// a database that already has VP_Template_Mvcs fails at CreateTable.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No column gets an explicit store type or length, so the SQL Server provider picks
            // the types. CreatedUtc, ModifiedUtc and TenantId are non-null, which means any insert
            // must supply them. The two DateTime columns and the two text columns that are
            // nullable may be left empty.
            migrationBuilder.CreateTable(
                name: "VP_Template_Mvcs",
                columns: table => new
                {
                    VP_Template_MvcId = table.Column<string>(nullable: false),
                    AnonymizedUtc = table.Column<DateTime>(nullable: true),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    TenantId = table.Column<string>(nullable: false),
                    Title = table.Column<string>(nullable: true),
                    Description = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The key is a plain string column with no database default or identity, so
                    // every row's id has to be set before the insert reaches the database.
                    table.PrimaryKey("PK_VP_Template_Mvcs", x => x.VP_Template_MvcId);
                });
        }

        /// <summary>
        /// Reverses Up. Because it drops the whole table, rolling back past this migration deletes
        /// every row stored in VP_Template_Mvcs.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its primary key constraint, so Down needs no
            // separate step for it.
            migrationBuilder.DropTable(
                name: "VP_Template_Mvcs");
        }

        /// <summary>
        /// The model built here is EF's record of the full schema after this migration, not only of
        /// the new table. Every entity mapped by the context appears here, first with its columns
        /// and keys and then, from the AdvancedFilterTerm block near the end, with its
        /// relationships.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

            // The key is an int identity, so the database assigns Id on insert. ExecutedUtc and
            // ErrorMessage are nullable and can stay empty after a row is created. This entity has
            // the same columns as SearchLuceneUpdateItem further down but maps to its own table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterLuceneUpdateItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("EntityId");

                    // Stored as an int column; the schema does not restrict which int values are
                    // allowed.
                    b.Property<int>("EntityType");

                    b.Property<string>("ErrorMessage");

                    // Nullable, unlike CreatedUtc, so a row can exist without this time being set.
                    b.Property<DateTime?>("ExecutedUtc");

                    b.Property<int>("LuceneCrudType");

                    b.HasKey("Id");

                    b.ToTable("AdvancedFilterLuceneUpdateItems");
                });

            // The string key is marked ValueGeneratedOnAdd but gets no identity annotation, so the
            // database itself never fills it.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", b =>
                {
                    b.Property<string>("AdvancedFilterTemplateId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<int>("Entity");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    // IsRequired makes TenantId a non-null column, so saving a template without a
                    // tenant fails in the database. UserId below has no such rule.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("UserId");

                    b.HasKey("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTemplates");
                });

            // Each term points to its template through AdvancedFilterTemplateId. That link is
            // declared in the relationship block near the end, and the index below serves lookups
            // of all terms for one template.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    // A bool property, so the column is non-null and an unset value is stored as
                    // false.
                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // Holds only a string key and a description. Nothing in this model links it to other
            // tables.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // The key is the pair ApplicationId and TenantId, so the same ApplicationId may appear
            // once per tenant. Neither column is generated, and both must be set before saving.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // The column order here, ApplicationId then TenantId, is the order the
                    // AuthRole foreign key uses. For example, the role columns
                    // (AuthApplicationApplicationId, AuthApplicationTenantId) match
                    // (ApplicationId, TenantId) position by position.
                    b.HasKey("ApplicationId", "TenantId");

                    b.ToTable("Sync_Auth_Applications");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthCustomFieldValue", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("CustomFieldEntity");

                    b.Property<string>("CustomFieldId");

                    b.Property<string>("EntityId");

                    b.Property<string>("TenantId");

                    b.Property<string>("Value");

                    b.HasKey("Id");

                    b.ToTable("Sync_Auth_CustomFieldValues");
                });

            // A group carries a required TenantId. Users join groups only through the
            // AuthUserGroup table below.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthGroup", b =>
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

            // Three application-related columns exist, but only AuthApplicationApplicationId and
            // AuthApplicationTenantId take part in the foreign key to AuthApplication.
            // AuthApplicationId is an ordinary string column in this model.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    b.Property<string>("RoleId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AuthApplicationApplicationId");

                    b.Property<string>("AuthApplicationId");

                    b.Property<string>("AuthApplicationTenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("IsEntityRole");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("RoleId");

                    // The index lists the two foreign key columns in the same order as the
                    // composite key they reference.
                    b.HasIndex("AuthApplicationApplicationId", "AuthApplicationTenantId");

                    b.ToTable("Sync_Auth_Roles");
                });

            // Holds only a key and a description. It is a separate table from CustomField, and
            // this model declares no relationship between them.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    b.ToTable("AuthSyncCustomFields");
                });

            // The tenant table has no TenantId foreign key to other tables. Users reach it only
            // through AuthUserTenant.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthTenant", b =>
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

            // A user has no tenant column. Tenant membership is stored as rows in AuthUserTenant.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", b =>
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

            // Join table for users and groups. The primary key (AuthUserId, AuthGroupId) is
            // mirrored by an alternate key (AuthGroupId, AuthUserId), so lookups that start from
            // either side have an index led by their own column. The pair is unique in both
            // orders.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserGroups");
                });

            // Join table for users and roles, keyed the same way as AuthUserGroup. Its primary key
            // (AuthUserId, AuthRoleId) is also the principal key that AuthUserRoleEntity refers
            // to.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserRoles");
                });

            // The int identity key lets one user and role pair own many rows, each tied to a
            // different EntityId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // EntityId is non-null and capped at 128 characters, unlike the other string
                    // columns in this model, which have no length set.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    // This index serves lookups by role alone. The composite index below begins
                    // with AuthUserId, so it also covers lookups by user alone.
                    b.HasIndex("AuthRoleId");

                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("Sync_Auth_UserRoleEntities");
                });

            // Join table for users and tenants. It uses the same primary key and reversed
            // alternate key pattern as AuthUserGroup and AuthUserRole.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserTenants");
                });

            // The two Json-named columns are plain strings, and the database does not check their
            // contents. DataType and FieldType are stored as ints.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("CustomFieldEntityId");

                    b.Property<int>("DataType");

                    b.Property<DateTime?>("DeletedUtc");

                    // Non-null bool, so the column always holds true or false.
                    b.Property<bool>("FieldNeedToBeAnonymized");

                    b.Property<int>("FieldType");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("OptionFieldsJson");

                    b.Property<string>("OptionValuesJson");

                    b.Property<string>("TabName");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // Each CustomField may point to one of these rows through CustomFieldEntityId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // A value row has one nullable column per supported type, plus an int DataType. The
            // schema itself does not tie DataType to which typed column is filled, so a row could
            // have several of them set or none.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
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

            // Tries is a non-null int, while LastTriedSendDateUtc and SentDateUtc are nullable, so
            // a queued email can exist with no attempt recorded and no send time.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", b =>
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

            // The file bytes are stored in the row itself as a binary column. EmailQueueId is
            // nullable, so a file row can exist without a parent email.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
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

            // Has the same column set as AdvancedFilterTemplate: a required TenantId and an
            // optional UserId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", b =>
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

            // SortOrder is a non-null int. The database does not enforce any ordering or
            // uniqueness on it within a template.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ExportTemplateId");

                    b.Property<string>("PropertyId");

                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // Same columns and identity key as AdvancedFilterLuceneUpdateItem, but kept in a
            // separate table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.SearchLuceneUpdateItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("EntityId");

                    b.Property<int>("EntityType");

                    b.Property<string>("ErrorMessage");

                    b.Property<DateTime?>("ExecutedUtc");

                    b.Property<int>("LuceneCrudType");

                    b.HasKey("Id");

                    b.ToTable("SearchLuceneUpdateItems");
                });

            // HasColumnName sets the column name to the same text as the property, so renaming the
            // property in code does not rename the column. This entity has the same columns as
            // VP_Template_Mvc.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.VP_Template_Basic", b =>
                {
                    b.Property<string>("VP_Template_BasicId")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("VP_Template_BasicId");

                    b.Property<DateTime?>("AnonymizedUtc");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("Description");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("VP_Template_BasicId");

                    b.ToTable("VP_Template_Basics");
                });

            // This entry must match the table created in Up. It has the same eight columns, the
            // same nullability, TenantId required, and the same key and table name.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.VP_Template_Mvc", b =>
                {
                    b.Property<string>("VP_Template_MvcId")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("VP_Template_MvcId");

                    b.Property<DateTime?>("AnonymizedUtc");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("Description");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("VP_Template_MvcId");

                    b.ToTable("VP_Template_Mvcs");
                });

            // The relationship blocks start here, after every entity has been declared, because
            // each block refers to entities by name.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    // The foreign key is nullable and no OnDelete is given, so EF uses its default
                    // for an optional relationship. Deleting a template does not cascade to its
                    // terms in the database.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    // The foreign key columns are listed in the same order as AuthApplication's
                    // key (ApplicationId, TenantId). Swapping them would pair a tenant id with an
                    // application id.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("AuthApplicationApplicationId", "AuthApplicationTenantId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b =>
                {
                    // Cascade means deleting a group also deletes its membership rows. The same
                    // holds for users through the AuthUser relationship below.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthGroup", "AuthGroup")
                        .WithMany("AuthUserGroups")
                        .HasForeignKey("AuthGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserGroups")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole", b =>
                {
                    // Deleting a role or a user cascades to the matching AuthUserRole rows. Those
                    // rows are themselves principals for AuthUserRoleEntity, which has no cascade
                    // set.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthRoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b =>
                {
                    // The role and user relationships here set no OnDelete, so the optional
                    // default applies and AuthUserRoleEntity rows are not removed by the database
                    // when a role or user is deleted.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This relationship has no navigation on the dependent side and reuses
                    // AuthUserId and AuthRoleId as a composite key into AuthUserRole. When both
                    // are set, one row has to satisfy all three foreign keys at once: a user, a
                    // role, and the pair existing in AuthUserRole.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b =>
                {
                    // Deleting a tenant or a user cascades to the join rows that link them.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthTenant", "AuthTenant")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthTenantId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomField", b =>
                {
                    // Optional link with no OnDelete, so removing a CustomFieldEntity does not
                    // cascade to its custom fields in the database.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
                {
                    // Values reference their field through a nullable key. Deleting a field does
                    // not cascade to its values in the database.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    // Attachments point to their queued email through a nullable key with no
                    // cascade. Deleting an email row does not remove its file rows in the
                    // database.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
                {
                    // Template properties point to their export template through a nullable key
                    // with no cascade set. This is the last relationship in the model.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
#pragma warning restore 612, 618
        }
    }
}
