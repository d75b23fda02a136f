/*
 * Adds two tables to the Base schema, NewsDownloadSettings and NewsDownloadFeeds, where each feed
 * row can point to one setting row through a nullable foreign key. Up creates the settings table
 * first, then the feeds table with its key, foreign key and an index on the linking column. Down
 * removes both in the reverse order. BuildTargetModel in the same partial class describes the
 * whole model the database matches once Up has run, including these two entities.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace PelveTix.Base.Core.Migrations
{
    public partial class AddedNewsDownloadTables : Migration
    {
        /// <summary>
        /// Up must create the referenced table before the referencing one, because a foreign key
        /// constraint can only point at a primary key that already exists.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both key columns in this migration are non-nullable strings with no default, so
            // every insert has to supply its own id; TenantId is likewise non-nullable, matching
            // IsRequired in the target model.
            migrationBuilder.CreateTable(
                name: "NewsDownloadSettings",
                schema: "Base",
                columns: table => new
                {
                    NewsDownloadSettingId = table.Column<string>(nullable: false),
                    ClientName = table.Column<string>(nullable: true),
                    ClientSecurityKey = table.Column<string>(nullable: true),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    Description = table.Column<string>(nullable: true),
                    IsActive = table.Column<bool>(nullable: false),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    Name = table.Column<string>(nullable: true),
                    SortOrder = table.Column<double>(nullable: false),
                    StartTick = table.Column<long>(nullable: false),
                    TenantId = table.Column<string>(nullable: false)
                },
                constraints: table =>
                {
                    // The primary key alone makes the string id unique; nothing else on this table
                    // is unique or indexed.
                    table.PrimaryKey("PK_NewsDownloadSettings", x => x.NewsDownloadSettingId);
                });

            // NewsDownloadSettingId is nullable here, so a feed row can be stored with no setting
            // linked to it at all.
            migrationBuilder.CreateTable(
                name: "NewsDownloadFeeds",
                schema: "Base",
                columns: table => new
                {
                    NewsDownloadFeedId = table.Column<string>(nullable: false),
                    AttachedMediaType = table.Column<int>(nullable: false),
                    Caption = table.Column<string>(nullable: true),
                    Created = table.Column<DateTime>(nullable: false),
                    CreatedUtc = table.Column<DateTime>(nullable: false),
                    DeletedUtc = table.Column<DateTime>(nullable: true),
                    Dislikes = table.Column<long>(nullable: false),
                    Href = table.Column<string>(nullable: true),
                    HrefDescription = table.Column<string>(nullable: true),
                    HrefTitle = table.Column<string>(nullable: true),
                    Latitude = table.Column<decimal>(nullable: true),
                    LikeableWebFeedId = table.Column<string>(nullable: true),
                    Likes = table.Column<long>(nullable: false),
                    LocationName = table.Column<string>(nullable: true),
                    Longitude = table.Column<decimal>(nullable: true),
                    ModifiedUtc = table.Column<DateTime>(nullable: false),
                    NewsDownloadSettingId = table.Column<string>(nullable: true),
                    PostId = table.Column<string>(nullable: true),
                    Removed = table.Column<bool>(nullable: false),
                    ServiceUpdated = table.Column<DateTime>(nullable: false),
                    SharedDescription = table.Column<string>(nullable: true),
                    SharedLink = table.Column<string>(nullable: true),
                    SharedLinkImageUrl = table.Column<string>(nullable: true),
                    SharedTitle = table.Column<string>(nullable: true),
                    Source = table.Column<string>(nullable: true),
                    SourceSystem = table.Column<int>(nullable: false),
                    SourceUrl = table.Column<string>(nullable: true),
                    StatusType = table.Column<int>(nullable: false),
                    Tags = table.Column<string>(nullable: true),
                    TenantId = table.Column<string>(nullable: false),
                    Text = table.Column<string>(nullable: true),
                    Updated = table.Column<DateTime>(nullable: false),
                    UserId = table.Column<string>(nullable: true),
                    UserName = table.Column<string>(nullable: true),
                    UserPresentationName = table.Column<string>(nullable: true),
                    ViewCount = table.Column<long>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NewsDownloadFeeds", x => x.NewsDownloadFeedId);
                    // Restrict means deleting a setting fails while any feed row still holds its
                    // id, instead of deleting or nulling those feeds; feeds whose link column is
                    // null never block a delete.
                    table.ForeignKey(
                        name: "FK_NewsDownloadFeeds_NewsDownloadSettings_NewsDownloadSettingId",
                        column: x => x.NewsDownloadSettingId,
                        principalSchema: "Base",
                        principalTable: "NewsDownloadSettings",
                        principalColumn: "NewsDownloadSettingId",
                        onDelete: ReferentialAction.Restrict);
                });

            // Indexing the foreign key column speeds up finding all feeds for one setting and the
            // database's own check when a setting row is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_NewsDownloadFeeds_NewsDownloadSettingId",
                schema: "Base",
                table: "NewsDownloadFeeds",
                column: "NewsDownloadSettingId");
        }

        /// <summary>
        /// Down undoes Up exactly, so rolling back loses every row stored in both tables.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Feeds go first because their foreign key references settings; dropping the settings
            // table while that constraint exists would fail. Dropping a table also removes its
            // index and foreign key.
            migrationBuilder.DropTable(
                name: "NewsDownloadFeeds",
                schema: "Base");

            migrationBuilder.DropTable(
                name: "NewsDownloadSettings",
                schema: "Base");
        }
    }
}
