/*
 * An Entity Framework Core migration, bound to ApplicationDbContext by the attributes below, that
 * reshapes PostgreSQL indexes in the Identity and Wingman schemas. Up drops three single-column
 * indexes and adds partial and multi-column indexes on users, role claims, operator links and
 * contacts, and login history. Down reverses it: it drops every index Up created, then recreates
 * the three single-column indexes Up removed.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ApplicationDbContext))]
    [Migration("20260103232302_AddPerformanceIndexes")]
    public partial class AddPerformanceIndexes : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The composite index created later also leads with RoleId, but its filter limits it
            // to rows whose ClaimType is 'Permission'.
            migrationBuilder.DropIndex(
                name: "IX_RoleClaims_RoleId",
                schema: "Identity",
                table: "RoleClaims");

            // Drop redundant indexes (covered by unique or composite indexes)
            migrationBuilder.DropIndex(
                name: "IX_OperatorLink_operator_id",
                schema: "Wingman",
                table: "OperatorLink");

            // The replacement index lists operator_id first, and a PostgreSQL B-tree index on
            // several columns can also serve lookups on its leading column alone.
            migrationBuilder.DropIndex(
                name: "IX_OperatorContact_operator_id",
                schema: "Wingman",
                table: "OperatorContact");

            // Users table indexes
            migrationBuilder.CreateIndex(
                name: "IX_Users_IsActive",
                schema: "Identity",
                table: "Users",
                column: "IsActive",
                filter: "\"IsActive\" = TRUE");

            // The filter makes this a partial index, holding only rows where IsMobileUser is true.
            // Column names are double-quoted because PostgreSQL folds unquoted identifiers to
            // lower case, and this table uses PascalCase columns.
            migrationBuilder.CreateIndex(
                name: "IX_Users_IsMobileUser",
                schema: "Identity",
                table: "Users",
                column: "IsMobileUser",
                filter: "\"IsMobileUser\" = TRUE");

            // RoleClaims optimized index
            migrationBuilder.CreateIndex(
                name: "IX_RoleClaims_RoleId_ClaimType_ClaimValue",
                schema: "Identity",
                table: "RoleClaims",
                columns: new[] { "RoleId", "ClaimType", "ClaimValue" },
                filter: "\"ClaimType\" = 'Permission'");

            // OperatorLink optimized index (replaces redundant IX_OperatorLink_operator_id)
            migrationBuilder.CreateIndex(
                name: "IX_OperatorLink_OperatorId_Category",
                schema: "Wingman",
                table: "OperatorLink",
                columns: new[] { "operator_id", "category" });

            // OperatorContact indexes (replaces redundant IX_OperatorContact_operator_id)
            migrationBuilder.CreateIndex(
                name: "IX_OperatorContact_IsActive",
                schema: "Wingman",
                table: "OperatorContact",
                column: "is_active",
                filter: "is_active = TRUE");

            // The Wingman tables use lower-case snake_case columns, so these filters need no
            // quoting.
            migrationBuilder.CreateIndex(
                name: "IX_OperatorContact_IsEmergency",
                schema: "Wingman",
                table: "OperatorContact",
                column: "is_emergency",
                filter: "is_emergency = TRUE");

            // Column order matters: operator_id leads, so lookups by operator alone or by operator
            // plus contact type can use this index.
            migrationBuilder.CreateIndex(
                name: "IX_OperatorContact_OperatorId_ContactType",
                schema: "Wingman",
                table: "OperatorContact",
                columns: new[] { "operator_id", "contact_type" });

            // LoginHistory indexes for audit queries
            migrationBuilder.CreateIndex(
                name: "IX_LoginHistory_CreatedOn",
                schema: "Wingman",
                table: "LoginHistory",
                column: "CreatedOn",
                descending: new bool[0]);

            // Each descending flag pairs with the column at the same position. Here is_success
            // sorts ascending and CreatedOn descending, so newest rows come first within each
            // outcome. The empty array on the index above means all of its columns are descending.
            migrationBuilder.CreateIndex(
                name: "IX_LoginHistory_IsSuccess_CreatedOn",
                schema: "Wingman",
                table: "LoginHistory",
                columns: new[] { "is_success", "CreatedOn" },
                descending: new[] { false, true });

            // A user's login history can be read newest first from this one index, with no
            // separate sort on CreatedOn.
            migrationBuilder.CreateIndex(
                name: "IX_LoginHistory_UserId_CreatedOn",
                schema: "Wingman",
                table: "LoginHistory",
                columns: new[] { "user_id", "CreatedOn" },
                descending: new[] { false, true });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drop new indexes
            migrationBuilder.DropIndex(
                name: "IX_Users_IsActive",
                schema: "Identity",
                table: "Users");

            // Each name passed here must match the name Up gave the index exactly, or the drop
            // fails.
            migrationBuilder.DropIndex(
                name: "IX_Users_IsMobileUser",
                schema: "Identity",
                table: "Users");

            // Dropping this filtered composite index is what leaves RoleId unindexed until it is
            // restored below.
            migrationBuilder.DropIndex(
                name: "IX_RoleClaims_RoleId_ClaimType_ClaimValue",
                schema: "Identity",
                table: "RoleClaims");

            // Removing this index leaves operator_id unindexed on OperatorLink until the
            // single-column index is recreated below.
            migrationBuilder.DropIndex(
                name: "IX_OperatorLink_OperatorId_Category",
                schema: "Wingman",
                table: "OperatorLink");

            // This drops the partial index on active contacts.
            migrationBuilder.DropIndex(
                name: "IX_OperatorContact_IsActive",
                schema: "Wingman",
                table: "OperatorContact");

            // This drops the partial index on emergency contacts.
            migrationBuilder.DropIndex(
                name: "IX_OperatorContact_IsEmergency",
                schema: "Wingman",
                table: "OperatorContact");

            // After this drop, OperatorContact has no index on operator_id until the restore step
            // below.
            migrationBuilder.DropIndex(
                name: "IX_OperatorContact_OperatorId_ContactType",
                schema: "Wingman",
                table: "OperatorContact");

            // This drops the all-descending CreatedOn index.
            migrationBuilder.DropIndex(
                name: "IX_LoginHistory_CreatedOn",
                schema: "Wingman",
                table: "LoginHistory");

            // This drops the index on outcome plus time.
            migrationBuilder.DropIndex(
                name: "IX_LoginHistory_IsSuccess_CreatedOn",
                schema: "Wingman",
                table: "LoginHistory");

            // After this drop, none of the LoginHistory indexes that Up added remain.
            migrationBuilder.DropIndex(
                name: "IX_LoginHistory_UserId_CreatedOn",
                schema: "Wingman",
                table: "LoginHistory");

            // Restore original indexes
            migrationBuilder.CreateIndex(
                name: "IX_RoleClaims_RoleId",
                schema: "Identity",
                table: "RoleClaims",
                column: "RoleId");

            // This recreates the plain ascending single-column index on operator_id that Up
            // dropped.
            migrationBuilder.CreateIndex(
                name: "IX_OperatorLink_operator_id",
                schema: "Wingman",
                table: "OperatorLink",
                column: "operator_id");

            // This recreates the single-column operator_id index, with the name Up dropped, so
            // that running Up again can drop it.
            migrationBuilder.CreateIndex(
                name: "IX_OperatorContact_operator_id",
                schema: "Wingman",
                table: "OperatorContact",
                column: "operator_id");
        }
    }
}
