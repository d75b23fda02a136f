/*
 * Adds a required AuthModifiedUtc datetime column to the Sync_Auth_Users table, and removes it
 * again through Down. EF Core applies migrations in the order of the ID in the Migration
 * attribute. It calls Up when moving forward and Down when reverting. BuildTargetModel describes
 * the whole model as it stands once Up has run, including the new AuthUser property. Up and Down
 * must stay mirror images so a revert returns the schema to its earlier shape, and the target
 * model must agree with what Up leaves in the database.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// DbContext ties this migration to DatabaseManager, so it only runs against that context's
    /// database. Its Migration ID sorts after the one that adds Description to VP_Template_Basics,
    /// which is why its target model already contains that column.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20200124070657_AddedAuthModifiedUtcToAuthUsers")]
    /// <summary>
    /// AddedAuthModifiedUtcToAuthUsers
    /// </summary>
    public class AddedAuthModifiedUtcToAuthUsers : Migration
    {
        /// <summary>
        /// Up
        /// </summary>
        /// <param name="migrationBuilder"></param>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is non-nullable, every row already in Sync_Auth_Users needs a
            // value. The default here equals DateTime.MinValue with Unspecified kind, so after Up
            // an existing user reads back AuthModifiedUtc == DateTime.MinValue until something
            // writes a real time. That minimum compares earlier than any real timestamp.
            migrationBuilder.AddColumn<DateTime>(
                name: "AuthModifiedUtc",
                table: "Sync_Auth_Users",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
        }

        /// <summary>
        /// Down
        /// </summary>
        /// <param name="migrationBuilder"></param>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverting drops the column and every value stored in it; running Up again afterwards
            // restores only the default, not the earlier times.
            migrationBuilder.DropColumn(
                name: "AuthModifiedUtc",
                table: "Sync_Auth_Users");
        }

        /// <summary>
        /// BuildTargetModel
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // Each Entity block names its type by string, so the model recorded here does not
            // depend on the current entity classes and stays as it is if they change later.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", b =>
                {
                    b.Property<string>("AdvancedFilterTemplateId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<int>("Entity");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    // IsRequired makes TenantId a non-nullable column; string properties without
                    // it, such as Name and UserId, map to nullable columns.
                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("UserId");

                    b.HasKey("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTemplates");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    // Unlike the string keys elsewhere, this int key is a SQL Server IDENTITY
                    // column, so the database assigns the value on insert and callers leave Id at
                    // 0.
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    // Index on the foreign key column used by the relationship configured at the
                    // end of this method, so the terms of one template can be found without
                    // scanning the table.
                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AuthUser", b =>
                {
                    b.Property<string>("UserId")
                        .ValueGeneratedOnAdd();

                    // The property Up adds, listed here as a non-nullable DateTime to match
                    // nullable: false in Up.
                    b.Property<DateTime>("AuthModifiedUtc");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<string>("DisplayName");

                    b.Property<string>("FirstName");

                    b.Property<string>("LastName");

                    b.Property<DateTime>("ModifiedUtc");

                    b.HasKey("UserId");

                    // Maps to the Sync_Auth_Users table, the one Up and Down alter, rather than a
                    // name taken from the entity.
                    b.ToTable("Sync_Auth_Users");
                });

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

                    // CustomFieldValue links to CustomField, which links to CustomFieldEntity,
                    // giving a three-level chain through nullable string keys, each indexed on the
                    // child side.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
                {
                    b.Property<string>("CustomFieldValueId")
                        .ValueGeneratedOnAdd();

                    // One nullable column per value kind (bool, DateTime, decimal, int, string,
                    // TimeSpan) sits beside the int DataType, so a row can hold a value of any of
                    // these kinds in the matching column.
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

                    // Tries is a non-nullable int, while LastTriedSendDateUtc and SentDateUtc are
                    // nullable, so a queued row can exist before any send attempt is recorded.
                    b.Property<int>("Tries");

                    b.HasKey("EmailQueueId");

                    b.ToTable("EmailQueues");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    // File bytes are held in this column of the row, next to their name, extension
                    // and content type.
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
                    // HasColumnName repeats the property name, so the column is called
                    // VP_Template_BasicId exactly like the property.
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

            // Relationships are configured in a second Entity call for the same type, which EF
            // merges with the earlier block; the string foreign key is not required, so a term may
            // exist with no template.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTemplate", "AdvancedFilterTemplate")
                        .WithMany("AdvancedFilterTerms")
                        .HasForeignKey("AdvancedFilterTemplateId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomField", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomFieldEntity", "CustomFieldEntity")
                        .WithMany("CustomFields")
                        .HasForeignKey("CustomFieldEntityId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
                {
                    // The same optional one-to-many pattern: each file points at one queue entry
                    // through EmailQueueId, and EmailQueueFiles is the collection navigation on
                    // the queue side.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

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
