/*
 * Removes eighteen tables from the "Wingman" schema of a PostgreSQL database as one Entity
 * Framework Core migration, and declares how to bring them back when the migration is reverted. Up
 * issues a DROP TABLE for each name in a fixed sequence, and Down issues CREATE TABLE for the same
 * names in exactly the reverse sequence. The two methods share no state. The EF Core migrations
 * runner calls Up when applying the migration and Down when rolling it back. Any rows held in
 * these tables are gone once Up runs, because Down creates empty tables.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Npgsql.EntityFrameworkCore.PostgreSQL.Metadata;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    public partial class RemoveDeletedEntities : Migration
    {
        /// <summary>
        /// Runs when the database is migrated forward past this migration. Each call names the
        /// schema explicitly, so the drop targets "Wingman" rather than whatever the connection's
        /// search path resolves first. EF Core quotes identifiers for PostgreSQL, and a quoted name
        /// is case-sensitive, so each name must match the existing table exactly. A drop without IF
        /// EXISTS fails on a missing table instead of skipping it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The drops run top to bottom. PostgreSQL refuses a plain DROP TABLE while another
            // table's foreign key still points at it. If such links exist, a referencing table
            // must be dropped before the table it references, so reordering these calls could make
            // the migration fail.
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

            // OperatorForm and OperatorIntegration are dropped last, after OperatorFormSubmission,
            // OperatorIntegrationFolder and RoleIntegrationFolderAccess. Keeping them after those
            // tables preserves the ordering rule above if those tables reference them.
            migrationBuilder.DropTable(
                name: "OperatorForm",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OperatorIntegration",
                schema: "Wingman");
        }

        /// <summary>
        /// Runs on rollback and recreates the same eighteen tables in the reverse of Up's order, so
        /// the table Up dropped last is created first. Each table gets only a single uuid Id column
        /// and its primary key. No other columns, indexes, foreign keys or rows are created, and
        /// the data removed by Up is not restored.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // As a worked example of the order, OperatorIntegration was the eighteenth table
            // dropped in Up, so it is the first one created here. DeviceErrorLog, which Up dropped
            // first, is created last.
            migrationBuilder.CreateTable(
                name: "OperatorIntegration",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    // The constraint name is the table name prefixed with "PK_", the pattern EF
                    // Core uses by default. A later migration that alters or drops this key by
                    // name depends on that exact string.
                    table.PrimaryKey("PK_OperatorIntegration", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorForm",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorForm", x => x.Id);
                });

            // RoleIntegrationFolderAccess, like every table in this method, comes back empty with
            // only its key column.
            migrationBuilder.CreateTable(
                name: "RoleIntegrationFolderAccess",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RoleIntegrationFolderAccess", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PublicationSource",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PublicationSource", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PublicationFolder",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PublicationFolder", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PublicationFileVersion",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PublicationFileVersion", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PublicationFile",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PublicationFile", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "PublicationDeviceCopy",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_PublicationDeviceCopy", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorRolePermission",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorRolePermission", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorIntegrationFolder",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorIntegrationFolder", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorFormSubmission",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorFormSubmission", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "NotificationUserStatus",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_NotificationUserStatus", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "IncidentReport",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_IncidentReport", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "Event",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Event", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "DeviceSyncQueue",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeviceSyncQueue", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "DeviceSyncLog",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeviceSyncLog", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "DeviceStorageStat",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeviceStorageStat", x => x.Id);
                });

            // DeviceErrorLog, the first table Up removed, is the last one recreated, which
            // completes the mirror of Up's sequence.
            migrationBuilder.CreateTable(
                name: "DeviceErrorLog",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    // Once this key is created, all eighteen tables exist again in the "Wingman"
                    // schema, so applying Up a second time can drop them without a missing-table
                    // error.
                    table.PrimaryKey("PK_DeviceErrorLog", x => x.Id);
                });
        }
    }
}
