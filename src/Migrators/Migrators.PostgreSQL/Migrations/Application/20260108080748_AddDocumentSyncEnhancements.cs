using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    public partial class AddDocumentSyncEnhancements : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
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

            migrationBuilder.DropTable(
                name: "DocumentIntegration",
                schema: "Wingman");
        }
    }
}
