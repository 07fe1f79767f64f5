/*
 * Removes the boolean is_mobile column and its index from the JotformForm table in the Wingman
 * schema; Down adds both back in reverse order.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260113071833_RemoveIsMobileFromJotformForm")]
    public partial class RemoveIsMobileFromJotformForm : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The index is built on is_mobile, so it is dropped by name before the column it
            // covers.
            migrationBuilder.DropIndex("IX_JotformForm_is_mobile", "JotformForm", "Wingman");
            migrationBuilder.DropColumn("is_mobile", "JotformForm", "Wingman");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable with a default of false, so every row present when Down
            // runs gets false rather than its earlier value.
            migrationBuilder.AddColumn<bool>("is_mobile", "JotformForm", "boolean", schema: "Wingman", nullable: false, defaultValue: false);
            // Runs only after AddColumn because the index needs is_mobile to exist.
            migrationBuilder.CreateIndex("IX_JotformForm_is_mobile", "JotformForm", "is_mobile", "Wingman");
        }
    }
}
