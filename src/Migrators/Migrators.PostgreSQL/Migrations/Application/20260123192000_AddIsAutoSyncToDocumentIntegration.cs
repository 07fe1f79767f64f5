/*
 * Adds a non-nullable IsAutoSync boolean to the Wingman.DocumentIntegration table in Up and drops
 * it in Down. Unlike the snake_case columns elsewhere, this name is PascalCase, so raw SQL must
 * quote it as "IsAutoSync" because PostgreSQL folds unquoted names to lowercase.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application;

/// <summary>
/// Adds IsAutoSync property to DocumentIntegration entity.
/// </summary>
[DbContext(typeof(ApplicationDbContext))]
[Migration("20260123192000_AddIsAutoSyncToDocumentIntegration")]
public class AddIsAutoSyncToDocumentIntegration : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // NOT NULL with defaultValue true means every existing row is set to true during the
        // upgrade; without a default, the column could not be added to a non-empty table.
        migrationBuilder.AddColumn<bool>(
            name: "IsAutoSync",
            schema: "Wingman",
            table: "DocumentIntegration",
            type: "boolean",
            nullable: false,
            defaultValue: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "IsAutoSync",
            schema: "Wingman",
            table: "DocumentIntegration");
    }
}
