/*
 * Adds a nullable TimeSpanValue column to the CustomFieldValues table and records the full entity
 * model as it stands once that column exists. EF Core runs Up when moving the database past this
 * migration and Down when rolling it back, so the two must stay exact opposites. BuildTargetModel
 * describes all four entities and their links, with CustomFieldValue pointing at CustomField and
 * CustomField pointing at CustomFieldEntity through string foreign keys.
 */
namespace PelveTix.Base.Core.Migrations
{
    using System;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata;
    using Microsoft.EntityFrameworkCore.Migrations;
    using PelveTix.Base.Core.Data;

    /// <summary>
    /// The DbContext attribute ties this migration to the DatabaseManager context. EF Core orders
    /// migrations by the Migration id string and stores that id in its history table, so changing
    /// the id makes the migration look new.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20190314125916_AddedTimeSpanToCustomFields")]
    public class AddedTimeSpanToCustomFields : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, existing rows simply get NULL and no default value
            // is needed. On SQL Server a TimeSpan maps to the time type, which only holds values
            // from zero up to just under 24 hours.
            migrationBuilder.AddColumn<TimeSpan>(
                name: "TimeSpanValue",
                table: "CustomFieldValues",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back removes the column together with every TimeSpanValue already stored,
            // and that data cannot be recovered.
            migrationBuilder.DropColumn(
                name: "TimeSpanValue",
                table: "CustomFieldValues");
        }

        /// <summary>
        /// This snapshot, not the live entity classes, is the model EF Core compares against when
        /// it works out what the next migration must change.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

            // String keys marked ValueGeneratedOnAdd get a value from EF Core on insert when none
            // is set.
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

                b.Property<string>("TenantId");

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

            // The typed value columns (Bool, DateTime, Decimal, Int, String and now TimeSpan) are
            // all nullable, so a row can leave every one of them empty.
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

                b.Property<string>("TenantId");

                // This entry must match the column that Up adds, nullable included, or the next
                // migration would try to change it again.
                b.Property<TimeSpan?>("TimeSpanValue");

                b.HasKey("CustomFieldValueId");

                b.HasIndex("CustomFieldId");

                b.ToTable("CustomFieldValues");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.Template", b =>
            {
                b.Property<string>("TemplateId")
                    .ValueGeneratedOnAdd();

                b.Property<DateTime>("CreatedUtc");

                b.Property<DateTime?>("DeletedUtc");

                b.Property<DateTime>("ModifiedUtc");

                b.Property<string>("TenantId");

                b.Property<string>("Title");

                b.HasKey("TemplateId");

                b.ToTable("Templates");
            });

            // Relationships are declared after every entity exists. Their foreign keys are
            // nullable strings, so a field can exist without a parent entity and a value can exist
            // without a field.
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
        }
    }
}
