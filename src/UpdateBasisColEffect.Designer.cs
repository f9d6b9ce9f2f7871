using System;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Migrations.Workflow.Migrations
{
    [DbContext(typeof(WorkflowContext))]
    [Migration("20220516135602_UpdateBasisColEffect")]
    public partial class UpdateBasisColEffect
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("Relational:MaxIdentifierLength", 128)
                .HasAnnotation("ProductVersion", "3.1.32")
                .HasAnnotation("Relational:Sequence:.ErrorsHistoryId", "'ErrorsHistoryId', '', '1', '1', '', '', 'Int64', 'False'")
                .HasAnnotation("Relational:Sequence:.ExecutorManagerEditorId", "'ExecutorManagerEditorId', '', '1', '1', '', '', 'Int64', 'False'")
                .HasAnnotation("Relational:Sequence:.WorkflowHistoryId", "'WorkflowHistoryId', '', '1', '1', '', '', 'Int64', 'False'")
                .HasAnnotation("Relational:Sequence:history.ExecutorHistoryId", "'ExecutorHistoryId', 'history', '1', '1', '', '', 'Int64', 'False'");

            modelBuilder.Entity("DAL.Workflow.Model.EntityTypeAutoStepProperties", b =>
                {
                    b.Property<long>("EntityTypeAutoStepId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bigint")
                        .UseIdentityColumn();

                    b.Property<long>("EntityTypeId")
                        .HasColumnType("bigint");

                    b.Property<bool>("IsReturningReasonRequired")
                        .HasColumnType("bit");

                    b.Property<long>("NextStepId")
                        .HasColumnType("bigint");

                    b.Property<long?>("ParentStatusId")
                        .HasColumnType("bigint");

                    b.Property<int>("TargetAssignPropertyMapper")
                        .HasMaxLength(3)
                        .HasColumnType("int");

                    b.Property<long?>("TargetStatusId")
                        .HasColumnType("bigint");

                    b.Property<int>("Type")
                        .HasMaxLength(3)
                        .HasColumnType("int");

                    b.HasKey("EntityTypeAutoStepId");

                    b.ToTable("EntityTypeAutoStep");
                });
#pragma warning restore 612, 618
        }
    }
}
