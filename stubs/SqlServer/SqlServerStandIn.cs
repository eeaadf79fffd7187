// Stand-in for SQL Server (Microsoft.EntityFrameworkCore.SqlServer): SQL Server cannot run here,
// so UseSqlServer hands the connection string on to SQLite (Microsoft.EntityFrameworkCore.Sqlite).
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace Microsoft.EntityFrameworkCore
{
    public static class SqlServerDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlServer(this DbContextOptionsBuilder optionsBuilder, string connectionString, Action<SqlServerDbContextOptionsBuilder> sqlServerOptionsAction = null)
        {
            return optionsBuilder.UseSqlite(connectionString, sqlite => sqlServerOptionsAction?.Invoke(new SqlServerDbContextOptionsBuilder(sqlite)));
        }
    }
}

namespace Microsoft.EntityFrameworkCore.Infrastructure
{
    /// <summary>
    /// Offers only the migrations history table option, which goes to the SQLite builder, unlike EF
    /// Core's SQL Server builder, which also offers others such as retry on failure.
    /// </summary>
    public class SqlServerDbContextOptionsBuilder
    {
        private readonly SqliteDbContextOptionsBuilder sqlite;

        public SqlServerDbContextOptionsBuilder(SqliteDbContextOptionsBuilder sqlite) => this.sqlite = sqlite;

        public SqlServerDbContextOptionsBuilder MigrationsHistoryTable(string tableName, string schema = null)
        {
            sqlite.MigrationsHistoryTable(tableName, schema);
            return this;
        }
    }
}

namespace Microsoft.EntityFrameworkCore.Metadata
{
    public enum SqlServerValueGenerationStrategy
    {
        None,
        IdentityColumn,
        SequenceHiLo
    }
}
