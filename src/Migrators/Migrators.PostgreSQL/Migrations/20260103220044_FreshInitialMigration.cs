/*
 * Builds the PostgreSQL database structure for ApplicationDbContext through Entity Framework
 * Core's migration API. Up creates the Identity, Auditing and main application schemas, then the
 * tables with their primary and foreign keys, and finally the secondary indexes; Down drops the
 * tables again. Order inside Up matters because a foreign key can only point at a table that
 * already exists, so Operator, OperatorUser and OccurrenceReportType are created before
 * UserMobileDeviceInfo and Occurrence, and every index is added after all tables. Down reverses
 * that dependency order, dropping Occurrence and UserMobileDeviceInfo before the tables they
 * reference, and it removes tables only, leaving the three schemas in place after a rollback.
 */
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
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Schemas are ensured before any CreateTable call because each table below names one
            // of them as its schema. The PostgreSQL provider emits this as a create-if-missing
            // statement, so a database that already has the Identity schema does not fail on this
            // step.
            migrationBuilder.EnsureSchema(
                name: "Identity");

            // In this migration the Auditing schema holds only the AuditTrails table.
            migrationBuilder.EnsureSchema(
                name: "Auditing");

            // Most tables go into this schema. Each foreign key in this migration both starts and
            // ends inside it, so none of these constraints crosses a schema boundary.
            migrationBuilder.EnsureSchema(
                name: "Wingman");

            // Operator must exist before Occurrence, whose OperatorId1 foreign key references its
            // Id. The uuid key has no database default, so each insert has to supply Id itself.
            // status is capped at 50 characters: PostgreSQL rejects a 51-character value with an
            // error instead of truncating it, while null is accepted. tab_label_blank is unbounded
            // text.
            migrationBuilder.CreateTable(
                name: "Operator",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    status = table.Column<string>(type: "character varying(50)", maxLength: 50, nullable: true),
                    tab_label_blank = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Operator", x => x.Id);
                });

            // The Identity user table is keyed by text rather than uuid, so any distinct string
            // can serve as an Id. Both booleans are NOT NULL with no default, so an insert that
            // leaves either one out fails instead of storing false.
            migrationBuilder.CreateTable(
                name: "Users",
                schema: "Identity",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false),
                    IsActive = table.Column<bool>(type: "boolean", nullable: false),
                    IsMobileUser = table.Column<bool>(type: "boolean", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Users", x => x.Id);
                });

            // Roles is keyed by text like Users. RoleClaims.RoleId, created later, is also text,
            // so the two compare without a cast, but no foreign key links them in this migration.
            migrationBuilder.CreateTable(
                name: "Roles",
                schema: "Identity",
                columns: table => new
                {
                    Id = table.Column<string>(type: "text", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Roles", x => x.Id);
                });

            // OperatorUser has to exist before UserMobileDeviceInfo, whose operator_user_id
            // foreign key points at this table's Id. Because that key cascades, deleting a row
            // here also deletes that user's device rows.
            migrationBuilder.CreateTable(
                name: "OperatorUser",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorUser", x => x.Id);
                });

            // This table and several that follow carry only a uuid primary key in this migration.
            // With no column default, rows can only be inserted with an explicitly supplied Id.
            migrationBuilder.CreateTable(
                name: "TrainingBulletin",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TrainingBulletin", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorRole",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorRole", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorIntegration",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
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

            migrationBuilder.CreateTable(
                name: "Notification",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Notification", x => x.Id);
                });

            // UserTokens, UserRoles, UserLogins and UserClaims use uuid keys even though Users.Id
            // is text, and none of them has a column that refers to Users here.
            migrationBuilder.CreateTable(
                name: "UserTokens",
                schema: "Identity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserTokens", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "UserRoles",
                schema: "Identity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserRoles", x => x.Id);
                });

            // operator_user_id and device_id are required, and push_token is optional. The foreign
            // key below makes the database reject a row whose operator_user_id matches no
            // OperatorUser.Id.
            migrationBuilder.CreateTable(
                name: "UserMobileDeviceInfo",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    operator_user_id = table.Column<Guid>(type: "uuid", nullable: false),
                    device_id = table.Column<string>(type: "text", nullable: false),
                    push_token = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserMobileDeviceInfo", x => x.Id);
                    // Cascade delete: removing OperatorUser row X also removes, in the same
                    // statement, every UserMobileDeviceInfo row with operator_user_id = X, so no
                    // device row is left pointing at a missing user.
                    table.ForeignKey(
                        name: "FK_UserMobileDeviceInfo_OperatorUser_operator_user_id",
                        column: x => x.operator_user_id,
                        principalSchema: "Wingman",
                        principalTable: "OperatorUser",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "UserLogins",
                schema: "Identity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserLogins", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "UserClaims",
                schema: "Identity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_UserClaims", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "Translation",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Translation", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "TrainingUserStatus",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_TrainingUserStatus", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "SubscriptionPlan",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_SubscriptionPlan", x => x.Id);
                });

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

            // RoleId is required text and gets its own index later for lookups by role. No foreign
            // key to Roles is declared, so the database accepts a RoleId that matches no role.
            // ClaimType and ClaimValue may both be null.
            migrationBuilder.CreateTable(
                name: "RoleClaims",
                schema: "Identity",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    RoleId = table.Column<string>(type: "text", nullable: false),
                    ClaimType = table.Column<string>(type: "text", nullable: true),
                    ClaimValue = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_RoleClaims", x => x.Id);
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
                name: "OperatorUserRole",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorUserRole", x => x.Id);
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
                name: "OperatorOccurrenceForm",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorOccurrenceForm", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorNews",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorNews", x => x.Id);
                });

            // operator_id is required and indexed later, but it is not declared as a foreign key
            // to Operator. Its values are therefore not checked against Operator rows, and
            // deleting an Operator leaves these rows in place.
            migrationBuilder.CreateTable(
                name: "OperatorLink",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    operator_id = table.Column<Guid>(type: "uuid", nullable: false),
                    category = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorLink", x => x.Id);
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
                name: "OperatorFeature",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorFeature", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorEmergencyPlan",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorEmergencyPlan", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OperatorEmailSetting",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorEmailSetting", x => x.Id);
                });

            // This table follows the same pattern as OperatorLink for operator_id. is_active and
            // is_emergency are NOT NULL with no default, so every insert must set both, while
            // contact_type may be null.
            migrationBuilder.CreateTable(
                name: "OperatorContact",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    operator_id = table.Column<Guid>(type: "uuid", nullable: false),
                    is_active = table.Column<bool>(type: "boolean", nullable: false),
                    is_emergency = table.Column<bool>(type: "boolean", nullable: false),
                    contact_type = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OperatorContact", x => x.Id);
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

            // user_id is nullable, unindexed text, so a row can record an attempt with no user
            // attached. CreatedOn is timestamp with time zone, which PostgreSQL stores as an
            // absolute instant normalised to UTC; 10:00 at +02:00 and 08:00 UTC are the same
            // stored value.
            migrationBuilder.CreateTable(
                name: "LoginHistory",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    user_id = table.Column<string>(type: "text", nullable: true),
                    is_success = table.Column<bool>(type: "boolean", nullable: false),
                    CreatedOn = table.Column<DateTime>(type: "timestamp with time zone", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_LoginHistory", x => x.Id);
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

            migrationBuilder.CreateTable(
                name: "DeviceErrorLog",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DeviceErrorLog", x => x.Id);
                });

            // This is the only table placed in the Auditing schema, so the matching DropTable in
            // Down must name that schema to find it.
            migrationBuilder.CreateTable(
                name: "AuditTrails",
                schema: "Auditing",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_AuditTrails", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OccurrenceReportType",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OccurrenceReportType", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "OccurrenceCategory",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OccurrenceCategory", x => x.Id);
                });

            // Both text columns are required and length-limited. PostgreSQL rejects a page_title
            // of 501 characters or a highlight of 2001 characters with an error instead of cutting
            // it short.
            migrationBuilder.CreateTable(
                name: "EmergencyContent",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    page_title = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: false),
                    highlight = table.Column<string>(type: "character varying(2000)", maxLength: 2000, nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_EmergencyContent", x => x.Id);
                });

            migrationBuilder.CreateTable(
                name: "JotformIntegration",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_JotformIntegration", x => x.Id);
                });

            // Occurrence comes last because it references both OccurrenceReportType and Operator.
            // Two nullable uuid columns, OccurrenceReportTypeId and report_type_id, each point at
            // OccurrenceReportType under different delete rules. hazard_categories and
            // type_of_report are limited to 500 and 100 characters, while report_number,
            // reported_by_user_id and additional_data are unbounded text.
            migrationBuilder.CreateTable(
                name: "Occurrence",
                schema: "Wingman",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    report_number = table.Column<string>(type: "text", nullable: true),
                    reported_by_user_id = table.Column<string>(type: "text", nullable: true),
                    additional_data = table.Column<string>(type: "text", nullable: true),
                    OccurrenceReportTypeId = table.Column<Guid>(type: "uuid", nullable: true),
                    OperatorId1 = table.Column<Guid>(type: "uuid", nullable: true),
                    hazard_categories = table.Column<string>(type: "character varying(500)", maxLength: 500, nullable: true),
                    report_type_id = table.Column<Guid>(type: "uuid", nullable: true),
                    type_of_report = table.Column<string>(type: "character varying(100)", maxLength: 100, nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Occurrence", x => x.Id);
                    // No onDelete is given, so the migration builder uses NoAction. PostgreSQL
                    // then refuses to delete an OccurrenceReportType row while any Occurrence
                    // still holds its Id in OccurrenceReportTypeId. Null is allowed, so an
                    // occurrence may leave this column empty.
                    table.ForeignKey(
                        name: "FK_Occurrence_OccurrenceReportType_OccurrenceReportTypeId",
                        column: x => x.OccurrenceReportTypeId,
                        principalSchema: "Wingman",
                        principalTable: "OccurrenceReportType",
                        principalColumn: "Id");
                    // SetNull clears report_type_id on referencing rows instead of blocking the
                    // delete. For example, if occurrence A has report_type_id = T and
                    // OccurrenceReportTypeId = null, deleting T succeeds and A stays with
                    // report_type_id null. If A also had OccurrenceReportTypeId = T, the NoAction
                    // key above would make the same delete fail.
                    table.ForeignKey(
                        name: "FK_Occurrence_OccurrenceReportType_report_type_id",
                        column: x => x.report_type_id,
                        principalSchema: "Wingman",
                        principalTable: "OccurrenceReportType",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.SetNull);
                    // This key is also NoAction by default, so an Operator row cannot be deleted
                    // while any Occurrence references it through OperatorId1. A null OperatorId1
                    // is not checked at all.
                    table.ForeignKey(
                        name: "FK_Occurrence_Operator_OperatorId1",
                        column: x => x.OperatorId1,
                        principalSchema: "Wingman",
                        principalTable: "Operator",
                        principalColumn: "Id");
                });

            // Indexes are created only after every table exists. This one speeds lookups of claims
            // by RoleId, and it is not unique, so one role can have many claims.
            migrationBuilder.CreateIndex(
                name: "IX_RoleClaims_RoleId",
                schema: "Identity",
                table: "RoleClaims",
                column: "RoleId");

            // This non-unique index lets reading an operator's links avoid a full table scan. Many
            // links may share the same operator_id.
            migrationBuilder.CreateIndex(
                name: "IX_OperatorLink_operator_id",
                schema: "Wingman",
                table: "OperatorLink",
                column: "operator_id");

            // Like the OperatorLink index, this non-unique index serves lookups of an operator's
            // contacts by operator_id.
            migrationBuilder.CreateIndex(
                name: "IX_OperatorContact_operator_id",
                schema: "Wingman",
                table: "OperatorContact",
                column: "operator_id");

            // The unique index below leads with operator_user_id, so a search by device_id alone
            // cannot use it efficiently; this single-column index covers that case. It is
            // non-unique, so the same device id may appear under several users.
            migrationBuilder.CreateIndex(
                name: "IX_UserDevice_DeviceId",
                schema: "Wingman",
                table: "UserMobileDeviceInfo",
                column: "device_id");

            // One row per user and device: (U1, D1) and (U2, D1) can both exist, but inserting
            // (U1, D1) a second time fails with a unique violation. Its leading column also serves
            // lookups by operator_user_id alone, including the rows found by the cascade delete
            // from OperatorUser.
            migrationBuilder.CreateIndex(
                name: "IX_UserDevice_User_DeviceId",
                schema: "Wingman",
                table: "UserMobileDeviceInfo",
                columns: new[] { "operator_user_id", "device_id" },
                unique: true);

            // This index is non-unique, so two device rows may hold the same push_token. Because
            // the column is nullable, rows without a token are stored in this B-tree index as null
            // entries.
            migrationBuilder.CreateIndex(
                name: "IX_UserDevice_PushToken",
                schema: "Wingman",
                table: "UserMobileDeviceInfo",
                column: "push_token");

            // PostgreSQL does not index foreign-key columns on its own, so each foreign-key column
            // of Occurrence gets an explicit index. Without one, checking a delete on
            // OccurrenceReportType or Operator would have to scan Occurrence.
            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_OccurrenceReportTypeId",
                schema: "Wingman",
                table: "Occurrence",
                column: "OccurrenceReportTypeId");

            // This index supports the NoAction check on Operator deletes and lookups of
            // occurrences by OperatorId1.
            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_OperatorId1",
                schema: "Wingman",
                table: "Occurrence",
                column: "OperatorId1");

            // The SetNull action uses this index to find the rows it must clear when a report type
            // is deleted.
            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_report_type_id",
                schema: "Wingman",
                table: "Occurrence",
                column: "report_type_id");

            // reported_by_user_id is indexed for lookups by reporter but has no foreign key, so it
            // is not checked against Users.Id, although both are text.
            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_reported_by_user_id",
                schema: "Wingman",
                table: "Occurrence",
                column: "reported_by_user_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Occurrence is dropped first because its foreign keys reference OccurrenceReportType
            // and Operator. PostgreSQL refuses to drop a table that another table's foreign key
            // still depends on unless a cascade is requested, and none is passed here.
            migrationBuilder.DropTable(
                name: "Occurrence",
                schema: "Wingman");

            // OccurrenceReportType can be dropped now that Occurrence, the only table referencing
            // it, is gone.
            migrationBuilder.DropTable(
                name: "OccurrenceReportType",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "OccurrenceCategory",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "EmergencyContent",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "JotformIntegration",
                schema: "Wingman");

            // The schema argument has to match the one used in Up; the same table name in another
            // schema would be a different table.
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

            // LoginHistory has no foreign keys in either direction, so its place in this sequence
            // does not affect whether Down succeeds.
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

            // RoleClaims has no foreign key to Roles, so dropping it before or after Roles makes
            // no difference to the outcome.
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

            // UserMobileDeviceInfo must go before OperatorUser. Dropping the dependent table
            // removes its cascading foreign key together with it, and that clears the way for the
            // principal.
            migrationBuilder.DropTable(
                name: "UserMobileDeviceInfo",
                schema: "Wingman");

            migrationBuilder.DropTable(
                name: "UserRoles",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "UserTokens",
                schema: "Identity");

            // Notification, OperatorForm, OperatorIntegration, OperatorRole and TrainingBulletin
            // have no foreign keys in either direction in this migration, so their relative order
            // here is free.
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

            // OperatorUser can only be dropped after UserMobileDeviceInfo, its one dependent, is
            // gone.
            migrationBuilder.DropTable(
                name: "OperatorUser",
                schema: "Wingman");

            // No foreign key in this migration points at Roles or Users, so they can be dropped at
            // any point in this method.
            migrationBuilder.DropTable(
                name: "Roles",
                schema: "Identity");

            migrationBuilder.DropTable(
                name: "Users",
                schema: "Identity");

            // Operator is dropped last. By now Occurrence, the only table whose foreign key
            // referenced it, has already been removed.
            migrationBuilder.DropTable(
                name: "Operator",
                schema: "Wingman");
        }
    }
}
