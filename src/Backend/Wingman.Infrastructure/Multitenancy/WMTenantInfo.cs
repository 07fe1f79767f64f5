/*
 * Tenant description built from an id, identifier, connection string, admin email and an issuer
 * that may be null.
 */
namespace Wingman.Infrastructure.Multitenancy;

public class WMTenantInfo
{
    public WMTenantInfo(string id, string identifier, string connectionString, string adminEmail, string? issuer)
    {
    }
}
