/*
 * Acquires complaints from the configured provider over a time window widened on both sides, keeps
 * only those with a parent id and, when enabled, geolocates each one through a GIS service client.
 * The connector then records the requested end time and saves itself to the execution repository
 * before returning the results. Status moves to Acquiring at the start, then to Idle, Cancelled or
 * Faulted depending on how the call ends. The Provider setter keeps the provider's Connector
 * back-reference pointing at this connector.
 */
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
  [DataContract(Namespace = "http://schemas.vendor.example/aquadvanced/dataConnectors/networkinterventions/1.0.0")]
  [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ComplaintsConnector))]
  public class ComplaintsConnector : NetworkInterventionsConnectorBase
  {
    #region Constructors

    public ComplaintsConnector()
    {
    }

    #endregion



    #region Properties

    [DataMember, ConfigurationPersistable]
    [LocalizableDisplayName(typeof(NetworkInterventionsResources), "Provider")]
    public ComplaintsProviderBase Provider
    {
      get { return provider; }
      set
      {
        // Assigning the same instance again does nothing. Otherwise the old provider is detached
        // before the new one is attached, so a replaced provider no longer points at this
        // connector.
        if (!ReferenceEquals(provider, value))
        {
          if (provider != null)
          {
            provider.Connector = null;
          }

          provider = value;

          if (provider != null)
          {
            provider.Connector = this;
          }
        }
      }
    }

    [DataMember, ConfigurationPersistable]
    [LocalizableDisplayName(typeof(NetworkInterventionsResources), "GeolocateComplaints")]
    public bool GeolocateComplaints
    {
      get { return geolocateComplaints; }
      set { geolocateComplaints = value; }
    }

    protected override TraceSource TraceSource
    {
      // Delegates to the provider, so Provider must be set before this property is read.
      get { return Provider.TraceSource; }
    }

    #endregion



    #region Methods

    /// <summary>
    /// Performs acquisition and returns acquired results.
    /// </summary>
    public ComplaintAcquisitionResults Acquire(IExecutionContext executionContext, NetworkInterventionsAcquisitionOptions options)
    {
        // options.StartTime must have a value, because reading Value on an empty nullable throws
        // InvalidOperationException, which ends in Faulted. The widening clamps at the DateTime
        // limits, so a start near MinValue stays at MinValue instead of overflowing.
        try
        {
            Status = ConnectorStatus.Acquiring;

            // Expand the start time and end time in order for the provider not to miss data
            NetworkInterventionsAcquisitionContext context = new NetworkInterventionsAcquisitionContext(
                executionContext,
                new NetworkInterventionsAcquisitionOptions(
                    DateTimeHelper.SubtractWithoutExceedMinValue(options.StartTime.Value, AcquisitionExpandTimeSpan),
                    DateTimeHelper.AddWithoutExceedMaxValue(options.EndTime, AcquisitionExpandTimeSpan),
                    options.CancellationToken));

            // Remove complaints that cannot be processed because they don't have a ParentId
            List<Complaint> complaints = provider.GetComplaints(context).Where(c => c.ParentId != null && c.ParentId != Guid.Empty).ToList();

            // The context collections are copied into lists so that geolocation failures can be
            // appended to errors later.
            List<String> errors = context.Errors.ToList();
            List<String> warnings = context.Warnings.ToList();

            ComplaintAcquisitionResults acquisitionResults = new ComplaintAcquisitionResults(complaints, errors, warnings);

            // Stores the requested end time, not the widened one, so the next run's window starts
            // from what the caller asked for.
            LastAcquisitionEndTime = options.EndTime;

            // Only the connector itself is saved, which persists its execution state such as
            // LastAcquisitionEndTime.
            List<IObjectBase> objectsToSave = new List<IObjectBase> { this };

            if (geolocateComplaints) { 
                // Single throws unless exactly one settings entity exists. This happens outside
                // the per-complaint catch, so it faults the whole acquisition.
                GisCoordinatesLocatorSettings gisLocatorSettings = context.EntityStore.GetAll<GisCoordinatesLocatorSettings>().Single();

                IGisApiServiceClient gisApiClient = context.GetService<IGisApiServiceClientFactory>().Create(gisLocatorSettings);

                foreach (Complaint complaint in complaints)
                {
                    try
                    {
                        // Requests are sent one complaint at a time and each is awaited
                        // synchronously.
                        GisApiGetCoordinatesResponse response = gisApiClient.GetCoordinatesAsync(new GisApiGetCoordinatesRequest(complaint.City, complaint.AddressLine, complaint.PostCode)).GetAwaiter().GetResult();
                        if (response == null || response.Addresses.Count == 0)
                        {
                            complaint.GeoLocationAccuracy = GeoLocationAccuracy.Unknown;
                        }
                        else
                        {
                            // The highest-scoring candidate is used. The list is non-empty here,
                            // so address is not null.
                            GisApiGetCoordinatesResponseAddress address = response.Addresses.OrderByDescending(candidate => candidate.Score).FirstOrDefault();

                            complaint.GeoLocationAccuracy = GetGeoLocationAccuracyFromScore(gisLocatorSettings, response.Status, address);
                            // Coordinates are copied only for Good, Medium or Bad accuracy, with X
                            // as longitude and Y as latitude.
                            if (complaint.GeoLocationAccuracy != GeoLocationAccuracy.Unknown && complaint.GeoLocationAccuracy != GeoLocationAccuracy.Error)
                            {
                                complaint.Latitude = address.Y;
                                complaint.Longitude = address.X;
                            }
                        }
                    }
                    catch (Exception exception) when (exception is GeoConceptApiServiceClientException || exception is InvalidOperationException)
                    {
                        // Only these two exception types are absorbed per complaint, and the loop
                        // continues with the next one. Any other exception propagates and marks
                        // the connector Faulted.
                        complaint.GeoLocationAccuracy = GeoLocationAccuracy.None;
                        errors.Add(exception.ToString());
                    }
                }
            }

            // Save to the execution repository
            executionContext.ExecutionRepository.Save(objectsToSave);

            Status = ConnectorStatus.Idle;

            return acquisitionResults;
        }
        catch (OperationCanceledException)
        {
            // Rethrowing with a bare throw keeps the original stack trace.
            Status = ConnectorStatus.Cancelled;
            throw;
        }
        catch (Exception)
        {
            Status = ConnectorStatus.Faulted;
            throw;
        }
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        // The finally block ensures the base disposal runs even if disposing the provider throws.
        if (Provider is IDisposable disposable)
        {
          disposable.Dispose();
        }
      }
      finally
      {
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
      // A missing provider is reported as a ValueRequired error attached to the Provider property
      // name.
      if (Provider == null)
      {
        context.AddError(new PropertyObjectValidationError(
          ObjectValidationErrorType.ValueRequired,
          NetworkInterventionsResources.ProviderMissing,
          ReflectionHelper.GetProperty<ComplaintsConnector>(c => c.Provider).Name));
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

      // An ERROR status takes precedence over any score. Thresholds are then tested from highest
      // to lowest; for example, with Good 90, Medium 70 and Bad 50, a score of 75 gives Medium and
      // 40 gives Unknown.
      if (status == "ERROR")
      {
        return GeoLocationAccuracy.Error;
      }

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



    #region Fields

    /// <summary>
    /// Read once from the configuration section when the type is initialized, and used to widen
    /// both ends of the acquisition window.
    /// </summary>
    private static readonly TimeSpan AcquisitionExpandTimeSpan = NetworkInterventionsSection.Current.AcquisitionInterval;

    private ComplaintsProviderBase provider;
    private bool geolocateComplaints;

    #endregion
  }
}
