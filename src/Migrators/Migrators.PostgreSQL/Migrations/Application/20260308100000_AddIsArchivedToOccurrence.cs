/*
 * Adds a non-null is_archived flag to Occurrence with an index on it. Rollback drops the index and
 * then the column, the reverse of Up.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260308100000_AddIsArchivedToOccurrence")]
public class AddIsArchivedToOccurrence : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The false default backfills every existing occurrence as not archived and lets the NOT
        // NULL column be added to rows already present.
        migrationBuilder.AddColumn<bool>(
            name: "is_archived",
            table: "Occurrence",
            schema: "Wingman",
            type: "boolean",
            nullable: false,
            defaultValue: false);

        // The index name uses IsArchived casing while the column is is_archived. Down must repeat
        // this exact name to find and drop the index.
        migrationBuilder.CreateIndex(
            name: "IX_Occurrence_IsArchived",
            table: "Occurrence",
            schema: "Wingman",
            column: "is_archived");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropIndex(
            name: "IX_Occurrence_IsArchived",
            table: "Occurrence",
            schema: "Wingman");

        migrationBuilder.DropColumn(
            name: "is_archived",
            table: "Occurrence",
            schema: "Wingman");
    }
}
