/*
 * Adds a nullable module column to the Wingman.Notification table in Up and removes it in Down.
 * Existing rows hold NULL until they are written with a value.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application;

/// <summary>
/// Source module for notification record keeping.
/// </summary>
[DbContext(typeof(ApplicationDbContext))]
[Migration("20260123191000_AddModuleToNotification")]
public class AddModuleToNotification : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is capped at 50 characters, and PostgreSQL rejects any longer value on insert
        // or update.
        migrationBuilder.AddColumn<string>(
            name: "module",
            schema: "Wingman",
            table: "Notification",
            type: "character varying(50)",
            maxLength: 50,
            nullable: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Rolling back drops the column and every value stored in it, and a later Up re-creates it
        // empty.
        migrationBuilder.DropColumn(
            name: "module",
            schema: "Wingman",
            table: "Notification");
    }
}
