/*
 * Adds a nullable last_submission timestamp-with-time-zone column to the Wingman.JotformForm
 * table, and drops it again on rollback.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application;

/// <inheritdoc />
[DbContext(typeof(ApplicationDbContext))]
[Migration("20260110141735_AddLastSubmissionToJotformForm")]
public partial class AddLastSubmissionToJotformForm : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Because the column is nullable, existing rows need no default value and simply hold null
        // until a submission time is written.
        migrationBuilder.AddColumn<DateTime>(
            name: "last_submission",
            schema: "Wingman",
            table: "JotformForm",
            type: "timestamp with time zone",
            nullable: true);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column also deletes every stored submission time, so a rollback followed by
        // reapplying the migration leaves all values null.
        migrationBuilder.DropColumn(
            name: "last_submission",
            schema: "Wingman",
            table: "JotformForm");
    }
}
