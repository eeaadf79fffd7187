using System;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
  /// <summary>
  /// Provides a context for the network interventions acquisition
  /// </summary>
  public interface INetworkInterventionsAcquisitionContext : IAcquisitionContextBase
  {
    /// <summary>
    /// Gets the reference to the time interval start.
    /// </summary>
    DateTime StartTime { get; }

    /// <summary>
    /// Gets the reference to the time interval end.
    /// </summary>
    DateTime EndTime { get; }
  }
}
