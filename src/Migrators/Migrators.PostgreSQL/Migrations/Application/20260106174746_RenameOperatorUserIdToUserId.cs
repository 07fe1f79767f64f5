/*
 * An Entity Framework Core migration for PostgreSQL that moves "Wingman"."UserMobileDeviceInfo"
 * from an operator_user_id column to user_id stored as character varying(450), and gives its
 * device, user-device and push-token indexes OperatorUserDevice names. Up and Down each send one
 * anonymous DO block. Every statement in those blocks first checks information_schema or
 * to_regclass, so the migration can run against databases left in different partial states without
 * erroring. Down reverses the index names and the column type. It does not rename the column back
 * or recreate the two foreign keys that Up drops.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Wingman.Infrastructure.Persistence.Context;

#nullable disable

namespace Migrators.PostgreSQL.Migrations.Application
{
    [Microsoft.EntityFrameworkCore.Infrastructure.DbContext(typeof(ApplicationDbContext))]
    [Migration("20260106174746_RenameOperatorUserIdToUserId")]
    public partial class RenameOperatorUserIdToUserId : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The foreign keys are dropped first so the rename and type change are not blocked by
            // constraints tied to the column. The rename runs only when operator_user_id exists
            // and user_id does not, which avoids a name clash. A uuid column needs USING
            // user_id::text to convert. Text or varchar columns are cast directly, and any other
            // type is left unchanged. Index renames come before the creates, so an old-named index
            // is kept rather than duplicated. The push-token index is dropped under both names and
            // rebuilt as partial over non-null push_token. The unique (user_id, device_id) index
            // fails to build if duplicate pairs exist.
            migrationBuilder.Sql(
                """
                DO $$
                BEGIN
                    IF EXISTS (
                        SELECT 1
                        FROM information_schema.table_constraints
                        WHERE constraint_schema = 'Wingman'
                          AND table_name = 'UserMobileDeviceInfo'
                          AND constraint_name = 'FK_UserMobileDeviceInfo_OperatorUser_operator_user_id') THEN
                        EXECUTE 'ALTER TABLE "Wingman"."UserMobileDeviceInfo" DROP CONSTRAINT "FK_UserMobileDeviceInfo_OperatorUser_operator_user_id"';
                    END IF;

                    IF EXISTS (
                        SELECT 1
                        FROM information_schema.table_constraints
                        WHERE constraint_schema = 'Wingman'
                          AND table_name = 'UserMobileDeviceInfo'
                          AND constraint_name = 'FK_UserMobileDeviceInfo_Users_user_id') THEN
                        EXECUTE 'ALTER TABLE "Wingman"."UserMobileDeviceInfo" DROP CONSTRAINT "FK_UserMobileDeviceInfo_Users_user_id"';
                    END IF;

                    IF EXISTS (
                        SELECT 1
                        FROM information_schema.columns
                        WHERE table_schema = 'Wingman'
                          AND table_name = 'UserMobileDeviceInfo'
                          AND column_name = 'operator_user_id')
                       AND NOT EXISTS (
                        SELECT 1
                        FROM information_schema.columns
                        WHERE table_schema = 'Wingman'
                          AND table_name = 'UserMobileDeviceInfo'
                          AND column_name = 'user_id') THEN
                        EXECUTE 'ALTER TABLE "Wingman"."UserMobileDeviceInfo" RENAME COLUMN operator_user_id TO user_id';
                    END IF;

                    IF EXISTS (
                        SELECT 1
                        FROM information_schema.columns
                        WHERE table_schema = 'Wingman'
                          AND table_name = 'UserMobileDeviceInfo'
                          AND column_name = 'user_id'
                          AND data_type = 'uuid') THEN
                        EXECUTE 'ALTER TABLE "Wingman"."UserMobileDeviceInfo" ALTER COLUMN user_id TYPE character varying(450) USING user_id::text';
                    ELSIF EXISTS (
                        SELECT 1
                        FROM information_schema.columns
                        WHERE table_schema = 'Wingman'
                          AND table_name = 'UserMobileDeviceInfo'
                          AND column_name = 'user_id'
                          AND data_type IN ('text', 'character varying')) THEN
                        EXECUTE 'ALTER TABLE "Wingman"."UserMobileDeviceInfo" ALTER COLUMN user_id TYPE character varying(450)';
                    END IF;

                    IF to_regclass('"Wingman"."IX_UserDevice_DeviceId"') IS NOT NULL THEN
                        EXECUTE 'ALTER INDEX "Wingman"."IX_UserDevice_DeviceId" RENAME TO "IX_OperatorUserDevice_DeviceId"';
                    END IF;

                    IF to_regclass('"Wingman"."IX_UserDevice_User_DeviceId"') IS NOT NULL THEN
                        EXECUTE 'ALTER INDEX "Wingman"."IX_UserDevice_User_DeviceId" RENAME TO "IX_OperatorUserDevice_User_DeviceId"';
                    END IF;

                    IF to_regclass('"Wingman"."IX_OperatorUserDevice_DeviceId"') IS NULL THEN
                        EXECUTE 'CREATE INDEX "IX_OperatorUserDevice_DeviceId" ON "Wingman"."UserMobileDeviceInfo" (device_id)';
                    END IF;

                    IF to_regclass('"Wingman"."IX_OperatorUserDevice_User_DeviceId"') IS NULL THEN
                        EXECUTE 'CREATE UNIQUE INDEX "IX_OperatorUserDevice_User_DeviceId" ON "Wingman"."UserMobileDeviceInfo" (user_id, device_id)';
                    END IF;

                    IF to_regclass('"Wingman"."IX_UserDevice_PushToken"') IS NOT NULL THEN
                        EXECUTE 'DROP INDEX "Wingman"."IX_UserDevice_PushToken"';
                    END IF;

                    IF to_regclass('"Wingman"."IX_OperatorUserDevice_PushToken"') IS NOT NULL THEN
                        EXECUTE 'DROP INDEX "Wingman"."IX_OperatorUserDevice_PushToken"';
                    END IF;

                    EXECUTE 'CREATE INDEX "IX_OperatorUserDevice_PushToken" ON "Wingman"."UserMobileDeviceInfo" (push_token) WHERE push_token IS NOT NULL';
                END
                $$;
                """);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // user_id becomes text only when the column is present. Varchar to text needs no USING
            // clause, and values of up to 450 characters carry over unchanged. Each index rename
            // runs only if the OperatorUserDevice name exists, so a rerun or an unmigrated
            // database passes through quietly. For the push token, any leftover
            // IX_UserDevice_PushToken is dropped before the rename to prevent a name conflict. For
            // example, if both names are present, the old one is removed and the partial index
            // built by Up takes its name. The empty line before END has no effect.
            migrationBuilder.Sql(
                """
                DO $$
                BEGIN
                    IF EXISTS (
                        SELECT 1
                        FROM information_schema.columns
                        WHERE table_schema = 'Wingman'
                          AND table_name = 'UserMobileDeviceInfo'
                          AND column_name = 'user_id') THEN
                        EXECUTE 'ALTER TABLE "Wingman"."UserMobileDeviceInfo" ALTER COLUMN user_id TYPE text';
                    END IF;

                    IF to_regclass('"Wingman"."IX_OperatorUserDevice_DeviceId"') IS NOT NULL THEN
                        EXECUTE 'ALTER INDEX "Wingman"."IX_OperatorUserDevice_DeviceId" RENAME TO "IX_UserDevice_DeviceId"';
                    END IF;

                    IF to_regclass('"Wingman"."IX_OperatorUserDevice_User_DeviceId"') IS NOT NULL THEN
                        EXECUTE 'ALTER INDEX "Wingman"."IX_OperatorUserDevice_User_DeviceId" RENAME TO "IX_UserDevice_User_DeviceId"';
                    END IF;

                    IF to_regclass('"Wingman"."IX_UserDevice_PushToken"') IS NOT NULL THEN
                        EXECUTE 'DROP INDEX "Wingman"."IX_UserDevice_PushToken"';
                    END IF;

                    IF to_regclass('"Wingman"."IX_OperatorUserDevice_PushToken"') IS NOT NULL THEN
                        EXECUTE 'ALTER INDEX "Wingman"."IX_OperatorUserDevice_PushToken" RENAME TO "IX_UserDevice_PushToken"';
                    END IF;

                END
                $$;
                """);
        }
    }
}
