/*
 * Checks every ComplaintsConnector in the configuration store for consistency between its
 * geolocation switch and the columns its text-file provider maps. Connectors that geolocate need
 * address line, city and post code columns but no latitude or longitude columns, and the store
 * must also hold at least one GisCoordinatesLocatorSettings. Connectors that do not geolocate must
 * map latitude and longitude together. Errors are accumulated on the context rather than stopping
 * at the first one.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;

using System.Linq;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;

/// <summary>
/// Validator of the <see cref="ComplaintsConnector"/> type.
/// </summary>
[LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.ComplaintsConnectorValidator))]
public sealed class ComplaintsConnectorValidator : IConfigurationVersionValidator
{
    /// <summary>
    /// Validate objects present in the <see cref="IConfigurationVersionValidationContext.EntityStore"/>
    /// before saving them in a configuration version.
    /// </summary>
    /// <param name="context">
    /// Current validation context.
    /// </param>
    public void Validate(IConfigurationVersionValidationContext context)
    {
        var complaintsConnectors = context.EntityStore.GetAll<ComplaintsConnector>();
        // Set by any geolocating connector, whatever its provider type, so the GIS settings check
        // after the loop is reported once rather than once per connector.
        var isGisParameterRequired = false;

        foreach (var connector in complaintsConnectors)
        {
            if (connector.GeolocateComplaints)
            {
                isGisParameterRequired = true;
                // Column checks apply only to text-file providers. Other provider types still
                // count toward the GIS requirement but get no mapping errors.
                if (connector.Provider is ComplaintTextFileProvider textFileProvider)
                {
                    // Address line, city and post code are each checked separately, so a provider
                    // missing all three gets three property errors.
                    if (!textFileProvider.FieldMappings.Any(field => field.Type == ComplaintTextFileFieldType.AddressLine))
                    {
                        context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.ValidationAddressLineError, "AddressLine"));
                    }

                    if (!textFileProvider.FieldMappings.Any(field => field.Type == ComplaintTextFileFieldType.City))
                    {
                        context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.ValidationCityError, "City"));
                    }

                    if (!textFileProvider.FieldMappings.Any(field => field.Type == ComplaintTextFileFieldType.PostCode))
                    {
                        context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.ValidationPostCodeError, "PostCode"));
                    }

                    // Under geolocation, mapping a coordinate column is an error in itself, with
                    // one error for each coordinate column present.
                    if (textFileProvider.FieldMappings.Any(field => field.Type == ComplaintTextFileFieldType.Latitude))
                    {
                        context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.LatitudeCannotBeDefined, "Latitude"));
                    }

                    if (textFileProvider.FieldMappings.Any(field => field.Type == ComplaintTextFileFieldType.Longitude))
                    {
                        context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.LongitudeCannotBeDefined, "Longitude"));
                    }
                }
            }
            else
            {
                // Without geolocation, text-file providers must map both coordinate columns.
                if (connector.Provider is ComplaintTextFileProvider textFileProvider)
                {
                    var latitudeDefined = textFileProvider.FieldMappings.Any(field => field.Type == ComplaintTextFileFieldType.Latitude);
                    var longitudeDefined = textFileProvider.FieldMappings.Any(field => field.Type == ComplaintTextFileFieldType.Longitude);

                    // When neither is mapped, one object-level error is added rather than two
                    // property errors. When exactly one is mapped, a property error names the
                    // missing one; for example, Latitude alone yields an error on Longitude.
                    if (!latitudeDefined && !longitudeDefined)
                    {
                        context.AddError(new ObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed));
                    }
                    else
                    {
                        if (latitudeDefined && !longitudeDefined)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.LongitudeMustBeDefinedIfLatitudeDefined, "Longitude"));
                        }

                        if (!latitudeDefined && longitudeDefined)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.LatitudeMustBeDefinedIfLongitudeDefined, "Latitude"));
                        }
                    }
                }
            }
        }

        // Evaluated once after all connectors. With two geolocating connectors and no locator
        // settings, this adds a single error.
        if (isGisParameterRequired && !context.EntityStore.GetAll<GisCoordinatesLocatorSettings>().Any())
        {
            context.AddError(new ObjectValidationError(ObjectValidationErrorType.ChildValidator, ComplaintUIResources.GisCoordinatesLocatorSettingsMustBeSpecified));
        }
    }
}
