// The factories read src/Host/Configurations/database.json from the current directory or a parent,
// and the current directory is the whole process's: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Migrators.PostgreSQL.Tests;

// A temporary checkout holding the given database.json (none when null), made the current
// directory at its migrations project's folder, as `dotnet ef` does.
internal sealed class DesignTimeFolder : IDisposable
{
    /// <summary>
    /// Captured before the change below, so Dispose can restore it.
    /// </summary>
    private readonly string previousDirectory = Directory.GetCurrentDirectory();
    private readonly DirectoryInfo root = Directory.CreateTempSubdirectory("wingman-");

    public DesignTimeFolder(string? databaseJson)
    {
        string configurations = Path.Combine(root.FullName, "src", "Host", "Configurations");
        string project = Path.Combine(root.FullName, "src", "Migrators", "Migrators.PostgreSQL");
        Directory.CreateDirectory(configurations);
        Directory.CreateDirectory(project);

        if (databaseJson is not null)
        {
            File.WriteAllText(Path.Combine(configurations, "database.json"), databaseJson);
        }

        Directory.SetCurrentDirectory(project);
    }

    /// <summary>
    /// With $$, single braces stay literal JSON and only {{database}} is interpolated.
    /// </summary>
    public static DesignTimeFolder ForDatabase(string database) => new($$"""
        {
          "DatabaseSettings": {
            "DBProvider": "postgresql",
            "ConnectionString": "Host=localhost;Port=5432;Database={{database}};Username=postgres;Password=postgres"
          }
        }
        """);

    public void Dispose()
    {
        // The directory is restored before deleting, since removing the current directory can
        // fail.
        Directory.SetCurrentDirectory(previousDirectory);
        root.Delete(recursive: true);
    }
}
