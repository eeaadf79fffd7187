// The platform's part, on the EM2S stand-in: registers the module, configures and validates both text file
// imports, acquires them, saves them through the manager, then finds them back from the database and prints them.
// dotnet run --project example -- <input folder> <database file> [<GeoConcept url> <appkey> <apptoken>]
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using FendaVia.Em2s;
using FendaVia.Em2s.Data.Text;
using FendaVia.Em2s.Execution;
using FendaVia.Em2s.IO;
using Lordetro.Em2s.NetworkInterventions;
using Lordetro.Em2s.NetworkInterventions.Connectors;
using Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;
using Lordetro.Em2s.NetworkInterventions.Entities;

// Exactly two arguments import without geolocation, and exactly five add the locator's url, key
// and token. Any other count prints the usage line to standard error and exits with code 2;
// validation errors exit with 1 and a full run with 0.
if (args.Length != 2 && args.Length != 5)
{
    Console.Error.WriteLine("usage: <input folder> <database file> [<GeoConcept url> <appkey> <apptoken>]");
    return 2;
}

// Relative folders are resolved against the current directory, so both providers read from the
// same absolute folder.
var folder = Path.GetFullPath(args[0]);
// Geolocation is on only when the three locator arguments are given; it decides which columns are
// mapped and both connectors' geolocate flags.
var geolocate = args.Length == 5;
var store = new EntityStore();
var application = new ExecutionApplication(store);
var execution = new PlatformExecutionContext(application, new TimeService(new SystemTimeZone(TimeZoneInfo.Local)));
// The database path is also made absolute before it goes into the "Data Source=" connection string
// of the repository.
application.AddNetworkInterventions().UseSqlNetworkInterventionsRepository(options => options.ConnectionString = "Data Source=" + Path.GetFullPath(args[1]));

// These names must equal the domains that the domain mappings below produce, because
// DomainParentResolver looks elements up by name; a record whose domain matches no element gets a
// null parent.
foreach (var domain in new[] { "Water", "Sewer" }) store.Save(new NetworkElement(domain));
// Locator settings are stored only for geolocated runs, with the country fixed to FR.
if (geolocate) store.Save(new GisCoordinatesLocatorSettings { Url = args[2], ApiKey = args[3], ApiToken = args[4], CountryCode = "FR" });

// Interventions: Id;CreationDate;Type;Domain;StartDate;EndDate;AddressLine;PostCode;City;Latitude;Longitude
var interventionsProvider = new InterventionTextFileProvider { FileProvider = new FileProvider(folder), Pattern = "interventions*.csv", BackupPath = "backup", ParentEntityResolver = new DomainParentResolver() };
var interventionFields = new[] { InterventionTextFileFieldType.Id, InterventionTextFileFieldType.CreationDate, InterventionTextFileFieldType.Type, InterventionTextFileFieldType.Domain, InterventionTextFileFieldType.StartDate, InterventionTextFileFieldType.EndDate, InterventionTextFileFieldType.AddressLine, InterventionTextFileFieldType.PostCode, InterventionTextFileFieldType.City, InterventionTextFileFieldType.Latitude, InterventionTextFileFieldType.Longitude };
// Each field's column index is its position in the array, so Id is column 0 and Longitude column
// 10. With geolocation, Take(9) keeps Id through City at columns 0 to 8 and leaves Latitude and
// Longitude unmapped.
foreach (var (field, index) in interventionFields.Select((field, index) => (field, index)).Take(geolocate ? 9 : 11))
    interventionsProvider.FieldMappings.Add(new InterventionTextFileFieldMapping { Type = field, Position = new TextFileFieldIndexPosition(index) });
// Each file code, such as LEAK, maps to an intervention type, which is saved first and then used
// as the mapping's target.
foreach (var (external, name) in new[] { ("LEAK", "Leak"), ("WORKS", "Works") })
    interventionsProvider.TypeMappings.Add(new NetworkInterventionsTextFileTypeMapping { ExternalType = external, Type = store.Save(new InterventionEntityType(name)) });

// Complaints: Id;CreationDate;Type;Domain;Comment;AddressLine;PostCode;City;Latitude;Longitude
var complaintsProvider = new ComplaintTextFileProvider { FileProvider = new FileProvider(folder), Pattern = "complaints*.csv", BackupPath = "backup", ParentEntityResolver = new DomainParentResolver() };
var complaintFields = new[] { ComplaintTextFileFieldType.Id, ComplaintTextFileFieldType.CreationDate, ComplaintTextFileFieldType.Type, ComplaintTextFileFieldType.ComplaintDomain, ComplaintTextFileFieldType.Comment, ComplaintTextFileFieldType.AddressLine, ComplaintTextFileFieldType.PostCode, ComplaintTextFileFieldType.City, ComplaintTextFileFieldType.Latitude, ComplaintTextFileFieldType.Longitude };
// Take(8) drops Latitude and Longitude at columns 8 and 9 when geolocating. The domain sits at
// column 3 through ComplaintDomain.
foreach (var (field, index) in complaintFields.Select((field, index) => (field, index)).Take(geolocate ? 8 : 10))
    complaintsProvider.FieldMappings.Add(new ComplaintTextFileFieldMapping { Type = field, Position = new TextFileFieldIndexPosition(index) });
