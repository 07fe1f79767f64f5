/*
 * Creates, as an EF Core migration for PostgreSQL, a table in the "Wingman" schema mapping an
 * external form id to a mobile flag. Up builds the table and then its two indexes; Down drops the
 * table again.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260110125556_AddJotformFormFlags")]
    public partial class AddJotformFormFlags : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table must exist before the indexes below can be created on its columns.
            migrationBuilder.CreateTable(
                name: "JotformForm",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    external_form_id = table.Column<string>(type: "text", nullable: false),
                    is_mobile = table.Column<bool>(type: "boolean", nullable: false, defaultValue: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_JotformForm", x => x.Id);
                });

            // Unique, so inserting a second row with an existing external_form_id fails.
            migrationBuilder.CreateIndex(
                name: "IX_JotformForm_external_form_id",
                schema: "Wingman",
                table: "JotformForm",
                column: "external_form_id",
                unique: true);

            // Non-unique index, because many rows share each flag value.
            migrationBuilder.CreateIndex(
                name: "IX_JotformForm_is_mobile",
                schema: "Wingman",
                table: "JotformForm",
                column: "is_mobile");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table in PostgreSQL also drops its indexes, so no DropIndex calls are
            // needed.
            migrationBuilder.DropTable(
                name: "JotformForm",
                schema: "Wingman");
        }
    }
}
