/*
 * Checks the database version required by a component by passing the caller's provider, connection
 * string and component to SqlDatabase.CheckRequiredDatabaseVersion, together with the fixed label
 * "Aquadvanced".
 */
using System;
using System.Data.Common;

using FendaVia.Em2s.Data.Sql;

namespace Lordetro.Em2s.NetworkInterventions {

    public static class AquadvancedSqlDatabase {

        public static void CheckRequiredDatabaseVersion(
            DbProviderFactory provider, String connectionString, Object component) {

            SqlDatabase.CheckRequiredDatabaseVersion(provider, connectionString, component, "Aquadvanced");
        }
    }
}
