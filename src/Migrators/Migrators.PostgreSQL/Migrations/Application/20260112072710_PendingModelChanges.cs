/*
 * Adds an optional ProjectId text column, up to 200 characters, to the DocumentIntegration table
 * in the Wingman schema, and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;
#nullable disable
namespace Migrators.PostgreSQL.Migrations.Application;
[DbContext(typeof(ApplicationDbContext))]
[Migration("20260112072710_PendingModelChanges")]
public partial class PendingModelChanges : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Being nullable, existing rows simply get null, so no default value is needed.
        migrationBuilder.AddColumn<string>(
            name: "ProjectId",
            schema: "Wingman",
            table: "DocumentIntegration",
            type: "character varying(200)",
            maxLength: 200,
            nullable: true);
    }
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Any ProjectId values stored since Up ran are lost.
        migrationBuilder.DropColumn(
            name: "ProjectId",
            schema: "Wingman",
            table: "DocumentIntegration");
    }
}
