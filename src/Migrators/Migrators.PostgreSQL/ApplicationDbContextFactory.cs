using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Design;
using Npgsql.EntityFrameworkCore.PostgreSQL.Infrastructure;
using System.Security.Claims;
using System.Text.Json;
using Wingman.Application.Common.Events;
using Wingman.Application.Common.Interfaces;
using Wingman.Infrastructure.Common.Services;
using Wingman.Infrastructure.Multitenancy;
using Wingman.Infrastructure.Persistence;
using Wingman.Infrastructure.Persistence.Context;
using Wingman.Shared.Events;

namespace Migrators.PostgreSQL;

public class ApplicationDbContextFactory : IDesignTimeDbContextFactory<ApplicationDbContext>
{
    /// <summary>
    /// EF Core tools call this method, and it ignores args.
    /// </summary>
    public ApplicationDbContext CreateDbContext(string[] args)
    {
        DatabaseSettings dbSettings = LoadDatabaseSettings();

        // A null, empty or whitespace connection string stops creation here. A JSON null read by
        // LoadDatabaseSettings also ends up at this check.
        if (string.IsNullOrWhiteSpace(dbSettings.ConnectionString))
        {
            throw new InvalidOperationException("DatabaseSettings:ConnectionString is not configured.");
        }

        DbContextOptionsBuilder<ApplicationDbContext> optionsBuilder = new();
        optionsBuilder.UseNpgsql(dbSettings.ConnectionString, npgsql =>
        {
            // EF Core looks for migrations in this assembly and writes new ones here, not in the
            // assembly that defines the context.
            npgsql.MigrationsAssembly("Migrators.PostgreSQL");
            // The history table sits in the "Wingman" schema. TenantDbContextFactory uses
            // "MultiTenancy", so each context keeps its own migration history.
            npgsql.MigrationsHistoryTable("__EFMigrationsHistory", schema: "Wingman");
        });

        // This fixed tenant's id and identifier match the "wingman" returned by
        // DesignTimeCurrentUser.GetTenant. Its connection string is the one given to UseNpgsql.
        WMTenantInfo designTimeTenantInfo = new(
            id: "wingman",
            identifier: "wingman",
            connectionString: dbSettings.ConnectionString,
            adminEmail: "admin@tenant.example",
            issuer: null);

        ICurrentUser designTimeCurrentUser = new DesignTimeCurrentUser();
        ISerializerService serializer = new NewtonSoftService();
        IEventPublisher eventPublisher = new DesignTimeEventPublisher();

        MultitenancySettings multitenancySettings = new()
        {
            Enabled = true
        };

        return new ApplicationDbContext(
            designTimeTenantInfo,
            optionsBuilder.Options,
            designTimeCurrentUser,
            serializer,
            Microsoft.Extensions.Options.Options.Create(dbSettings),
            eventPublisher,
            Microsoft.Extensions.Options.Options.Create(multitenancySettings),
            logger: null!,
            backgroundJobTenantSetter: null!);
    }

    /// <summary>
    /// Reads only DBProvider and ConnectionString. If either property is missing, GetProperty
    /// throws KeyNotFoundException.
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
    /// Checks each directory from startDirectory up to the root, and the first match wins. For
    /// example, starting at /repo/src/Migrators/Migrators.PostgreSQL, it tests that folder, then
    /// /repo/src/Migrators, then /repo/src, and finally finds
    /// /repo/src/Host/Configurations/database.json at /repo. It returns null once the root's Parent
    /// is null.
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

    /// <summary>
    /// This user is unauthenticated, has Guid.Empty as its id, holds no roles, email or claims, and
    /// belongs to tenant "wingman".
    /// </summary>
    private sealed class DesignTimeCurrentUser : ICurrentUser
    {
        public string Name => "design-time";
        public Guid GetUserId() => Guid.Empty;
        public string? GetUserEmail() => null;
        public string GetTenant() => "wingman";
        public string? GetOperatorId() => null;
        public bool IsAuthenticated() => false;
        public bool IsInRole(string role) => false;
        public IEnumerable<Claim>? GetUserClaims() => null;
    }

    /// <summary>
    /// Each publish completes at once without delivering the event anywhere.
    /// </summary>
    private sealed class DesignTimeEventPublisher : IEventPublisher, ITransientService
    {
        public Task PublishAsync(IEvent @event) => Task.CompletedTask;
    }
}
