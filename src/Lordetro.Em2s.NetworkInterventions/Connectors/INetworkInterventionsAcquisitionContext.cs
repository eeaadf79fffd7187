using System;
using OndeoSystems.Em2s;
using OndeoSystems.Em2s.Execution;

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
