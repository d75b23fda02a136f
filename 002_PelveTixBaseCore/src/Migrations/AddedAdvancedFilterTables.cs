/*
 * Defines an Entity Framework Core migration that adds two SQL Server tables: filter templates
 * owned by a tenant and an optional user, and the terms that belong to each template. Up creates
 * the template table first, then the term table whose foreign key points at it, then an index on
 * that key. Down removes these tables in reverse order, so the constraint never points at a
 * missing table. BuildTargetModel describes the whole data model as it stands once this migration
 * is applied, including entities the migration leaves untouched. EF Core compares against it when
 * working out later schema changes.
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
    /// The DbContext attribute ties this migration to the DatabaseManager context. The Migration
    /// attribute gives the identifier that EF Core records in its history table once the migration
    /// has run. Migrations are ordered by that identifier, so it must stay unchanged once the
    /// migration has been applied to any database.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20190627123256_AddedAdvancedFilterTables")]
    public class AddedAdvancedFilterTables : Migration
    {
        /// <summary>
        /// The order matters here because the term table's foreign key can only be created after
        /// the template table and its primary key exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Templates use a string primary key with no identity or default, so every insert must
            // supply the key value. TenantId, CreatedUtc, ModifiedUtc and Entity reject nulls,
            // while DeletedUtc, Name and UserId may be left empty.
            migrationBuilder.CreateTable("AdvancedFilterTemplates", table => new
            {
                AdvancedFilterTemplateId = table.Column<string>(nullable: false),
                DeletedUtc = table.Column<DateTime>(nullable: true),
                CreatedUtc = table.Column<DateTime>(nullable: false),
                ModifiedUtc = table.Column<DateTime>(nullable: false),
                TenantId = table.Column<string>(nullable: false),
                Name = table.Column<string>(nullable: true),
                Entity = table.Column<int>(nullable: false),
                UserId = table.Column<string>(nullable: true)
            }, constraints: table => { table.PrimaryKey("PK_AdvancedFilterTemplates", x => x.AdvancedFilterTemplateId); });

            // Terms get an int Id that SQL Server fills through an identity column, so inserts
            // leave Id out and read the assigned value back afterwards.
            migrationBuilder.CreateTable("AdvancedFilterTerms", table => new
            {
                Id = table.Column<int>(nullable: false)
                    .Annotation("SqlServer:ValueGenerationStrategy",
                        SqlServerValueGenerationStrategy.IdentityColumn),
                Term = table.Column<string>(nullable: true),
                Has = table.Column<bool>(nullable: false),
                AdvancedFilterTemplateId = table.Column<string>(nullable: true)
            }, constraints: table =>
            {
                table.PrimaryKey("PK_AdvancedFilterTerms", x => x.Id);
                // The link column is nullable, so a term may exist with no template. Restrict
                // makes the database refuse to delete a template that still has terms, so those
                // terms must be removed or detached first.
                table.ForeignKey(
                    "FK_AdvancedFilterTerms_AdvancedFilterTemplates_AdvancedFilterTemplateId",
                    x => x.AdvancedFilterTemplateId, "AdvancedFilterTemplates", "AdvancedFilterTemplateId",
                    onDelete: ReferentialAction.Restrict);
            });

            // Indexes the foreign key column, so looking up all terms of one template does not
            // scan the whole term table.
            migrationBuilder.CreateIndex(
                "IX_AdvancedFilterTerms_AdvancedFilterTemplateId",
                "AdvancedFilterTerms",
                "AdvancedFilterTemplateId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Terms must go first, because dropping the template table while the term table's
            // foreign key still refers to it would fail. Dropping a table also removes its index
            // and foreign key, so neither needs a separate step.
            migrationBuilder.DropTable("AdvancedFilterTerms");

            migrationBuilder.DropTable("AdvancedFilterTemplates");
        }

        /// <summary>
        /// Describes the full model after this migration. Entity and property names are given as
        /// strings rather than CLR types, so the description stays fixed even if the entity classes
        /// change later.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The identifier length cap of 128 matches SQL Server's limit. The model-wide identity
            // strategy means int keys generated on add become identity columns.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy",
                    SqlServerValueGenerationStrategy.IdentityColumn);

            // Mirrors the template table created in Up: TenantId is required, matching its
            // non-nullable column, while Name and UserId are optional.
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

            // Mirrors the term table; the identity annotation on Id matches the column annotation
            // used in Up.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.AdvancedFilterTerm", b =>
            {
                b.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasAnnotation("SqlServer:ValueGenerationStrategy",
                        SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>("AdvancedFilterTemplateId");

                b.Property<bool>("Has");

                b.Property<string>("Term");

                b.HasKey("Id");

                // Declares the same index that Up creates, so a later comparison of models sees it
                // as already present.
                b.HasIndex("AdvancedFilterTemplateId");

                b.ToTable("AdvancedFilterTerms");
            });

            // CustomField and the other entities below are not touched by Up or Down; they appear
            // here only so the model reflects every table the context maps.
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

            // Each value row has one nullable column per kind of value next to a DataType int; the
            // schema itself does not tie DataType to which of those columns is filled.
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

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
            {
                b.Property<string>("EmailQueueFileId")
                    .ValueGeneratedOnAdd();

                // Attachment content is stored as a byte array in the row itself.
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
                    .HasAnnotation("SqlServer:ValueGenerationStrategy",
                        SqlServerValueGenerationStrategy.IdentityColumn);

                b.Property<string>("ExportTemplateId");

                b.Property<string>("PropertyId");

                // SortOrder is a plain int with no uniqueness constraint, so the schema allows
                // duplicate values within one template.
                b.Property<int>("SortOrder");

                b.HasKey("Id");

                b.HasIndex("ExportTemplateId");

                b.ToTable("ExportTemplateProperties");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.VP_Template_Basic", b =>
            {
                // The column name is set explicitly and equals the property name.
                b.Property<string>("VP_Template_BasicId")
                    .HasColumnName("VP_Template_BasicId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<string>("Title");

                b.HasKey("VP_Template_BasicId");

                b.ToTable("VP_Template_Basics");
            });

            // Relationships are declared after all entities, so every referenced type already
            // exists in the model. The template side exposes AdvancedFilterTerms and the term side
            // AdvancedFilterTemplate; because the foreign key is a nullable string, the
            // relationship is optional.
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

            // Each attachment row points at its queued email through a nullable EmailQueueId,
            // giving one email many files.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.EmailQueueFile", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.Base.EmailQueue", "EmailQueue")
                    .WithMany("EmailQueueFiles")
                    .HasForeignKey("EmailQueueId");
            });

            // Export template properties link to their template the same way, one template to many
            // properties.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.ExportTemplateProperty", b =>
            {
                b.HasOne("PelveTix.Base.Core.Data.Entities.Base.ExportTemplate", "ExportTemplate")
                    .WithMany("ExportTemplateProperties")
                    .HasForeignKey("ExportTemplateId");
            });
        }
    }
}
