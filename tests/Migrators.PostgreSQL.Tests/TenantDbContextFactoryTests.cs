/*
 * Migrates a fresh tenant database and checks that the migrations history table was created in the
 * MultiTenancy schema.
 */
using Microsoft.EntityFrameworkCore;

namespace Migrators.PostgreSQL.Tests;

public class TenantDbContextFactoryTests
{
    [Fact]
    public void Migrate_leaves_the_history_table_in_the_MultiTenancy_schema()
    {
        using DesignTimeFolder folder = DesignTimeFolder.ForDatabase("wingman_test_tenant");
        using var context = new TenantDbContextFactory().CreateDbContext([]);
        context.Database.EnsureDeleted();

        context.Database.Migrate();

        // to_regclass yields NULL instead of an error for a missing table, so the query returns
        // false.
        Assert.True(context.Database
            .SqlQueryRaw<bool>("""SELECT to_regclass('"MultiTenancy"."__EFMigrationsHistory"') IS NOT NULL AS "Value" """)
            .Single());
    }
}
