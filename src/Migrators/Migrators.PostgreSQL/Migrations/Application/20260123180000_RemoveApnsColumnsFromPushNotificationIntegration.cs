/*
 * EF Core migration for ApplicationDbContext that removes seven apns_-prefixed columns from the
 * Wingman.PushNotificationIntegration table in Up and re-creates them in Down. Down restores only
 * the schema, with each column's type, length and nullability written out. It does not restore the
 * values that Up discarded. Rolling back therefore gives NULL in every re-added nullable column
 * and true in apns_use_sandbox.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application;

/// <summary>
/// The Migration attribute's ID sets this migration's place in EF Core's ordering, so its timestamp
/// prefix runs it before the three other migrations with later IDs on the same day.
/// </summary>
[DbContext(typeof(ApplicationDbContext))]
[Migration("20260123180000_RemoveApnsColumnsFromPushNotificationIntegration")]
public class RemoveApnsColumnsFromPushNotificationIntegration : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Each DropColumn deletes the column together with its stored values, so anything held in
        // these seven columns is gone once Up runs.
        migrationBuilder.DropColumn(
            name: "apns_certificate_p12",
            schema: "Wingman",
            table: "PushNotificationIntegration");

        migrationBuilder.DropColumn(
            name: "apns_certificate_password",
            schema: "Wingman",
            table: "PushNotificationIntegration");

        migrationBuilder.DropColumn(
            name: "apns_bundle_id",
            schema: "Wingman",
            table: "PushNotificationIntegration");

        migrationBuilder.DropColumn(
            name: "apns_team_id",
            schema: "Wingman",
            table: "PushNotificationIntegration");

        migrationBuilder.DropColumn(
            name: "apns_key_id",
            schema: "Wingman",
            table: "PushNotificationIntegration");

        migrationBuilder.DropColumn(
            name: "apns_private_key",
            schema: "Wingman",
            table: "PushNotificationIntegration");

        migrationBuilder.DropColumn(
            name: "apns_use_sandbox",
            schema: "Wingman",
            table: "PushNotificationIntegration");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The columns come back in the order they were dropped, with explicit PostgreSQL types.
        // The text columns have no length limit, while the varchar columns are capped at 200 or
        // 100 characters.
        migrationBuilder.AddColumn<string>(
            name: "apns_certificate_p12",
            schema: "Wingman",
            table: "PushNotificationIntegration",
            type: "text",
            nullable: true);

        migrationBuilder.AddColumn<string>(
            name: "apns_certificate_password",
            schema: "Wingman",
            table: "PushNotificationIntegration",
            type: "character varying(200)",
            maxLength: 200,
            nullable: true);

        migrationBuilder.AddColumn<string>(
            name: "apns_bundle_id",
            schema: "Wingman",
            table: "PushNotificationIntegration",
            type: "character varying(200)",
            maxLength: 200,
            nullable: true);

        migrationBuilder.AddColumn<string>(
            name: "apns_team_id",
            schema: "Wingman",
            table: "PushNotificationIntegration",
            type: "character varying(100)",
            maxLength: 100,
            nullable: true);

        migrationBuilder.AddColumn<string>(
            name: "apns_key_id",
            schema: "Wingman",
            table: "PushNotificationIntegration",
            type: "character varying(100)",
            maxLength: 100,
            nullable: true);

        migrationBuilder.AddColumn<string>(
            name: "apns_private_key",
            schema: "Wingman",
            table: "PushNotificationIntegration",
            type: "text",
            nullable: true);

        // apns_use_sandbox is the only non-nullable column re-added. The defaultValue true is what
        // lets PostgreSQL fill existing rows; without it, adding a NOT NULL column to a non-empty
        // table fails.
        migrationBuilder.AddColumn<bool>(
            name: "apns_use_sandbox",
            schema: "Wingman",
            table: "PushNotificationIntegration",
            type: "boolean",
            nullable: false,
            defaultValue: true);
    }
}
