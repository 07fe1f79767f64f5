/*
 * Entity Framework Core application context. Its constructor takes the current tenant, the current
 * user, a serializer, the database and multitenancy settings, an event publisher, a logger and a
 * background-job tenant setter. It passes only the options to DbContext.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Wingman.Application.Common.Events;
using Wingman.Application.Common.Interfaces;
using Wingman.Infrastructure.Multitenancy;

namespace Wingman.Infrastructure.Persistence.Context;

// The application schema is carried by the migrations in Migrators.PostgreSQL; this context maps no entities.
public class ApplicationDbContext : DbContext
{
    /// <summary>
    /// Only the options reach DbContext, where they set the provider and connection. Whoever builds
    /// the context must still supply every other argument.
    /// </summary>
    public ApplicationDbContext(
        WMTenantInfo currentTenant,
        DbContextOptions options,
        ICurrentUser currentUser,
        ISerializerService serializer,
        IOptions<DatabaseSettings> dbSettings,
        IEventPublisher events,
        IOptions<MultitenancySettings> multitenancySettings,
        ILogger<ApplicationDbContext> logger,
        IBackgroundJobTenantSetter backgroundJobTenantSetter)
        : base(options)
    {
    }
}
