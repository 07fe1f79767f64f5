/*
 * Creates seven tables in the Wingman schema when the migration is applied, and drops them again
 * when it is rolled back. The EF Core migrations runner calls Up and Down. Each table gets only a
 * non-nullable uuid Id column and a primary key named PK_ followed by the table name. Down removes
 * the tables in the reverse of the order Up creates them.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    public partial class AddDocumentSyncEnhancements : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No EnsureSchema call comes before this, so the Wingman schema must already exist in
            // the PostgreSQL database or the CREATE TABLE fails. The Id column has no default
            // value, so every insert must supply its own uuid.
            migrationBuilder.CreateTable(
                name: "DocumentIntegration",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key keeps Id unique and non-null, so the database rejects an
                    // insert that repeats an existing uuid.
                    table.PrimaryKey("PK_DocumentIntegration", x => x.Id);
                });

            // Same single-column shape as DocumentIntegration, and this migration declares no
            // foreign key linking the two tables.
            migrationBuilder.CreateTable(
                name: "DocumentIntegrationFolder",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentIntegrationFolder", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "SyncedDocument",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SyncedDocument", x => x.Id);
                });

            // Like the other tables here, DocumentSyncLog holds nothing but its key until later
            // schema changes add columns.
            migrationBuilder.CreateTable(
                name: "DocumentSyncLog",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DocumentSyncLog", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "UserDocumentStatus",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserDocumentStatus", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "SyncCheckpoint",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SyncCheckpoint", x => x.Id);
                });

            // Last table created, so Down drops it first.
            migrationBuilder.CreateTable(
                name: "DeviceSyncState",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeviceSyncState", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping a table also removes its primary key and every row in it, so rolling back
            // discards any data held in these seven tables.
            migrationBuilder.DropTable(
                name: "DeviceSyncState",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "SyncCheckpoint",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "UserDocumentStatus",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "DocumentSyncLog",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "SyncedDocument",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "DocumentIntegrationFolder",
                schema: "Wingman");

            // DocumentIntegration is dropped last, mirroring its creation first in Up.
            migrationBuilder.DropTable(
                name: "DocumentIntegration",
                schema: "Wingman");
        }
    }
}
