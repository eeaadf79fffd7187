/*
 * Gives Entity Framework Core access to the Complaint and Intervention tables in SQL Server. The
 * connection string is taken once at construction and is read in OnConfiguring, which also sets a
 * custom migrations history table. OnModelCreating fixes keys, SQL column types, string lengths
 * and nullability. Properties ending in "Persistable" are mapped to columns without that suffix.
 */
using Microsoft.EntityFrameworkCore;
using System;
using Lordetro.Em2s.NetworkInterventions.Sql;

namespace Lordetro.Em2s.NetworkInterventions.Sql
{
    public class NetworkInterventionsContext : DbContext
    {
        public NetworkInterventionsContext(string connectionString)
        {
            // Rejects both null and empty strings, and throws ArgumentNullException in both cases.
            // Without this check, a missing connection string would fail later, on the first
            // database access.
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentNullException(nameof(connectionString));

            this.connectionString = connectionString;
        }

        private readonly string connectionString;

        /// <summary>
        /// Calls Set&lt;T&gt;() on each access instead of caching the set, so the property needs no
        /// backing field or setter.
        /// </summary>
        public DbSet<ComplaintDatabase> Complaints => Set<ComplaintDatabase>();
        public DbSet<InterventionDatabase> Interventions => Set<InterventionDatabase>();

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {

            // EF Core records applied migrations in the table named by the constant, not in its
            // default history table. Renaming the constant would make migrations that were already
            // applied look pending.
            optionsBuilder.UseSqlServer(connectionString, x => x.MigrationsHistoryTable(migrationHistoryTableName));

        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {

            // Sets explicit singular table names so they do not depend on the entity class names.
            modelBuilder.Entity<ComplaintDatabase>().ToTable("Complaint");
            modelBuilder.Entity<InterventionDatabase>().ToTable("Intervention");

            modelBuilder.Entity<ComplaintDatabase>().HasKey(complaint => complaint.Id);
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.TypeId).HasColumnType("uniqueidentifier").IsRequired(true);
            // datetime2(0) keeps no fractional seconds, so an end date read back can differ from
            // the value saved by less than a second.
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.EndDate).HasColumnType("datetime2(0)").IsRequired(false);
            // The Persistable property is stored in the CreationDate column. The column is
            // required, so the property must hold a value before saving.
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.CreationDatePersistable).HasColumnType("datetime2(0)").HasColumnName("CreationDate").IsRequired(true);

            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.ParentId).HasColumnType("uniqueidentifier").IsRequired(true);
            // A max length of 500 with Unicode maps to nvarchar(500), and SQL Server rejects a
            // longer value when saving.
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.RequestReference).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.ClientReference).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.ContractReference).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.Address).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            // No max length is set, so the comment column is nvarchar(max).
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.Comment).IsUnicode(true).IsRequired(false);

            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.CityReference).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            // These two columns are limited to 50 characters, which is tighter than the reference
            // columns.
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.System).HasMaxLength(50).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<ComplaintDatabase>().Property(complaint => complaint.ForecastedAction).HasMaxLength(50).IsUnicode(true).IsRequired(false);

            modelBuilder.Entity<InterventionDatabase>().HasKey(intervention => intervention.Id);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.TypeId).HasColumnType("uniqueidentifier").IsRequired(true);

            // All four planned and actual date columns are nullable, so an intervention can be
            // saved before its dates are known. Like CreationDate, each column drops the
            // Persistable suffix and fractional seconds.
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.ForecastedStartDatePersistable).HasColumnType("datetime2(0)").HasColumnName("ForecastedStartDate").IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.ForecastedEndDatePersistable).HasColumnType("datetime2(0)").HasColumnName("ForecastedEndDate").IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.RealizationEndDatePersistable).HasColumnType("datetime2(0)").HasColumnName("RealizationEndDate").IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.RealizationStartDatePersistable).HasColumnType("datetime2(0)").HasColumnName("RealizationStartDate").IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.CreationDatePersistable).HasColumnType("datetime2(0)").HasColumnName("CreationDate").IsRequired(true);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.ParentId).HasColumnType("uniqueidentifier").IsRequired(true);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.InterventionReference).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.ClientReference).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.Address).HasMaxLength(500).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.Comment).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.ForecastedActionDescription).IsUnicode(true).IsRequired(false);
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.RealizedActionDescription).IsUnicode(true).IsRequired(false);
            // The flag is a non-nullable bit, so it is always stored as either 0 or 1.
            modelBuilder.Entity<InterventionDatabase>().Property(intervention => intervention.IsStreetClosed).HasColumnType("bit").IsRequired(true);

        }

        /// <summary>
        /// Using a distinct history table name lets this context keep its own migration record.
        /// </summary>
        private const string migrationHistoryTableName = "____OperationMigrationsHistory";
    }
}
