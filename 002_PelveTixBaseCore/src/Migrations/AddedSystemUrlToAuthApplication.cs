/*
 * Adds a nullable TenantId column to the Sync_Auth_Applications table and records the full entity
 * model as it stands once that column exists. Entity Framework Core runs Up when it moves a
 * database forward past this migration and Down when it rolls the migration back, so the two must
 * stay exact inverses. BuildTargetModel changes no tables. It describes every entity, key, index
 * and relationship at this point in the migration history, and that is the model Entity Framework
 * checks this migration against. Entity types are named by string in that snapshot, so renaming a
 * class in code does not change what is recorded here.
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
    /// Binds the migration to the DatabaseManager context, so migration tooling only lists and
    /// applies it for that context.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20200206133655_AddedSystemUrlToAuthApplication")]
    public class AddedSystemUrlToAuthApplication : Migration
    {
        /// <summary>
        /// Brings an existing database forward. Its only schema change is one added column, and no
        /// data is migrated.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, rows already in the table get NULL and need no
            // default value. The snapshot below keeps TenantId on AuthApplication without
            // IsRequired to match, while most other tenant-scoped entities mark it required.
            migrationBuilder.AddColumn<string>(
                name: "TenantId",
                table: "Sync_Auth_Applications",
                nullable: true);
        }

        /// <summary>
        /// Undoes Up when the database is rolled back past this migration.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any TenantId values stored on applications since Up
            // ran. A rollback then re-apply does not bring them back.
            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "Sync_Auth_Applications");
        }

        /// <summary>
        /// Rebuilds the model in memory from strings and annotations only, without the entity
        /// classes. Every entity below is first declared with its properties, keys and indexes, and
        /// the relationships are wired up in a second pass near the end. That way both ends of each
        /// relationship already exist when it is configured.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The SQL Server annotations make int keys marked ValueGeneratedOnAdd default to
            // identity columns. The 128 limit is SQL Server's identifier length, to which
            // generated constraint and index names are cut.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Shape shared by several entities here: a string key generated on add, CreatedUtc and
            // ModifiedUtc as non-null timestamps, and DeletedUtc as a nullable one.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", b =>
                {
                    b.Property<string>("AdvancedFilterTemplateId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<int>("Entity");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    // IsRequired on a string makes the column NOT NULL. An insert with a null
                    // TenantId fails at the database.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("UserId");

                    b.HasKey("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTemplates");
                });

            // Child rows of AdvancedFilterTemplate. The link is set up in the relationship section
            // further down through the AdvancedFilterTemplateId foreign key.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    // An int key with the identity strategy lets SQL Server assign the number on
                    // insert, unlike the string keys used by most other entities.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    // Index on the foreign key column so that loading a template's terms does not
                    // scan the whole table.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // The entity whose table Up changes. Its roles point back to it through
            // AuthRole.AuthApplicationId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", b =>
                {
                    b.Property<string>("ApplicationId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    // Plain nullable column, matching the column Up adds. No relationship to
                    // AuthTenant is configured for it, so the database does not check that the
                    // value names an existing tenant.
                    b.Property<string>("TenantId");

                    b.HasKey("ApplicationId");

                    b.ToTable("Sync_Auth_Applications");
                });

            // No key other than the identity Id, and no relationships are configured.
            // CustomFieldId and EntityId are stored as plain strings that the database does not
            // check.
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

            // Groups need a TenantId, unlike AuthApplication, whose TenantId stays nullable.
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

            // Roles have no TenantId column. They relate to their application through the optional
            // AuthApplicationId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    b.Property<string>("RoleId")
                        .ValueGeneratedOnAdd();

                    // Nullable foreign key, so a role can exist without an application. The index
                    // below serves the join from application to roles.
                    b.Property<string>("AuthApplicationId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("IsEntityRole");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("RoleId");

                    b.HasIndex("AuthApplicationId");

                    b.ToTable("Sync_Auth_Roles");
                });

            // Target of the AuthUserTenant join table, which links users and tenants many-to-many.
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

            // Users carry no TenantId. Tenant membership is stored only in the AuthUserTenant join
            // rows.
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

            // Join table with no surrogate key. Each row is one user-group pair.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    // The composite primary key allows each user-group pair only once, and neither
                    // column can be null.
                    b.HasKey("AuthUserId", "AuthGroupId");

                    // Declares the same two columns in reverse order as a unique alternate key.
                    // The database then has a unique index led by AuthGroupId as well, which
                    // serves lookups by group.
                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserGroups");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserRoles");
                });

            // Unlike the join tables, this entity has its own identity key. So the same user and
            // role may appear on several rows, each with a different EntityId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    // Required and capped at 128 characters, so it maps to a bounded NOT NULL
                    // column instead of an unbounded string.
                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    // This composite index, led by AuthUserId, backs the foreign key to
                    // AuthUserRole and also serves lookups by user alone. That is why only
                    // AuthRoleId gets a separate index.
                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("Sync_Auth_UserRoleEntities");
                });

            // Many-to-many link between users and tenants, keyed and constrained the same way as
            // the user-group and user-role joins.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("Sync_Auth_UserTenants");
                });

            // Holds field definitions. OptionFieldsJson and OptionValuesJson are plain string
            // columns, so nothing in the schema checks their content.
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

                    // Required like the other tenant-scoped tables. CustomFieldEntityId beside it
                    // stays optional, so a field need not belong to a CustomFieldEntity.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // A key and a name only. It appears here as the parent side of CustomField's
            // CustomFieldEntityId relationship.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // Holds one stored value per row, with a DataType int beside it. The value columns for
            // each type are all nullable, so any number of them can be empty in a given row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
                {
                    b.Property<string>("CustomFieldValueId")
                        .ValueGeneratedOnAdd();

                    // Nullable value types such as bool?, decimal? and TimeSpan? become nullable
                    // columns. A non-nullable type like the int DataType becomes NOT NULL.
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

            // Rows keep send state alongside the message: a Tries count and the LatestException
            // text are stored next to the To, From and Subject fields.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", b =>
                {
                    b.Property<string>("EmailQueueId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("From");

                    b.Property<string>("FromName");

                    // Both send timestamps are nullable, so a row can be stored before either one
                    // is set.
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

            // Attachments are stored in the database itself as rows linked to an EmailQueue row.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    // A byte array property maps to an unbounded binary column on SQL Server, so
                    // file content sits in the row.
                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    b.Property<string>("EmailQueueId");

                    b.Property<string>("FileExtension");

                    b.Property<string>("FileName");

                    b.HasKey("EmailQueueFileId");

                    b.HasIndex("EmailQueueId");

                    b.ToTable("EmailQueueFiles");
                });

            // Keyed and tenant-scoped the same way as AdvancedFilterTemplate. Its child rows are
            // ExportTemplateProperty entries.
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

            // Each row ties a PropertyId to an export template, with its own identity key.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ExportTemplateId");

                    b.Property<string>("PropertyId");

                    // SortOrder is a plain int with no unique constraint, so two properties in one
                    // template may share a value.
                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // Same key, timestamp and TenantId shape as the other tenant-scoped entities, plus
            // Title and Description.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.VP_Template_Basic", b =>
                {
                    // The column name is set explicitly and equals the property name, so the
                    // mapping stays fixed even if naming conventions change.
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

            // From here on, each block only adds relationships to entities declared above. Where
            // no OnDelete is given, deleting the parent does not cascade in the database.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            // Optional link from role to application, the reverse of AuthApplication's AuthRoles
            // collection.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("AuthApplicationId");
                });

            // Both sides of a join row cascade. Deleting a group or a user deletes its membership
            // rows instead of failing on the foreign key.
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

            // Same cascade as the group join. Removing a role or a user also removes its user-role
            // pairs.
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

            // Neither relationship to role or user sets OnDelete, so deleting a parent with
            // matching rows here does not cascade them.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // A third relationship reuses the same two columns as a composite foreign key
                    // to AuthUserRole's primary key. A row with both columns set must therefore
                    // match an existing user-role pair. No navigation name is given, so only
                    // AuthUserRole exposes the collection.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            // Deleting a tenant or a user cascades to its membership rows, the same as the other
            // join tables.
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

            // Optional link to CustomFieldEntity, matching the nullable CustomFieldEntityId and
            // its index above.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomField", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            // Optional link from each stored value to its field definition through the indexed
            // CustomFieldId column.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            // Attachments point to their queued email through EmailQueueId. No OnDelete is set, so
            // deleting the email does not cascade to them in the database.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // Links each export property to its template, the reverse of ExportTemplate's
            // ExportTemplateProperties collection.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
#pragma warning restore 612, 618
        }
    }
}
