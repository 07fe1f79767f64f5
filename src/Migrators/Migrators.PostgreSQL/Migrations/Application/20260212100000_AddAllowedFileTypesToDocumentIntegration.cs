/*
 * Adds an optional allowed_file_types text column to DocumentIntegration, limited to 500
 * characters, and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260212100000_AddAllowedFileTypesToDocumentIntegration")]
public class AddAllowedFileTypesToDocumentIntegration : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Nullable, so existing integrations get NULL. The character varying(500) type makes the
        // database reject longer values.
        migrationBuilder.AddColumn<string>(
            name: "allowed_file_types",
            table: "DocumentIntegration",
            schema: "Wingman",
            type: "character varying(500)",
            maxLength: 500,
            nullable: true);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Rolling back discards any values stored in this column.
        migrationBuilder.DropColumn(
            name: "allowed_file_types",
            table: "DocumentIntegration",
            schema: "Wingman");
    }
}
