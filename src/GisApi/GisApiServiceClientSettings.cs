/*
 * Connection values the GeoConcept client writes into every query URL; all except MaxResponses are
 * fixed at construction.
 */
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    public class GisApiServiceClientSettings
    {
        private readonly string apiKey;
        private readonly string apiToken;
        private readonly string countryCode;
        private readonly string srs;
        private readonly string url;

        public GisApiServiceClientSettings(string apiKey, string apiToken, string countryCode, string srs, string url)
        {
            this.apiKey = apiKey;
            this.apiToken = apiToken;
            this.countryCode = countryCode;
            this.srs = srs;
            this.url = url;

            // One candidate per query by default; being a byte, it can range from 0 to 255 and is
            // sent as the maxResponses parameter.
            MaxResponses = 1;
        }

        public string ApiKey => apiKey;

        public string ApiToken => apiToken;

        public string CountryCode => countryCode;

        public string Url => url;

        public string Srs => srs;

        public byte MaxResponses { get; set; }
    }
}
