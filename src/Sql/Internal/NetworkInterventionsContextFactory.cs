/*
 * Builds the context for EF Core design-time tools such as migrations, which call CreateDbContext;
 * the fixed non-empty string satisfies the constructor's check.
 */
using Microsoft.EntityFrameworkCore.Design;
using FendaVia.Em2s.Data.Sql;

namespace Lordetro.Em2s.NetworkInterventions.Sql
{
    /// <summary>
    /// Lordetro network interventions context factory.
    /// </summary>
    class NetworkInterventionsContextFactory : IDesignTimeDbContextFactory<NetworkInterventionsContext>
    {
        public NetworkInterventionsContext CreateDbContext(string[] args)
        {

            return new NetworkInterventionsContext("Data Source=NotUsed");
        }
    }
}
