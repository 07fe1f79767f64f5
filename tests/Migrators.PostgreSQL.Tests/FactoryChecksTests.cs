/*
 * Checks that both design-time factories refuse to build a context when database.json is absent,
 * when it lacks the DatabaseSettings object, or when its connection string is blank.
 */
using Microsoft.EntityFrameworkCore;

namespace Migrators.PostgreSQL.Tests;

public class FactoryChecksTests
{
    public static TheoryData<string> Factories => new() { nameof(ApplicationDbContextFactory), nameof(TenantDbContextFactory) };

    [Theory]
    [MemberData(nameof(Factories))]
    public void Factory_refuses_a_missing_file_a_missing_section_and_a_blank_connection_string(string factory)
    {
        // Construction is deferred so that each Assert.Throws calls the factory while its own
        // folder is the current directory.
        Func<DbContext> create = factory == nameof(ApplicationDbContextFactory)
            ? () => new ApplicationDbContextFactory().CreateDbContext([])
            : () => new TenantDbContextFactory().CreateDbContext([]);

        using (new DesignTimeFolder(null))
        {
            Assert.Throws<FileNotFoundException>(create);
        }

        using (new DesignTimeFolder("""{ "Logging": {} }"""))
        {
            Assert.Contains("missing the 'DatabaseSettings' object", Assert.Throws<InvalidOperationException>(create).Message);
        }

        // The provider is valid here, so only the connection string of a single space can raise
        // the error, showing whitespace counts as blank.
        using (new DesignTimeFolder("""{ "DatabaseSettings": { "DBProvider": "postgresql", "ConnectionString": " " } }"""))
        {
            Assert.Contains("ConnectionString is not configured", Assert.Throws<InvalidOperationException>(create).Message);
        }
    }
}
