using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrators.PostgreSQL.Migrations.Application;

public partial class AddPublicationCategory : Migration;
