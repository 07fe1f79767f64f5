/*
 * Adds a unique index on report_number in the Wingman.Occurrence table and drops it on rollback;
 * EF Core runs Up when applying and Down when reverting.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrators.PostgreSQL.Migrations.Application
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Wingman.Infrastructure.Persistence.Context;

    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260107204011_UpdateOccurrenceReportNumber")]
    public partial class UpdateOccurrenceReportNumber : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Since unique is true, creating this fails if existing rows share a report_number,
            // and later duplicate writes are rejected.
            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_report_number",
                schema: "Wingman",
                table: "Occurrence",
                column: "report_number",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The name and schema match Up, so rollback removes only that index and keeps the
            // column and its data.
            migrationBuilder.DropIndex(
                name: "IX_Occurrence_report_number",
                schema: "Wingman",
                table: "Occurrence");
        }
    }
}
