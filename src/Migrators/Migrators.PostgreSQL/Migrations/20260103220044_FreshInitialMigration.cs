using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260103220044_FreshInitialMigration")]
    public partial class FreshInitialMigration : Migration
    {

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropTable(
                name: "AuditTrails",
                schema: "Auditing");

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
                name: "LoginHistory",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "NotificationUserStatus",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorContact",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorEmailSetting",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorEmergencyPlan",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorFeature",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorFormSubmission",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorIntegrationFolder",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorLink",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorNews",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorOccurrenceForm",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorRolePermission",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorUserRole",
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
                name: "RoleClaims",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "RoleIntegrationFolderAccess",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "SubscriptionPlan",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "TrainingUserStatus",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "Translation",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "UserClaims",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "UserLogins",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "UserMobileDeviceInfo",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "UserRoles",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "UserTokens",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "Notification",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorForm",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorIntegration",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorRole",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "TrainingBulletin",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorUser",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "Roles",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "Users",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "Operator",
                schema: "Wingman");
        }
    }
}
