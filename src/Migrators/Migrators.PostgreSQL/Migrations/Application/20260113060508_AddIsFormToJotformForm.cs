/*
 * Adds a non-nullable boolean is_form column to the Wingman.JotformForm table and indexes it; Down
 * undoes both steps in reverse order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260113060508_AddIsFormToJotformForm")]
    public partial class AddIsFormToJotformForm : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of false gives every existing row a value, which the NOT NULL constraint
            // requires when the column is added to a populated table.
            migrationBuilder.AddColumn<bool>(
                name: "is_form",
                schema: "Wingman",
                table: "JotformForm",
                type: "boolean",
                nullable: false,
                defaultValue: false);

            // A plain B-tree index on the single boolean column.
            migrationBuilder.CreateIndex(
                name: "IX_JotformForm_is_form",
                schema: "Wingman",
                table: "JotformForm",
                column: "is_form");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The index is removed before the column it covers, mirroring Up in reverse.
            migrationBuilder.DropIndex(
                name: "IX_JotformForm_is_form",
                schema: "Wingman",
                table: "JotformForm");

            // Dropping the column discards every stored is_form value.
            migrationBuilder.DropColumn(
                name: "is_form",
                schema: "Wingman",
                table: "JotformForm");
        }
    }
}
