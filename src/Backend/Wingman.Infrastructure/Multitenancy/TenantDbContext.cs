/*
 * Entity Framework Core context for tenant data, built only from its typed options and declaring
 * no entity sets.
 */
using Microsoft.EntityFrameworkCore;

namespace Wingman.Infrastructure.Multitenancy;

public class TenantDbContext : DbContext
{
    public TenantDbContext(DbContextOptions<TenantDbContext> options)
        : base(options)
    {
    }
}
