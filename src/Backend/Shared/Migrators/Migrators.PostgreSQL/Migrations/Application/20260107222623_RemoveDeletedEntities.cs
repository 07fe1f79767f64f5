/*
 * Changes the PostgreSQL schema in one Up pass. It removes the deleted_at column from four tables
 * and replaces the surrogate id key of RoleEntityAccess with a composite key on role_id and
 * menu_item_id. It also recreates the twelve audit foreign keys that point at AspNetUsers under
 * new constraint names. Constraints are dropped first, then columns, and keys and foreign keys are
 * added last, so nothing being removed is still held by a constraint. The new foreign keys target
 * created_by, last_modified_by and updated_by, which this migration does not add, so those columns
 * must already exist.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrators.PostgreSQL.Migrations.Application;

/// <inheritdoc />
[DbContext(typeof(ApplicationDbContext))]
[Migration("20260107222623_RemoveDeletedEntities")]
public partial class RemoveDeletedEntities : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The AspNetUsers audit columns point back at the same table; these three constraints are
        // dropped here and re-added at the end with Restrict.
        migrationBuilder.DropForeignKey(
            name: "FK_AspNetUsers_AspNetUsers_CreatedBy",
            table: "AspNetUsers");

        migrationBuilder.DropForeignKey(
            name: "FK_AspNetUsers_AspNetUsers_LastModifiedBy",
            table: "AspNetUsers");

        migrationBuilder.DropForeignKey(
            name: "FK_AspNetUsers_AspNetUsers_UpdatedBy",
            table: "AspNetUsers");

        // Batches, BatchFiles and IntegrationFolders follow the same pattern: three audit
        // constraints each, dropped now and recreated below without an explicit delete action.
        migrationBuilder.DropForeignKey(
            name: "FK_Batches_AspNetUsers_CreatedBy",
            table: "Batches");

        migrationBuilder.DropForeignKey(
            name: "FK_Batches_AspNetUsers_LastModifiedBy",
            table: "Batches");

        migrationBuilder.DropForeignKey(
            name: "FK_Batches_AspNetUsers_UpdatedBy",
            table: "Batches");

        migrationBuilder.DropForeignKey(
            name: "FK_BatchFiles_AspNetUsers_CreatedBy",
            table: "BatchFiles");

        migrationBuilder.DropForeignKey(
            name: "FK_BatchFiles_AspNetUsers_LastModifiedBy",
            table: "BatchFiles");

        migrationBuilder.DropForeignKey(
            name: "FK_BatchFiles_AspNetUsers_UpdatedBy",
            table: "BatchFiles");

        migrationBuilder.DropForeignKey(
            name: "FK_IntegrationFolders_AspNetUsers_CreatedBy",
            table: "IntegrationFolders");

        migrationBuilder.DropForeignKey(
            name: "FK_IntegrationFolders_AspNetUsers_LastModifiedBy",
            table: "IntegrationFolders");

        migrationBuilder.DropForeignKey(
            name: "FK_IntegrationFolders_AspNetUsers_UpdatedBy",
            table: "IntegrationFolders");

        // Dropped before the id column goes and before the composite key is added, since a table
        // holds only one primary key and the name PK_RoleEntityAccess is reused below.
        migrationBuilder.DropPrimaryKey(
            name: "PK_RoleEntityAccess",
            table: "RoleEntityAccess");

        // An index on these two columns is no longer needed once they form the primary key,
        // because PostgreSQL builds an index for every primary key.
        migrationBuilder.DropIndex(
            name: "IX_RoleEntityAccess_role_id_menu_item_id",
            table: "RoleEntityAccess");

        // Removes the column and every value in it; no rows are deleted, so any row that had a
        // value here stays in the table without it.
        migrationBuilder.DropColumn(
            name: "deleted_at",
            table: "AspNetUsers");

        migrationBuilder.DropColumn(
            name: "deleted_at",
            table: "Batches");

        migrationBuilder.DropColumn(
            name: "deleted_at",
            table: "BatchFiles");

        migrationBuilder.DropColumn(
            name: "deleted_at",
            table: "IntegrationFolders");

        // With the old key gone, the id column can be removed; existing rows are kept.
        migrationBuilder.DropColumn(
            name: "id",
            table: "RoleEntityAccess");

        // Fails if two rows share the same role_id and menu_item_id pair or either column holds
        // null, because a primary key needs unique, non-null values. For example, rows (1, 5) and
        // (1, 5) block it, while (1, 5) and (1, 6) pass.
        migrationBuilder.AddPrimaryKey(
            name: "PK_RoleEntityAccess",
            table: "RoleEntityAccess",
            columns: new[] { "role_id", "menu_item_id" });

        // Restrict makes PostgreSQL refuse to delete a user while another user row names it in
        // created_by.
        migrationBuilder.AddForeignKey(
            name: "FK_AspNetUsers_AspNetUsers_created_by",
            table: "AspNetUsers",
            column: "created_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id",
            onDelete: ReferentialAction.Restrict);

        migrationBuilder.AddForeignKey(
            name: "FK_AspNetUsers_AspNetUsers_last_modified_by",
            table: "AspNetUsers",
            column: "last_modified_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id",
            onDelete: ReferentialAction.Restrict);

        migrationBuilder.AddForeignKey(
            name: "FK_AspNetUsers_AspNetUsers_updated_by",
            table: "AspNetUsers",
            column: "updated_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id",
            onDelete: ReferentialAction.Restrict);

        // No onDelete is passed, so the builder's default of NoAction applies. Deleting a user
        // still referenced by a batch is rejected, but the check runs at the end of the statement
        // rather than at once as with Restrict.
        migrationBuilder.AddForeignKey(
            name: "FK_Batches_AspNetUsers_created_by",
            table: "Batches",
            column: "created_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_Batches_AspNetUsers_last_modified_by",
            table: "Batches",
            column: "last_modified_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_Batches_AspNetUsers_updated_by",
            table: "Batches",
            column: "updated_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_BatchFiles_AspNetUsers_created_by",
            table: "BatchFiles",
            column: "created_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_BatchFiles_AspNetUsers_last_modified_by",
            table: "BatchFiles",
            column: "last_modified_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_BatchFiles_AspNetUsers_updated_by",
            table: "BatchFiles",
            column: "updated_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_IntegrationFolders_AspNetUsers_created_by",
            table: "IntegrationFolders",
            column: "created_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        migrationBuilder.AddForeignKey(
            name: "FK_IntegrationFolders_AspNetUsers_last_modified_by",
            table: "IntegrationFolders",
            column: "last_modified_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");

        // This is the last of the twelve recreated constraints, and each one pairs with a
        // constraint dropped at the top under the older column spelling.
        migrationBuilder.AddForeignKey(
            name: "FK_IntegrationFolders_AspNetUsers_updated_by",
            table: "IntegrationFolders",
            column: "updated_by",
            principalTable: "AspNetUsers",
            principalColumn: "Id");
    }
}
