/*
 * Entity Framework Core migration for the application context: applying it drops the
 * additional_data column from the Occurrence table in the Wingman schema, and rolling it back adds
 * that column again.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260108191328_RemoveAdditionalDataColumn")]
    public partial class RemoveAdditionalDataColumn : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it, and Down recreates only the
            // column, not its data.
            migrationBuilder.DropColumn(
                name: "additional_data",
                schema: "Wingman",
                table: "Occurrence");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column comes back nullable with no default, so existing rows can hold null once
            // it is restored.
            migrationBuilder.AddColumn<string>(
                name: "additional_data",
                schema: "Wingman",
                table: "Occurrence",
                type: "text",
                nullable: true);
        }
    }
}
