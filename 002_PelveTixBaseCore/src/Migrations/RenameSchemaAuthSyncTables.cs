/*
 * Moves the ten auth-sync tables out of the Base schema into a new Base.Sync schema, removing the
 * Sync_Auth_ prefix from each table name, and moves them back on rollback. Up and Down follow the
 * same order, one mirroring the other. First every foreign key is dropped, then the unique
 * constraints and primary keys. Next the tables and indexes are renamed, the keys are re-added,
 * and the foreign keys come back last, under names built from the current table names. The tables
 * are renamed rather than recreated, so their rows are kept. BuildTargetModel records the whole
 * entity model as it stands after Up.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Core.Migrations
{
    /// <summary>
    /// Binds the migration to the DatabaseManager context, so the migrations tooling and runtime
    /// only pick it up for that context's database.
    /// </summary>
    [DbContext(typeof(DatabaseManager))]
    [Migration("20201118192645_RenameSchemaAuthSyncTables")]
    public class RenameSchemaAuthSyncTables : Migration
    {
        /// <summary>
        /// The order of steps matters. SQL Server will not drop a primary key or unique constraint
        /// while a foreign key still references it, so all ten foreign keys go first. The keys are
        /// dropped only because their names contain the old table name, and they are re-created
        /// afterwards under the new one. Foreign keys come back last because each one needs its
        /// principal key to exist.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // This composite link from roles to applications uses the pair
            // (AuthApplicationApplicationId, AuthApplicationTenantId) and points at the two-column
            // primary key of Sync_Auth_Applications. That key cannot be dropped further down until
            // this link is gone.
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_Roles_Sync_Auth_Applications_AuthApplicationApplicationId_AuthApplicationTenantId",
                table: "Sync_Auth_Roles",
                schema: "Base");

            // These two drops release the primary keys of Sync_Auth_Groups and Sync_Auth_Users as
            // far as the membership table is concerned. The users key is still referenced by the
            // role, role-entity and tenant links dropped below.
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserGroups_Sync_Auth_Groups_AuthGroupId",
                table: "Sync_Auth_UserGroups",
                schema: "Base");

            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserGroups_Sync_Auth_Users_AuthUserId",
                table: "Sync_Auth_UserGroups",
                schema: "Base");

            // Sync_Auth_UserRoleEntities carries three foreign keys, one of them composite. All
            // three must be gone before PK_Sync_Auth_Roles, PK_Sync_Auth_Users and
            // PK_Sync_Auth_UserRoles can be dropped.
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_Roles_AuthRoleId",
                table: "Sync_Auth_UserRoleEntities",
                schema: "Base");

            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_Users_AuthUserId",
                table: "Sync_Auth_UserRoleEntities",
                schema: "Base");

            // This composite link references the primary key of Sync_Auth_UserRoles on
            // (AuthUserId, AuthRoleId), in that column order. It does not reference the table's
            // reversed alternate key.
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_UserRoles_AuthUserId_AuthRoleId",
                table: "Sync_Auth_UserRoleEntities",
                schema: "Base");

            // These two links from Sync_Auth_UserRoles are the last references to
            // PK_Sync_Auth_Roles. Once they are dropped, the roles key is free.
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserRoles_Sync_Auth_Roles_AuthRoleId",
                table: "Sync_Auth_UserRoles",
                schema: "Base");

            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserRoles_Sync_Auth_Users_AuthUserId",
                table: "Sync_Auth_UserRoles",
                schema: "Base");

            // The tenant membership links are dropped last among the foreign keys. After this, no
            // constraint in the set references another one.
            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserTenants_Sync_Auth_Tenants_AuthTenantId",
                table: "Sync_Auth_UserTenants",
                schema: "Base");

            migrationBuilder.DropForeignKey(
                name: "FK_Sync_Auth_UserTenants_Sync_Auth_Users_AuthUserId",
                table: "Sync_Auth_UserTenants",
                schema: "Base");

            // This alternate key sits on (AuthTenantId, AuthUserId), the reverse of the table's
            // primary key (AuthUserId, AuthTenantId). It is dropped only because its name carries
            // the old table name, and it is re-added with the same columns after the rename.
            migrationBuilder.DropUniqueConstraint(
                name: "AK_Sync_Auth_UserTenants_AuthTenantId_AuthUserId",
                table: "Sync_Auth_UserTenants",
                schema: "Base");

            // From here on, primary keys are dropped. None of them is referenced any more, because
            // every foreign key above is already gone. Dropping a key also drops the unique index
            // behind it, so until the keys are re-added, duplicate pairs would not be rejected.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_UserTenants",
                table: "Sync_Auth_UserTenants",
                schema: "Base");

            // Nothing refers to PK_Sync_Auth_Users at this point, although four tables held
            // foreign keys to it before this method started.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_Users",
                table: "Sync_Auth_Users",
                schema: "Base");

            // This alternate key on (AuthRoleId, AuthUserId) is the reverse of the primary key
            // that follows. Like the tenant one, it is dropped only so it can be re-created under
            // the new table name.
            migrationBuilder.DropUniqueConstraint(
                name: "AK_Sync_Auth_UserRoles_AuthRoleId_AuthUserId",
                table: "Sync_Auth_UserRoles",
                schema: "Base");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_UserRoles",
                table: "Sync_Auth_UserRoles",
                schema: "Base");

            // The role-entity table has a single integer key. No other table references it, so
            // dropping it depends on no earlier step.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_UserRoleEntities",
                table: "Sync_Auth_UserRoleEntities",
                schema: "Base");

            // This alternate key on (AuthGroupId, AuthUserId) is the reverse of
            // PK_Sync_Auth_UserGroups. It is dropped for the name change alone.
            migrationBuilder.DropUniqueConstraint(
                name: "AK_Sync_Auth_UserGroups_AuthGroupId_AuthUserId",
                table: "Sync_Auth_UserGroups",
                schema: "Base");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_UserGroups",
                table: "Sync_Auth_UserGroups",
                schema: "Base");

            // The tenant, role and group keys below were each the principal of foreign keys
            // dropped earlier, so they can only go now.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_Tenants",
                table: "Sync_Auth_Tenants",
                schema: "Base");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_Roles",
                table: "Sync_Auth_Roles",
                schema: "Base");

            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_Groups",
                table: "Sync_Auth_Groups",
                schema: "Base");

            // Sync_Auth_CustomFieldValues has no foreign keys in either direction, so its key is
            // dropped only for the name change.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_CustomFieldValues",
                table: "Sync_Auth_CustomFieldValues",
                schema: "Base");

            // Sync_Auth_Applications has a two-column primary key (ApplicationId, TenantId). It is
            // the last key dropped here and the last one re-added below.
            migrationBuilder.DropPrimaryKey(
                name: "PK_Sync_Auth_Applications",
                table: "Sync_Auth_Applications",
                schema: "Base");

            // This must run before any RenameTable that targets Base.Sync, because a table cannot
            // be moved into a schema that does not exist. The name is one schema identifier that
            // contains a dot. The SQL Server migrations generator brackets it, so it is not read
            // as a two-part name. If the schema already exists, this step creates nothing and does
            // not fail.
            migrationBuilder.EnsureSchema("Base.Sync");

            // Each RenameTable both moves a table from Base to Base.Sync and removes the
            // Sync_Auth_ prefix. On SQL Server this becomes a schema transfer followed by a
            // rename, so rows, columns and non-key indexes travel with the table. For example,
            // [Base].[Sync_Auth_UserTenants] becomes [Base.Sync].[AuthUserTenants].
            migrationBuilder.RenameTable(
                name: "Sync_Auth_UserTenants",
                schema: "Base",
                newName: "AuthUserTenants",
                newSchema: "Base.Sync");

            // AuthUsers is moved before the link tables that will reference it. Because no
            // constraints remain, the order among these ten renames has no effect on the result.
            migrationBuilder.RenameTable(
                name: "Sync_Auth_Users",
                schema: "Base",
                newName: "AuthUsers",
                newSchema: "Base.Sync");

            migrationBuilder.RenameTable(
                name: "Sync_Auth_UserRoles",
                schema: "Base",
                newName: "AuthUserRoles",
                newSchema: "Base.Sync");

            // The role-entity table takes its two non-key indexes with it. They keep their old
            // Sync_Auth_ names until the RenameIndex calls below.
            migrationBuilder.RenameTable(
                name: "Sync_Auth_UserRoleEntities",
                schema: "Base",
                newName: "AuthUserRoleEntities",
                newSchema: "Base.Sync");

            migrationBuilder.RenameTable(
                name: "Sync_Auth_UserGroups",
                schema: "Base",
                newName: "AuthUserGroups",
                newSchema: "Base.Sync");

            migrationBuilder.RenameTable(
                name: "Sync_Auth_Tenants",
                schema: "Base",
                newName: "AuthTenants",
                newSchema: "Base.Sync");

            migrationBuilder.RenameTable(
                name: "Sync_Auth_Roles",
                schema: "Base",
                newName: "AuthRoles",
                newSchema: "Base.Sync");

            migrationBuilder.RenameTable(
                name: "Sync_Auth_Groups",
                schema: "Base",
                newName: "AuthGroups",
                newSchema: "Base.Sync");

            // Custom field values move with the other auth tables. AuthSyncCustomFields, which
            // maps to Base in the target model, is not moved.
            migrationBuilder.RenameTable(
                name: "Sync_Auth_CustomFieldValues",
                schema: "Base",
                newName: "AuthCustomFieldValues",
                newSchema: "Base.Sync");

            migrationBuilder.RenameTable(
                name: "Sync_Auth_Applications",
                schema: "Base",
                newName: "AuthApplications",
                newSchema: "Base.Sync");

            // The indexes moved with their tables but kept their old names, and these three
            // renames bring them in line with the IX_<table>_<columns> pattern. Each one addresses
            // the index by its new schema and table, so it can only run after the RenameTable
            // calls. These are the only non-key indexes the auth-sync entities have in the target
            // model.
            migrationBuilder.RenameIndex(
                name: "IX_Sync_Auth_UserRoleEntities_AuthUserId_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities",
                newName: "IX_AuthUserRoleEntities_AuthUserId_AuthRoleId");

            // This single-column index on AuthRoleId backs the role link of AuthUserRoleEntities,
            // which is re-added below.
            migrationBuilder.RenameIndex(
                name: "IX_Sync_Auth_UserRoleEntities_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities",
                newName: "IX_AuthUserRoleEntities_AuthRoleId");

            // This index backs the composite foreign key from AuthRoles to AuthApplications that
            // is re-added further down. Its columns are in the same order as that key.
            migrationBuilder.RenameIndex(
                name: "IX_Sync_Auth_Roles_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                newName: "IX_AuthRoles_AuthApplicationApplicationId_AuthApplicationTenantId");

            // The keys are re-created after the renames so that their names match the new tables.
            // Each alternate key reuses its table's two primary-key columns in reverse order,
            // which gives a second unique index that leads with the tenant, role or group column.
            migrationBuilder.AddUniqueConstraint(
                name: "AK_AuthUserTenants_AuthTenantId_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserTenants",
                columns: new[] { "AuthTenantId", "AuthUserId" });

            // This composite primary key allows one row per user and tenant. Inserting the same
            // (AuthUserId, AuthTenantId) pair twice fails with a key violation.
            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthUserTenants",
                schema: "Base.Sync",
                table: "AuthUserTenants",
                columns: new[] { "AuthUserId", "AuthTenantId" });

            // AuthUsers is keyed on UserId alone. Four foreign keys added below point at it: from
            // the group, role, role-entity and tenant link tables.
            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthUsers",
                schema: "Base.Sync",
                table: "AuthUsers",
                column: "UserId");

            migrationBuilder.AddUniqueConstraint(
                name: "AK_AuthUserRoles_AuthRoleId_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserRoles",
                columns: new[] { "AuthRoleId", "AuthUserId" });

            // The user-role pair key must exist before the composite foreign key from
            // AuthUserRoleEntities is added. That foreign key matches it on (AuthUserId,
            // AuthRoleId).
            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthUserRoles",
                schema: "Base.Sync",
                table: "AuthUserRoles",
                columns: new[] { "AuthUserId", "AuthRoleId" });

            // AuthUserRoleEntities is keyed on its integer Id, which is an identity column in the
            // target model. The user-role columns are not unique, so several rows may share one
            // pair.
            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthUserRoleEntities",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities",
                column: "Id");

            migrationBuilder.AddUniqueConstraint(
                name: "AK_AuthUserGroups_AuthGroupId_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserGroups",
                columns: new[] { "AuthGroupId", "AuthUserId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthUserGroups",
                schema: "Base.Sync",
                table: "AuthUserGroups",
                columns: new[] { "AuthUserId", "AuthGroupId" });

            // The tenant, role and group tables get single-column string keys back. The tenants
            // and groups keys are each referenced by one foreign key below, and the roles key by
            // two.
            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthTenants",
                schema: "Base.Sync",
                table: "AuthTenants",
                column: "TenantId");

            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthRoles",
                schema: "Base.Sync",
                table: "AuthRoles",
                column: "RoleId");

            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthGroups",
                schema: "Base.Sync",
                table: "AuthGroups",
                column: "GroupId");

            // AuthCustomFieldValues gets its key back and has no foreign key in either direction.
            // Nothing further in Up touches it.
            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthCustomFieldValues",
                schema: "Base.Sync",
                table: "AuthCustomFieldValues",
                column: "Id");

            // The key is the pair (ApplicationId, TenantId), so the same ApplicationId may appear
            // once per tenant. This is why the foreign key from AuthRoles below needs both
            // columns.
            migrationBuilder.AddPrimaryKey(
                name: "PK_AuthApplications",
                schema: "Base.Sync",
                table: "AuthApplications",
                columns: new[] { "ApplicationId", "TenantId" });

            // Foreign keys are re-added last, once every principal key above exists. Restrict
            // makes the database refuse to delete an application that still has roles pointing at
            // it. A role whose two columns are both set must match both ApplicationId and TenantId
            // of one application row. A role with either column null is not checked.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthRoles_AuthApplications_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles",
                columns: new[] { "AuthApplicationApplicationId", "AuthApplicationTenantId" },
                principalSchema: "Base.Sync",
                principalTable: "AuthApplications",
                principalColumns: new[] { "ApplicationId", "TenantId" },
                onDelete: ReferentialAction.Restrict);

            // With Cascade, deleting an AuthGroups row also deletes its AuthUserGroups rows.
            // Together with the user link below, a membership row disappears when either side is
            // deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserGroups_AuthGroups_AuthGroupId",
                schema: "Base.Sync",
                table: "AuthUserGroups",
                column: "AuthGroupId",
                principalSchema: "Base.Sync",
                principalTable: "AuthGroups",
                principalColumn: "GroupId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserGroups_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserGroups",
                column: "AuthUserId",
                principalSchema: "Base.Sync",
                principalTable: "AuthUsers",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Cascade);

            // All three foreign keys of AuthUserRoleEntities use Restrict. Take a user u1 with one
            // AuthUserRoleEntities row holding (u1, r1). Deleting u1 would cascade to u1's
            // AuthUserRoles rows, but this row still references both, so the delete fails until
            // the role-entity rows are removed first.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserRoleEntities_AuthRoles_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities",
                column: "AuthRoleId",
                principalSchema: "Base.Sync",
                principalTable: "AuthRoles",
                principalColumn: "RoleId",
                onDelete: ReferentialAction.Restrict);

            // Restrict also applies to the direct user link. A user cannot be deleted while any
            // role-entity row names them, whatever the cascade on the other link tables.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserRoleEntities_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities",
                column: "AuthUserId",
                principalSchema: "Base.Sync",
                principalTable: "AuthUsers",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Restrict);

            // This ties each role-entity row to an existing AuthUserRoles pair, so the role must
            // already be assigned to that user. A row with either column null is not checked
            // against AuthUserRoles.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserRoleEntities_AuthUserRoles_AuthUserId_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities",
                columns: new[] { "AuthUserId", "AuthRoleId" },
                principalSchema: "Base.Sync",
                principalTable: "AuthUserRoles",
                principalColumns: new[] { "AuthUserId", "AuthRoleId" },
                onDelete: ReferentialAction.Restrict);

            // Cascade applies on both sides of AuthUserRoles, as on the group and tenant link
            // tables. Deleting a role removes its assignments, unless role-entity rows still
            // reference it, in which case the Restrict above blocks the delete.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserRoles_AuthRoles_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoles",
                column: "AuthRoleId",
                principalSchema: "Base.Sync",
                principalTable: "AuthRoles",
                principalColumn: "RoleId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserRoles_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserRoles",
                column: "AuthUserId",
                principalSchema: "Base.Sync",
                principalTable: "AuthUsers",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Cascade);

            // The tenant membership links cascade from both AuthTenants and AuthUsers, so deleting
            // a tenant removes every user-tenant row for it.
            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserTenants_AuthTenants_AuthTenantId",
                schema: "Base.Sync",
                table: "AuthUserTenants",
                column: "AuthTenantId",
                principalSchema: "Base.Sync",
                principalTable: "AuthTenants",
                principalColumn: "TenantId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_AuthUserTenants_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserTenants",
                column: "AuthUserId",
                principalSchema: "Base.Sync",
                principalTable: "AuthUsers",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Reverses Up step for step. It drops the Base.Sync foreign keys and keys, moves the ten
        /// tables back to Base under their Sync_Auth_ names, and renames the three indexes back. It
        /// then re-creates the keys and foreign keys with the old names, the same columns and the
        /// same delete rules. The Base.Sync schema created by Up is not dropped here, so it remains
        /// after rollback. Only names and schemas change, so rows survive Up followed by Down.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // As in Up, every foreign key is dropped before any key it references. The ten drops
            // mirror the ten AddForeignKey calls at the end of Up.
            migrationBuilder.DropForeignKey(
                name: "FK_AuthRoles_AuthApplications_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base.Sync",
                table: "AuthRoles");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserGroups_AuthGroups_AuthGroupId",
                schema: "Base.Sync",
                table: "AuthUserGroups");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserGroups_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserGroups");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserRoleEntities_AuthRoles_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserRoleEntities_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserRoleEntities_AuthUserRoles_AuthUserId_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserRoles_AuthRoles_AuthRoleId",
                schema: "Base.Sync",
                table: "AuthUserRoles");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserRoles_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserRoles");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserTenants_AuthTenants_AuthTenantId",
                schema: "Base.Sync",
                table: "AuthUserTenants");

            migrationBuilder.DropForeignKey(
                name: "FK_AuthUserTenants_AuthUsers_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserTenants");

            // Alternate and primary keys are dropped so they can come back under the Sync_Auth_
            // names. They hold no data of their own, so nothing is lost.
            migrationBuilder.DropUniqueConstraint(
                name: "AK_AuthUserTenants_AuthTenantId_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserTenants");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthUserTenants",
                schema: "Base.Sync",
                table: "AuthUserTenants");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthUsers",
                schema: "Base.Sync",
                table: "AuthUsers");

            migrationBuilder.DropUniqueConstraint(
                name: "AK_AuthUserRoles_AuthRoleId_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserRoles");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthUserRoles",
                schema: "Base.Sync",
                table: "AuthUserRoles");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthUserRoleEntities",
                schema: "Base.Sync",
                table: "AuthUserRoleEntities");

            migrationBuilder.DropUniqueConstraint(
                name: "AK_AuthUserGroups_AuthGroupId_AuthUserId",
                schema: "Base.Sync",
                table: "AuthUserGroups");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthUserGroups",
                schema: "Base.Sync",
                table: "AuthUserGroups");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthTenants",
                schema: "Base.Sync",
                table: "AuthTenants");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthRoles",
                schema: "Base.Sync",
                table: "AuthRoles");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthGroups",
                schema: "Base.Sync",
                table: "AuthGroups");

            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthCustomFieldValues",
                schema: "Base.Sync",
                table: "AuthCustomFieldValues");

            // After this last key drop, no constraint ties the auth tables together, and the
            // renames below can run in any order.
            migrationBuilder.DropPrimaryKey(
                name: "PK_AuthApplications",
                schema: "Base.Sync",
                table: "AuthApplications");

            // The tables move back from Base.Sync to Base. Base still exists, because other tables
            // of the model use it as the default schema, so no EnsureSchema call is needed.
            migrationBuilder.RenameTable(
                name: "AuthUserTenants",
                schema: "Base.Sync",
                newName: "Sync_Auth_UserTenants",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthUsers",
                schema: "Base.Sync",
                newName: "Sync_Auth_Users",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthUserRoles",
                schema: "Base.Sync",
                newName: "Sync_Auth_UserRoles",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthUserRoleEntities",
                schema: "Base.Sync",
                newName: "Sync_Auth_UserRoleEntities",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthUserGroups",
                schema: "Base.Sync",
                newName: "Sync_Auth_UserGroups",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthTenants",
                schema: "Base.Sync",
                newName: "Sync_Auth_Tenants",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthRoles",
                schema: "Base.Sync",
                newName: "Sync_Auth_Roles",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthGroups",
                schema: "Base.Sync",
                newName: "Sync_Auth_Groups",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthCustomFieldValues",
                schema: "Base.Sync",
                newName: "Sync_Auth_CustomFieldValues",
                newSchema: "Base");

            migrationBuilder.RenameTable(
                name: "AuthApplications",
                schema: "Base.Sync",
                newName: "Sync_Auth_Applications",
                newSchema: "Base");

            // The index renames now address the tables by their restored schema and Sync_Auth_
            // names, so they must follow the RenameTable calls.
            migrationBuilder.RenameIndex(
                name: "IX_AuthUserRoleEntities_AuthUserId_AuthRoleId",
                schema: "Base",
                table: "Sync_Auth_UserRoleEntities",
                newName: "IX_Sync_Auth_UserRoleEntities_AuthUserId_AuthRoleId");

            migrationBuilder.RenameIndex(
                name: "IX_AuthUserRoleEntities_AuthRoleId",
                schema: "Base",
                table: "Sync_Auth_UserRoleEntities",
                newName: "IX_Sync_Auth_UserRoleEntities_AuthRoleId");

            migrationBuilder.RenameIndex(
                name: "IX_AuthRoles_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base",
                table: "Sync_Auth_Roles",
                newName: "IX_Sync_Auth_Roles_AuthApplicationApplicationId_AuthApplicationTenantId");

            // Alternate and primary keys come back with the same column lists as in Up, only under
            // the old names.
            migrationBuilder.AddUniqueConstraint(
                name: "AK_Sync_Auth_UserTenants_AuthTenantId_AuthUserId",
                schema: "Base",
                table: "Sync_Auth_UserTenants",
                columns: new[] { "AuthTenantId", "AuthUserId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_UserTenants",
                schema: "Base",
                table: "Sync_Auth_UserTenants",
                columns: new[] { "AuthUserId", "AuthTenantId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_Users",
                schema: "Base",
                table: "Sync_Auth_Users",
                column: "UserId");

            migrationBuilder.AddUniqueConstraint(
                name: "AK_Sync_Auth_UserRoles_AuthRoleId_AuthUserId",
                schema: "Base",
                table: "Sync_Auth_UserRoles",
                columns: new[] { "AuthRoleId", "AuthUserId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_UserRoles",
                schema: "Base",
                table: "Sync_Auth_UserRoles",
                columns: new[] { "AuthUserId", "AuthRoleId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_UserRoleEntities",
                schema: "Base",
                table: "Sync_Auth_UserRoleEntities",
                column: "Id");

            migrationBuilder.AddUniqueConstraint(
                name: "AK_Sync_Auth_UserGroups_AuthGroupId_AuthUserId",
                schema: "Base",
                table: "Sync_Auth_UserGroups",
                columns: new[] { "AuthGroupId", "AuthUserId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_UserGroups",
                schema: "Base",
                table: "Sync_Auth_UserGroups",
                columns: new[] { "AuthUserId", "AuthGroupId" });

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_Tenants",
                schema: "Base",
                table: "Sync_Auth_Tenants",
                column: "TenantId");

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_Roles",
                schema: "Base",
                table: "Sync_Auth_Roles",
                column: "RoleId");

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_Groups",
                schema: "Base",
                table: "Sync_Auth_Groups",
                column: "GroupId");

            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_CustomFieldValues",
                schema: "Base",
                table: "Sync_Auth_CustomFieldValues",
                column: "Id");

            // The applications key is restored before the roles foreign key below, which needs
            // both of its columns.
            migrationBuilder.AddPrimaryKey(
                name: "PK_Sync_Auth_Applications",
                schema: "Base",
                table: "Sync_Auth_Applications",
                columns: new[] { "ApplicationId", "TenantId" });

            // Foreign keys return last with the same delete rules as in Up. The
            // role-to-application link and the three role-entity links use Restrict, and the
            // group, role and tenant membership tables use Cascade.
            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_Roles_Sync_Auth_Applications_AuthApplicationApplicationId_AuthApplicationTenantId",
                schema: "Base",
                table: "Sync_Auth_Roles",
                columns: new[] { "AuthApplicationApplicationId", "AuthApplicationTenantId" },
                principalSchema: "Base",
                principalTable: "Sync_Auth_Applications",
                principalColumns: new[] { "ApplicationId", "TenantId" },
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserGroups_Sync_Auth_Groups_AuthGroupId",
                schema: "Base",
                table: "Sync_Auth_UserGroups",
                column: "AuthGroupId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Groups",
                principalColumn: "GroupId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserGroups_Sync_Auth_Users_AuthUserId",
                schema: "Base",
                table: "Sync_Auth_UserGroups",
                column: "AuthUserId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Users",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_Roles_AuthRoleId",
                schema: "Base",
                table: "Sync_Auth_UserRoleEntities",
                column: "AuthRoleId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Roles",
                principalColumn: "RoleId",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_Users_AuthUserId",
                schema: "Base",
                table: "Sync_Auth_UserRoleEntities",
                column: "AuthUserId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Users",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserRoleEntities_Sync_Auth_UserRoles_AuthUserId_AuthRoleId",
                schema: "Base",
                table: "Sync_Auth_UserRoleEntities",
                columns: new[] { "AuthUserId", "AuthRoleId" },
                principalSchema: "Base",
                principalTable: "Sync_Auth_UserRoles",
                principalColumns: new[] { "AuthUserId", "AuthRoleId" },
                onDelete: ReferentialAction.Restrict);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserRoles_Sync_Auth_Roles_AuthRoleId",
                schema: "Base",
                table: "Sync_Auth_UserRoles",
                column: "AuthRoleId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Roles",
                principalColumn: "RoleId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserRoles_Sync_Auth_Users_AuthUserId",
                schema: "Base",
                table: "Sync_Auth_UserRoles",
                column: "AuthUserId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Users",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserTenants_Sync_Auth_Tenants_AuthTenantId",
                schema: "Base",
                table: "Sync_Auth_UserTenants",
                column: "AuthTenantId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Tenants",
                principalColumn: "TenantId",
                onDelete: ReferentialAction.Cascade);

            migrationBuilder.AddForeignKey(
                name: "FK_Sync_Auth_UserTenants_Sync_Auth_Users_AuthUserId",
                schema: "Base",
                table: "Sync_Auth_UserTenants",
                column: "AuthUserId",
                principalSchema: "Base",
                principalTable: "Sync_Auth_Users",
                principalColumn: "UserId",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Describes the full model of the DatabaseManager context as it stands after Up, including
        /// entities this migration does not touch. Entities and properties are named by strings, so
        /// the model can be built even if those classes later change. Editing it does not alter the
        /// database, because Up and Down execute only the operations listed above.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // HasDefaultSchema puts every entity without an explicit schema into Base.
            // MaxIdentifierLength 128 is SQL Server's identifier limit, which EF applies to the
            // constraint and index names it builds. IdentityColumn makes integer keys that are
            // marked as generated on add into IDENTITY columns.
            modelBuilder
                .HasDefaultSchema("Base")
                .HasAnnotation("ProductVersion", "2.1.14-servicing-32113")
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

            // CustomField has a string key generated on add and a required TenantId, which gives a
            // non-nullable column. It also has an index on CustomFieldEntityId that backs its
            // optional link to CustomFieldEntity, declared in the relationship section.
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

                    b.Property<string>("TenantId")
                        .IsRequired();

                    b.Property<string>("Title");

                    b.HasKey("CustomFieldId");

                    b.HasIndex("CustomFieldEntityId");

                    b.ToTable("CustomFields");
                });

            // This entity has an integer IDENTITY key and the same columns as
            // SearchLuceneUpdateItem, but it maps to its own table. It has no relationships or
            // secondary indexes.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterLuceneUpdateItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("EntityId");

                    b.Property<int>("EntityType");

                    b.Property<string>("ErrorMessage");

                    b.Property<DateTime?>("ExecutedUtc");

                    b.Property<int>("LuceneCrudType");

                    b.HasKey("Id");

                    b.ToTable("AdvancedFilterLuceneUpdateItems");
                });

            // AdvancedFilterTemplate is the principal of AdvancedFilterTerm. Its TenantId is
            // required, while UserId may be null.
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

            // The optional AdvancedFilterTemplateId is indexed for the link to
            // AdvancedFilterTemplate declared in the relationship section.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AdvancedFilterTerm", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AdvancedFilterTemplateId");

                    b.Property<int>("Entity");

                    b.Property<bool>("Has");

                    b.Property<string>("Term");

                    b.HasKey("Id");

                    b.HasIndex("AdvancedFilterTemplateId");

                    b.ToTable("AdvancedFilterTerms");
                });

            // AllowedTenant is keyed by TenantId alone and has no relationship to AuthTenant in
            // this model.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AllowedTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("TenantId");

                    b.ToTable("AllowedTenants");
                });

            // The key is composite and has no value generation. Both ApplicationId and TenantId
            // must be set before insert, and neither may be null, because key columns are
            // non-nullable. The explicit Base.Sync schema matches the move done by Up.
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

                    b.ToTable("AuthApplications","Base.Sync");
                });

            // AuthCustomFieldValue keeps CustomFieldId and EntityId as plain strings with no
            // relationship, so the database does not check them against any other table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthCustomFieldValue", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<int>("CustomFieldEntity");

                    b.Property<string>("CustomFieldId");

                    b.Property<string>("EntityId");

                    b.Property<string>("TenantId");

                    b.Property<string>("Value");

                    b.HasKey("Id");

                    b.ToTable("AuthCustomFieldValues","Base.Sync");
                });

            // AuthGroup has a string key and a required TenantId. It is the principal of
            // AuthUserGroups through the Cascade link below.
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

                    b.ToTable("AuthGroups","Base.Sync");
                });

            // AuthRole has three application columns. The relationship below uses only
            // AuthApplicationApplicationId and AuthApplicationTenantId, and the index covers that
            // pair in the same order.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    b.Property<string>("RoleId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("AuthApplicationApplicationId");

                    b.Property<string>("AuthApplicationId");

                    b.Property<string>("AuthApplicationTenantId");

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<bool>("IsEntityRole");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("RoleId");

                    b.HasIndex("AuthApplicationApplicationId", "AuthApplicationTenantId");

                    b.ToTable("AuthRoles","Base.Sync");
                });

            // AuthSyncCustomField has no schema argument, so it maps to AuthSyncCustomFields in
            // the default Base schema. It was not among the tables moved by Up.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthSyncCustomField", b =>
                {
                    b.Property<string>("CustomFieldId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Description");

                    b.HasKey("CustomFieldId");

                    b.ToTable("AuthSyncCustomFields");
                });

            // AuthTenant is keyed by TenantId in Base.Sync and is the principal of
            // AuthUserTenants.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", b =>
                {
                    b.Property<string>("TenantId")
                        .ValueGeneratedOnAdd();

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<DateTime?>("DeletedUtc");

                    b.Property<DateTime>("ModifiedUtc");

                    b.Property<string>("Name");

                    b.HasKey("TenantId");

                    b.ToTable("AuthTenants","Base.Sync");
                });

            // AuthUser is the principal of four link tables. Apart from the key, CreatedUtc and
            // ModifiedUtc are its only non-nullable properties.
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

                    b.ToTable("AuthUsers","Base.Sync");
                });

            // This join entity has a composite key and the reversed alternate key that Up
            // re-creates. Neither column is generated, so both must be supplied.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthGroupId");

                    b.HasKey("AuthUserId", "AuthGroupId");

                    b.HasAlternateKey("AuthGroupId", "AuthUserId");

                    b.ToTable("AuthUserGroups","Base.Sync");
                });

            // This join entity has the same shape as AuthUserGroup. Its primary key is also the
            // principal of AuthUserRoleEntity's composite link.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthRoleId");

                    b.HasKey("AuthUserId", "AuthRoleId");

                    b.HasAlternateKey("AuthRoleId", "AuthUserId");

                    b.ToTable("AuthUserRoles","Base.Sync");
                });

            // EntityId is required and limited to 128 characters, which gives an nvarchar(128)
            // column on SQL Server. One index backs the role link and the other the composite
            // user-role link. The composite index starts with AuthUserId, which also serves the
            // single-column user link.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("AuthRoleId");

                    b.Property<string>("AuthUserId");

                    b.Property<string>("EntityId")
                        .IsRequired()
                        .HasMaxLength(128);

                    b.Property<string>("Name");

                    b.HasKey("Id");

                    b.HasIndex("AuthRoleId");

                    b.HasIndex("AuthUserId", "AuthRoleId");

                    b.ToTable("AuthUserRoleEntities","Base.Sync");
                });

            // This join entity has the same key layout as the group and role joins, reversed in
            // its alternate key.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.Property<string>("AuthUserId");

                    b.Property<string>("AuthTenantId");

                    b.HasKey("AuthUserId", "AuthTenantId");

                    b.HasAlternateKey("AuthTenantId", "AuthUserId");

                    b.ToTable("AuthUserTenants","Base.Sync");
                });

            // CustomFieldEntity has a string key generated on add and is the principal of
            // CustomField.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldEntity", b =>
                {
                    b.Property<string>("CustomFieldEntityId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("Name");

                    b.HasKey("CustomFieldEntityId");

                    b.ToTable("CustomFieldEntities");
                });

            // CustomFieldValue has one nullable column for each value kind (bool, DateTime,
            // decimal, int, string and TimeSpan), alongside an int DataType. It has an indexed
            // optional link to CustomField.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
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

            // Tries is a non-nullable int, so it is always stored. SentDateUtc and
            // LastTriedSendDateUtc are nullable.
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

            // A byte[] Content maps to varbinary(max) on SQL Server. EmailQueueId is the optional,
            // indexed link to EmailQueue.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.Property<string>("EmailQueueFileId")
                        .ValueGeneratedOnAdd();

                    b.Property<byte[]>("Content");

                    b.Property<string>("ContentType");

                    b.Property<string>("EmailQueueId");

                    b.Property<string>("FileExtension");

                    b.Property<string>("FileName");

                    b.HasKey("EmailQueueFileId");

                    b.HasIndex("EmailQueueId");

                    b.ToTable("EmailQueueFiles");
                });

            // ExportTemplate has the same shape as AdvancedFilterTemplate, with a required
            // TenantId, and is the principal of ExportTemplateProperty.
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

            // Each ExportTemplateProperty row has an integer identity key, a SortOrder and an
            // indexed optional ExportTemplateId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<string>("ExportTemplateId");

                    b.Property<string>("PropertyId");

                    b.Property<int>("SortOrder");

                    b.HasKey("Id");

                    b.HasIndex("ExportTemplateId");

                    b.ToTable("ExportTemplateProperties");
                });

            // This entity has the same columns as AdvancedFilterLuceneUpdateItem in a separate
            // SearchLuceneUpdateItems table.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.SearchLuceneUpdateItem", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasAnnotation("SqlServer:ValueGenerationStrategy", Microsoft.EntityFrameworkCore.Metadata.SqlServerValueGenerationStrategy.IdentityColumn);

                    b.Property<DateTime>("CreatedUtc");

                    b.Property<string>("EntityId");

                    b.Property<int>("EntityType");

                    b.Property<string>("ErrorMessage");

                    b.Property<DateTime?>("ExecutedUtc");

                    b.Property<int>("LuceneCrudType");

                    b.HasKey("Id");

                    b.ToTable("SearchLuceneUpdateItems");
                });

            // Relationships are declared in a second pass, after every entity exists, so each
            // HasOne can name its principal by string. Links without OnDelete have nullable
            // foreign key columns and become Restrict foreign keys in the database, as the
            // AuthRoles link shows in Up.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Base.Entities.CustomField", b =>
                {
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

            // The foreign key is the column pair matching AuthApplication's composite key, in key
            // order (ApplicationId, TenantId).
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthApplication", "AuthApplication")
                        .WithMany("AuthRoles")
                        .HasForeignKey("AuthApplicationApplicationId", "AuthApplicationTenantId");
                });

            // These two Cascade links are what Up renders as ReferentialAction.Cascade on
            // AuthUserGroups.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserGroup", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthGroup", "AuthGroup")
                        .WithMany("AuthUserGroups")
                        .HasForeignKey("AuthGroupId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserGroups")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Both links of AuthUserRole cascade, so deleting either a role or a user removes the
            // pair.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthRoleId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoles")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // Three relationships share AuthUserRoleEntity's columns. AuthUserId belongs to both
            // the user link and the composite user-role link, and AuthRoleId to both the role link
            // and the composite one. None sets OnDelete, so all three are Restrict in the
            // database.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRoleEntity", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthRole", "AuthRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthRoleId");

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId");

                    // The composite link has no navigation name on this side, only the
                    // AuthUserRoleEntities collection on AuthUserRole.
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserRole")
                        .WithMany("AuthUserRoleEntities")
                        .HasForeignKey("AuthUserId", "AuthRoleId");
                });

            // Both tenant membership links cascade, matching the ReferentialAction.Cascade foreign
            // keys in Up.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUserTenant", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthTenant", "AuthTenant")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthTenantId")
                        .OnDelete(DeleteBehavior.Cascade);

                    b.HasOne("PelveTix.Base.Core.Data.Entities.AuthSync.AuthUser", "AuthUser")
                        .WithMany("AuthUserTenants")
                        .HasForeignKey("AuthUserId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            // The optional link from CustomFieldValue to CustomField goes through the indexed
            // CustomFieldId.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.CustomFieldValue", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Base.Entities.CustomField", "CustomField")
                        .WithMany("CustomFieldValues")
                        .HasForeignKey("CustomFieldId");
                });

            // EmailQueueFile rows link to their EmailQueue with no OnDelete, so a queue entry with
            // files cannot be deleted at the database level while those files remain.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.EmailQueueFile", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.EmailQueue", "EmailQueue")
                        .WithMany("EmailQueueFiles")
                        .HasForeignKey("EmailQueueId");
                });

            // The link from ExportTemplateProperty to ExportTemplate is optional and has no
            // cascade, like the other non-auth links in this model.
            modelBuilder.Entity("PelveTix.Base.Core.Data.Entities.ExportTemplateProperty", b =>
                {
                    b.HasOne("PelveTix.Base.Core.Data.Entities.ExportTemplate", "ExportTemplate")
                        .WithMany("ExportTemplateProperties")
                        .HasForeignKey("ExportTemplateId");
                });
        }
    }
}
