using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    public partial class RemoveDeletedEntities : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "DeviceErrorLog",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "DeviceStorageStat",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "DeviceSyncLog",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "DeviceSyncQueue",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "Event",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "IncidentReport",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "NotificationUserStatus",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorFormSubmission",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorIntegrationFolder",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorRolePermission",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "PublicationDeviceCopy",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "PublicationFile",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "PublicationFileVersion",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "PublicationFolder",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "PublicationSource",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "RoleIntegrationFolderAccess",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorForm",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorIntegration",
                schema: "Wingman");
        }
    }
}
