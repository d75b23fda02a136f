/*
 * Adds the AdvancedFilterLuceneUpdateItems table to the SQL Server database behind
 * DatabaseManager, and records the full entity model as it stands once that table exists. Up
 * creates the table with an identity key, and Down drops it again, so both must name the same
 * table. BuildTargetModel changes nothing in the database. It describes every entity type, key,
 * index and relationship, and its entry for the new table has to agree with the columns that Up
 * creates. The two class attributes bind the migration to its context and give it the ID that
 * places it in the ordered migration history.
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
    /// EF Core lists a migration only for the context named in DbContext, and it applies migrations
    /// in order of the Migration ID string. Changing either attribute moves this migration to
    /// another context or to another place in the history.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20200217125626_AddedAdvancedFilterLuceneUpdateItemTable")]
    public class AddedAdvancedFilterLuceneUpdateItemTable : Migration
    {
        /// <summary>
        /// Only creates the new table. None of the other tables listed in BuildTargetModel is
        /// touched here, because they already exist when this migration runs.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullability is set per column. Id, EntityType and CreatedUtc become NOT NULL.
            // EntityId and ExecutedUtc accept NULL, so a row can be inserted before either is
            // known. The IdentityColumn annotation makes SQL Server assign Id on insert, so
            // inserts must not supply it.
            migrationBuilder.CreateTable(
                name: "AdvancedFilterLuceneUpdateItems",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn),
                    EntityId = table.Column<string>(nullable: true),
                    EntityType = table.Column<int>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    ExecutedUtc = table.Column<DateTime>(nullable: true)
                },
                constraints: table =>
                {
                    // The constraint name PK_AdvancedFilterLuceneUpdateItems is what SQL Server
                    // will report on key violations, and it is the name later migrations must use
                    // to alter or drop the key.
                    table.PrimaryKey("PK_AdvancedFilterLuceneUpdateItems", x => x.Id);
                });
        }

        /// <summary>
        /// Reverses Up only. Dropping the table also discards every row queued in it, so rolling
        /// back past this migration loses that data.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The name must match the one used in CreateTable and in ToTable below, or the
            // rollback fails on a table that does not exist.
            migrationBuilder.DropTable(
                name: "AdvancedFilterLuceneUpdateItems");
        }

        /// <summary>
        /// Describes the whole model after this migration, not just the change. EF Core exposes it
        /// as the migration's TargetModel, so it has to mirror the entity classes exactly as they
        /// were at this point.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 128 matches the SQL Server identifier limit, and EF Core
            // truncates longer generated names to fit. Declaring IdentityColumn at model level
            // makes identity the default strategy for integer keys.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // This entry must match the table that Up creates: same table name, same five
            // properties, same nullability. DateTime? marks ExecutedUtc as optional, while
            // CreatedUtc and EntityType are required because they are non-nullable value types.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterLuceneUpdateItem", b =>
                {
                    // ValueGeneratedOnAdd together with the identity annotation tells EF Core that
                    // the database fills Id on insert. EF Core then reads the value back after
                    // SaveChanges.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("EntityId");

                    b.Property<int>("EntityType");

                    b.Property<DateTime?>("ExecutedUtc");

                    b.HasKey("Id");

                    b.ToTable("AdvancedFilterLuceneUpdateItems");
                });

            // The string key is marked as generated on add. CreatedUtc and ModifiedUtc are
            // required. DeletedUtc is nullable, so rows can be kept with no deletion time.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", b =>
                {
                    b.Property<string>("AdvancedFilterTemplateId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<int>("Entity");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    // IsRequired turns the string into a NOT NULL column, so saving a template
                    // with a null TenantId fails.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("UserId");

                    b.HasKey("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTemplates");
                });

            // AdvancedFilterTemplateId is a nullable string foreign key, declared in the
            // relationships block below. A term can therefore exist without a template.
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

                    // Indexes the foreign key column so that loading the terms of one template
                    // does not scan the whole table.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // Holds only a string key and a description, with no relationships to other entity
            // types.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // Neither key column is marked as generated, so callers must set both ApplicationId
            // and TenantId before saving.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId");

                    b.Property<string>("TenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.Property<string>("SystemUrl");

                    // The composite key means the same ApplicationId may appear once per TenantId.
                    // Any foreign key to this table needs both columns, in this order.
                    b.HasKey("ApplicationId", "TenantId");

                    b.ToTable("Sync_Auth_Applications");
                });

            // Uses an identity int key and has no foreign keys or indexes. CustomFieldId and
            // EntityId are plain strings, not enforced links.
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

            // TenantId is required here as well. This is the principal side of AuthUserGroups, and
            // those rows cascade-delete with it.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    b.Property<string>("RoleId")
                        .ValueGeneratedOnAdd();

                    // Of these three columns, the relationship below uses
                    // AuthApplicationApplicationId and AuthApplicationTenantId, matching the
                    // two-part key of AuthApplication. AuthApplicationId is not part of that
                    // foreign key.
                    b.Property<string>("AuthApplicationApplicationId");

                    b.Property<string>("AuthApplicationId");

                    b.Property<string>("AuthApplicationTenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("IsEntityRole");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("RoleId");

                    // This index covers the two-column foreign key in the same order as the
                    // principal key, ApplicationId first and then TenantId.
                    b.HasIndex("AuthApplicationApplicationId", "AuthApplicationTenantId");

                    b.ToTable("Sync_Auth_Roles");
                });

            // A string key and a description only, with no tenant column and no relationships.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    b.ToTable("AuthSyncCustomFields");
                });

            // This is the principal of AuthUserTenants. Deleting a tenant cascades to those link
            // rows.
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

            // AuthUser is the principal of the group, role, tenant and role-entity links below.
            // Only the first three of those links cascade on delete.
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

            // A pure link table between users and groups. Its key is the pair of foreign keys, so
            // each user–group pair can appear only once.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    // The alternate key adds a unique constraint on the reversed column order.
                    // This gives an index that starts with AuthGroupId, so lookups by group alone
                    // do not scan the table. Uniqueness is already guaranteed by the primary key.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserGroups");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    // Same pattern as the group links: the reversed alternate key gives a
                    // role-first index on top of the user-first primary key.
                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserRoles");
                });

            // An identity-keyed row that ties a user and a role to one EntityId. The same
            // user–role pair can therefore have many rows, one for each entity.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // IsRequired and HasMaxLength(128) make this a NOT NULL column of bounded
                    // length on SQL Server, so an EntityId longer than 128 characters is rejected
                    // on save.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // This composite index backs the two-column foreign key to AuthUserRole. The
                    // single-column index on AuthRoleId backs the foreign key to AuthRole.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("Sync_Auth_UserRoleEntities");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    // Reversed alternate key again, giving a tenant-first unique index for lookups
                    // by tenant.
                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserTenants");
                });

            // CustomFieldEntityId is the optional foreign key to CustomFieldEntity.
            // OptionFieldsJson and OptionValuesJson are stored as plain strings, and the model
            // does not check their content.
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

                    // Indexes the foreign key used by the CustomField to CustomFieldEntity
                    // relationship below.
                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // The principal of CustomFields. It has only a key and a name.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // Each value type has its own column, and each one is nullable, so a row does not have
            // to fill all of them. DataType is a required int stored next to them.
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

            // LastTriedSendDateUtc and SentDateUtc are nullable, so a queued row can exist before
            // any send attempt.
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

                    // Tries is a non-nullable int, so a new row starts at 0 unless it is set.
                    b.Property<int>("Tries");

                    b.HasKey("EmailQueueId");

                    b.ToTable("EmailQueues");
                });

            // EmailQueueId is the optional foreign key to EmailQueue, and it is indexed below.
            // Several files can belong to one queued mail.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    // A byte array with no length limit, so SQL Server stores it as an unbounded
                    // binary column.
                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    b.Property<string>("EmailQueueId");

                    b.Property<string>("FileExtension");

                    b.Property<string>("FileName");

                    b.HasKey("EmailQueueFileId");

                    b.HasIndex("EmailQueueId");

                    b.ToTable("EmailQueueFiles");
                });

            // Same shape as AdvancedFilterTemplate: generated string key, required TenantId,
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ExportTemplateId");

                    b.Property<string>("PropertyId");

                    // SortOrder is a required int. Nothing in the model makes it unique within a
                    // template.
                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // Keeps the type name exactly as it stands. The table name is VP_Template_Basics.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.VP_Template_Basic", b =>
                {
                    // HasColumnName pins the column to this exact name, so renaming the property
                    // alone would not rename the column.
                    b.Property<string>("VP_Template_BasicId")
                        .HasColumnName("VP_Template_BasicId")
                        .ValueGeneratedOnAdd();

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

            // From here on, each block declares only relationships. The entity types and
            // properties they use were all listed above. None of the relationships in this block
            // sets OnDelete.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    // The foreign key pairs AuthApplicationApplicationId with ApplicationId and
                    // AuthApplicationTenantId with TenantId, following the order of the
                    // principal's composite key.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("AuthApplicationApplicationId", "AuthApplicationTenantId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b =>
                {
                    // Cascade here means that deleting a group or a user also deletes its link
                    // rows, so no link is left pointing at a missing row.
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
                    // Deleting a role or a user also deletes the matching AuthUserRole rows.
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
                    // The relationships to AuthRole and AuthUser set no OnDelete, so they keep EF
                    // Core's default for optional foreign keys and do not cascade.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // This third relationship has no navigation on the dependent side. It reuses
                    // AuthUserId and AuthRoleId as a composite foreign key to the AuthUserRole
                    // key, so a row's user and role must form an existing AuthUserRole pair unless
                    // one of them is null.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b =>
                {
                    // Deleting a tenant or a user cascades to the AuthUserTenant link rows.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthTenant", "AuthTenant")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthTenantId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // This is an optional link without cascade. CustomFieldEntityId may be null.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomField", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            // CustomFieldValue points at CustomField through a nullable CustomFieldId. No delete
            // behavior is set.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            // EmailQueueFile rows belong to an EmailQueue. They are not removed by a cascade when
            // the queue row is deleted.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // ExportTemplateProperty rows point at their template through an optional key. They
            // are reached from the template through the ExportTemplateProperties navigation.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
        }
    }
}
