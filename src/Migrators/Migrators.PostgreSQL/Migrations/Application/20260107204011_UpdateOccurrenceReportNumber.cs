#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrators.PostgreSQL.Migrations.Application
{
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Wingman.Infrastructure.Persistence.Context;

    [DbContext(typeof(ApplicationDbContext))]
    [Microsoft.EntityFrameworkCore.Migrations.Migration("20260107204011_UpdateOccurrenceReportNumber")]
    public partial class UpdateOccurrenceReportNumber : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
    }
}
