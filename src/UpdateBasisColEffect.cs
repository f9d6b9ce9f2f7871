/*
 * Reshapes the workflow schema by removing two foreign keys from EntityTypeAutoStep and the
 * ArchiveStatus table, stripping the "1" suffix from two index names, and adding two boolean
 * flags. It then links ParentStatusId and TargetStatusId to Status again under new constraint
 * names, so the constraint changes bracket the other steps.
 */
using Microsoft.EntityFrameworkCore.Migrations;

namespace Migrations.Workflow.Migrations
{
    public partial class UpdateBasisColEffect : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both old constraints are removed before the table drop and index renames.
            migrationBuilder.DropForeignKey(
                name: "FK_EntityTypeAutoStep_StatusParentStatusId",
                table: "EntityTypeAutoStep");

            migrationBuilder.DropForeignKey(
                name: "FK_EntityTypeAutoStep_StatusTargetStatusId",
                table: "EntityTypeAutoStep");

            migrationBuilder.DropTable(
                name: "ArchiveStatus");

            // The renamed indexes cover the same columns that the new foreign keys use at the end.
            migrationBuilder.RenameIndex(
                name: "IX_EntityTypeAutoStep_ParentStatusId1",
                table: "EntityTypeAutoStep",
                newName: "IX_EntityTypeAutoStep_ParentStatusId");

            migrationBuilder.RenameIndex(
                name: "IX_EntityTypeAutoStep_TargetStatusId1",
                table: "EntityTypeAutoStep",
                newName: "IX_EntityTypeAutoStep_TargetStatusId");

            // The column is non-nullable, so the default of false fills existing rows and lets the
            // column be added to a populated table.
            migrationBuilder.AddColumn<bool>(
                name: "IsLinearActionPlan",
                table: "Plan",
                type: "bit",
                nullable: false,
                defaultValue: false);

            migrationBuilder.AddColumn<bool>(
                name: "IsAutoSyncWithPlan",
                table: "EntityType",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // With restrict, a Status row that an auto step points to as parent or target cannot be
            // deleted. A null ParentStatusId or TargetStatusId links to nothing.
            migrationBuilder.AddForeignKey(
                name: "FK_EntityTypeAutoStep_Status_ParentStatusId",
                table: "EntityTypeAutoStep",
                column: "ParentStatusId",
                principalTable: "Status",
                principalColumn: "StatusId",
                onDelete: ReferentialAction.Restrict);

            // The same restrict rule guards Status rows used as a target.
            migrationBuilder.AddForeignKey(
                name: "FK_EntityTypeAutoStep_Status_TargetStatusId",
                table: "EntityTypeAutoStep",
                column: "TargetStatusId",
                principalTable: "Status",
                principalColumn: "StatusId",
                onDelete: ReferentialAction.Restrict);
        }
    }
}
