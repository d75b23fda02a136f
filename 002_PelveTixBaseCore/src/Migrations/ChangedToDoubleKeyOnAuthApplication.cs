/*
 * Changes the key of Sync_Auth_Applications from ApplicationId alone to the pair (ApplicationId,
 * TenantId), and points the Sync_Auth_Roles reference at that pair. Up removes the old foreign key
 * and index before the primary key they depend on, rebuilds the key, then adds the new index and
 * foreign key. Down undoes these steps in reverse order. The old AuthApplicationId column on roles
 * stays in both directions; only its index and constraint are removed or restored.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    public partial class ChangedToDoubleKeyOnAuthApplication : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The foreign key has to go first, because SQL Server will not drop a primary key that
            // a foreign key still references.
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_Roles_Sync_Auth_Applications_AuthApplicationId",
                table: "Sync_Auth_Roles");

            migrationBuilder.DropIndex(
                name: "IX_Sync_Auth_Roles_AuthApplicationId",
                table: "Sync_Auth_Roles");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_Applications",
                table: "Sync_Auth_Applications");

            migrationBuilder.AlterColumn<string>(
                name: "AuthApplicationId",
                table: "Sync_Auth_Roles",
                nullable: true,
                oldClrType: typeof(string),
                oldNullable: true);

            // The new columns are added as nullable and no data is copied into them. Existing
            // roles therefore have both values null and are linked to no application until they
            // are filled in.
            migrationBuilder.AddColumn<string>(
                name: "AuthApplicationApplicationId",
                table: "Sync_Auth_Roles",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "AuthApplicationTenantId",
                table: "Sync_Auth_Roles",
                nullable: true);

            // Primary key columns must be non-null, so this step has to come before AddPrimaryKey.
            // It fails if any existing application row has a null TenantId.
            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "Sync_Auth_Applications",
                nullable: false,
                oldClrType: typeof(string),
                oldNullable: true);

            // ApplicationId was already unique, so every pair made with TenantId is unique too.
            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_Applications",
                table: "Sync_Auth_Applications",
                columns: new[] { "ApplicationId", "TenantId" });

            migrationBuilder.CreateIndex(
                name: "IX_Sync_Auth_Roles_AuthApplicationApplicationId_AuthApplicationTenantId",
                table: "Sync_Auth_Roles",
                columns: new[] { "AuthApplicationApplicationId", "AuthApplicationTenantId" });

            // With Restrict, the database refuses to delete an application while any role still
            // points to its (ApplicationId, TenantId) pair.
            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_Roles_Sync_Auth_Applications_AuthApplicationApplicationId_AuthApplicationTenantId",
                table: "Sync_Auth_Roles",
                columns: new[] { "AuthApplicationApplicationId", "AuthApplicationTenantId" },
                principalTable: "Sync_Auth_Applications",
                principalColumns: new[] { "ApplicationId", "TenantId" },
                onDelete: ReferentialAction.Restrict);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_Roles_Sync_Auth_Applications_AuthApplicationApplicationId_AuthApplicationTenantId",
                table: "Sync_Auth_Roles");

            migrationBuilder.DropIndex(
                name: "IX_Sync_Auth_Roles_AuthApplicationApplicationId_AuthApplicationTenantId",
                table: "Sync_Auth_Roles");

            // The composite key can only be dropped after the foreign key that references it.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_Applications",
                table: "Sync_Auth_Applications");

            // Dropping these columns discards each role's composite link. The old
            // AuthApplicationId values are still there.
            migrationBuilder.DropColumn(
                name: "AuthApplicationApplicationId",
                table: "Sync_Auth_Roles");

            migrationBuilder.DropColumn(
                name: "AuthApplicationTenantId",
                table: "Sync_Auth_Roles");

            migrationBuilder.AlterColumn<string>(
                name: "AuthApplicationId",
                table: "Sync_Auth_Roles",
                nullable: true,
                oldClrType: typeof(string),
                oldNullable: true);

            migrationBuilder.AlterColumn<string>(
                name: "TenantId",
                table: "Sync_Auth_Applications",
                nullable: true,
                oldClrType: typeof(string));

            // This requires ApplicationId to be unique across all rows again. Two rows that share
            // an ApplicationId but have different TenantIds, which Up allows, make this step fail.
            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_Applications",
                table: "Sync_Auth_Applications",
                column: "ApplicationId");

            migrationBuilder.CreateIndex(
                name: "IX_Sync_Auth_Roles_AuthApplicationId",
                table: "Sync_Auth_Roles",
                column: "AuthApplicationId");

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_Roles_Sync_Auth_Applications_AuthApplicationId",
                table: "Sync_Auth_Roles",
                column: "AuthApplicationId",
                principalTable: "Sync_Auth_Applications",
                principalColumn: "ApplicationId",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
