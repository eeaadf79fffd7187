using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Lordetro.Em2s.NetworkInterventions.GisApi;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Provides configurable methods for acquiring network interventions.
	/// </summary>
	[DataContract(Namespace = "http://schemas.vendor.example/aquadvanced/dataConnectors/networkinterventions/1.0.0")]
	[LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.InterventionsConnector))]
	public sealed class InterventionsConnector : NetworkInterventionsConnectorBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="InterventionsConnector"/> class.
		/// </summary>
		public InterventionsConnector()
		{
		}

		#endregion Constructors

		#region Public properties

		/// <summary>
		/// Gets or sets the provider.
		/// </summary>
		/// <value>The provider.</value>
		[DataMember]
		[ConfigurationPersistable]
		[LocalizableDisplayName(typeof(NetworkInterventionsResources), "Provider")]
		public InterventionsProviderBase Provider
		{
			get { return provider; }
			set
			{
				// The guard makes reassigning the same provider a no-op; otherwise the old
				// provider loses its back-reference before the new one gains it.
				if(!ReferenceEquals(provider, value))
				{
					if(provider != null)
					{
						provider.Connector = null;
					}

					provider = value;

					if(provider != null)
					{
						provider.Connector = this;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not to geolocate interventions.
		/// </summary>
		/// <value><c>true</c> if the interventions should be geolocalized.</value>
		[DataMember]
		[ConfigurationPersistable]
		[LocalizableDisplayName(typeof(NetworkInterventionsResources), "GeolocateInterventions")]
		public bool GeolocateInterventions
		{
			get { return geolocateInterventions; }
			set { geolocateInterventions = value; }
		}

		/// <summary>
		/// Gets the trace source used by the connector.
		/// </summary>
		protected override TraceSource TraceSource
		{
			// Requires Provider to be set; the catch blocks below also trace through it.
			get { return Provider.TraceSource; }
		}

		#endregion Public properties

		#region Public methods

		/// <summary>
		/// Performs acquisition and returns acquired results.
		/// </summary>
		/// <returns>
		/// Instance of the <see cref="InterventionAcquisitionResults"/> class.
		/// </returns>
		public InterventionAcquisitionResults Acquire(IExecutionContext executionContext, NetworkInterventionsAcquisitionOptions options)
		{
			try
			{
				// StartTime must have a value, since Value throws on an empty nullable. Status
				// moves to Acquiring first and reaches Idle only after the save; failures end in
				// Cancelled or Faulted.
				Status = ConnectorStatus.Acquiring;

				// Expand the start time and end time in order for the provider not to miss data
				NetworkInterventionsAcquisitionContext context = new NetworkInterventionsAcquisitionContext(
					executionContext,
					new NetworkInterventionsAcquisitionOptions(
						DateTimeHelper.SubtractWithoutExceedMinValue(options.StartTime.Value, AcquisitionExpandTimeSpan),
						DateTimeHelper.AddWithoutExceedMaxValue(options.EndTime, AcquisitionExpandTimeSpan),
						options.CancellationToken));

				// Remove interventions that cannot be processed because they don't have a ParentId
				List<Intervention> interventions = provider.GetInterventions(context).Where(i => i.ParentId != null && i.ParentId != Guid.Empty).ToList();


				// Messages reported through the context during the provider call. Geolocation
				// failures are appended later and still appear in the results, which hold this
				// list by reference.
				List<String> errors = context.Errors.ToList();
				List<String> warnings = context.Warnings.ToList();

				InterventionAcquisitionResults acquisitionResults = new InterventionAcquisitionResults(interventions, errors, warnings);

				// Stores the requested end time, not the widened one; the setter marks it as UTC.
				LastAcquisitionEndTime = options.EndTime;

				List<IObjectBase> objectsToSave = new List<IObjectBase> { this };

				if(geolocateInterventions)
                {

          // Single throws unless exactly one locator settings entity exists; that escapes the
          // per-item catch, so the acquisition ends Faulted.
          GisCoordinatesLocatorSettings gisLocatorSettings = context.EntityStore.GetAll<GisCoordinatesLocatorSettings>().Single();

          IGisApiServiceClient gisApiClient = context.GetService<IGisApiServiceClientFactory>().Create(gisLocatorSettings);

          // These are the same instances as in the interventions list, so geolocation updates what
          // the caller receives.
          foreach (Intervention intervention in acquisitionResults.Interventions)
          {
            try
            {
              // Calls run one at a time; GetResult rethrows the original exception unwrapped, so
              // the filter below can match its type.
              GisApiGetCoordinatesResponse response = gisApiClient.GetCoordinatesAsync(new GisApiGetCoordinatesRequest(intervention.City, intervention.AddressLine, intervention.PostCode)).GetAwaiter().GetResult();
              if (response == null || response.Addresses.Count == 0)
              {
                intervention.GeoLocationAccuracy = GeoLocationAccuracy.Unknown;
              }
              else
              {
                // The list is non-empty here, so this is the highest score; the stable sort keeps
                // response order among ties.
                GisApiGetCoordinatesResponseAddress address = response.Addresses.OrderByDescending(candidate => candidate.Score).FirstOrDefault();

                intervention.GeoLocationAccuracy = GetGeoLocationAccuracyFromScore(gisLocatorSettings, response.Status, address);
                // Only Good, Medium or Bad write coordinates, taking Y as latitude and X as
                // longitude.
                if (intervention.GeoLocationAccuracy != GeoLocationAccuracy.Unknown && intervention.GeoLocationAccuracy != GeoLocationAccuracy.Error)
                {
                  intervention.Latitude = address.Y;
                  intervention.Longitude = address.X;
                }
              }
            }
            catch (Exception exception) when (exception is GeoConceptApiServiceClientException || exception is InvalidOperationException)
            {
              // Only client and invalid-operation failures are absorbed per intervention; anything
              // else reaches the outer handlers.
              intervention.GeoLocationAccuracy = GeoLocationAccuracy.None;
              errors.Add(exception.ToString());
            }
          }
        }

        // Save to the execution repository
        executionContext.ExecutionRepository.Save(objectsToSave);

				Status = ConnectorStatus.Idle;

				return acquisitionResults;
			}
			catch(OperationCanceledException exception)
			{
				Status = ConnectorStatus.Cancelled;
				// The message is traced before rethrowing, so the caller still receives the
				// original exception.
				TraceSource.TraceError(exception.Message);
				throw;
			}
			catch(Exception exception)
			{
				Status = ConnectorStatus.Faulted;
				TraceSource.TraceError(exception.Message);
				throw;
			}
		}

		/// <summary>
		/// Releases all resources used by this connector. Subnodes could overwrite this method.
		/// </summary>
		/// <param name="disposing"> </param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if(Provider is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
			finally
			{
				// Base disposal runs even when disposing the provider throws.
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Called after the object state has been validated.
		/// </summary>
		/// <param name="context">The configuration validation context.</param>
		protected override void OnValidate(IConfigurationVersionObjectValidationContext context)
		{
			base.OnValidate(context);
			if(Provider == null)
			{
				context.AddError(new PropertyObjectValidationError(
					ObjectValidationErrorType.ValueRequired,
					NetworkInterventionsResources.ProviderMissing,
					ReflectionHelper.GetProperty<InterventionsConnector>(c => c.Provider).Name));
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Gets the <see cref="GeoLocationAccuracy"/> from the geolocating response full text and settings.
		/// </summary>
		/// <param name="settings">The settings to use for comparison.</param>
		/// <param name="status">The gis response status.</param>
		/// <param name="responseAddress">The response address.</param>
		/// <returns>An instance of <see cref="GeoLocationAccuracy"/>.</returns>
		private static GeoLocationAccuracy GetGeoLocationAccuracyFromScore(
      GisCoordinatesLocatorSettings settings,
      string status,
      GisApiGetCoordinatesResponseAddress responseAddress)
		{
			ValidationHelper.IsNotNull(responseAddress);

			// Case-sensitive; an "ERROR" status takes precedence over the score, and a null status
			// falls through.
			if (status == "ERROR")
			{
				return GeoLocationAccuracy.Error;
			}

			// Checked from best to worst, assuming Good ≥ Medium ≥ Bad: with 80, 60 and 40, a
			// score of 65 gives Medium and 30 gives Unknown.
			if (responseAddress.Score >= settings.GoodAccuracy)
			{
				return GeoLocationAccuracy.Good;
			}

			if (responseAddress.Score >= settings.MediumAccuracy)
			{
				return GeoLocationAccuracy.Medium;
			}

			if (responseAddress.Score >= settings.BadAccuracy)
			{
				return GeoLocationAccuracy.Bad;
			}

			return GeoLocationAccuracy.Unknown;
		}
		#endregion Private methods

		#region Private fields

		/// <summary>
		/// Evaluated once per process; with a two-hour interval, 08:00–10:00 is sent to the
		/// provider as 06:00–12:00.
		/// </summary>
		private static readonly TimeSpan AcquisitionExpandTimeSpan = NetworkInterventionsSection.Current.AcquisitionInterval;
		private bool geolocateInterventions;
		private InterventionsProviderBase provider;

		#endregion Private fields
	}
}
