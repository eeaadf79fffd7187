using FendaVia.Em2s;
using FendaVia.Em2s.Execution;
using System;
using System.Collections.Generic;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
  /// <summary>
  /// Execution context for data connectors.
  /// </summary>
  public sealed class NetworkInterventionsAcquisitionContext : AcquisitionContextBase, INetworkInterventionsAcquisitionContext
  {
    /// <summary>
    /// Both times are copied here; StartTime.Value throws when the options carry no start time.
    /// </summary>
    internal NetworkInterventionsAcquisitionContext(IExecutionContext executionContext, NetworkInterventionsAcquisitionOptions options)
      : base(executionContext, options)
    {
      startTime = options.StartTime.Value;
      endTime = options.EndTime;
    }

    /// <summary>
    /// Gets the reference to the time interval start.
    /// </summary>
    public DateTime StartTime
    {
      get { return startTime; }
    }

    /// <summary>
    /// Gets the reference to the time interval end.
    /// </summary>
    public DateTime EndTime
    {
      get { return endTime; }
    }

    /// <summary>
    /// Internal re-exposure of the base messages so connectors in this assembly can copy what
    /// providers reported.
    /// </summary>
    internal IReadOnlyCollection<string> Errors
    {
      get { return base.Errors; }
    }

    internal IReadOnlyCollection<string> Warnings
    {
      get { return base.Warnings; }
    }

    private readonly DateTime startTime;
    private readonly DateTime endTime;
  }
}
