/*
 * Adds two tables for queued email: EmailQueues stores each message with its send attempts, latest
 * exception and sent time, and EmailQueueFiles stores attachment bytes tied to a queue row through
 * EmailQueueId. Up creates the parent table first so that the child's foreign key can point at it,
 * then indexes that key. Down removes both tables in reverse order. The partial Designer class
 * holds the matching model snapshot.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace PelveTix.Base.Core.Migrations
{
    public partial class AddedEmailQueueTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "EmailQueues",
                columns: table => new
                {
                    EmailQueueId = table.Column<string>(nullable: false),
                    To = table.Column<string>(nullable: true),
                    From = table.Column<string>(nullable: true),
                    FromName = table.Column<string>(nullable: true),
                    Subject = table.Column<string>(nullable: true),
                    Message = table.Column<string>(nullable: true),
                    Tries = table.Column<int>(nullable: false),
                    LastTriedSendDateUtc = table.Column<DateTime>(nullable: true),
                    LatestException = table.Column<string>(nullable: true),
                    SenderReferenceId = table.Column<string>(nullable: true),
                    SenderReference = table.Column<string>(nullable: true),
                    SentDateUtc = table.Column<DateTime>(nullable: true),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    // The string key column has no database default, so the application must
                    // supply each row's id when it inserts the row.
                    table.PrimaryKey("PK_EmailQueues", x => x.EmailQueueId);
                });

            migrationBuilder.CreateTable(
                name: "EmailQueueFiles",
                columns: table => new
                {
                    EmailQueueFileId = table.Column<string>(nullable: false),
                    EmailQueueId = table.Column<string>(nullable: true),
                    Content = table.Column<byte[]>(nullable: true),
                    FileName = table.Column<string>(nullable: true),
                    FileExtension = table.Column<string>(nullable: true),
                    ContentType = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmailQueueFiles", x => x.EmailQueueFileId);
                    // Restrict blocks deleting a queue row while attachment rows still reference
                    // it. EmailQueueId is nullable, so an attachment row may also exist with no
                    // parent at all.
                    table.ForeignKey(
                        name: "FK_EmailQueueFiles_EmailQueues_EmailQueueId",
                        column: x => x.EmailQueueId,
                        principalTable: "EmailQueues",
                        principalColumn: "EmailQueueId",
                        onDelete: ReferentialAction.Restrict);
                });

            // Lets attachments be looked up by their queue row without scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_EmailQueueFiles_EmailQueueId",
                table: "EmailQueueFiles",
                column: "EmailQueueId");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The child table is dropped first. If EmailQueues were dropped first, the foreign key
            // from EmailQueueFiles would make that drop fail.
            migrationBuilder.DropTable(
                name: "EmailQueueFiles");

            migrationBuilder.DropTable(
                name: "EmailQueues");
        }
    }
}
