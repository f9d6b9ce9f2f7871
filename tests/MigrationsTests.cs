/*
 * Checks the migrations the workflow context discovers and the SQL script its migrator produces.
 * Script tests assert on substring positions, so statement order is checked by comparing indexes.
 * The connection test changes a process-wide environment variable that every new context reads,
 * then restores it.
 */
using System;
using System.Linq;
using DAL.Workflow.ApplicationContext;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Xunit;

namespace Migrations.Workflow.Tests
{
    public class MigrationsTests
    {
        /// <summary>
        /// Each ID also appears quoted as N'...' in the script, and tests treat that position as
        /// where the migration ends.
        /// </summary>
        private const string UpdateBasisColEffect = "20220516135602_UpdateBasisColEffect";
        private const string ResignationRequest = "20260330122926_addColumn_IsTermsAndConditionsRead_Table_ResignationRequest";

        /// <summary>
        /// The migrator is given no range, so the script covers every migration from an empty
        /// database.
        /// </summary>
        private static string Script()
        {
            using var context = new WorkflowContext();
            return context.GetService<IMigrator>().GenerateScript();
        }

        [Fact]
        public void ToolsFindBothMigrationsInOrder()
        {
            using var context = new WorkflowContext();
            var migrations = context.GetService<IMigrationsAssembly>().Migrations.Keys;
            // Comparing arrays element by element fails on an extra, missing or reordered
            // migration.
            Assert.Equal(new[] { UpdateBasisColEffect, ResignationRequest }, migrations.ToArray());
        }

        [Fact]
        public void ConnectionComesFromSettingElseLocalhost()
        {
            using (var context = new WorkflowContext())
                Assert.StartsWith("Server=localhost;", context.Database.GetDbConnection().ConnectionString);
            Environment.SetEnvironmentVariable("WORKFLOW_CONNECTION", "Server=127.0.0.1,1433;Database=Workflow");
            try
            {
                using var context = new WorkflowContext();
                Assert.Equal("Server=127.0.0.1,1433;Database=Workflow", context.Database.GetDbConnection().ConnectionString);
            }
            finally
            {
                // Clearing in finally keeps the value out of later contexts even when the
                // assertion throws.
                Environment.SetEnvironmentVariable("WORKFLOW_CONNECTION", null);
            }
        }

        [Fact]
        public void UpdateBasisColEffectRunsItsStatementsInOrderWithoutCascade()
        {
            var script = Script();
            var statements = new[]
            {
                "DROP CONSTRAINT [FK_EntityTypeAutoStep_StatusParentStatusId]",
                "DROP CONSTRAINT [FK_EntityTypeAutoStep_StatusTargetStatusId]",
                "DROP TABLE [ArchiveStatus]",
                "N'IX_EntityTypeAutoStep_ParentStatusId', N'INDEX'",
                "N'IX_EntityTypeAutoStep_TargetStatusId', N'INDEX'",
                "ALTER TABLE [Plan] ADD [IsLinearActionPlan] bit NOT NULL DEFAULT CAST(0 AS bit)",
                "ALTER TABLE [EntityType] ADD [IsAutoSyncWithPlan] bit NOT NULL DEFAULT CAST(0 AS bit)",
                "ADD CONSTRAINT [FK_EntityTypeAutoStep_Status_ParentStatusId] FOREIGN KEY ([ParentStatusId]) REFERENCES [Status] ([StatusId]) ON DELETE NO ACTION;",
                "ADD CONSTRAINT [FK_EntityTypeAutoStep_Status_TargetStatusId] FOREIGN KEY ([TargetStatusId]) REFERENCES [Status] ([StatusId]) ON DELETE NO ACTION;",
                $"N'{UpdateBasisColEffect}'",
            }.Select(statement => script.IndexOf(statement)).ToArray();
            // IndexOf gives -1 for a missing fragment, so this proves every fragment is present.
            Assert.DoesNotContain(-1, statements);
            // Positions 10, 40, 25 would sort to 10, 25, 40 and fail, so fragments must appear in
            // listed order.
            Assert.Equal(statements.OrderBy(index => index), statements);
            Assert.DoesNotContain("CASCADE", script);
        }

        [Fact]
        public void ResignationRequestGetsTermsAndConditionsFlagAfterUpdateBasisColEffect()
        {
            var script = Script();
            var statement = script.IndexOf(
                "ALTER TABLE [ResignationRequest] ADD [IsTermsAndConditionsRead] bit NOT NULL DEFAULT CAST(0 AS bit);");
            // A missing column statement gives -1, which fails this check.
            Assert.True(script.IndexOf($"N'{UpdateBasisColEffect}'") < statement);
            Assert.True(statement < script.IndexOf($"N'{ResignationRequest}'"));
        }
    }
}
