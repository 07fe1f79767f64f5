/*
 * Adds a nullable message_type column to the Wingman.Notification table in Up and drops it again
 * in Down. Because the column is nullable and has no default, existing rows simply hold NULL after
 * the upgrade.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application;

/// <summary>
/// Semantic message type for notification record keeping.
/// </summary>
[DbContext(typeof(ApplicationDbContext))]
[Migration("20260123190000_AddMessageTypeToNotification")]
public class AddMessageTypeToNotification : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // PostgreSQL rejects values longer than 20 characters for this column, so longer values
        // cannot be stored.
        migrationBuilder.AddColumn<string>(
            name: "message_type",
            schema: "Wingman",
            table: "Notification",
            type: "character varying(20)",
            maxLength: 20,
            nullable: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards its stored values, so reapplying Up brings the column back
        // empty.
        migrationBuilder.DropColumn(
            name: "message_type",
            schema: "Wingman",
            table: "Notification");
    }
}
