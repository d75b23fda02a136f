/*
 * Removes the VP_Template_Basics table from the database for the DatabaseManager context, and
 * rebuilds it with the same columns and key if the migration is rolled back. Up and Down mirror
 * each other: Up drops the table, and Down recreates only the schema, so rows deleted by Up are
 * gone for good. BuildTargetModel records every entity, key, index and relationship in the model
 * after this step. Entity Framework Core compares that model with the next migration's model to
 * work out schema changes. VP_Template_Basic does not appear in it, while VP_Template_SimpleMvc,
 * which has the same column shape, stays.
 */
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;


namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// The DbContextAttribute ties this migration to DatabaseManager, so migration commands run
    /// against that context pick it up and other contexts ignore it.
    /// </summary>
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContextAttribute(typeof(PelveTix.Base.Core.Data.DatabaseManager))]
    [Microsoft.EntityFrameworkCore.Migrations.MigrationAttribute("20200929105305_RemovedVPTemplateBasic")]
    public class RemovedVPTemplateBasic : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        /// <summary>
        /// Runs when the database moves forward past this migration, and issues a single DROP TABLE
        /// for VP_Template_Basics.
        /// </summary>
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // Any rows in the table are deleted with it. No copy is made first, so Down can bring
            // back the table but not its data.
            migrationBuilder.DropTable(
                name: "VP_Template_Basics");

   }

        /// <summary>
        /// Runs when the database is rolled back past this migration. It recreates
        /// VP_Template_Basics so that the schema matches the state before Up ran.
        /// </summary>
        protected override void Down(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder)
        {
            // The column list mirrors the VP_Template_SimpleMvc entity below. The key, CreatedUtc,
            // ModifiedUtc and TenantId are NOT NULL, while AnonymizedUtc, DeletedUtc, Description
            // and Title allow null. Any existing rows that lack those required values could not be
            // restored into this shape.
            migrationBuilder.CreateTable(
                name: "VP_Template_Basics",
                columns: table => new
                {
                    VP_Template_BasicId = table.Column<string>(nullable: false),
                    AnonymizedUtc = table.Column<DateTime>(nullable: true),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    TenantId = table.Column<string>(nullable: false),
                    Title = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The string id alone is the primary key, so each VP_Template_BasicId value
                    // can appear only once in the recreated table.
                    table.PrimaryKey("PK_VP_Template_Basics", x => x.VP_Template_BasicId);
                });


        }

        /// <summary>
        /// Describes the full model as it stands once this migration has been applied. Entities are
        /// named by string rather than by CLR type, so the snapshot keeps working even if those
        /// classes are later renamed or removed. Each entity appears first with its columns and
        /// keys, then again near the end with its relationships. EF merges both blocks for the same
        /// name.
        /// </summary>
        protected override void BuildTargetModel(Microsoft.EntityFrameworkCore.ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            // These model-wide annotations set SQL Server identity as the default generation
            // strategy for numeric keys, and set 128 characters as the maximum length of table,
            // column and constraint names.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

            // CustomField lives in the Base.Entities namespace but maps to the CustomFields table.
            // Its link to CustomFieldEntity is declared further down.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // A string key marked ValueGeneratedOnAdd has a value produced when the row is
                    // inserted, instead of coming from the caller's input.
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

                    // IsRequired makes TenantId NOT NULL. The other string columns here have no
                    // such call and so allow null.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    // This index on the foreign key column speeds up loading all fields that
                    // belong to one CustomFieldEntity.
                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // AdvancedFilterLuceneUpdateItem rows record one change per entity: EntityId,
            // EntityType and LuceneCrudType. ExecutedUtc stays null until the change has been
            // handled, and ErrorMessage can hold the reason if it failed.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // An int key with the IdentityColumn annotation is filled by SQL Server, so
                    // inserts must not supply Id.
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

                    b.ToTable("AdvancedFilterLuceneUpdateItems");
                });

            // An AdvancedFilterTemplate belongs to a tenant (required) and optionally to a user.
            // Entity is stored as a plain int column, and its terms hang off it through
            // AdvancedFilterTemplateId.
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

            // Each AdvancedFilterTerm row is one term of a template. Has is a bool column stored
            // beside the Term text, and the row links to its template by AdvancedFilterTemplateId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    // This index backs the AdvancedFilterTemplate foreign key declared below.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // AllowedTenant is keyed by TenantId itself, so a tenant id can appear only once in
            // AllowedTenants.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // AuthApplication has no generated key. The caller must supply both ApplicationId and
            // TenantId, and together they identify the row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // Key order is ApplicationId then TenantId. The composite foreign key on
                    // AuthRole must list its columns in this same order.
                    b.HasKey("ApplicationId", "TenantId");

                    b.ToTable("Sync_Auth_Applications");
                });

            // AuthCustomFieldValue uses an identity int key and stores Value as a string, along
            // with the field id, the entity id and CustomFieldEntity as an int.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthCustomFieldValue", b =>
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

            // AuthGroup requires a TenantId. Users join it through Sync_Auth_UserGroups.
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

            // AuthRole carries three application-related string columns. Only
            // AuthApplicationApplicationId and AuthApplicationTenantId take part in the foreign
            // key declared below.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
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

                    // This two-column index matches the composite foreign key to AuthApplication,
                    // in the same column order.
                    b.HasIndex("AuthApplicationApplicationId", "AuthApplicationTenantId");

                    b.ToTable("Sync_Auth_Roles");
                });

            // AuthSyncCustomField holds just an id and a Description, and has no relationships in
            // this model.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    b.ToTable("AuthSyncCustomFields");
                });

            // AuthTenant is keyed by TenantId. It links to users through Sync_Auth_UserTenants.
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

            // AuthUser has no TenantId column. Its tenants, groups and roles are all reached
            // through the join tables that follow.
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

            // AuthUserGroup is a many-to-many join table. The pair of ids is the primary key, so a
            // user can be in a given group only once.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key covers the same two columns in reverse order. It adds a
                    // unique constraint, and therefore an index, that leads with AuthGroupId,
                    // which serves lookups by group.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserGroups");
                });

            // AuthUserRole joins users to roles in the same way: a composite primary key on the
            // two ids, plus a reversed alternate key for lookups by role.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserRoles");
                });

            // AuthUserRoleEntity scopes a user's role to a single EntityId. Its identity Id lets
            // the same user and role pair appear on several rows, one for each entity.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // EntityId is NOT NULL and capped at 128 characters, unlike the unbounded
                    // optional strings elsewhere in this model.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // This index matches the composite foreign key to AuthUserRole, with
                    // AuthUserId first, as in that table's primary key.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("Sync_Auth_UserRoleEntities");
                });

            // AuthUserTenant joins users to tenants, using the same composite key and reversed
            // alternate key as the other join tables.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserTenants");
                });

            // CustomFieldEntity holds only a name and an id, and acts as the parent of CustomField
            // rows.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // CustomFieldValue keeps one nullable column for each value type (bool, DateTime,
            // decimal, int, string and TimeSpan) next to an int DataType column. A row links to
            // its field through CustomFieldId and to its owner through EntityId.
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

            // EmailQueue holds one outgoing mail per row. Tries counts attempts,
            // LastTriedSendDateUtc and LatestException record the last attempt, and SentDateUtc
            // stays null until the mail is sent.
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

            // EmailQueueFile stores an attachment's bytes in the Content column, together with its
            // name, extension and content type, and belongs to one EmailQueue.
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

            // ExportTemplate has the same shape as AdvancedFilterTemplate: a required tenant, an
            // optional user, an int Entity and a name.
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

            // Each ExportTemplateProperty row names one PropertyId of a template. SortOrder is an
            // int column on each row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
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

            // SearchLuceneUpdateItem has the same columns as AdvancedFilterLuceneUpdateItem but
            // maps to its own table, SearchLuceneUpdateItems.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.SearchLuceneUpdateItem", b =>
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

            // VP_Template_SimpleMvc stays in the model after VP_Template_Basics is removed. Its
            // columns match those that Down recreates for the dropped table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.VP_Template_SimpleMvc", b =>
                {
                    // HasColumnName repeats the property name here, so the column name stays
                    // VP_Template_SimpleMvcId even if the naming convention changes.
                    b.Property<string>("VP_Template_SimpleMvcId")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("VP_Template_SimpleMvcId");

                    b.Property<DateTime?>("AnonymizedUtc");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("Description");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("VP_Template_SimpleMvcId");

                    b.ToTable("VP_Template_SimpleMvcs");
                });

            // The relationship blocks start here. Each one reopens an entity declared above and
            // adds its navigation and foreign key. The foreign keys are on nullable string
            // columns, which makes them optional.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
                    // Each CustomFieldEntity can own many CustomField rows, linked through
                    // CustomFieldEntityId and the index declared on that column.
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
                    // The two foreign key columns line up with AuthApplication's key
                    // (ApplicationId, TenantId). Reversing them would pair an application id with
                    // a tenant id.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("AuthApplicationApplicationId", "AuthApplicationTenantId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    // Cascade means that deleting an AuthGroup also deletes its membership rows.
                    // The same applies to AuthUser just below.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthGroup", "AuthGroup")
                        .WithMany("AuthUserGroups")
                        .HasForeignKey("AuthGroupId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserGroups")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    // Deleting either the role or the user removes the matching AuthUserRole rows.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthRoleId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This third relationship has no navigation on this side. It ties (AuthUserId,
                    // AuthRoleId) to AuthUserRole's primary key, so each scoped entry must match
                    // an existing user-role pair whenever both columns are set.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    // Deleting a tenant or a user removes their AuthUserTenant rows.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", "AuthTenant")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthTenantId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(Microsoft.EntityFrameworkCore.DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    // Values point at their CustomField through CustomFieldId, which is indexed
                    // above for loading all values of one field.
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    // An EmailQueue can have many attachment rows, linked through EmailQueueId.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    // An ExportTemplate owns its properties through ExportTemplateId. This is the
                    // last relationship before the obsolete-API warnings are switched back on.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
#pragma warning restore 612, 618
        }
    }
}