foreach (var (external, name) in new[] { ("PRESSURE", "Low pressure"), ("QUALITY", "Water quality") })
    complaintsProvider.TypeMappings.Add(new NetworkInterventionsTextFileTypeMapping { ExternalType = external, Type = store.Save(new ComplaintEntityType(name)) });

// Both providers get the same domain values: "eau" becomes Water and "assainissement" becomes
// Sewer, the names of the elements saved above.
foreach (var (value, domain) in new[] { ("eau", "Water"), ("assainissement", "Sewer") })
{
    interventionsProvider.DomainMappings.Add(new NetworkInterventionsTextFileDomainMapping { Value = value, Domain = domain });
    complaintsProvider.DomainMappings.Add(new NetworkInterventionsTextFileDomainMapping { Value = value, Domain = domain });
}

var interventionsConnector = store.Save(new InterventionsConnector { Name = "Interventions", Provider = interventionsProvider, GeolocateInterventions = geolocate });
var complaintsConnector = store.Save(new ComplaintsConnector { Name = "Complaints", Provider = complaintsProvider, GeolocateComplaints = geolocate });

// Both connectors are checked together, and any error ends the run before a file is read.
var validationErrors = store.Validate(new InterventionsConnectorValidator(), new ComplaintsConnectorValidator());
Console.WriteLine($"Configuration: {validationErrors.Count} validation error(s)");
foreach (var error in validationErrors) Console.WriteLine("  " + error);
if (validationErrors.Count > 0) return 1;

// The cast throws InvalidCastException if the first acquisition strategy is of another type. The
// interventions connector's start time also serves as the start for complaints.
var start = ((AbsoluteDataConnectorFirstAcquisitionStrategy)interventionsConnector.FirstAcquisitionStrategy).StartTime;
var now = DateTime.UtcNow;
// Drops the fraction of a second, so 12:34:56.789 becomes 12:34:56, and keeps the UTC kind.
var end = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
// One window with no cancellation is shared by both acquisitions, so both read the same time span.
var window = new NetworkInterventionsAcquisitionOptions(start, end, CancellationToken.None);
var interventions = interventionsConnector.Acquire(execution, window);
var complaints = complaintsConnector.Acquire(execution, window);

var manager = application.GetService<INetworkInterventionsManager>();
// Blocking on the tasks rethrows a failure as its own exception rather than an AggregateException.
manager.SaveInterventionsAsync(interventions.Interventions).GetAwaiter().GetResult();
manager.SaveComplaintsAsync(complaints.Complaints).GetAwaiter().GetResult();

// When the lookup gives null, the type's Guid is printed in place of its name.
string TypeName(Guid id) => store.Get<NetworkInterventionsEntityTypeBase>(id)?.Name ?? id.ToString();
// The Z is a literal and the format is culture-invariant; a null time prints as "-".
string Time(DateTime? time) => time?.ToString("yyyy-MM-dd HH:mm'Z'", CultureInfo.InvariantCulture) ?? "-";
// Invariant formatting keeps a dot as the decimal separator whatever the local culture.
string Place(NetworkInterventionBase item) => FormattableString.Invariant($"{item.GeoLocationAccuracy} ({item.Latitude}, {item.Longitude})");

// Querying with the acquisition window lets the found count be set against the imported count.
var found = manager.FindInterventionsAsync(new InterventionCriteria(start, end)).GetAwaiter().GetResult();
Console.WriteLine($"Interventions imported: {interventions.Interventions.Count}, found realized up to {Time(end)}: {found.Count}");
foreach (var item in found)
    Console.WriteLine($"  {item.InterventionReference} | {TypeName(item.TypeId)} | {item.Domain} | created {Time(item.CreationDate)} | realized {Time(item.RealizationStartDate)} .. {Time(item.RealizationEndDate)} | {item.Status} | {Place(item)}");

var foundComplaints = manager.FindComplaintsAsync(new ComplaintCriteria()).GetAwaiter().GetResult();
Console.WriteLine($"Complaints imported: {complaints.Complaints.Count}, found: {foundComplaints.Count}");
foreach (var item in foundComplaints)
    Console.WriteLine($"  {item.RequestReference} | {TypeName(item.TypeId)} | {item.Domain} | created {Time(item.CreationDate)} | {item.Comment} | {Place(item)}");

// Errors and warnings of both acquisitions are printed after the results, errors first; they do
// not change the exit code.
foreach (var (title, lines) in new[] { ("Errors", interventions.Errors.Concat(complaints.Errors)), ("Warnings", interventions.Warnings.Concat(complaints.Warnings)) })
{
    Console.WriteLine($"{title}:");
    foreach (var line in lines) Console.WriteLine("  " + line);
}

return 0;

/// <summary>A network element of the platform, the parent of interventions and complaints.</summary>
internal sealed class NetworkElement : EntityBase
{
    /// <summary>
    /// The name is what DomainParentResolver compares with a record's domain.
    /// </summary>
    public NetworkElement(string name) : base(name)
    {
    }
}

/// <summary>The parent is the network element of the store named as the record's domain.</summary>
internal sealed class DomainParentResolver : NetworkInterventionsParentEntityResolverBase
{
    /// <summary>
    /// The first element whose name equals the domain exactly, case included, wins. No match gives
    /// null, and rootId is not used.
    /// </summary>
    public override EntityBase Resolve(IExecutionApplication application, NetworkInterventionBase operation, Guid? rootId) =>
        application.GetService<EntityStore>().GetAll<NetworkElement>().FirstOrDefault(element => element.Name == operation.Domain);
}
