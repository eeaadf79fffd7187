// Stand-in for the GeoConcept geocoding web service, which cannot be reached from here.
// An HTTP server on 127.0.0.1 that answers the GET of the module's GeoConcept client
// (addressLine, postCode, city, countryCode, maxResponses, srs, appkey, apptoken) from a table of known addresses:
//   {"status":"OK","geocodedAddresses":[{"score":..,"x":..,"y":..}]}, best first, at most maxResponses,
//   {"status":"ERROR",...} with no address when the appkey or apptoken is not the one it accepts.
// Scoring rule (0 to 100), case-insensitive, for each known address:
//   50 x (words shared by the two address lines / words in either) + 30 if the post codes are equal + 20 if the cities are equal.
// Addresses that score 0 are not answered. countryCode and srs are accepted and not used: x and y are given as the table holds them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace GeoConcept
{
    /// <summary>A known address: its address line, post code, city and coordinates.</summary>
    public sealed record KnownAddress(string AddressLine, string PostCode, string City, double X, double Y);

    public sealed class GeoConceptServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly IReadOnlyList<KnownAddress> addresses;
        private readonly string appKey;
        private readonly string appToken;

        /// <param name="port">The port on 127.0.0.1; 0 takes a free one.</param>
        public GeoConceptServer(IReadOnlyList<KnownAddress> addresses, string appKey, string appToken, int port = 0)
        {
            this.addresses = addresses;
            this.appKey = appKey;
            this.appToken = appToken;
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Url = $"http://127.0.0.1:{port}/geocode";
            _ = Task.Run(ServeAsync);
        }

        /// <summary>The URL to give the module's GIS locator settings.</summary>
        public string Url { get; }

        /// <summary>Reads a table of known addresses: one a line, "address line;post code;city;x;y".</summary>
        public static IReadOnlyList<KnownAddress> ReadAddresses(string path) =>
            File.ReadLines(path).Where(line => line.Trim().Length > 0).Select(line => line.Split(';')).Select(fields =>
                new KnownAddress(fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), double.Parse(fields[3], CultureInfo.InvariantCulture), double.Parse(fields[4], CultureInfo.InvariantCulture))).ToList();

        public static double Score(KnownAddress known, string addressLine, string postCode, string city)
        {
            var queryWords = Words(addressLine);
            var knownWords = Words(known.AddressLine);
            var union = queryWords.Union(knownWords).Count();
            var words = union == 0 ? 0 : 50.0 * queryWords.Intersect(knownWords).Count() / union;
            return Math.Round(words + (Same(known.PostCode, postCode) ? 30 : 0) + (Same(known.City, city) ? 20 : 0), 2);
        }

        public void Dispose() => listener.Close();

        private static HashSet<string> Words(string text) =>
            new HashSet<string>((text ?? string.Empty).ToLowerInvariant().Split(new[] { ' ', ',', '-', '\'' }, StringSplitOptions.RemoveEmptyEntries));

        private static bool Same(string a, string b) => !string.IsNullOrWhiteSpace(b) && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        private async Task ServeAsync()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception exception) when (exception is HttpListenerException || exception is ObjectDisposedException)
                {
                    return;
                }

                var body = Encoding.UTF8.GetBytes(Answer(HttpUtility.ParseQueryString(context.Request.Url.Query)));
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = body.Length;
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        }

        private string Answer(System.Collections.Specialized.NameValueCollection query)
        {
            if (query["appkey"] != appKey || query["apptoken"] != appToken)
                return JsonSerializer.Serialize(new { status = "ERROR", message = "The appkey or apptoken is not accepted.", geocodedAddresses = Array.Empty<object>() });

            var max = int.TryParse(query["maxResponses"], out var value) && value > 0 ? value : 1;
            var candidates = addresses
                .Select(known => new { score = Score(known, query["addressLine"], query["postCode"], query["city"]), x = known.X, y = known.Y })
                .Where(candidate => candidate.score > 0)
                .OrderByDescending(candidate => candidate.score)
                .Take(max);
            return JsonSerializer.Serialize(new { status = "OK", geocodedAddresses = candidates });
        }
    }
}
