/*
 * Moves the database to a schema with a set of synchronized auth tables, and records the full
 * model as it stands afterwards. Up first drops the AuthModifiedUtc column from the existing
 * Sync_Auth_Users table. It then creates the principal tables (applications, custom field values,
 * groups, tenants, roles) before the join tables that point at them, and ends with indexes on
 * foreign key columns. Down drops the new tables dependents-first and re-adds the dropped column.
 * BuildTargetModel leaves the database alone; it describes the whole model once Up has run,
 * including entities this migration never touches.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// Binds the migration to the DatabaseManager context. EF Core orders migrations by the id
    /// string in the Migration attribute and records applied migrations by that id, so changing it
    /// moves this step in the sequence and makes already-migrated databases see it as unapplied.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20200206132537_AddedSyncTables")]
    public class AddedSyncTables : Migration
    {
        /// <summary>
        /// Steps run in the order written. Sync_Auth_Users must already exist when this runs,
        /// because the column drop and three foreign keys below refer to it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards its value in every existing row; Down can re-create the
            // column but cannot bring those values back.
            migrationBuilder.DropColumn(
                name: "AuthModifiedUtc",
                table: "Sync_Auth_Users");

            // Created first because Sync_Auth_Roles holds a foreign key to ApplicationId. The
            // string key has no identity or default in the database, so the database generates no
            // value for it.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_Applications",
                columns: table => new
                {
                    ApplicationId = table.Column<string>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_Applications", x => x.ApplicationId);
                });

            // Stands alone: no foreign key reaches it or leaves it, so CustomFieldId, EntityId and
            // TenantId are nullable strings the database checks against no table. Id is a SQL
            // Server identity column numbered by the database on insert.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_CustomFieldValues",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    CustomFieldEntity = table.Column<int>(nullable: false),
                    CustomFieldId = table.Column<string>(nullable: true),
                    EntityId = table.Column<string>(nullable: true),
                    TenantId = table.Column<string>(nullable: true),
                    Value = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_CustomFieldValues", x => x.Id);
                });

            // TenantId is non-nullable here but carries no foreign key to Sync_Auth_Tenants, so
            // the database accepts a group whose tenant id has no row there.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_Groups",
                columns: table => new
                {
                    GroupId = table.Column<string>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    TenantId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_Groups", x => x.GroupId);
                });

            // Must exist before Sync_Auth_UserTenants, which references TenantId with cascading
            // delete.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_Tenants",
                columns: table => new
                {
                    TenantId = table.Column<string>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_Tenants", x => x.TenantId);
                });

            // AuthApplicationId is nullable, so a role may belong to no application at all.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_Roles",
                columns: table => new
                {
                    RoleId = table.Column<string>(nullable: false),
                    AuthApplicationId = table.Column<string>(nullable: true),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    IsEntityRole = table.Column<bool>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_Roles", x => x.RoleId);
                    // Restrict means deleting an application fails while any role still points at
                    // it; the roles are neither removed nor cleared.
                    table.ForeignKey(
                        name: "FK_Sync_Auth_Roles_Sync_Auth_Applications_AuthApplicationId",
                        column: x => x.AuthApplicationId,
                        principalTable: "Sync_Auth_Applications",
                        principalColumn: "ApplicationId",
                        onDelete: ReferentialAction.Restrict);
                });

            // Links users and groups; making the pair the primary key allows each membership only
            // once.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_UserGroups",
                columns: table => new
                {
                    AuthUserId = table.Column<string>(nullable: false),
                    AuthGroupId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // The composite key in (AuthUserId, AuthGroupId) order also gives an index
                    // that serves lookups by user.
                    table.PrimaryKey("PK_Sync_Auth_UserGroups", x => new { x.AuthUserId, x.AuthGroupId });
                    // Adds no new uniqueness rule beyond the primary key, but backs a second index
                    // led by AuthGroupId. That index also covers the group foreign key, which is
                    // why no separate IX_ index on AuthGroupId is created below.
                    table.UniqueConstraint("AK_Sync_Auth_UserGroups_AuthGroupId_AuthUserId", x => new { x.AuthGroupId, x.AuthUserId });
                    // Cascade on both keys: deleting a group or a user removes its membership rows
                    // with it, so memberships never block either delete.
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserGroups_Sync_Auth_Groups_AuthGroupId",
                        column: x => x.AuthGroupId,
                        principalTable: "Sync_Auth_Groups",
                        principalColumn: "GroupId",
                        onDelete: ReferentialAction.Cascade);
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserGroups_Sync_Auth_Users_AuthUserId",
                        column: x => x.AuthUserId,
                        principalTable: "Sync_Auth_Users",
                        principalColumn: "UserId",
                        onDelete: ReferentialAction.Cascade);
                });

            // Same pattern as the group join table, applied to users and tenants.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_UserTenants",
                columns: table => new
                {
                    AuthUserId = table.Column<string>(nullable: false),
                    AuthTenantId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_UserTenants", x => new { x.AuthUserId, x.AuthTenantId });
                    // The reversed constraint leads with AuthTenantId, covering the tenant foreign
                    // key without a separate index.
                    table.UniqueConstraint("AK_Sync_Auth_UserTenants_AuthTenantId_AuthUserId", x => new { x.AuthTenantId, x.AuthUserId });
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserTenants_Sync_Auth_Tenants_AuthTenantId",
                        column: x => x.AuthTenantId,
                        principalTable: "Sync_Auth_Tenants",
                        principalColumn: "TenantId",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a user cascades to memberships here, in Sync_Auth_UserGroups and in
                    // Sync_Auth_UserRoles alike.
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserTenants_Sync_Auth_Users_AuthUserId",
                        column: x => x.AuthUserId,
                        principalTable: "Sync_Auth_Users",
                        principalColumn: "UserId",
                        onDelete: ReferentialAction.Cascade);
                });

            // Role assignments use the same two-key pattern. Unlike the other join tables, this
            // one is itself referenced by Sync_Auth_UserRoleEntities, which is why that table is
            // created after it.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_UserRoles",
                columns: table => new
                {
                    AuthUserId = table.Column<string>(nullable: false),
                    AuthRoleId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_UserRoles", x => new { x.AuthUserId, x.AuthRoleId });
                    // The reversed constraint is led by AuthRoleId and covers the role foreign
                    // key.
                    table.UniqueConstraint("AK_Sync_Auth_UserRoles_AuthRoleId_AuthUserId", x => new { x.AuthRoleId, x.AuthUserId });
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserRoles_Sync_Auth_Roles_AuthRoleId",
                        column: x => x.AuthRoleId,
                        principalTable: "Sync_Auth_Roles",
                        principalColumn: "RoleId",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a user or role cascades to assignments here. The whole delete still
                    // fails while Sync_Auth_UserRoleEntities holds a row for that user, that role
                    // or that pair, because its keys use Restrict.
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserRoles_Sync_Auth_Users_AuthUserId",
                        column: x => x.AuthUserId,
                        principalTable: "Sync_Auth_Users",
                        principalColumn: "UserId",
                        onDelete: ReferentialAction.Cascade);
                });

            // Each row ties an optional user and role to an EntityId, which is required and at
            // most 128 characters. The only key is the identity Id, so several rows may carry the
            // same user, role and entity.
            migrationBuilder.CreateTable(
                name: "Sync_Auth_UserRoleEntities",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    AuthRoleId = table.Column<string>(nullable: true),
                    AuthUserId = table.Column<string>(nullable: true),
                    EntityId = table.Column<string>(maxLength: 128, nullable: false),
                    Name = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Sync_Auth_UserRoleEntities", x => x.Id);
                    // Three foreign keys cover the same two columns: one to roles, one to users,
                    // and one composite key to the assignment pair. All use Restrict, so a
                    // referenced row cannot be deleted while entity rows remain.
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_Roles_AuthRoleId",
                        column: x => x.AuthRoleId,
                        principalTable: "Sync_Auth_Roles",
                        principalColumn: "RoleId",
                        onDelete: ReferentialAction.Restrict);
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_Users_AuthUserId",
                        column: x => x.AuthUserId,
                        principalTable: "Sync_Auth_Users",
                        principalColumn: "UserId",
                        onDelete: ReferentialAction.Restrict);
                    // SQL Server checks a composite foreign key only when every column in it is
                    // non-null. A row with AuthUserId or AuthRoleId null therefore skips this
                    // check, while a row with both set must match an existing assignment.
                    table.ForeignKey(
                        name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_UserRoles_AuthUserId_AuthRoleId",
                        columns: x => new { x.AuthUserId, x.AuthRoleId },
                        principalTable: "Sync_Auth_UserRoles",
                        principalColumns: new [] { "AuthUserId", "AuthRoleId" },
                        onDelete: ReferentialAction.Restrict);
                });

            // Backs the Restrict key from roles to applications, so deleting an application can
            // find dependent roles without scanning.
            migrationBuilder.CreateIndex(
                name: "IX_Sync_Auth_Roles_AuthApplicationId",
                table: "Sync_Auth_Roles",
                column: "AuthApplicationId");

            // AuthRoleId gets its own index. AuthUserId needs none, because it is the first column
            // of the composite index created next.
            migrationBuilder.CreateIndex(
                name: "IX_Sync_Auth_UserRoleEntities_AuthRoleId",
                table: "Sync_Auth_UserRoleEntities",
                column: "AuthRoleId");

            // This one index backs the composite foreign key to Sync_Auth_UserRoles and also
            // serves lookups by AuthUserId alone.
            migrationBuilder.CreateIndex(
                name: "IX_Sync_Auth_UserRoleEntities_AuthUserId_AuthRoleId",
                table: "Sync_Auth_UserRoleEntities",
                columns: new [] { "AuthUserId", "AuthRoleId" });
        }

        /// <summary>
        /// Reverses Up. Each table is dropped before any table it references, for example
        /// Sync_Auth_UserRoleEntities before Sync_Auth_UserRoles and Sync_Auth_Roles before
        /// Sync_Auth_Applications. Dropping a referenced table first would fail on its incoming
        /// foreign keys.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Has no foreign keys in either direction, so its place in the drop order does not
            // matter.
            migrationBuilder.DropTable(
                name: "Sync_Auth_CustomFieldValues");

            migrationBuilder.DropTable(
                name: "Sync_Auth_UserGroups");

            migrationBuilder.DropTable(
                name: "Sync_Auth_UserRoleEntities");

            migrationBuilder.DropTable(
                name: "Sync_Auth_UserTenants");

            migrationBuilder.DropTable(
                name: "Sync_Auth_Groups");

            // Dropped only after Sync_Auth_UserRoleEntities, whose composite key points here.
            migrationBuilder.DropTable(
                name: "Sync_Auth_UserRoles");

            migrationBuilder.DropTable(
                name: "Sync_Auth_Tenants");

            migrationBuilder.DropTable(
                name: "Sync_Auth_Roles");

            migrationBuilder.DropTable(
                name: "Sync_Auth_Applications");

            // Re-adds the column as non-nullable. Existing rows need some value, so each gets new
            // DateTime(1, 1, 1), the smallest DateTime. The values held before Up ran are not
            // recovered.
            migrationBuilder.AddColumn<DateTime>(
                name: "AuthModifiedUtc",
                table: "Sync_Auth_Users",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
        }

        /// <summary>
        /// Does not change the database; EF Core takes the model built here as the state of the
        /// model once this migration has been applied.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // Model-wide settings: identifiers may be up to 128 characters, and integer keys
            // default to SQL Server identity columns.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // AdvancedFilterTemplates and the other entities outside the Sync_Auth tables appear
            // only so the model is complete; Up and Down neither create nor change their tables.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", b =>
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

            // The foreign key to AdvancedFilterTemplate is declared in the relationship section
            // further down; only its index appears here.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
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

            // The entries from here through AuthUserTenant describe the tables Up creates, with
            // column types and nullability matching the CreateTable calls above.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("ApplicationId");

                    b.ToTable("Sync_Auth_Applications");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthCustomFieldValue", b =>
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthGroup", b =>
                {
                    b.Property<string>("GroupId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    // Required, which matches the non-null TenantId column; the model declares no
                    // relationship to AuthTenant for it.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.HasKey("GroupId");

                    b.ToTable("Sync_Auth_Groups");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    b.Property<string>("RoleId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AuthApplicationId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("IsEntityRole");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("RoleId");

                    // Corresponds to IX_Sync_Auth_Roles_AuthApplicationId created in Up.
                    b.HasIndex("AuthApplicationId");

                    b.ToTable("Sync_Auth_Roles");
                });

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

            // AuthUser has no AuthModifiedUtc property, which matches the column dropped at the
            // start of Up. Nothing in Up creates Sync_Auth_Users, so it must already exist when Up
            // runs.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // This reversed alternate key is what Up turns into the
                    // AK_Sync_Auth_UserGroups_AuthGroupId_AuthUserId unique constraint.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserGroups");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    // Likewise becomes the AK_ constraint on Sync_Auth_UserRoles, keeping the pair
                    // unique and indexed by role first.
                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserRoles");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // Matches maxLength: 128 and nullable: false in Up, so the database rejects a
                    // row with no EntityId or a longer one.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // The composite index behind the foreign key to AuthUserRole; it also serves
                    // queries filtering on AuthUserId alone.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("Sync_Auth_UserRoleEntities");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserTenants");
                });

            // TenantId is required, while CustomFieldEntityId is optional and indexed for the
            // relationship declared further down.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomField", b =>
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

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // Each row has separate nullable columns for bool, DateTime, decimal, int, string and
            // TimeSpan values next to a DataType int. The model does not constrain which of these
            // columns is filled.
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

            // Tries is a non-nullable int, while LastTriedSendDateUtc and SentDateUtc are
            // nullable, so a row can exist before either time is known.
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

            // Content is stored inline as a byte array in the row. EmailQueueId is optional and
            // indexed for the relationship to EmailQueue declared further down.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.VP_Template_Basic", b =>
                {
                    // HasColumnName sets the column name explicitly; it equals the property name,
                    // so the column is VP_Template_BasicId in either case.
                    b.Property<string>("VP_Template_BasicId")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("VP_Template_BasicId");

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

            // Relationships are declared in a second pass, after every entity above is defined,
            // because each HasOne names its principal by a full type-name string.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            // No OnDelete is given and the foreign key is nullable; Up created the matching
            // constraint with ReferentialAction.Restrict.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("AuthApplicationId");
                });

            // Both sides cascade, matching the Cascade actions Up gave Sync_Auth_UserGroups.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b =>
                {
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
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthRoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // These three relationships have nullable keys and no OnDelete, matching the Restrict
            // constraints Up created on Sync_Auth_UserRoleEntities.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // No navigation name is given, so AuthUserRoleEntity has no property that
                    // reaches its AuthUserRole. The link exists only through the (AuthUserId,
                    // AuthRoleId) foreign key, whose principal is the AuthUserRole primary key in
                    // the same column order.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            // Both sides cascade, matching Sync_Auth_UserTenants in Up: deleting a tenant or a
            // user removes its rows here.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b =>
                {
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
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            // CustomFieldId is optional, so a value row may exist without a CustomField; the index
            // declared above backs this key.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // Each ExportTemplateProperty belongs to at most one template through
            // ExportTemplateId. SortOrder is stored, but the model puts no unique or range rule on
            // it.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
        }
    }
}
