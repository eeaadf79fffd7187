/*
 * Extension methods that register network-interventions services on an entity-store registration.
 * AddNetworkInterventions registers the manager and the GIS client factory, then returns a builder
 * that wraps the same registration. UseSqlNetworkInterventionsRepository is called on that
 * builder: it registers the SQL repository and its options and migrates the database at once.
 * AddNetworkInterventions therefore comes first, since it is what produces the builder.
 */
using System;

using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;

using FendaVia.Em2s;
using FendaVia.Em2s.Execution;
using Lordetro.Em2s.NetworkInterventions.GisApi;
using Lordetro.Em2s.NetworkInterventions.Sql;

namespace Lordetro.Em2s.NetworkInterventions {

    public static class NetworkInterventionsExtensions {

        public static INetworkInterventionsConfigurationServiceBuilder UseSqlNetworkInterventionsRepository(this INetworkInterventionsConfigurationServiceBuilder builder, Action<SqlNetworkInterventionsOptions> options) {

            if (builder == null) {
                throw new ArgumentNullException(nameof(builder));
            }

            builder.RegisterEntityStoreService<INetworkInterventionsRepository, SqlNetworkInterventionsRepository>();
            // The options delegate is wrapped twice: once for the registered IOptions instance,
            // and once locally only to read the connection string for migration.
            builder.RegisterEntityStoreService<IOptions<SqlNetworkInterventionsOptions>>(DelegateConfigurableOptions.From<SqlNetworkInterventionsOptions>(options));

            var sqlOptions = DelegateConfigurableOptions.From<SqlNetworkInterventionsOptions>(options);

            // Migration runs during registration, on a context opened with that connection string
            // and disposed immediately after, so any failure to connect or migrate is thrown from
            // this call.
            using (var context = new NetworkInterventionsContext(sqlOptions.Value.ConnectionString)) {

                context.Database.Migrate();
            }

            return builder;
        }

        public static INetworkInterventionsConfigurationServiceBuilder AddNetworkInterventions(this IEntityStoreServiceRegistration configuration) {

            if (configuration is null) {
                throw new ArgumentNullException(nameof(configuration));
            }

            // The manager and the GIS client factory are registered here, while the repository
            // that supports them is registered later by a Use... call on the returned builder.
            configuration.RegisterEntityStoreService<INetworkInterventionsManager, NetworkInterventionsManager>();
            configuration.RegisterEntityStoreService<IGisApiServiceClientFactory, GeoConceptApiServiceClientFactory>();

            return new NetworkInterventionsConfigurationServiceBuilder(configuration);
        }

        /// <summary>
        /// Both registration overloads forward straight to the wrapped configuration, so services
        /// added through the builder land in the same registration as those added by
        /// AddNetworkInterventions.
        /// </summary>
        private sealed class NetworkInterventionsConfigurationServiceBuilder
            : INetworkInterventionsConfigurationServiceBuilder {

            private readonly IEntityStoreServiceRegistration configuration;

            public NetworkInterventionsConfigurationServiceBuilder(IEntityStoreServiceRegistration configuration) {

                if (configuration is null) {
                    throw new ArgumentNullException(nameof(configuration));
                }

                this.configuration = configuration;
            }

            public void RegisterEntityStoreService(Type contractType, Type implementationType) {

                this.configuration.RegisterEntityStoreService(contractType, implementationType);
            }

            public void RegisterEntityStoreService(Type contractType, Object instance) {

                this.configuration.RegisterEntityStoreService(contractType, instance);
            }
        }
    }
}
