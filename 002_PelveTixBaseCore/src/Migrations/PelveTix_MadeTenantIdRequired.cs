/*
 * Makes TenantId NOT NULL on the Templates, CustomFieldValues and CustomFields tables, and Down
 * turns those columns back to nullable. Up fails if any of those tables still holds a row with a
 * NULL TenantId, so such rows have to be filled in before the migration is applied.
 * CustomFieldEntities has no TenantId and is left alone. The snapshot in BuildTargetModel is the
 * same as the previous migration's, except that IsRequired is set on the three TenantId
 * properties.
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
    /// EF Core sorts migrations by this id, so it runs after AddedTimeSpanToCustomFields; the id is
    /// also stored in the history table.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20190321120257_PelveTix_MadeTenantIdRequired")]
    public class PelveTix_MadeTenantIdRequired : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // oldClrType and oldNullable describe the column before the change, which the provider
            // needs in order to rebuild its definition. For example, a Templates row with a NULL
            // TenantId makes this ALTER fail.
            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "Templates",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            // Each table is altered separately and none depends on another, so the order of these
            // three steps does not matter.
            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "CustomFieldValues",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "CustomFields",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // oldNullable is left out here and defaults to false, which matches the NOT NULL state
            // that Up produced. Making a column nullable again never conflicts with existing data.
            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "Templates",
                nullable: true,
                oldClrType: typeof(string));

            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "CustomFieldValues",
                nullable: true,
                oldClrType: typeof(string));

            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "CustomFields",
                nullable: true,
                oldClrType: typeof(string));
        }

        /// <summary>
        /// Later migrations are worked out by comparing against this snapshot, so it has to reflect
        /// the required TenantId columns.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder
                .HasAnnotation("ProductVersion", "2.1.4-rtm-31024")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", SqlServerValueGenerationStrategy.IdentityColumn);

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

                // IsRequired here matches the NOT NULL column that Up creates for CustomFields.
                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<string>("Title");

                b.HasKey("CustomFieldId");

                b.HasIndex("CustomFieldEntityId");

                b.ToTable("CustomFields");
            });

            // CustomFieldEntity has no TenantId property, which is why Up and Down never touch its
            // table.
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

                // Matches the required TenantId that Up sets on CustomFieldValues. The
                // TimeSpanValue column from the previous migration stays nullable.
                b.Property<string>("TenantId")
                    .IsRequired();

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

                // Matches the NOT NULL TenantId that Up sets on Templates.
                b.Property<string>("TenantId")
                    .IsRequired();

                b.Property<string>("Title");

                b.HasKey("TemplateId");

                b.ToTable("Templates");
            });

            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.Base.CustomField", b =>
            {
                // The relationships are unchanged from the previous migration, and their foreign
                // keys remain optional.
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
