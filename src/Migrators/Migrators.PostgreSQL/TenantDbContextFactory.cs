/*
 * Builds the TenantDbContext for EF Core design-time tools. It finds database.json the same way
 * ApplicationDbContextFactory does, by walking upward from the current directory, and fails on the
 * same missing-file, missing-section or empty-connection-string cases. It then configures Npgsql
 * with migrations kept in this assembly and a history table in the "MultiTenancy" schema. Unlike
 * the application context, this one needs only its options to be constructed.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using System.Text.Json;
using Wingman.Infrastructure.Multitenancy;
using Wingman.Infrastructure.Persistence;

namespace Migrators.PostgreSQL;

public class TenantDbContextFactory : IDesignTimeDbContextFactory<TenantDbContext>
{
    public TenantDbContext CreateDbContext(string[] args)
    {
        DatabaseSettings dbSettings = LoadDatabaseSettings();

        // A null or blank connection string, including a JSON null, throws here.
        if (string.IsNullOrWhiteSpace(dbSettings.ConnectionString))
        {
            throw new InvalidOperationException("DatabaseSettings:ConnectionString is not configured.");
        }

        DbContextOptionsBuilder<TenantDbContext> optionsBuilder = new();
        optionsBuilder.UseNpgsql(dbSettings.ConnectionString, npgsql =>
        {
            npgsql.MigrationsAssembly("Migrators.PostgreSQL");
            // The "MultiTenancy" schema keeps this context's migration history apart from the
            // "Wingman" history used by ApplicationDbContext.
            npgsql.MigrationsHistoryTable("__EFMigrationsHistory", schema: "MultiTenancy");
        });

        return new TenantDbContext(optionsBuilder.Options);
    }

    /// <summary>
    /// A missing DBProvider or ConnectionString property throws KeyNotFoundException from
    /// GetProperty.
    /// </summary>
    private static DatabaseSettings LoadDatabaseSettings()
    {
        string? configPath = FindDatabaseConfigPath(Directory.GetCurrentDirectory());

        if (configPath is null)
        {
            throw new FileNotFoundException(
                $"Could not find src/Host/Configurations/database.json in parent directories.");
        }

        using JsonDocument document = JsonDocument.Parse(File.ReadAllText(configPath));

        if (!document.RootElement.TryGetProperty("DatabaseSettings", out JsonElement section))
        {
            throw new InvalidOperationException(
                "database.json is missing the 'DatabaseSettings' object.");
        }

        return new DatabaseSettings
        {
            DBProvider = section.GetProperty("DBProvider").GetString()!,
            ConnectionString = section.GetProperty("ConnectionString").GetString()!
        };
    }

    /// <summary>
    /// Climbs parent directories to the root and returns the first
    /// src/Host/Configurations/database.json it finds, or null if none exists.
    /// </summary>
    private static string? FindDatabaseConfigPath(string startDirectory)
    {
        DirectoryInfo? current = new(startDirectory);

        while (current is not null)
        {
            string candidate = Path.Combine(
                current.FullName,
                "src", "Host", "Configurations", "database.json");

            if (File.Exists(candidate))
            {
                return candidate;
            }

            current = current.Parent;
        }

        return null;
    }
}
