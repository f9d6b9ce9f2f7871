using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20260330122926_addColumn_IsTermsAndConditionsRead_Table_ResignationRequest")]
    public partial class addColumn_IsTermsAndConditionsRead_Table_ResignationRequest : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Non-nullable with a default of false, so existing requests read false.
            migrationBuilder.AddColumn<bool>(
                name: "IsTermsAndConditionsRead",
                table: "ResignationRequest",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }
    }
}
