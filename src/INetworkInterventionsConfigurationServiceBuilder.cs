using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions {

    /// <summary>
    /// Registers the network interventions services, such as their repository.
    /// </summary>
    public interface INetworkInterventionsConfigurationServiceBuilder
        : IEntityStoreServiceRegistration {
    }
}
