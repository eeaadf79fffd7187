using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Represents a network interventions connector base.
	/// </summary>
	[DataContract(Name = "NetworkInterventionsConnector", Namespace = "http://schemas.vendor.example/aquadvanced/dataConnectors/networkinterventions/1.0.0")]
	[LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.NetworkInterventionsConnector))]
	public abstract class NetworkInterventionsConnectorBase : Connector, IDisposable
	{
		#region Finalizer

		/// <summary>
		/// Uses a finalizer to release the unmanaged resources before the object is garbage collected.
		/// </summary>
		~NetworkInterventionsConnectorBase()
		{
			// Runs only if Dispose() was never called, with disposing false, so overrides should
			// not touch other managed objects on this path.
			Dispose(false);
		}
		#endregion Finalizer

		#region Protected properties

		/// <summary>
		/// Gets the trace source used by the connector.
		/// </summary>
		protected abstract TraceSource TraceSource { get; }
		#endregion Protected properties

		#region Public properties

		/// <summary>
		/// Gets or sets the type of acquisition used when acquisition is started the first time.
		/// </summary>
		[DataMember(Name = "FirstAcquisitionStrategy")]
		[ConfigurationPersistable]
		[LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.DataConnectorFirstAcquisitionStrategy))]
		public DataConnectorFirstAcquisitionStrategyBase FirstAcquisitionStrategy { get; set; }

		/// <summary>
		/// Gets the reference to the time interval end, of the last successful acquisition.
		/// </summary>
		[ExecutionPersistable]
		[LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.LastAcquisitionEndTime))]
		public DateTime LastAcquisitionEndTime
		{
			get { return lastAcquisitionEndTime; }
			// SpecifyKind relabels without converting: 08:00 Local is stored as 08:00 Utc.
			set { lastAcquisitionEndTime = DateTime.SpecifyKind(value, DateTimeKind.Utc); }
		}

		/// <summary>
		/// Gets or set the time zone used by the connector source.
		/// </summary>
		/// <value>
		/// The time zone
		/// </value>
		public SystemTimeZone SystemTimeZone
		{
			// Not serialized itself; the time zone is persisted through SystemTimeZoneReference.
			get { return SystemTimeZoneReference.Instance; }
			set { SystemTimeZoneReference.Instance = value; }
		}
		#endregion Public properties

		#region Private properties

		/// <summary>
		/// Gets or sets the reference to system time zone.
		/// </summary>
		[DataMember(Name = "SystemTimeZone")]
		[ConfigurationPersistable]
		[LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.SystemTimeZone))]
		private EntityReference<SystemTimeZone> SystemTimeZoneReference { get; set; }
		#endregion Private properties
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkInterventionsConnectorBase"/> class.
		/// </summary>
		protected NetworkInterventionsConnectorBase()
		{
			acquisitionLock = new object();
			// A new connector starts with the first-acquisition start and the last end time at the
			// same UTC minimum.
			FirstAcquisitionStrategy = new AbsoluteDataConnectorFirstAcquisitionStrategy { StartTime = DateTimeHelper.UtcMinValueInSeconds };
			lastAcquisitionEndTime = DateTimeHelper.UtcMinValueInSeconds;
			SystemTimeZoneReference = new EntityReference<SystemTimeZone>();
		}
		#endregion Constructors

		#region Public methods

		/// <summary>
		/// Converts the given <see cref="DateTime"/> to the UTC date and time.
		/// </summary>
		/// <param name="localTime">The time to convert to the UTC time.</param>
		/// <returns>The <paramref name="localTime"/>converted to UTC.</returns>
		/// <exception cref="InvalidOperationException"><paramref name="localTime"/> has <see cref="DateTimeKind.Local"/> kind.</exception>
		public DateTime ConvertTimeToUtc(DateTime localTime)
		{
			if(localTime.Kind == DateTimeKind.Local)
			{
				throw new InvalidOperationException("Datetime should be in local");
			}
			else if(localTime.Kind == DateTimeKind.Utc)
			{
				return localTime;
			}

			// With a zone set, that zone converts the time; without one, 14:30 Unspecified comes
			// back as 14:30 Utc with ticks unchanged.
			if(SystemTimeZone != null)
			{
				return SystemTimeZone.ConvertTimeToUtc(localTime).Value;
			}

			return new DateTime(localTime.Ticks, DateTimeKind.Utc);
		}

		/// <summary>
		/// Converts the given UTC <see cref="DateTime"/> to the connector time zone.
		/// </summary>
		/// <param name="utcTime">The UTC time to convert.</param>
		/// <returns>The <paramref name="utcTime"/>converted to local time zone.</returns>
		public DateTime ConvertTimeFromUtc(DateTime utcTime)
		{
			if(SystemTimeZone != null)
			{
				return SystemTimeZone.ConvertTimeFromUtc(utcTime);
			}

			// Without a zone the input is returned unchanged, kind included.
			return utcTime;
		}

		/// <summary>
		/// Releases all resources used by the object.
		/// </summary>
		public void Dispose()
		{
			if(!isDisposed)
			{
				// The flag is set before Dispose(true), so a repeated or reentrant call disposes
				// only once; SuppressFinalize runs either way.
				isDisposed = true;
				Dispose(true);
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases all resources used by this connector. Subnodes could overwrite this method.
		/// </summary>
		/// <param name="disposing"> </param>
		protected virtual void Dispose(bool disposing)
		{
		}
		#endregion Public methods
		#region Private methods

		private void CheckObjectState()
		{
			if(isDisposed)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
		}
		#endregion Private methods
		#region Private fields

		private static readonly TimeSpan AcquisitionExpandTimeSpan = TimeSpan.FromDays(5);
		private readonly object acquisitionLock;
		private bool isDisposed;
		private DateTime lastAcquisitionEndTime;
		#endregion
	}
}
