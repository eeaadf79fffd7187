/*
 * Checks, across every InterventionsConnector in the configuration's entity store, that text-file
 * field mappings fit each connector's geolocation setting. A connector that geolocates must map
 * AddressLine, City and PostCode and must not map Latitude or Longitude. A connector that does not
 * geolocate must map both coordinates. Connectors whose provider is not an
 * InterventionTextFileProvider skip these field checks. Errors are added to the context without
 * stopping the loop, so one run can report several problems for each connector.
 */
using System;
using System.Collections.Generic;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using System.Linq;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
    /// <summary>
    /// Custom validator for <see cref="InterventionsConnector"/> objects.
    /// </summary>
    [LocalizableDisplayName(typeof (InterventionUIResources), nameof(InterventionUIResources.InterventionsConnectorValidator))]
    public sealed class InterventionsConnectorValidator : IConfigurationVersionValidator
    {
        public void Validate(IConfigurationVersionValidationContext context)
        {
            var entityStore = context.EntityStore;
            IReadOnlyList<InterventionsConnector> connectors = entityStore.GetAll<InterventionsConnector>();
            // Set by any geolocating connector, whatever its provider type, because the
            // locator-settings check after the loop applies to all of them.
            bool hasConnectorTryingToLocate = false;
            foreach (InterventionsConnector connector in connectors)
            {
                if (connector.GeolocateInterventions)
                {
                    hasConnectorTryingToLocate = true;
                    // The cast gives null for other provider types, and the mapping checks are
                    // then skipped.
                    var textFileProvider = connector.Provider as InterventionTextFileProvider;
                    if (textFileProvider != null)
                    {
                        // Each missing address part adds its own error tagged with that property's
                        // name. Example: mappings of only AddressLine and Latitude give three
                        // errors, for City missing, PostCode missing and Latitude defined.
                        bool containsAddressLine = textFileProvider.FieldMappings.Any(field => field.Type == InterventionTextFileFieldType.AddressLine);
                        if (!containsAddressLine)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.ValidationAddressLineError, "AddressLine"));
                        }

                        bool containsCity = textFileProvider.FieldMappings.Any(field => field.Type == InterventionTextFileFieldType.City);
                        if (!containsCity)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.ValidationCityError, "City"));
                        }

                        bool containsPostCode = textFileProvider.FieldMappings.Any(field => field.Type == InterventionTextFileFieldType.PostCode);
                        if (!containsPostCode)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.ValidationPostCodeError, "PostCode"));
                        }

                        // Latitude and Longitude are each reported on their own, so mapping both
                        // adds two errors.
                        bool containsLatitude = textFileProvider.FieldMappings.Any(field => field.Type == InterventionTextFileFieldType.Latitude);
                        if (containsLatitude)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.LatitudeCannotBeDefined, "Latitude"));
                        }

                        bool containsLongitude = textFileProvider.FieldMappings.Any(field => field.Type == InterventionTextFileFieldType.Longitude);
                        if (containsLongitude)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.LongitudeCannotBeDefined, "Longitude"));
                        }
                    }
                }
                else
                {
                    // Same cast as in the geolocating branch; non-text providers are skipped here
                    // too.
                    var textFileProvider = connector.Provider as InterventionTextFileProvider;
                    if (textFileProvider != null)
                    {
                        bool hasLatitude = textFileProvider.FieldMappings.Any(field => field.Type == InterventionTextFileFieldType.Latitude);
                        bool hasLongitude = textFileProvider.FieldMappings.Any(field => field.Type == InterventionTextFileFieldType.Longitude);
                        // This chain adds at most one error per connector. When both coordinates
                        // are missing it adds a general error not tied to a property; when one is
                        // missing it adds an error naming that coordinate; mapping both adds none.
                        if (!hasLatitude && !hasLongitude)
                        {
                            context.AddError(new ObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed));
                        }
                        else if (hasLatitude && !hasLongitude)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.LongitudeMustBeDefinedIfLatitudeDefined, "Longitude"));
                        }
                        else if (!hasLatitude && hasLongitude)
                        {
                            context.AddError(new PropertyObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.LatitudeMustBeDefinedIfLongitudeDefined, "Latitude"));
                        }
                    }
                }
            }

            if (hasConnectorTryingToLocate)
            {
                // A single GisCoordinatesLocatorSettings entity of any content satisfies this
                // check. The error is added only once, however many connectors geolocate.
                bool hasLocatorSettings = context.EntityStore.GetAll<GisCoordinatesLocatorSettings>().Any();
                if (!hasLocatorSettings)
                {
                    context.AddError(new ObjectValidationError(ObjectValidationErrorType.Error, InterventionUIResources.GisCoordinatesLocatorSettingsMustBeSpecified));
                }
            }
        }
    }
}
