/*
 * Runs address geolocation end to end against a local GeoConceptServer that knows two Lyon
 * addresses. Settings stores locator settings that point at the server and carry the key and token
 * the server accepts. Text connectors with geolocation switched on import each line, and the tests
 * check the accuracy and coordinates each record is given. A further test uses a closed port and
 * then a client factory whose response reports an error status. The last test checks the settings'
 * defaults and how their thresholds are validated.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using FendaVia.Em2s;
using GeoConcept;
using Lordetro.Em2s.NetworkInterventions.Connectors;
using Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;
using Lordetro.Em2s.NetworkInterventions.Entities;
using Lordetro.Em2s.NetworkInterventions.GisApi;
using Xunit;
using static Lordetro.Em2s.NetworkInterventions.Connectors.InterventionTextFileFieldType;

namespace Lordetro.Em2s.NetworkInterventions.Tests
{
    public class GeolocationTests
    {
        /// <summary>
        /// X is the longitude and Y the latitude. The assertions expect Latitude 45.76 and
        /// Longitude 4.83 from the first entry.
        /// </summary>
        private static readonly KnownAddress[] Addresses =
        {
            new KnownAddress("12 rue de la Paix", "69001", "Lyon", 4.83, 45.76),
            new KnownAddress("3 place Bellecour", "69002", "Lyon", 4.832, 45.757),
        };

        /// <summary>
        /// The server decodes the query with ParseQueryString, which turns an unescaped '+' into a
        /// space, and then compares apptoken exactly. Matching therefore depends on the client
        /// URL-encoding the token.
        /// </summary>
        private const string Token = "to+ken";

        private static GisCoordinatesLocatorSettings Settings(Platform platform, string url) =>
            platform.Store.Save(new GisCoordinatesLocatorSettings { Url = url, ApiKey = "key", ApiToken = Token, CountryCode = "FR" });

        [Fact]
        public void ImportedInterventionsAreGeolocatedByAddress()
        {
            using var server = new GeoConceptServer(Addresses, "key", Token);
            using var platform = new Platform();
            platform.Application.AddNetworkInterventions();
            Settings(platform, server.Url);
            // The column order matches the CSV lines below: Id, CreationDate, Type, Domain,
            // AddressLine, PostCode and City.
            var connector = platform.Interventions(Id, CreationDate, InterventionTextFileFieldType.Type, Domain, AddressLine, PostCode, City);
            connector.GeolocateInterventions = true;
            // Traced against the server's scoring rule and the default thresholds of 90, 80 and
            // 70. G scores 50+30+20=100, which is Good. M shares 4 of 6 words with the first
            // address, giving 33.33+30+20=83.33, which is Medium. B has the wrong post code,
            // giving 50+0+20=70, which is Bad. U scores 0 against both entries, so no address
            // comes back. N has no address at all.
            platform.Write("interventions_1.csv",
                "G;2026-03-01 10:00:00;LEAK;eau;12 rue de la Paix;69001;Lyon",
                "M;2026-03-01 10:00:00;LEAK;eau;14 rue de la Paix;69001;Lyon",
                "B;2026-03-01 10:00:00;LEAK;eau;12 rue de la Paix;69009;Lyon",
                "U;2026-03-01 10:00:00;LEAK;eau;1 avenue Foch;75016;Paris",
                "N;2026-03-01 10:00:00;LEAK;eau;;;");

            var results = connector.Acquire(platform.Execution, Platform.Window);

            // Exactly one error is expected for the whole file, and it names
            // InvalidOperationException.
            Assert.Contains(nameof(InvalidOperationException), Assert.Single(results.Errors));
            // FormattableString.Invariant keeps '.' as the decimal separator whatever the current
            // culture. The records come back in file order.
            Assert.Equal(new[] { "G:Good:45.76:4.83", "M:Medium:45.76:4.83", "B:Bad:45.76:4.83", "U:Unknown:0:0", "N:None:0:0" },
                results.Interventions.Select(i => FormattableString.Invariant($"{i.InterventionReference}:{i.GeoLocationAccuracy}:{i.Latitude}:{i.Longitude}")));
        }

        [Fact]
        public void ImportedComplaintsAreGeolocatedByAddress()
        {
            using var server = new GeoConceptServer(Addresses, "key", Token);
            using var platform = new Platform();
            platform.Application.AddNetworkInterventions();
            Settings(platform, server.Url);
            var connector = platform.Complaints(ComplaintTextFileFieldType.Id, ComplaintTextFileFieldType.CreationDate, ComplaintTextFileFieldType.Type, ComplaintTextFileFieldType.ComplaintDomain, ComplaintTextFileFieldType.AddressLine, ComplaintTextFileFieldType.PostCode, ComplaintTextFileFieldType.City);
            connector.GeolocateComplaints = true;
            // Q1 matches the second known address word for word and on post code and city, scoring
            // 100, which is Good. Q2 has no address.
            platform.Write("complaints_1.csv", "Q1;2026-03-01 10:00:00;NOISE;eau;3 place Bellecour;69002;Lyon", "Q2;2026-03-01 10:00:00;NOISE;eau;;;");

            var complaints = connector.Acquire(platform.Execution, Platform.Window).Complaints;

            Assert.Equal(new[] { (GeoLocationAccuracy.Good, 45.757, 4.832), (GeoLocationAccuracy.None, 0, 0) }, complaints.Select(c => (c.GeoLocationAccuracy, c.Latitude, c.Longitude)));
        }

        [Fact]
        public void AnErrorStatusOrAnUnreachableServiceLeavesTheCoordinates()
        {
            using var platform = new Platform();
            platform.Application.AddNetworkInterventions();
            // Starting a listener on port 0 and then stopping it leaves a free port number with
            // nothing listening, so requests to it are refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Settings(platform, $"http://127.0.0.1:{closedPort}/geocode");
            var connector = platform.Interventions(Id, CreationDate, InterventionTextFileFieldType.Type, Domain, AddressLine, PostCode, City);
            connector.GeolocateInterventions = true;
            platform.Write("interventions_1.csv", "A;2026-03-01 10:00:00;LEAK;eau;12 rue de la Paix;69001;Lyon");

            var unreachable = connector.Acquire(platform.Execution, Platform.Window);

            // A failed request leaves the record at None. The failure is reported as an error that
            // names GeoConceptApiServiceClientException.
            Assert.Equal(GeoLocationAccuracy.None, Assert.Single(unreachable.Interventions).GeoLocationAccuracy);
            Assert.Contains(unreachable.Errors, error => error.Contains(nameof(GeoConceptApiServiceClientException)));

            // Registering this factory replaces the HTTP client for the next acquisition. The new
            // file name still matches the connector's interventions*.csv pattern.
            platform.Application.RegisterEntityStoreService(typeof(IGisApiServiceClientFactory), new ErrorStatusClient());
            platform.Write("interventions_2.csv", "B;2026-03-01 10:00:00;LEAK;eau;12 rue de la Paix;69001;Lyon");

            var intervention = Assert.Single(connector.Acquire(platform.Execution, Platform.Window).Interventions);

            // A status of ERROR wins over a score of 100: the accuracy becomes Error and the
            // coordinates stay at 0.
            Assert.Equal((GeoLocationAccuracy.Error, 0d, 0d), (intervention.GeoLocationAccuracy, intervention.Latitude, intervention.Longitude));
        }

        [Fact]
        public void LocatorSettingsHaveDefaultsAndValidateTheirThresholds()
        {
            var settings = new GisCoordinatesLocatorSettings { Url = "http://127.0.0.1/geocode", ApiKey = "key", ApiToken = "token", CountryCode = "FR", Srs = " " };
            // These thresholds are the defaults before anything is saved.
            Assert.Equal((90d, 80d, 70d), (settings.GoodAccuracy, settings.MediumAccuracy, settings.BadAccuracy));
            var store = new EntityStore();
            store.Save(settings);
            // Saving replaces the whitespace-only Srs with WGS84.
            Assert.Equal("WGS84", settings.Srs);
            Assert.Empty(store.Validate());

            // Sets all three thresholds together on the saved settings and returns each validation
            // error as "Property: message".
            string[] Errors(double? good, double? medium, double? bad)
            {
                (settings.GoodAccuracy, settings.MediumAccuracy, settings.BadAccuracy) = (good, medium, bad);
                return store.Validate().Select(error => error.ToString()).ToArray();
            }

            // A missing good threshold is reported on GoodAccuracy alone.
            Assert.Equal(new[] { "GoodAccuracy: " + EntitiesResources.DefaultGoodAccuracyValue }, Errors(null, 80, 70));
            // Zero and negative thresholds are rejected, each on its own property.
            Assert.Equal(new[] { "MediumAccuracy: " + EntitiesResources.DefaultMediumAccuracyValue, "BadAccuracy: " + EntitiesResources.DefaultBadAccuracyValue }, Errors(90, 0, -1));
            // A bad threshold of 95 is also above the medium threshold of 80, yet only the
            // comparison with the good threshold is reported.
            Assert.Equal(new[] { "BadAccuracy: " + EntitiesResources.BadAccuracyCannotBeGreaterThanGoodAccuracy }, Errors(90, 80, 95));
            // A bad threshold of 85 lies between the good and medium thresholds, so only the
            // comparison with medium fails.
            Assert.Equal(new[] { "BadAccuracy: " + EntitiesResources.BadAccuracyCannotBeGreaterThanMediumAccuracy }, Errors(90, 80, 85));
            Assert.Equal(new[] { "MediumAccuracy: " + EntitiesResources.MediumAccuracyCannotBeGreaterThanGoodAccuracy }, Errors(90, 95, 70));
        }

        /// <summary>A GIS service answering status ERROR with a well-scored address.</summary>
        private sealed class ErrorStatusClient : IGisApiServiceClientFactory, IGisApiServiceClient
        {
            /// <summary>
            /// The settings are ignored, and the same instance serves as the client.
            /// </summary>
            public IGisApiServiceClient Create(GisCoordinatesLocatorSettings settings) => this;

            public Task<GisApiGetCoordinatesResponse> GetCoordinatesAsync(GisApiGetCoordinatesRequest request)
            {
                // The response is built with Newtonsoft.Json from a literal: status ERROR together
                // with a perfect-score address.
                var response = Newtonsoft.Json.JsonConvert.DeserializeObject<GisApiGetCoordinatesResponse>("{\"status\":\"ERROR\",\"geocodedAddresses\":[{\"score\":100,\"x\":4.8,\"y\":45.7}]}");
                return Task.FromResult(response);
            }
        }
    }
}
