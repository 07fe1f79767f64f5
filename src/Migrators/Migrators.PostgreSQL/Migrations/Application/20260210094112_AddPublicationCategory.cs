/*
 * Creates the PublicationCategory table in the Wingman schema with only a non-null uuid Id primary
 * key, and drops the table again on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260210094112_AddPublicationCategory")]
public partial class AddPublicationCategory : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.CreateTable(
            name: "PublicationCategory",
            schema: "Wingman",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uuid", nullable: false)
            },
            constraints: table =>
            {
                // Id has no database default, so every insert must supply the Guid value itself.
                table.PrimaryKey("PK_PublicationCategory", x => x.Id);
            });
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // In PostgreSQL this drop fails while SyncedDocument still has its foreign key to this
        // table. AddPublicationCategoryIdToSyncedDocument has to be rolled back first.
        migrationBuilder.DropTable(
            name: "PublicationCategory",
            schema: "Wingman");
    }
}
