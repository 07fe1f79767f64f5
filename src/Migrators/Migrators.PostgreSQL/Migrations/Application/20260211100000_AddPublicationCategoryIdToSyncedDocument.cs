/*
 * Links SyncedDocument rows to PublicationCategory through a nullable uuid publication_category_id
 * column, backed by an index and a foreign key to PublicationCategory.Id. Up adds the column, then
 * the index, then the key, because the key needs the column to exist. Down removes them in reverse
 * order. The PublicationCategory table must already exist when Up runs.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260211100000_AddPublicationCategoryIdToSyncedDocument")]
public class AddPublicationCategoryIdToSyncedDocument : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Nullable so existing documents need no category. Every row already in the table gets
        // NULL here.
        migrationBuilder.AddColumn<Guid>(
            name: "publication_category_id",
            table: "SyncedDocument",
            schema: "Wingman",
            type: "uuid",
            nullable: true);

        // PostgreSQL does not index foreign key columns by itself. This index serves lookups and
        // joins of documents by category.
        migrationBuilder.CreateIndex(
            name: "IX_SyncedDocument_publication_category_id",
            table: "SyncedDocument",
            schema: "Wingman",
            column: "publication_category_id");

        // SetNull means deleting a category clears publication_category_id on its documents,
        // rather than deleting those documents or blocking the delete.
        migrationBuilder.AddForeignKey(
            name: "FK_SyncedDocument_PublicationCategory_publication_category_id",
            table: "SyncedDocument",
            schema: "Wingman",
            column: "publication_category_id",
            principalTable: "PublicationCategory",
            principalSchema: "Wingman",
            principalColumn: "Id",
            onDelete: ReferentialAction.SetNull);
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // The constraint is dropped before the column it references.
        migrationBuilder.DropForeignKey(
            name: "FK_SyncedDocument_PublicationCategory_publication_category_id",
            table: "SyncedDocument",
            schema: "Wingman");

        migrationBuilder.DropIndex(
            name: "IX_SyncedDocument_publication_category_id",
            table: "SyncedDocument",
            schema: "Wingman");

        migrationBuilder.DropColumn(
            name: "publication_category_id",
            table: "SyncedDocument",
            schema: "Wingman");
    }
}
