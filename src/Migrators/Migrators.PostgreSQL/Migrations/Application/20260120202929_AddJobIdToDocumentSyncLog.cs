/*
 * EF Core migration that adds a nullable text column job_id to the Wingman.DocumentSyncLog table
 * in Up and drops it again in Down.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(Wingman.Infrastructure.Persistence.Context.ApplicationDbContext))]
    [Migration("20260120202929_AddJobIdToDocumentSyncLog")]
    public partial class AddJobIdToDocumentSyncLog : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable and has no default, so existing log rows keep null in job_id
            // and need no backfill.
            migrationBuilder.AddColumn<string>(
                name: "job_id",
                schema: "Wingman",
                table: "DocumentSyncLog",
                type: "text",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any job ids stored since Up ran.
            migrationBuilder.DropColumn(
                name: "job_id",
                schema: "Wingman",
                table: "DocumentSyncLog");
        }
    }
}
