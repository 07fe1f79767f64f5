/*
 * Removes the highlight and page_title columns from EmergencyContent. Down re-creates them as
 * non-null varchar columns of 2000 and 500 characters, filled with an empty default, so text
 * dropped by Up is not brought back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260218100000_RemovePageTitleAndHighlightFromEmergencyContent")]
public class RemovePageTitleAndHighlightFromEmergencyContent : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Dropping these columns permanently deletes the text stored in them for every row.
        migrationBuilder.DropColumn(
            name: "highlight",
            table: "EmergencyContent",
            schema: "Wingman");

        migrationBuilder.DropColumn(
            name: "page_title",
            table: "EmergencyContent",
            schema: "Wingman");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The empty default lets a NOT NULL column be re-added to a table that has rows. Each row
        // gets that default, not the text it held before.
        migrationBuilder.AddColumn<string>(
            name: "highlight",
            table: "EmergencyContent",
            schema: "Wingman",
            type: "character varying(2000)",
            maxLength: 2000,
            nullable: false,
            defaultValue: "");

        // Same pattern as highlight, with the 500-character limit.
        migrationBuilder.AddColumn<string>(
            name: "page_title",
            table: "EmergencyContent",
            schema: "Wingman",
            type: "character varying(500)",
            maxLength: 500,
            nullable: false,
            defaultValue: "");
    }
}
