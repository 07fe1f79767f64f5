/*
 * Database settings holding a provider name and a connection string, both empty strings until
 * configured.
 */
namespace Wingman.Infrastructure.Persistence;

public class DatabaseSettings
{
    public string DBProvider { get; set; } = string.Empty;

    public string ConnectionString { get; set; } = string.Empty;
}
