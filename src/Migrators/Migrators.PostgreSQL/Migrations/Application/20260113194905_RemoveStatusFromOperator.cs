/*
 * Entity Framework Core migration that drops the status column from the Wingman.Operator table,
 * and on rollback re-adds it as a nullable fifty-character varying string.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260113194905_RemoveStatusFromOperator")]
    public partial class RemoveStatusFromOperator : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored status value, so rolling back cannot
            // restore them.
            migrationBuilder.DropColumn(
                name: "status",
                schema: "Wingman",
                table: "Operator");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column returns as nullable, so existing rows can take it without a default and
            // every row's status is null.
            migrationBuilder.AddColumn<string>(
                name: "status",
                schema: "Wingman",
                table: "Operator",
                type: "character varying(50)",
                maxLength: 50,
                nullable: true);
        }
    }
}
