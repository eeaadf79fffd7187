/*
 * Turns locator settings into a GeoConcept client by copying key, token, country code, Srs and
 * URL; MaxResponses keeps the settings' default of one.
 */
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    public class GeoConceptApiServiceClientFactory : IGisApiServiceClientFactory
    {
        public IGisApiServiceClient Create(GisCoordinatesLocatorSettings settings)
        {
            ValidationHelper.IsNotNull(settings);

            return new GeoConceptApiServiceClient(new GisApiServiceClientSettings(settings.ApiKey, settings.ApiToken, settings.CountryCode, settings.Srs, settings.Url));
        }
    }
}
