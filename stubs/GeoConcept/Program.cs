// Stand-in for the GeoConcept geocoding web service: runs the server on its own.
// dotnet run --project stubs/GeoConcept -- --addresses <file> --appkey <key> --apptoken <token> [--port <port>]
using System;
using System.Linq;
using System.Threading;
using GeoConcept;

var options = args.Select((arg, index) => (arg, index)).Where(item => item.arg.StartsWith("--") && item.index + 1 < args.Length)
    .ToDictionary(item => item.arg[2..], item => args[item.index + 1]);
if (!options.ContainsKey("addresses") || !options.ContainsKey("appkey") || !options.ContainsKey("apptoken"))
{
    Console.Error.WriteLine("usage: GeoConcept --addresses <file: address line;post code;city;x;y> --appkey <key> --apptoken <token> [--port <port>]");
    return 2;
}

using var server = new GeoConceptServer(GeoConceptServer.ReadAddresses(options["addresses"]), options["appkey"], options["apptoken"], options.TryGetValue("port", out var port) ? int.Parse(port) : 0);
Console.WriteLine(server.Url);
var stop = new ManualResetEventSlim();
Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
stop.Wait();
return 0;
