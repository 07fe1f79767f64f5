/*
 * Replaces the single report-type link on Wingman.Occurrence, held in two nullable uuid columns
 * (report_type_id and OccurrenceReportTypeId), with a many-to-many join table
 * OccurrenceReportTypeMapping. Up first drops the old foreign keys and indexes, drops
 * type_of_report, hazard_categories and OperatorId1, and adds four nullable text columns. It then
 * creates the join table, copies existing links into it with raw SQL, and only after that drops
 * the two source columns. Down rebuilds the old schema, but the restored columns come back null
 * because no SQL copies mappings back into them.
 */
using System;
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
    [Migration("20260107234327_Refactor_Occurrence_to_support_multiple_report_types_and_categories_with_new_fields")]
    public partial class RefactorOccurrencetosupportmultiplereporttypesandcategorieswithnewfields : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Foreign keys are removed before the indexes and columns they sit on, so each later
            // drop finds nothing still depending on it.
            migrationBuilder.DropForeignKey(
                name: "FK_Occurrence_Operator_OperatorId1",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropForeignKey(
                name: "FK_Occurrence_OccurrenceReportType_report_type_id",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropForeignKey(
                name: "FK_Occurrence_OccurrenceReportType_OccurrenceReportTypeId",
                schema: "Wingman",
                table: "Occurrence");

            // Only the index goes here; the reported_by_user_id column itself stays, and Down
            // recreates this index on it.
            migrationBuilder.DropIndex(
                name: "IX_Occurrence_reported_by_user_id",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropIndex(
                name: "IX_Occurrence_report_type_id",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropIndex(
                name: "IX_Occurrence_OperatorId1",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropIndex(
                name: "IX_Occurrence_OccurrenceReportTypeId",
                schema: "Wingman",
                table: "Occurrence");

            // These three columns are dropped outright, with no copy step, so any values they hold
            // are gone after Up.
            migrationBuilder.DropColumn(
                name: "type_of_report",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropColumn(
                name: "hazard_categories",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropColumn(
                name: "OperatorId1",
                schema: "Wingman",
                table: "Occurrence");

            // The new text columns are nullable, so existing Occurrence rows need no default value
            // when they are added.
            migrationBuilder.AddColumn<string>(
                name: "solution",
                schema: "Wingman",
                table: "Occurrence",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "situation",
                schema: "Wingman",
                table: "Occurrence",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "problem",
                schema: "Wingman",
                table: "Occurrence",
                type: "text",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "additional_details",
                schema: "Wingman",
                table: "Occurrence",
                type: "text",
                nullable: true);

            // The join table lets one occurrence carry any number of report types, where the old
            // columns allowed at most two.
            migrationBuilder.CreateTable(
                name: "OccurrenceReportTypeMapping",
                schema: "Wingman",
                columns: table => new
                {
                    occurrence_id = table.Column<Guid>(type: "uuid", nullable: false),
                    report_type_id = table.Column<Guid>(type: "uuid", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key allows each (occurrence, report type) pair only once, so
                    // the copy below must not produce duplicate pairs.
                    table.PrimaryKey("PK_OccurrenceReportTypeMapping", x => new { x.occurrence_id, x.report_type_id });
                    // Cascade means deleting an Occurrence also deletes its mapping rows, so no
                    // orphan links remain.
                    table.ForeignKey(
                        name: "FK_OccurrenceReportTypeMapping_Occurrence_occurrence_id",
                        column: x => x.occurrence_id,
                        principalSchema: "Wingman",
                        principalTable: "Occurrence",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                    // Deleting a report type likewise deletes every mapping that points at it,
                    // rather than leaving the occurrence with a dangling id.
                    table.ForeignKey(
                        name: "FK_OccurrenceReportTypeMapping_OccurrenceReportType_report_type_id",
                        column: x => x.report_type_id,
                        principalSchema: "Wingman",
                        principalTable: "OccurrenceReportType",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This must run after the table exists and before the two source columns are dropped.
            // UNION, unlike UNION ALL, removes duplicate pairs, which keeps the composite key from
            // rejecting the insert. For example, occurrence A with report_type_id = X and
            // OccurrenceReportTypeId = X yields one row (A, X). If the second column held Y
            // instead, A would get two rows, (A, X) and (A, Y). A row with both columns null gets
            // no mapping.
            migrationBuilder.Sql(
                """
                INSERT INTO "Wingman"."OccurrenceReportTypeMapping" (occurrence_id, report_type_id)
                SELECT "Id", report_type_id FROM "Wingman"."Occurrence" WHERE report_type_id IS NOT NULL
                UNION
                SELECT "Id", "OccurrenceReportTypeId" FROM "Wingman"."Occurrence" WHERE "OccurrenceReportTypeId" IS NOT NULL;
                """);

            // The old link columns are dropped last because the insert above reads them.
            migrationBuilder.DropColumn(
                name: "report_type_id",
                schema: "Wingman",
                table: "Occurrence");

            migrationBuilder.DropColumn(
                name: "OccurrenceReportTypeId",
                schema: "Wingman",
                table: "Occurrence");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the join table first discards every mapping. The report_type_id and
            // OccurrenceReportTypeId columns re-added below therefore start out null for all rows.
            migrationBuilder.DropTable(
                name: "OccurrenceReportTypeMapping",
                schema: "Wingman");

            // These four drops undo the text columns added in Up, and any text stored in them is
            // lost.
            migrationBuilder.DropColumn(
                name: "additional_details",
                table: "Occurrence",
                schema: "Wingman");

            migrationBuilder.DropColumn(
                name: "problem",
                table: "Occurrence",
                schema: "Wingman");

            migrationBuilder.DropColumn(
                name: "situation",
                table: "Occurrence",
                schema: "Wingman");

            migrationBuilder.DropColumn(
                name: "solution",
                table: "Occurrence",
                schema: "Wingman");

            // The restored columns are all nullable, so existing rows can take them without a
            // value. This matters here because the earlier content cannot be recovered.
            migrationBuilder.AddColumn<Guid>(
                name: "OccurrenceReportTypeId",
                schema: "Wingman",
                table: "Occurrence",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "OperatorId1",
                schema: "Wingman",
                table: "Occurrence",
                type: "uuid",
                nullable: true);

            // hazard_categories and type_of_report return as bounded varchar columns of 500 and
            // 100 characters, not as unbounded text.
            migrationBuilder.AddColumn<string>(
                name: "hazard_categories",
                schema: "Wingman",
                table: "Occurrence",
                type: "character varying(500)",
                maxLength: 500,
                nullable: true);

            migrationBuilder.AddColumn<Guid>(
                name: "report_type_id",
                schema: "Wingman",
                table: "Occurrence",
                type: "uuid",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "type_of_report",
                schema: "Wingman",
                table: "Occurrence",
                type: "character varying(100)",
                maxLength: 100,
                nullable: true);

            // Indexes are created before the foreign keys that use their columns, which is the
            // reverse of the order used in Up.
            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_OccurrenceReportTypeId",
                schema: "Wingman",
                table: "Occurrence",
                column: "OccurrenceReportTypeId");

            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_OperatorId1",
                schema: "Wingman",
                table: "Occurrence",
                column: "OperatorId1");

            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_report_type_id",
                schema: "Wingman",
                table: "Occurrence",
                column: "report_type_id");

            migrationBuilder.CreateIndex(
                name: "IX_Occurrence_reported_by_user_id",
                schema: "Wingman",
                table: "Occurrence",
                column: "reported_by_user_id");

            // No delete action is given here, so the builder's default applies. A report type
            // still referenced through this column then cannot simply be deleted.
            migrationBuilder.AddForeignKey(
                name: "FK_Occurrence_OccurrenceReportType_OccurrenceReportTypeId",
                schema: "Wingman",
                table: "Occurrence",
                column: "OccurrenceReportTypeId",
                principalSchema: "Wingman",
                principalTable: "OccurrenceReportType",
                principalColumn: "Id");

            // Unlike the other two restored keys, this one uses SetNull. Deleting a report type
            // clears report_type_id on the occurrences that point at it instead of blocking the
            // delete.
            migrationBuilder.AddForeignKey(
                name: "FK_Occurrence_OccurrenceReportType_report_type_id",
                schema: "Wingman",
                table: "Occurrence",
                column: "report_type_id",
                principalSchema: "Wingman",
                principalTable: "OccurrenceReportType",
                principalColumn: "Id",
                onDelete: ReferentialAction.SetNull);

            // This restores the link from OperatorId1 to Operator.Id with the default delete
            // action, matching the key that Up dropped first.
            migrationBuilder.AddForeignKey(
                name: "FK_Occurrence_Operator_OperatorId1",
                schema: "Wingman",
                table: "Occurrence",
                column: "OperatorId1",
                principalSchema: "Wingman",
                principalTable: "Operator",
                principalColumn: "Id");
        }
    }
}
