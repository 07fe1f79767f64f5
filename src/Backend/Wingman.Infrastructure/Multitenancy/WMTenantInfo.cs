namespace Wingman.Infrastructure.Multitenancy;

public class WMTenantInfo
{
    public WMTenantInfo(string id, string identifier, string connectionString, string adminEmail, string? issuer)
    {
        Id = id;
        Identifier = identifier;
        ConnectionString = connectionString;
        AdminEmail = adminEmail;
        Issuer = issuer;
    }

    public string Id { get; }

    public string Identifier { get; }

    public string ConnectionString { get; }

    public string AdminEmail { get; }

    public string? Issuer { get; }
}
