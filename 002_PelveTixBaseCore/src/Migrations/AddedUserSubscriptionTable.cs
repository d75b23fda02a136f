/*
 * Up adds four nullable contact columns to the AuthUsers table in the Base.Sync schema, creates
 * the UserSubscriptions table in the Base schema, then stamps every AuthUsers row with one fixed
 * ModifiedUtc value. Down drops the table and the four columns but leaves the ModifiedUtc values
 * as Up set them.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace PelveTix.Base.Core.Migrations
{
    public partial class AddedUserSubscriptionTable : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so the column can be added to a table that already holds rows; those rows
            // get NULL.
            migrationBuilder.AddColumn<string>(
                name: "Email",
                schema: "Base.Sync",
                table: "AuthUsers",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "MainPhone",
                schema: "Base.Sync",
                table: "AuthUsers",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "OtherEmail",
                schema: "Base.Sync",
                table: "AuthUsers",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "WorkPhone",
                schema: "Base.Sync",
                table: "AuthUsers",
                nullable: true);

            // Only UserSubscriptionId, TenantId and the two non-nullable timestamps must be filled
            // on insert.
            migrationBuilder.CreateTable(
                name: "UserSubscriptions",
                schema: "Base",
                columns: table => new
                {
                    UserSubscriptionId = table.Column<string>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    TenantId = table.Column<string>(nullable: false),
                    EntityId = table.Column<string>(nullable: true),
                    UserId = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserSubscriptions", x => x.UserSubscriptionId);
                });

            // Runs after the columns exist and has no WHERE clause, so every AuthUsers row
            // changes; suppressTransaction false keeps it in the migration's transaction.
            migrationBuilder.Sql(
                "UPDATE [Base.Sync].[AuthUsers] SET ModifiedUtc = '2020-01-01'", suppressTransaction: false);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table and columns discards any subscription rows and contact values
            // stored since Up ran.
            migrationBuilder.DropTable(
                name: "UserSubscriptions",
                schema: "Base");

            migrationBuilder.DropColumn(
                name: "Email",
                schema: "Base.Sync",
                table: "AuthUsers");

            migrationBuilder.DropColumn(
                name: "MainPhone",
                schema: "Base.Sync",
                table: "AuthUsers");

            migrationBuilder.DropColumn(
                name: "OtherEmail",
                schema: "Base.Sync",
                table: "AuthUsers");

            migrationBuilder.DropColumn(
                name: "WorkPhone",
                schema: "Base.Sync",
                table: "AuthUsers");
        }
    }
}
