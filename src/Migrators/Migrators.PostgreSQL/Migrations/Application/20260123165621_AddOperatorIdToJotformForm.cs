/*
 * EF Core migration that adds TenantId and operator_id to each JotformForm row. It then swaps the
 * unique index on external_form_id for one that is unique per operator, plus a plain operator_id
 * index. Down undoes these steps in reverse order: indexes first, then columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(Wingman.Infrastructure.Persistence.Context.ApplicationDbContext))]
    [Migration("20260123165621_AddOperatorIdToJotformForm")]
    public class AddOperatorIdToJotformForm : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-null with a default, so existing rows are filled with Root without
            // a separate backfill.
            migrationBuilder.AddColumn<string>(
                name: "TenantId",
                schema: "Wingman",
                table: "JotformForm",
                type: "character varying(64)",
                maxLength: 64,
                nullable: false,
                defaultValue: "Root");

            // Existing rows all get the same default operator id; the composite index below still
            // holds because external_form_id was already unique.
            migrationBuilder.AddColumn<Guid>(
                name: "operator_id",
                schema: "Wingman",
                table: "JotformForm",
                type: "uuid",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // This index is dropped so that the same external form id can later appear under
            // different operators.
            migrationBuilder.DropIndex(
                name: "IX_JotformForm_external_form_id",
                schema: "Wingman",
                table: "JotformForm");

            migrationBuilder.CreateIndex(
                name: "IX_JotformForm_operator_id_external_form_id",
                schema: "Wingman",
                table: "JotformForm",
                columns: new[] { "operator_id", "external_form_id" },
                unique: true);

            // This index is non-unique, so many forms may share one operator.
            migrationBuilder.CreateIndex(
                name: "IX_JotformForm_operator_id",
                schema: "Wingman",
                table: "JotformForm",
                column: "operator_id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropIndex(
                name: "IX_JotformForm_operator_id",
                schema: "Wingman",
                table: "JotformForm");

            migrationBuilder.DropIndex(
                name: "IX_JotformForm_operator_id_external_form_id",
                schema: "Wingman",
                table: "JotformForm");

            // Recreating this index unique on external_form_id alone fails if forms under
            // different operators share an external form id by then.
            migrationBuilder.CreateIndex(
                name: "IX_JotformForm_external_form_id",
                schema: "Wingman",
                table: "JotformForm",
                column: "external_form_id",
                unique: true);

            // The columns are dropped only after the indexes that reference operator_id are gone.
            migrationBuilder.DropColumn(
                name: "operator_id",
                schema: "Wingman",
                table: "JotformForm");

            migrationBuilder.DropColumn(
                name: "TenantId",
                schema: "Wingman",
                table: "JotformForm");
        }
    }
}
