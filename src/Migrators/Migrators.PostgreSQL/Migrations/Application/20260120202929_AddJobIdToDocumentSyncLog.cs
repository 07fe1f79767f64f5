using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    [DbContext(typeof(Wingman.Infrastructure.Persistence.Context.ApplicationDbContext))]
    [Migration("20260120202929_AddJobIdToDocumentSyncLog")]
    /// <inheritdoc />
    public partial class AddJobIdToDocumentSyncLog : Migration
    {
    }
}
