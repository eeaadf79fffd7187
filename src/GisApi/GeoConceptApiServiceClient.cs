/*
 * Geocodes an address with one HTTP GET to the configured URL, putting the request's address parts
 * and the settings' key, token, country code, MaxResponses and Srs into the query string, then
 * parsing the JSON body into a response. The settings and a single HttpClient are kept for the
 * client's lifetime and reused by every call.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    public class GeoConceptApiServiceClient : IGisApiServiceClient
    {
        private readonly HttpClient httpClient;
        private readonly GisApiServiceClientSettings settings;

        public GeoConceptApiServiceClient(GisApiServiceClientSettings settings)
        {
            ValidationHelper.IsNotNull(settings);
            this.settings = settings;
            httpClient = new HttpClient();
        }

        public GisApiServiceClientSettings Settings => settings;

        public async Task<GisApiGetCoordinatesResponse> GetCoordinatesAsync(GisApiGetCoordinatesRequest request)
        {
            ValidationHelper.IsNotNull(request);

            // Null parts become empty strings before escaping, so a missing PostCode is still
            // sent, as "postCode=&".
            var addressLine = Uri.EscapeDataString(request.AddressLine ?? string.Empty);
            var postCode = Uri.EscapeDataString(request.PostCode ?? string.Empty);
            var city = Uri.EscapeDataString(request.City ?? string.Empty);
            var apiKey = Uri.EscapeDataString(settings.ApiKey ?? string.Empty);
            var apiToken = Uri.EscapeDataString(settings.ApiToken ?? string.Empty);
            var url = $"{settings.Url}?addressLine={addressLine}&postCode={postCode}&city={city}&countryCode={settings.CountryCode}&maxResponses={settings.MaxResponses}&srs={settings.Srs}&appkey={apiKey}&apptoken={apiToken}";
            GisApiGetCoordinatesResponse result = null;

            try
            {
                var response = await httpClient.GetAsync(url);
                // A non-success status is not treated as an error: the method returns null.
                if (response.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<GisApiGetCoordinatesResponse>(await response.Content.ReadAsStringAsync());
                }

                return result;
            }
            catch (Exception ex)
            {
                // Network, timeout and JSON parsing failures are all wrapped alike, with the cause
                // kept as the inner exception.
                throw new GeoConceptApiServiceClientException("Unable to retrieve the content of a failed HTTP query when an exception has been occurred.", ex);
            }
        }
    }
}
