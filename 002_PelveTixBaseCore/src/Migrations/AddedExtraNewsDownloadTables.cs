/*
 * Extends the news download storage in schema Base: Up adds two tracking columns to
 * NewsDownloadSettings and creates comment, photo and video tables, each tied to a row of
 * NewsDownloadFeeds. Down undoes those steps in reverse. The ordering id in the partial class's
 * Migration attribute places this migration in the sequence. BuildTargetModel in that partial
 * class describes the model after Up, and Up's columns, keys and indexes have to stay in step with
 * it.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace PelveTix.Base.Core.Migrations
{
    public partial class AddedExtraNewsDownloadTables : Migration
    {
        /// <summary>
        /// Needs Base.NewsDownloadFeeds to already exist with a NewsDownloadFeedId column, since
        /// all three new foreign keys point at it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing rows simply get NULL and need no default.
            migrationBuilder.AddColumn<string>(
                name: "LastErrorMessage",
                schema: "Base",
                table: "NewsDownloadSettings",
                nullable: true);

            // The column is non-nullable, so the default of 0 is what fills it for settings rows
            // that already exist when the column is added.
            migrationBuilder.AddColumn<int>(
                name: "SuccessfulAddedNews",
                schema: "Base",
                table: "NewsDownloadSettings",
                nullable: false,
                defaultValue: 0);

            // TenantId is NOT NULL here and in the photo and video tables, matching IsRequired in
            // the target model; the feed reference stays nullable.
            migrationBuilder.CreateTable(
                name: "NewsDownloadComments",
                schema: "Base",
                columns: table => new
                {
                    NewsDownloadCommentId = table.Column<string>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    Likes = table.Column<long>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    NewsDownloadFeedId = table.Column<string>(nullable: true),
                    TenantId = table.Column<string>(nullable: false),
                    Text = table.Column<string>(nullable: true)
                },
                constraints: table =>
                {
                    // The string key has no database default, so inserts must supply the id.
                    table.PrimaryKey("PK_NewsDownloadComments", x => x.NewsDownloadCommentId);
                    // With Restrict, deleting a feed that still has comments fails until the
                    // comments are removed or detached. The same applies to photos and videos
                    // below.
                    table.ForeignKey(
                        name: "FK_NewsDownloadComments_NewsDownloadFeeds_NewsDownloadFeedId",
                        column: x => x.NewsDownloadFeedId,
                        principalSchema: "Base",
                        principalTable: "NewsDownloadFeeds",
                        principalColumn: "NewsDownloadFeedId",
                        onDelete: ReferentialAction.Restrict);
                });

            // PhotoIndex is a plain int with no unique constraint, so nothing stops two photos of
            // one feed from sharing an index.
            migrationBuilder.CreateTable(
                name: "NewsDownloadPhotos",
                schema: "Base",
                columns: table => new
                {
                    NewsDownloadPhotoId = table.Column<string>(nullable: false),
                    Alt = table.Column<string>(nullable: true),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    Height = table.Column<long>(nullable: false),
                    LinkUrl = table.Column<string>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    NewsDownloadFeedId = table.Column<string>(nullable: true),
                    PhotoIndex = table.Column<int>(nullable: false),
                    TenantId = table.Column<string>(nullable: false),
                    Width = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NewsDownloadPhotos", x => x.NewsDownloadPhotoId);
                    table.ForeignKey(
                        name: "FK_NewsDownloadPhotos_NewsDownloadFeeds_NewsDownloadFeedId",
                        column: x => x.NewsDownloadFeedId,
                        principalSchema: "Base",
                        principalTable: "NewsDownloadFeeds",
                        principalColumn: "NewsDownloadFeedId",
                        onDelete: ReferentialAction.Restrict);
                });

            // The table name is singular, unlike its siblings, and matches ToTable in the target
            // model, so a rename must change both.
            migrationBuilder.CreateTable(
                name: "NewsDownloadVideo",
                schema: "Base",
                columns: table => new
                {
                    NewsDownloadVideoId = table.Column<string>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    EmbedHtml = table.Column<string>(nullable: true),
                    Filter = table.Column<string>(nullable: true),
                    Height = table.Column<long>(nullable: false),
                    LinkUrl = table.Column<string>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    NewsDownloadFeedId = table.Column<string>(nullable: true),
                    PictureUrl = table.Column<string>(nullable: true),
                    TenantId = table.Column<string>(nullable: false),
                    VideoIndex = table.Column<int>(nullable: false),
                    Width = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NewsDownloadVideo", x => x.NewsDownloadVideoId);
                    table.ForeignKey(
                        name: "FK_NewsDownloadVideo_NewsDownloadFeeds_NewsDownloadFeedId",
                        column: x => x.NewsDownloadFeedId,
                        principalSchema: "Base",
                        principalTable: "NewsDownloadFeeds",
                        principalColumn: "NewsDownloadFeedId",
                        onDelete: ReferentialAction.Restrict);
                });

            // The indexes cover each foreign key column, matching the HasIndex calls in the target
            // model, so lookups of a feed's children avoid full scans.
            migrationBuilder.CreateIndex(
                name: "IX_NewsDownloadComments_NewsDownloadFeedId",
                schema: "Base",
                table: "NewsDownloadComments",
                column: "NewsDownloadFeedId");

            migrationBuilder.CreateIndex(
                name: "IX_NewsDownloadPhotos_NewsDownloadFeedId",
                schema: "Base",
                table: "NewsDownloadPhotos",
                column: "NewsDownloadFeedId");

            migrationBuilder.CreateIndex(
                name: "IX_NewsDownloadVideo_NewsDownloadFeedId",
                schema: "Base",
                table: "NewsDownloadVideo",
                column: "NewsDownloadFeedId");
        }

        /// <summary>
        /// Dropping a table also removes its foreign key and index, so no separate DropForeignKey
        /// or DropIndex steps are needed.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "NewsDownloadComments",
                schema: "Base");

            migrationBuilder.DropTable(
                name: "NewsDownloadPhotos",
                schema: "Base");

            migrationBuilder.DropTable(
                name: "NewsDownloadVideo",
                schema: "Base");

            // Any stored error text and added-news counts are lost, and a later Up restarts the
            // counts at 0.
            migrationBuilder.DropColumn(
                name: "LastErrorMessage",
                schema: "Base",
                table: "NewsDownloadSettings");

            migrationBuilder.DropColumn(
                name: "SuccessfulAddedNews",
                schema: "Base",
                table: "NewsDownloadSettings");
        }
    }
}
