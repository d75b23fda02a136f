/*
 * Drops the VP_Template_SimpleMvcs table when the migration is applied (Up) and recreates its
 * former columns and primary key when it is reverted (Down). BuildTargetModel records the database
 * model as it stands once this migration has run, and that model has no entity for the dropped
 * table. It first declares every entity's columns, keys and indexes, then declares the
 * relationships between them in a second pass. Down restores only the table's structure, so rows
 * removed by Up are gone for good.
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
	/// DbContext binds the migration to DatabaseManager, so the tooling applies it only to that
	/// context's database. EF Core applies migrations in the ordinal order of their Migration IDs
	/// and stores the ID in its history table. Renaming the ID makes an already applied database
	/// treat the migration as pending.
	/// </summary>
	[DbContext(typeof(DatabaseManager))]
	[Migration("20201005090219_RemovedCustom_VP_Template_SimpleMvcTable")]
	public class RemovedCustom_VP_Template_SimpleMvcTable : Migration
	{
		/// <summary>
		/// Runs when the migration is applied. No step copies or archives the rows before the drop.
		/// </summary>
		protected override void Up(MigrationBuilder migrationBuilder)
		{
			// The name must match the existing table exactly. On a database without this table the
			// DROP statement fails and the migration stops there.
			migrationBuilder.DropTable("VP_Template_SimpleMvcs");
		}

		/// <summary>
		/// Runs when the database is migrated back past this point. It is the inverse of Up for the
		/// schema only, so after a revert the table exists but holds no rows.
		/// </summary>
		protected override void Down(MigrationBuilder migrationBuilder)
		{
			// nullable: false maps to NOT NULL. The id, TenantId, CreatedUtc and ModifiedUtc must
			// be supplied for every row, while Date, DeletedUtc, Name and UserId may be null.
			migrationBuilder.CreateTable(
				name: "VP_Template_SimpleMvcs",
				columns: table => new
				{
					VP_Template_SimpleMvcId = table.Column<string>(nullable: false),
					Date = table.Column<DateTime>(nullable: true),
					CreatedUtc = table.Column<DateTime>(nullable: false),
					DeletedUtc = table.Column<DateTime>(nullable: true),
					Name = table.Column<string>(nullable: true),
					ModifiedUtc = table.Column<DateTime>(nullable: false),
					TenantId = table.Column<string>(nullable: false),
					UserId = table.Column<string>(nullable: true)
				},
				constraints: table =>
				{
					// The constraint name follows the PK_<table> pattern used for the other
					// tables. The single string id column is the key, so duplicate or null ids are
					// rejected.
					table.PrimaryKey("PK_VP_Template_SimpleMvcs", x => x.VP_Template_SimpleMvcId);
				});
		}

		/// <summary>
		/// Describes the whole model at this point in the migration chain. It has to agree with the
		/// model snapshot, otherwise the next migration that is added will contain spurious
		/// changes.
		/// </summary>
		protected override void BuildTargetModel(ModelBuilder modelBuilder)
		{
			// MaxIdentifierLength 128 caps the names EF generates for keys, indexes and
			// constraints. The IdentityColumn strategy makes int keys marked ValueGeneratedOnAdd
			// into SQL Server IDENTITY columns.
			modelBuilder
				.HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
				.HasAnnotation("Relational:MaxIdentifierLength", 128)
				.HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

			// The CLR type name in each Entity call is only a key into the model. Moving or
			// renaming the class does not change this string.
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

					// IsRequired makes TenantId NOT NULL. Every other string property in this
					// block is nullable.
					b.Property<string>("TenantId")
						.IsRequired();

					b.Property<string>("Title");

					b.HasKey("CustomFieldId");

					// Indexes the foreign key column that the relationship declared at the end of
					// this method points to CustomFieldEntities.
					b.HasIndex("CustomFieldEntityId");

					b.ToTable("CustomFields");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
				{
					// An int IDENTITY key, so the database assigns Id on insert and callers leave
					// it at zero.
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

					b.HasIndex("AdvancedFilterTemplateId");

					b.ToTable("AdvancedFilterTerms");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
				{
					b.Property<string>("TenantId")
						.ValueGeneratedOnAdd();

					b.Property<string>("Description");

					b.HasKey("TenantId");

					b.ToTable("AllowedTenants");
				});

			// The composite key (ApplicationId, TenantId) has no value generation, so both parts
			// must be set before insert. The same ApplicationId may appear once per tenant.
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

					b.ToTable("Sync_Auth_Applications");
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

					b.ToTable("Sync_Auth_CustomFieldValues");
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

					b.ToTable("Sync_Auth_Groups");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
				{
					b.Property<string>("RoleId")
						.ValueGeneratedOnAdd();

					// Only AuthApplicationApplicationId and AuthApplicationTenantId take part in
					// the relationship declared for AuthRole further down.
					b.Property<string>("AuthApplicationApplicationId");

					b.Property<string>("AuthApplicationId");

					b.Property<string>("AuthApplicationTenantId");

					b.Property<DateTime>("CreatedUtc");

					b.Property<DateTime?>("DeletedUtc");

					b.Property<bool>("IsEntityRole");

					b.Property<DateTime>("ModifiedUtc");

					b.Property<string>("Name");

					b.HasKey("RoleId");

					// The index columns follow the same order as AuthApplication's composite key,
					// matching the foreign key that uses them.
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
					// The join rows carry no surrogate id. The pair of ids is both the identity of
					// a row and its two foreign keys.
					b.Property<string>("AuthUserId");

					b.Property<string>("AuthGroupId");

					b.HasKey("AuthUserId", "AuthGroupId");

					// The alternate key over the reversed pair adds a unique constraint whose
					// index starts with AuthGroupId, so lookups by group are indexed as well as
					// lookups by user.
					b.HasAlternateKey("AuthGroupId", "AuthUserId");

					b.ToTable("Sync_Auth_UserGroups");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
				{
					b.Property<string>("AuthUserId");

					b.Property<string>("AuthRoleId");

					b.HasKey("AuthUserId", "AuthRoleId");

					b.HasAlternateKey("AuthRoleId", "AuthUserId");

					b.ToTable("Sync_Auth_UserRoles");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
				{
					b.Property<int>("Id")
						.ValueGeneratedOnAdd()
						.HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

					b.Property<string>("AuthRoleId");

					b.Property<string>("AuthUserId");

					// IsRequired together with HasMaxLength(128) gives a NOT NULL column of at
					// most 128 characters, the only length limit in this model.
					b.Property<string>("EntityId")
						.IsRequired()
						.HasMaxLength(128);

					b.Property<string>("Name");

					b.HasKey("Id");

					b.HasIndex("AuthRoleId");

					// This index covers the composite foreign key to AuthUserRole declared near
					// the end, and its column order matches that key (AuthUserId, AuthRoleId).
					b.HasIndex("AuthUserId", "AuthRoleId");

					b.ToTable("Sync_Auth_UserRoleEntities");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
				{
					b.Property<string>("AuthUserId");

					b.Property<string>("AuthTenantId");

					b.HasKey("AuthUserId", "AuthTenantId");

					b.HasAlternateKey("AuthTenantId", "AuthUserId");

					b.ToTable("Sync_Auth_UserTenants");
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

					// Each typed value column is nullable, so one row can hold a value in any one
					// of them. DataType is stored next to them as an int.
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

					// A byte[] property maps to a binary column holding the attachment body inline
					// with its metadata.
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

			// Has the same columns as AdvancedFilterLuceneUpdateItem but is mapped to its own
			// table, so the two sets of rows never mix.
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

			// Calling Entity again with a name that is already in the model returns the same
			// builder. Relationships are declared only after every entity exists, so each HasOne
			// target can be resolved.
			modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
				{
					// Without OnDelete, this optional relationship uses EF Core's default, which
					// does not cascade in the database. Deleting a CustomFieldEntity that still
					// has fields fails unless the context has loaded those fields and set their
					// key to null.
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
						.HasForeignKey("AuthApplicationApplicationId", "AuthApplicationTenantId");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
				{
					// Cascade means that deleting a group removes its membership rows, and
					// deleting a user (below) does the same from the other side.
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
					// Deleting a role or a user cascades to the matching AuthUserRole rows.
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
					// These two relationships to role and user have no OnDelete, so they use the
					// non-cascading default.
					b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
						.WithMany("AuthUserRoleEntities")
						.HasForeignKey("AuthRoleId");

					b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
						.WithMany("AuthUserRoleEntities")
						.HasForeignKey("AuthUserId");

					// A relationship without a navigation on this side, keyed on the pair
					// (AuthUserId, AuthRoleId), which is AuthUserRole's primary key. It reuses the
					// same two columns as the single-column foreign keys above.
					b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
						.WithMany("AuthUserRoleEntities")
						.HasForeignKey("AuthUserId", "AuthRoleId");
				});

			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
				{
					// Cascade from both tenant and user, as with the group and role join tables.
					b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", "AuthTenant")
						.WithMany("AuthUserTenants")
						.HasForeignKey("AuthTenantId")
						.OnDelete(DeleteBehavior.Cascade);

					b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
						.WithMany("AuthUserTenants")
						.HasForeignKey("AuthUserId")
						.OnDelete(DeleteBehavior.Cascade);
				});

			// The relationship to CustomField has no OnDelete, so deleting a field that still has
			// values follows the non-cascading default.
			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
				{
					b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
						.WithMany("CustomFieldValues")
						.HasForeignKey("CustomFieldId");
				});

			// Attachments point to their queue entry through EmailQueueId and are not
			// cascade-deleted with it.
			modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
				{
					b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
						.WithMany("EmailQueueFiles")
						.HasForeignKey("EmailQueueId");
				});

			// SortOrder on these rows orders the properties within one export template. The
			// template link itself uses the default delete behaviour.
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
