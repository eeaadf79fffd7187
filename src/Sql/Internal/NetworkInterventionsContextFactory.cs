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

            string connectionString = "Data Source=NotUsed";

            return new NetworkInterventionsContext(connectionString);
        }
    }
}
