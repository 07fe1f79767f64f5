/*
 * Schema migration that adds an optional team_id text column, up to 100 characters, to the
 * Wingman.JotformIntegration table, and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260407111231_AddJotformIntegrationTeamId")]
public partial class AddJotformIntegrationTeamId : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Nullable, so rows already in the table stay valid and get NULL without needing a
        // default.
        migrationBuilder.AddColumn<string>(
            name: "team_id",
            schema: "Wingman",
            table: "JotformIntegration",
            type: "character varying(100)",
            maxLength: 100,
            nullable: true);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards any team_id values stored since Up ran.
        migrationBuilder.DropColumn(
            name: "team_id",
            schema: "Wingman",
            table: "JotformIntegration");
    }
}
