/*
 * Runs the application migrations against a real PostgreSQL server named in a temporary
 * database.json. Each test uses its own database and drops it first, so every run starts empty.
 * One test applies everything and checks the final schema. One seeds rows at two intermediate
 * migrations and checks they survive the upgrade. One reverts to a mid-point and to nothing, then
 * upgrades again, reading results back through raw scalar SQL.
 */
using Microsoft.EntityFrameworkCore;
using Wingman.Infrastructure.Persistence.Context;

namespace Migrators.PostgreSQL.Tests;

public class ApplicationMigrationsTests
{
    /// <summary>
    /// Newest migration ID; the upgrade tests expect it as the last applied history entry.
    /// </summary>
    private const string LastMigration = "20260407111231_AddJotformIntegrationTeamId";

    [Fact]
    public void Upgrade_applies_all_34_migrations_to_an_empty_database()
    {
        using DesignTimeFolder folder = DesignTimeFolder.ForDatabase("wingman_test_upgrade");
        using ApplicationDbContext context = new ApplicationDbContextFactory().CreateDbContext([]);
        // Drops the test database so Migrate starts with no schema and no history.
        context.Database.EnsureDeleted();

        context.Database.Migrate();

        List<string> applied = context.Database.GetAppliedMigrations().ToList();
        Assert.Equal(34, applied.Count);
        // Migration IDs begin with a timestamp, so the applied list must already be in ordinal
        // order.
        Assert.Equal(applied.Order(StringComparer.Ordinal), applied);
        Assert.Equal(LastMigration, Query(context, """SELECT max("MigrationId") FROM "Wingman"."__EFMigrationsHistory" """).Single());

        // The final Operator table holds columns that later migrations add and lacks the ones they
        // drop.
        List<string> operatorColumns = Columns(context, "Operator");
        Assert.Contains("tab_label_extra", operatorColumns);
        Assert.Contains("default_role_id", operatorColumns);
        Assert.DoesNotContain("status", operatorColumns);
        Assert.DoesNotContain("tab_label_blank", operatorColumns);

        List<string> emergencyContentColumns = Columns(context, "EmergencyContent");
        Assert.Contains("is_active", emergencyContentColumns);
        Assert.DoesNotContain("page_title", emergencyContentColumns);

        Assert.Equal(
            "CREATE UNIQUE INDEX \"IX_JotformForm_operator_id_external_form_id\" ON \"Wingman\".\"JotformForm\" USING btree (operator_id, external_form_id)",
            Query(context, """SELECT indexdef AS "Value" FROM pg_indexes WHERE indexname = 'IX_JotformForm_operator_id_external_form_id'""").Single());
        // format_type includes the length modifier, so this checks both the type and the length of
        // user_id.
        Assert.Equal(
            "character varying(450)",
            Query(context, """
                SELECT format_type(atttypid, atttypmod) AS "Value" FROM pg_attribute
                WHERE attrelid = '"Wingman"."UserMobileDeviceInfo"'::regclass AND attname = 'user_id'
                """).Single());
    }

    [Fact]
    public void Upgrade_keeps_the_rows_that_an_older_database_holds()
    {
        using DesignTimeFolder folder = DesignTimeFolder.ForDatabase("wingman_test_upgrade_rows");
        using ApplicationDbContext context = new ApplicationDbContextFactory().CreateDbContext([]);
        context.Database.EnsureDeleted();
        // Migrate with a target stops at that migration, so rows can be seeded into the schema as
        // it stood then.
        context.Database.Migrate("20260106174746_RenameOperatorUserIdToUserId");
        context.Database.ExecuteSqlRaw("""INSERT INTO "Wingman"."OccurrenceCategory" ("Id") VALUES ('c0000000-0000-0000-0000-000000000001')""");
        context.Database.Migrate("20260107223237_RemoveOperatorRole");
        // One occurrence refers to the report type through each column and one through neither;
        // the assertion below expects mapping rows for the first two only.
        context.Database.ExecuteSqlRaw("""
            INSERT INTO "Wingman"."OccurrenceReportType" ("Id") VALUES ('a0000000-0000-0000-0000-000000000001');
            INSERT INTO "Wingman"."Occurrence" ("Id", report_type_id, "OccurrenceReportTypeId") VALUES
                ('b0000000-0000-0000-0000-000000000001', 'a0000000-0000-0000-0000-000000000001', NULL),
                ('b0000000-0000-0000-0000-000000000002', NULL, 'a0000000-0000-0000-0000-000000000001'),
                ('b0000000-0000-0000-0000-000000000003', NULL, NULL);
            """);

        context.Database.Migrate();

        Assert.Equal(LastMigration, context.Database.GetAppliedMigrations().Last());
        Assert.Equal(
            ["c0000000-0000-0000-0000-000000000001"],
            Query(context, """SELECT "Id"::text AS "Value" FROM "Wingman"."OccurrenceCategory" """));
        Assert.Equal(
            ["b0000000-0000-0000-0000-000000000001", "b0000000-0000-0000-0000-000000000002"],
            Query(context, """
                SELECT occurrence_id::text AS "Value" FROM "Wingman"."OccurrenceReportTypeMapping"
                WHERE report_type_id = 'a0000000-0000-0000-0000-000000000001' ORDER BY 1
                """));
    }

    [Fact]
    public void Revert_runs_each_Down_to_the_target_and_to_an_empty_database()
    {
        using DesignTimeFolder folder = DesignTimeFolder.ForDatabase("wingman_test_revert");
        using ApplicationDbContext context = new ApplicationDbContextFactory().CreateDbContext([]);
        context.Database.EnsureDeleted();
        context.Database.Migrate();

        // Targeting an earlier migration runs the Down method of every later one.
        context.Database.Migrate("20260113194905_RemoveStatusFromOperator");

        Assert.Equal(16, context.Database.GetAppliedMigrations().Count());
        Assert.Equal("20260113194905_RemoveStatusFromOperator", context.Database.GetAppliedMigrations().Last());
        // The final schema lacks this column, so finding it here shows a Down recreated it.
        Assert.Contains("tab_label_blank", Columns(context, "Operator"));

        // Target 0 is EF Core's initial state, so every remaining Down runs.
        context.Database.Migrate("0");

        // Once every Down has run, only the migrations history table may remain in these schemas.
        Assert.Equal(
            ["Wingman.__EFMigrationsHistory"],
            Query(context, """
                SELECT table_schema || '.' || table_name AS "Value" FROM information_schema.tables
                WHERE table_schema IN ('Wingman', 'Identity', 'Auditing')
                """));

        // Upgrading again shows the reverted database can still take every migration.
        context.Database.Migrate();

        Assert.Equal(LastMigration, context.Database.GetAppliedMigrations().Last());
    }

    private static List<string> Columns(ApplicationDbContext context, string table) => Query(
        context,
        $"SELECT column_name AS \"Value\" FROM information_schema.columns WHERE table_schema = 'Wingman' AND table_name = '{table}'");

    /// <summary>
    /// SqlQueryRaw for a scalar type reads a column named Value, which is why every query aliases
    /// its result that way.
    /// </summary>
    private static List<string> Query(ApplicationDbContext context, string sql) =>
        context.Database.SqlQueryRaw<string>(sql).ToList();
}
