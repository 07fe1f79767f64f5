/*
 * Entity Framework Core migration for ApplicationDbContext that drops the OperatorRole table from
 * the Wingman schema on upgrade and recreates it on rollback.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260107223237_RemoveOperatorRole")]
    public partial class RemoveOperatorRole : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the table discards every row it holds, and rolling back with Down restores
            // only the table's structure, not its data.
            migrationBuilder.DropTable(
                name: "OperatorRole",
                schema: "Wingman");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "OperatorRole",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    // The key constraint is named PK_OperatorRole on Id, which also makes Id
                    // unique in the recreated table.
                    table.PrimaryKey("PK_OperatorRole", x => x.Id);
                });
        }
    }
}
