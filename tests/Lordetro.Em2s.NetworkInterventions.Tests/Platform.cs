/*
 * Sets up each test's environment: a fresh temporary folder, an entity store, an execution
 * application over that store, and an execution context whose time service uses Europe/Paris. It
 * seeds one intervention type, one complaint type and one network element. Its factory methods
 * build text-file connectors over the folder and save them to the store; each field listed maps to
 * the column at its argument index. Dispose deletes the folder together with everything written
 * into it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using FendaVia.Em2s;
using FendaVia.Em2s.Data.Text;
using FendaVia.Em2s.Execution;
using FendaVia.Em2s.IO;
using Lordetro.Em2s.NetworkInterventions.Connectors;
using Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;
using Lordetro.Em2s.NetworkInterventions.Entities;

namespace Lordetro.Em2s.NetworkInterventions.Tests
{
    /// <summary>The platform's part, on the EM2S stand-in: store, application, execution context, a temporary input folder.</summary>
    internal sealed class Platform : IDisposable
    {
        /// <summary>
        /// Bounds of the acquisition window that every test passes in. The import tests expect End
        /// as the recorded last acquisition end time.
        /// </summary>
        public static readonly DateTime Start = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static readonly DateTime End = new DateTime(2026, 12, 1, 0, 0, 0, DateTimeKind.Utc);

        public Platform()
        {
            // Each instance gets its own folder, so parallel tests never see each other's files.
            Folder = Directory.CreateTempSubdirectory("ni-").FullName;
            Application = new ExecutionApplication(Store);
            // This time zone converts file times: 10:00 on 1 March becomes 09:00 UTC.
            Execution = new PlatformExecutionContext(Application, new TimeService(new SystemTimeZone(TimeZoneInfo.FindSystemTimeZoneById("Europe/Paris"))));
            Leak = Store.Save(new InterventionEntityType("Leak"));
            Noise = Store.Save(new ComplaintEntityType("Noise"));
            // This is the element that lines with domain "eau" resolve to as their parent.
            Water = Store.Save(new NetworkElement("Water"));
        }

        public string Folder { get; }

        public EntityStore Store { get; } = new EntityStore();

        public ExecutionApplication Application { get; }

        public PlatformExecutionContext Execution { get; }

        public InterventionEntityType Leak { get; }

        public ComplaintEntityType Noise { get; }

        public NetworkElement Water { get; }

        /// <summary>
        /// A new options object is built on each access, with no cancellation.
        /// </summary>
        public static NetworkInterventionsAcquisitionOptions Window => new NetworkInterventionsAcquisitionOptions(Start, End, CancellationToken.None);

        /// <summary>
        /// The database file sits in the temporary folder, so Dispose removes it along with the
        /// rest.
        /// </summary>
        public string Database => Path.Combine(Folder, "interventions.db");

        /// <summary>Registers the module with SQL storage in the folder's database, as the platform does.</summary>
        public INetworkInterventionsManager RegisterSql()
        {
            // The module is registered first, and the SQL repository is then configured on the
            // result. The manager is resolved only after both steps.
            Application.AddNetworkInterventions().UseSqlNetworkInterventionsRepository(options => options.ConnectionString = "Data Source=" + Database);
            return Application.GetService<INetworkInterventionsManager>();
        }

        /// <summary>
        /// Overwrites any existing file of that name. Each line is written with its own line
        /// ending.
        /// </summary>
        public void Write(string name, params string[] lines) => File.WriteAllLines(Path.Combine(Folder, name), lines);

        /// <summary>An interventions connector over the folder: each field in the given column order.</summary>
        public InterventionsConnector Interventions(params InterventionTextFileFieldType[] fields)
        {
            // Only files matching the pattern are imported. The relative BackupPath means imported
            // files end up in Folder/backup.
            var provider = new InterventionTextFileProvider { FileProvider = new FileProvider(Folder), Pattern = "interventions*.csv", BackupPath = "backup", ParentEntityResolver = new DomainParentResolver() };
            // Positions are zero-based, so CreationDate as the second argument is column 1, as in
            // the "not a valid 1 parameter" error.
            foreach (var (field, index) in fields.Select((field, index) => (field, index)))
                provider.FieldMappings.Add(new InterventionTextFileFieldMapping { Type = field, Position = new TextFileFieldIndexPosition(index) });
            provider.TypeMappings.Add(new NetworkInterventionsTextFileTypeMapping { ExternalType = "LEAK", Type = Leak });
            provider.DomainMappings.Add(new NetworkInterventionsTextFileDomainMapping { Value = "eau", Domain = "Water" });
            // "gaz" maps to the Gas domain, but no Gas element is ever saved, so such lines fail
            // parent resolution.
            provider.DomainMappings.Add(new NetworkInterventionsTextFileDomainMapping { Value = "gaz", Domain = "Gas" });
            return Store.Save(new InterventionsConnector { Provider = provider });
        }

        /// <summary>A complaints connector over the folder: each field in the given column order.</summary>
        public ComplaintsConnector Complaints(params ComplaintTextFileFieldType[] fields)
        {
            var provider = new ComplaintTextFileProvider { FileProvider = new FileProvider(Folder), Pattern = "complaints*.csv", BackupPath = "backup", ParentEntityResolver = new DomainParentResolver() };
            foreach (var (field, index) in fields.Select((field, index) => (field, index)))
                provider.FieldMappings.Add(new ComplaintTextFileFieldMapping { Type = field, Position = new TextFileFieldIndexPosition(index) });
            // Complaints get only the "eau" domain mapping; intervention providers also map "gaz".
            provider.TypeMappings.Add(new NetworkInterventionsTextFileTypeMapping { ExternalType = "NOISE", Type = Noise });
            provider.DomainMappings.Add(new NetworkInterventionsTextFileDomainMapping { Value = "eau", Domain = "Water" });
            return Store.Save(new ComplaintsConnector { Provider = provider });
        }

        /// <summary>
        /// Recursive deletion also removes the backup folder and the database file.
        /// </summary>
        public void Dispose() => Directory.Delete(Folder, true);
    }

    internal sealed class NetworkElement : EntityBase
    {
        public NetworkElement(string name) : base(name)
        {
        }
    }

    /// <summary>The parent is the network element of the store named as the record's domain.</summary>
    internal sealed class DomainParentResolver : NetworkInterventionsParentEntityResolverBase
    {
        /// <summary>
        /// Returns the first element whose name equals the domain exactly, or null when there is
        /// none. The other parameters are ignored.
        /// </summary>
        public override EntityBase Resolve(IExecutionApplication application, NetworkInterventionBase operation, Guid? rootId) =>
            application.GetService<EntityStore>().GetAll<NetworkElement>().FirstOrDefault(element => element.Name == operation.Domain);
    }
}
