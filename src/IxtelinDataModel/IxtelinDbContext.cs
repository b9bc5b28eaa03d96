/*
 * Entity Framework Core context for a PostgreSQL database. Each DbSet maps one entity type to its
 * own table. Each new context reads its connection string from the application's config entry
 * named IxtelinDbContext.
 */
using System.Configuration;
using IxtelinEntities.Entities;
using IxtelinEntities.Entities.Response.WifiRouter;
using Microsoft.EntityFrameworkCore;

namespace IxtelinDataModel
{
    public class IxtelinDbContext : DbContext
    {
        public DbSet<Employee> Employees { get; set; }
        public DbSet<Login> Logins { get; set; }
        public DbSet<Leave> Leaves { get; set; }
        public DbSet<Holiday> Holidays { get; set; }
        public DbSet<Attendance> Attendances { get; set; }
        /// <summary>
        /// The router entity is WifiRouterResponse, so WifiRouterService reads and writes routers
        /// through this set.
        /// </summary>
        public DbSet<WifiRouterResponse> WifiRouters { get; set; }
        public DbSet<BillingStatus> BillingStatuses { get; set; }
        public DbSet<Department> Departments { get; set; }
        public DbSet<Designation> Designations { get; set; }
        public DbSet<EmploymentStatus> EmploymentStatuses { get; set; }
        public DbSet<EmploymentType> EmploymentTypes { get; set; }
        public DbSet<Experience> Experiences { get; set; }
        public DbSet<Skill> Skills { get; set; }
        public DbSet<UserRole> UserRoles { get; set; }

        public IxtelinDbContext()
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // If the config has no entry with that name, the indexer gives null and reading
            // ConnectionString throws.
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["IxtelinDbContext"].ConnectionString);
        }
    }
}
