/*
 * Adds a nullable text column, SystemUrl, to the Sync_Auth_Applications table, and drops it again
 * when the migration is reverted. EF Core's migration runner calls Up to apply the change and Down
 * to undo it, so the two must stay exact mirrors. BuildTargetModel describes the whole model as it
 * stands once this step is applied. Tooling compares that description with the current model when
 * working out the next migration. The attributes bind the migration to the DatabaseManager context
 * and give it the identifier that orders it and is recorded in the migrations history table.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations {
  /// <summary>
  /// Ties this migration to DatabaseManager, so it is applied only for that context even if other
  /// contexts live in the same assembly.
  /// </summary>
  [DbContext (typeof (DatabaseManager))]
  [Migration ("20200206134657_AddedSystemUrlToAuthApplicationTable")]
  public class AddedSystemUrlToAuthApplicationTable : Migration {
    /// <summary>
    /// Applies the schema change when the database is migrated forward past this identifier.
    /// </summary>
    protected override void Up (MigrationBuilder migrationBuilder) {
      // nullable: true lets existing rows simply hold null in the new column; a non-nullable
      // column on a populated table would need a default value for those rows.
      migrationBuilder.AddColumn<string> (
          name: "SystemUrl",
          table: "Sync_Auth_Applications",
          nullable: true);
    }

    /// <summary>
    /// Reverses Up. Dropping the column discards any SystemUrl values stored since the migration
    /// was applied.
    /// </summary>
    protected override void Down (MigrationBuilder migrationBuilder) {
      migrationBuilder.DropColumn (
          name: "SystemUrl",
          table: "Sync_Auth_Applications");
    }

    /// <summary>
    /// Records the full model after this migration, using entity names as strings rather than CLR
    /// types, so later renames or removals of classes do not break compiling or running this
    /// migration.
    /// </summary>
    protected override void BuildTargetModel (ModelBuilder modelBuilder) {
      // IdentityColumn makes SQL Server identity the default strategy for generated integer keys;
      // 128 is the longest identifier length the model assumes.
      modelBuilder
          .HasAnnotation ("ProductVersion", "2.1.4-rtm-31024")
          .HasAnnotation ("Relational:MaxIdentifierLength", 128)
          .HasAnnotation ("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

      // String key marked as generated on add, so an insert that leaves it unset gets a value
      // assigned by EF Core rather than by the database. Entity is a plain int column here;
      // nothing in the model limits its range.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", b => {
        b.Property<string> ("AdvancedFilterTemplateId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<int> ("Entity");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("Name");

        // IsRequired makes this column NOT NULL; string columns without it, such as UserId and
        // Name, accept null.
        b.Property<string> ("TenantId")
                        .IsRequired ();

        b.Property<string> ("UserId");

        b.HasKey ("AdvancedFilterTemplateId");

        b.ToTable ("AdvancedFilterTemplates");
      });

      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b => {
        // Integer key filled by a SQL Server identity column, so the database assigns it on insert
        // and callers should not set it.
        b.Property<int> ("Id")
                        .ValueGeneratedOnAdd ()
                        .HasAnnotation ("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

        b.Property<string> ("AdvancedFilterTemplateId");

        b.Property<int> ("Entity");

        b.Property<bool> ("Has");

        b.Property<string> ("Term");

        b.HasKey ("Id");

        // Index on the foreign key used by the AdvancedFilterTemplate relationship configured
        // further down, speeding lookups of a template's terms.
        b.HasIndex ("AdvancedFilterTemplateId");

        b.ToTable ("AdvancedFilterTerms");
      });

      // No value generation is set on either key column, so callers must supply both ApplicationId
      // and TenantId before saving.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", b => {
        b.Property<string> ("ApplicationId");

        b.Property<string> ("TenantId");

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("Name");

        // The column that Up adds; it must appear here so the model after this migration matches
        // the schema Up produces.
        b.Property<string> ("SystemUrl");

        // Composite key: the same ApplicationId may exist once per TenantId, and any foreign key
        // to this table must carry both columns in this order.
        b.HasKey ("ApplicationId", "TenantId");

        b.ToTable ("Sync_Auth_Applications");
      });

      // No relationships are configured for this entity, so CustomFieldId and EntityId are plain
      // columns with no foreign key constraint behind them.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthCustomFieldValue", b => {
        b.Property<int> ("Id")
                        .ValueGeneratedOnAdd ()
                        .HasAnnotation ("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

        b.Property<int> ("CustomFieldEntity");

        b.Property<string> ("CustomFieldId");

        b.Property<string> ("EntityId");

        b.Property<string> ("TenantId");

        b.Property<string> ("Value");

        b.HasKey ("Id");

        b.ToTable ("Sync_Auth_CustomFieldValues");
      });

      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthGroup", b => {
        b.Property<string> ("GroupId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("Name");

        b.Property<string> ("TenantId")
                        .IsRequired ();

        b.HasKey ("GroupId");

        b.ToTable ("Sync_Auth_Groups");
      });

      // The relationship to AuthApplication configured further down uses
      // AuthApplicationApplicationId and AuthApplicationTenantId; AuthApplicationId takes no part
      // in that foreign key.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b => {
        b.Property<string> ("RoleId")
                        .ValueGeneratedOnAdd ();

        b.Property<string> ("AuthApplicationApplicationId");

        b.Property<string> ("AuthApplicationId");

        b.Property<string> ("AuthApplicationTenantId");

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<bool> ("IsEntityRole");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("Name");

        b.HasKey ("RoleId");

        // Composite index matching the two-column foreign key to AuthApplication's (ApplicationId,
        // TenantId) key.
        b.HasIndex ("AuthApplicationApplicationId", "AuthApplicationTenantId");

        b.ToTable ("Sync_Auth_Roles");
      });

      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthTenant", b => {
        b.Property<string> ("TenantId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("Name");

        b.HasKey ("TenantId");

        b.ToTable ("Sync_Auth_Tenants");
      });

      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", b => {
        b.Property<string> ("UserId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<string> ("DisplayName");

        b.Property<string> ("FirstName");

        b.Property<string> ("LastName");

        b.Property<DateTime> ("ModifiedUtc");

        b.HasKey ("UserId");

        b.ToTable ("Sync_Auth_Users");
      });

      // Join table between users and groups. The primary key blocks duplicate pairs, and the
      // alternate key in reverse column order adds a unique constraint that leads with AuthGroupId
      // for lookups by group.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b => {
        b.Property<string> ("AuthUserId");

        b.Property<string> ("AuthGroupId");

        b.HasKey ("AuthUserId", "AuthGroupId");

        b.HasAlternateKey ("AuthGroupId", "AuthUserId");

        b.ToTable ("Sync_Auth_UserGroups");
      });

      // Join table between users and roles, with the same reversed alternate key pattern, so
      // lookups by role have an index that leads with AuthRoleId.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole", b => {
        b.Property<string> ("AuthUserId");

        b.Property<string> ("AuthRoleId");

        b.HasKey ("AuthUserId", "AuthRoleId");

        b.HasAlternateKey ("AuthRoleId", "AuthUserId");

        b.ToTable ("Sync_Auth_UserRoles");
      });

      // EntityId is NOT NULL and capped at 128 characters. The index on (AuthUserId, AuthRoleId)
      // backs the composite foreign key to AuthUserRole configured further down.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b => {
        b.Property<int> ("Id")
                        .ValueGeneratedOnAdd ()
                        .HasAnnotation ("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

        b.Property<string> ("AuthRoleId");

        b.Property<string> ("AuthUserId");

        b.Property<string> ("EntityId")
                        .IsRequired ()
                        .HasMaxLength (128);

        b.Property<string> ("Name");

        b.HasKey ("Id");

        b.HasIndex ("AuthRoleId");

        b.HasIndex ("AuthUserId", "AuthRoleId");

        b.ToTable ("Sync_Auth_UserRoleEntities");
      });

      // Join table between users and tenants; the alternate key puts AuthTenantId first so a
      // tenant's users can be found through a unique index.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b => {
        b.Property<string> ("AuthUserId");

        b.Property<string> ("AuthTenantId");

        b.HasKey ("AuthUserId", "AuthTenantId");

        b.HasAlternateKey ("AuthTenantId", "AuthUserId");

        b.ToTable ("Sync_Auth_UserTenants");
      });

      // The two Json columns hold serialized text; the model stores them as plain strings and does
      // not check their format.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.CustomField", b => {
        b.Property<string> ("CustomFieldId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<string> ("CustomFieldEntityId");

        b.Property<int> ("DataType");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<bool> ("FieldNeedToBeAnonymized");

        b.Property<int> ("FieldType");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("OptionFieldsJson");

        b.Property<string> ("OptionValuesJson");

        b.Property<string> ("TabName");

        b.Property<string> ("TenantId")
                        .IsRequired ();

        b.Property<string> ("Title");

        b.HasKey ("CustomFieldId");

        b.HasIndex ("CustomFieldEntityId");

        b.ToTable ("CustomFields");
      });

      // Lookup entity that CustomFields reference through CustomFieldEntityId.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", b => {
        b.Property<string> ("CustomFieldEntityId")
                        .ValueGeneratedOnAdd ();

        b.Property<string> ("Name");

        b.HasKey ("CustomFieldEntityId");

        b.ToTable ("CustomFieldEntities");
      });

      // Holds a value in one of several nullable typed columns, next to an int DataType. The model
      // itself does not enforce which column is filled for a given DataType.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b => {
        b.Property<string> ("CustomFieldValueId")
                        .ValueGeneratedOnAdd ();

        b.Property<bool?> ("BoolValue");

        b.Property<DateTime> ("CreatedUtc");

        b.Property<string> ("CustomFieldId");

        b.Property<int> ("DataType");

        b.Property<DateTime?> ("DateTimeValue");

        b.Property<decimal?> ("DecimalValue");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<string> ("EntityId");

        b.Property<int?> ("IntValue");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("StringValue");

        b.Property<string> ("TenantId")
                        .IsRequired ();

        b.Property<TimeSpan?> ("TimeSpanValue");

        b.HasKey ("CustomFieldValueId");

        b.HasIndex ("CustomFieldId");

        b.ToTable ("CustomFieldValues");
      });

      // Tries, LastTriedSendDateUtc, SentDateUtc and LatestException are stored per row. The date
      // columns are nullable, so a row can exist before any send attempt has set them.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", b => {
        b.Property<string> ("EmailQueueId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<string> ("From");

        b.Property<string> ("FromName");

        b.Property<DateTime?> ("LastTriedSendDateUtc");

        b.Property<string> ("LatestException");

        b.Property<string> ("Message");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("SenderReference");

        b.Property<string> ("SenderReferenceId");

        b.Property<DateTime?> ("SentDateUtc");

        b.Property<string> ("Subject");

        b.Property<string> ("To");

        b.Property<int> ("Tries");

        b.HasKey ("EmailQueueId");

        b.ToTable ("EmailQueues");
      });

      // Content is a byte array, which SQL Server stores as varbinary(max), so whole attachment
      // bodies sit in this table.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b => {
        b.Property<string> ("EmailQueueFileId")
                        .ValueGeneratedOnAdd ();

        b.Property<byte[]> ("Content");

        b.Property<string> ("ContentType");

        b.Property<string> ("EmailQueueId");

        b.Property<string> ("FileExtension");

        b.Property<string> ("FileName");

        b.HasKey ("EmailQueueFileId");

        b.HasIndex ("EmailQueueId");

        b.ToTable ("EmailQueueFiles");
      });

      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", b => {
        b.Property<string> ("ExportTemplateId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<int> ("Entity");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("Name");

        b.Property<string> ("TenantId")
                        .IsRequired ();

        b.Property<string> ("UserId");

        b.HasKey ("ExportTemplateId");

        b.ToTable ("ExportTemplates");
      });

      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b => {
        b.Property<int> ("Id")
                        .ValueGeneratedOnAdd ()
                        .HasAnnotation ("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

        b.Property<string> ("ExportTemplateId");

        b.Property<string> ("PropertyId");

        b.Property<int> ("SortOrder");

        b.HasKey ("Id");

        b.HasIndex ("ExportTemplateId");

        b.ToTable ("ExportTemplateProperties");
      });

      // HasColumnName pins the key's column name explicitly, so the column name stays fixed even
      // if mapping conventions would derive a different one.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.VP_Template_Basic", b => {
        b.Property<string> ("VP_Template_BasicId")
                        .HasColumnName ("VP_Template_BasicId")
                        .ValueGeneratedOnAdd ();

        b.Property<DateTime> ("CreatedUtc");

        b.Property<DateTime?> ("DeletedUtc");

        b.Property<string> ("Description");

        b.Property<DateTime> ("ModifiedUtc");

        b.Property<string> ("TenantId")
                        .IsRequired ();

        b.Property<string> ("Title");

        b.HasKey ("VP_Template_BasicId");

        b.ToTable ("VP_Template_Basics");
      });

      // Relationships are declared in a second pass, after every entity above exists. Those
      // without OnDelete are optional, nullable-key relationships and keep EF Core's default,
      // which does not cascade deletes in the database.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany ("AdvancedFilterTerms")
                        .HasForeignKey ("AdvancedFilterTemplateId");
      });

      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany ("AuthRoles")
                        .HasForeignKey ("AuthApplicationApplicationId", "AuthApplicationTenantId");
      });

      // Cascade means deleting a group or a user also removes their membership rows in
      // Sync_Auth_UserGroups.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserGroup", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthGroup", "AuthGroup")
                        .WithMany ("AuthUserGroups")
                        .HasForeignKey ("AuthGroupId")
                        .OnDelete (DeleteBehavior.Cascade);

        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany ("AuthUserGroups")
                        .HasForeignKey ("AuthUserId")
                        .OnDelete (DeleteBehavior.Cascade);
      });

      // Deleting a role or a user cascades to the matching Sync_Auth_UserRoles rows.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany ("AuthUserRoles")
                        .HasForeignKey ("AuthRoleId")
                        .OnDelete (DeleteBehavior.Cascade);

        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany ("AuthUserRoles")
                        .HasForeignKey ("AuthUserId")
                        .OnDelete (DeleteBehavior.Cascade);
      });

      // None of these three relationships cascade, so rows here are not removed by the database
      // when the referenced role, user or user-role pair is deleted.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRoleEntity", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthRole", "AuthRole")
                        .WithMany ("AuthUserRoleEntities")
                        .HasForeignKey ("AuthRoleId");

        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany ("AuthUserRoleEntities")
                        .HasForeignKey ("AuthUserId");

        // No navigation name is given, so this relationship has no property on the dependent side.
        // The key order (AuthUserId, AuthRoleId) must match AuthUserRole's primary key order.
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserRole")
                        .WithMany ("AuthUserRoleEntities")
                        .HasForeignKey ("AuthUserId", "AuthRoleId");
      });

      // Deleting a tenant or a user cascades to their Sync_Auth_UserTenants rows.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUserTenant", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthTenant", "AuthTenant")
                        .WithMany ("AuthUserTenants")
                        .HasForeignKey ("AuthTenantId")
                        .OnDelete (DeleteBehavior.Cascade);

        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.AuthSync.AuthUser", "AuthUser")
                        .WithMany ("AuthUserTenants")
                        .HasForeignKey ("AuthUserId")
                        .OnDelete (DeleteBehavior.Cascade);
      });

      // Optional link: CustomFieldEntityId is a nullable string, so a custom field can exist
      // without an entity.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.CustomField", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany ("CustomFields")
                        .HasForeignKey ("CustomFieldEntityId");
      });

      // Ties each value to its field definition through the CustomFieldId index configured above.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.CustomField", "CustomField")
                        .WithMany ("CustomFieldValues")
                        .HasForeignKey ("CustomFieldId");
      });

      // Attachments point to their queued email; deleting the email does not cascade to these rows
      // in the database.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", "EmailQueue")
                        .WithMany ("EmailQueueFiles")
                        .HasForeignKey ("EmailQueueId");
      });

      // Each property row belongs to one export template; SortOrder is an unconstrained int
      // column.
      modelBuilder.Entity ("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b => {
        b.HasOne ("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", "ExportTemplate")
                        .WithMany ("ExportTemplateProperties")
                        .HasForeignKey ("ExportTemplateId");
      });
    }
  }
}
