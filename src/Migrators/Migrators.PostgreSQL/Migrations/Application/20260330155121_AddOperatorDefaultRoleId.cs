/*
 * Entity Framework Core migration that adds an optional default_role_id text column to the
 * Wingman.Operator table in Up and removes it again in Down, so the two steps undo each other.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260330155121_AddOperatorDefaultRoleId")]
    public partial class AddOperatorDefaultRoleId : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Being nullable, the column can be added to a table with existing rows without giving
            // them a value; they hold null.
            migrationBuilder.AddColumn<string>(
                name: "default_role_id",
                schema: "Wingman",
                table: "Operator",
                type: "character varying(450)",
                maxLength: 450,
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every value stored in it.
            migrationBuilder.DropColumn(
                name: "default_role_id",
                schema: "Wingman",
                table: "Operator");
        }
    }
}
