/*
 * Adds a non-null boolean is_default flag to PublicationCategory and indexes it. Up adds the
 * column before the index. Down removes the index first and then the column.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260211000000_AddIsDefaultToPublicationCategory")]
public class AddIsDefaultToPublicationCategory : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The false default lets a NOT NULL column be added to a table that already holds rows.
        // Every existing category starts out as non-default.
        migrationBuilder.AddColumn<bool>(
            name: "is_default",
            table: "PublicationCategory",
            schema: "Wingman",
            type: "boolean",
            nullable: false,
            defaultValue: false);

        // This index is not unique, so nothing at the database level stops several categories from
        // all having is_default set to true.
        migrationBuilder.CreateIndex(
            name: "IX_PublicationCategory_is_default",
            table: "PublicationCategory",
            schema: "Wingman",
            column: "is_default");
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Mirrors Up in reverse, taking the index off before the column it covers.
        migrationBuilder.DropIndex(
            name: "IX_PublicationCategory_is_default",
            table: "PublicationCategory",
            schema: "Wingman");

        migrationBuilder.DropColumn(
            name: "is_default",
            table: "PublicationCategory",
            schema: "Wingman");
    }
}
