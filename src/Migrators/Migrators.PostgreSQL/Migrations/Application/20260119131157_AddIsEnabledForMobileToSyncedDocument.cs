/*
 * Adds a non-nullable PostgreSQL boolean column, is_enabled_for_mobile, to the
 * Wingman.SyncedDocument table, and Down removes it again.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260119131157_AddIsEnabledForMobileToSyncedDocument")]
    public partial class AddIsEnabledForMobileToSyncedDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so the false default gives every existing row a value
            // while the column is added.
            migrationBuilder.AddColumn<bool>(
                name: "is_enabled_for_mobile",
                schema: "Wingman",
                table: "SyncedDocument",
                type: "boolean",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any stored flags. Applying Up again resets every row to
            // false.
            migrationBuilder.DropColumn(
                name: "is_enabled_for_mobile",
                schema: "Wingman",
                table: "SyncedDocument");
        }
    }
}
