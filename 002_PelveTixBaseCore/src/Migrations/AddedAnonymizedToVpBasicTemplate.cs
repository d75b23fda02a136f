/*
 * Adds a nullable AnonymizedUtc date-time column to VP_Template_Basics on upgrade and drops it on
 * rollback.
 */
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;

namespace PelveTix.Base.Core.Migrations
{
    public partial class AddedAnonymizedToVpBasicTemplate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<DateTime>(
                name: "AnonymizedUtc",
                table: "VP_Template_Basics",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback discards any values stored in this column; applying Up again restores it
            // empty.
            migrationBuilder.DropColumn(
                name: "AnonymizedUtc",
                table: "VP_Template_Basics");
        }
    }
}
