/*
 * Adds a table in the Wingman schema that stores Apple Push Notification service settings, and
 * removes it again on rollback. Entity Framework Core runs Up when applying this migration and
 * Down when reverting it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260115203235_AddPushNotificationIntegration")]
    public partial class AddPushNotificationIntegration : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every credential column is nullable, so a row can hold only the certificate pair or
            // only the team, key and private-key set. The p12 and private-key columns are
            // unbounded text, while the others reject values over 200 or 100 characters. Inserts
            // that omit apns_use_sandbox get true.
            migrationBuilder.CreateTable(
                name: "PushNotificationIntegration",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    apns_certificate_p12 = table.Column<string>(type: "text", nullable: true),
                    apns_certificate_password = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    apns_bundle_id = table.Column<string>(type: "character varying(200)", maxLength: 200, nullable: true),
                    apns_team_id = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    apns_key_id = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true),
                    apns_private_key = table.Column<string>(type: "text", nullable: true),
                    apns_use_sandbox = table.Column<bool>(type: "boolean", nullable: false, defaultValue: true)
                },
                constraints: table =>
                {
                    // Id has no database default, so the application must supply each Guid. No
                    // foreign keys or indexes link these rows to other tables.
                    table.PrimaryKey("PK_PushNotificationIntegration", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also deletes every stored credential row, and nothing preserves
            // them.
            migrationBuilder.DropTable(
                name: "PushNotificationIntegration",
                schema: "Wingman");
        }
    }
}
