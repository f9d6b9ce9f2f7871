/*
 * Supplies an Entity Framework Core context that connects to SQL Server.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace DAL.Workflow.ApplicationContext
{
    public class WorkflowContext : DbContext
    {
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // An unset environment variable falls back to a local trusted connection.
            optionsBuilder.UseSqlServer(Environment.GetEnvironmentVariable("WORKFLOW_CONNECTION")
                ?? "Server=localhost;Database=Workflow;Trusted_Connection=True;");
        }
    }
}
