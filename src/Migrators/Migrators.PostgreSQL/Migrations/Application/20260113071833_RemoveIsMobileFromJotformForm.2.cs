using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application;

[DbContext(typeof(ApplicationDbContext))]
[Migration("20260113071833_RemoveIsMobileFromJotformForm")]
public partial class RemoveIsMobileFromJotformForm : Migration;
