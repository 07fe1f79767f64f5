/*
 * Adds a non-null boolean is_active column to EmergencyContent and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260218110000_AddIsActiveToEmergencyContent")]
public class AddIsActiveToEmergencyContent : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // With a default of true, every row already present counts as active right after the
        // upgrade. So does any insert that leaves the column out.
        migrationBuilder.AddColumn<bool>(
            name: "is_active",
            table: "EmergencyContent",
            schema: "Wingman",
            type: "boolean",
            nullable: false,
            defaultValue: true);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "is_active",
            table: "EmergencyContent",
            schema: "Wingman");
    }
}
