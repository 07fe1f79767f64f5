/*
 * Renames a column of the Operator table in the Wingman schema, from tab_label_blank to
 * tab_label_extra when applied and back when reverted, so the two methods must stay exact mirrors
 * of each other.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260322064256_RenameOperatorTabLabelBlankToExtra")]
    public partial class RenameOperatorTabLabelBlankToExtra : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the column's existing values in place, unlike dropping one column and
            // adding another.
            migrationBuilder.RenameColumn(
                name: "tab_label_blank",
                table: "Operator",
                newName: "tab_label_extra",
                schema: "Wingman");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The schema and table must match those in Up, or the revert would look for the column
            // in a different table.
            migrationBuilder.RenameColumn(
                name: "tab_label_extra",
                table: "Operator",
                newName: "tab_label_blank",
                schema: "Wingman");
        }
    }
}
