using System;
using System.Threading;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
  /// <summary>
  /// Acquisition options that are relevant to the network interventions connectors.
  /// </summary>
  public sealed class NetworkInterventionsAcquisitionOptions : AcquisitionOptionsBase
  {
    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    /// <param name="startTime">The requested acquisition start time.</param>
    /// <param name="endTime">The requested acquisition end time.</param>
    /// <param name="cancellationToken">The acquisition cancellation token.</param>
    public NetworkInterventionsAcquisitionOptions(DateTime? startTime, DateTime endTime, CancellationToken cancellationToken)
      : base(startTime, endTime, cancellationToken, DummyProgress.Instance)
    {
    }



    #region Nested classes

    /// <summary>
    /// Fixed no-op progress sink passed to the base: anything reported during these acquisitions is
    /// discarded.
    /// </summary>
    private sealed class DummyProgress : IProgress
    {
      /// <summary>
      /// Private so Instance is the only object; it holds no state, so sharing it across
      /// acquisitions is harmless.
      /// </summary>
      private DummyProgress()
      {
      }

      #region Properties

      public static DummyProgress Instance
      {
        get { return instance; }
      }

      #endregion



      #region Methods

      public void Report(decimal? value, string operation)
      {
      }

      #endregion



      #region Fields

      private static readonly DummyProgress instance = new DummyProgress();

      #endregion
    }
    #endregion
  }
}
