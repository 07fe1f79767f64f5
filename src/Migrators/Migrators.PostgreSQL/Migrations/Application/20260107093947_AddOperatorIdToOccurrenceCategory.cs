/*
 * Extends the Wingman OccurrenceCategory table with an optional link to an Operator row: Up adds
 * the column, indexes it and then adds the foreign key. Down undoes these steps in reverse order,
 * so each object is removed before the things it depends on.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260107093947_AddOperatorIdToOccurrenceCategory")]
    public partial class AddOperatorIdToOccurrenceCategory : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing category rows get null and need no backfill or default value.
            migrationBuilder.AddColumn<Guid>(
                name: "operator_id",
                schema: "Wingman",
                table: "OccurrenceCategory",
                type: "uuid",
                nullable: true);

            // Indexes the new column for lookups by operator and for the cascading deletes from
            // Operator.
            migrationBuilder.CreateIndex(
                name: "IX_OccurrenceCategory_operator_id",
                schema: "Wingman",
                table: "OccurrenceCategory",
                column: "operator_id");

            // With Cascade, deleting an Operator row also deletes its categories; rows whose
            // operator_id is null are untouched.
            migrationBuilder.AddForeignKey(
                name: "FK_OccurrenceCategory_Operator_operator_id",
                schema: "Wingman",
                table: "OccurrenceCategory",
                column: "operator_id",
                principalSchema: "Wingman",
                principalTable: "Operator",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint goes first because it depends on the column.
            migrationBuilder.DropForeignKey(
                name: "FK_OccurrenceCategory_Operator_operator_id",
                schema: "Wingman",
                table: "OccurrenceCategory");

            migrationBuilder.DropIndex(
                name: "IX_OccurrenceCategory_operator_id",
                schema: "Wingman",
                table: "OccurrenceCategory");

            // Dropping the column discards every stored operator link.
            migrationBuilder.DropColumn(
                name: "operator_id",
                schema: "Wingman",
                table: "OccurrenceCategory");
        }
    }
}
