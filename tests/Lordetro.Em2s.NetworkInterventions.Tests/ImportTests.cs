/*
 * Imports interventions and complaints from semicolon-separated files through the connectors that
 * Platform builds, then checks every mapped field, file backup and the exact error and warning
 * texts for faulty lines. File times are Europe/Paris local time. In early March that is UTC+1, so
 * 10:00 in a file comes out as 09:00 UTC. The last two tests check a connector's own time-zone
 * conversion, and how the configured acquisition interval widens the window given to a provider.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using FendaVia.Em2s;
using Lordetro.Em2s.NetworkInterventions.Connectors;
using Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;
using Xunit;
using static Lordetro.Em2s.NetworkInterventions.Connectors.InterventionTextFileFieldType;

namespace Lordetro.Em2s.NetworkInterventions.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Builds a UTC time on the given day of March 2026 at the given whole hour.
        /// </summary>
        private static DateTime Utc(int day, int hour) => new DateTime(2026, 3, day, hour, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void InterventionsImportEveryMappedFieldFromTheMatchingFiles()
        {
            using var platform = new Platform();
            // Enum.GetValues yields every field in declaration order, so the CSV columns must
            // follow that order.
            var connector = platform.Interventions(Enum.GetValues<InterventionTextFileFieldType>());
            platform.Write("interventions_1.csv", "INT-1;2026-03-01 10:00:00;leak;CUST-9;45.5;4.8;1 rue A;fix;2026-03-02 08:00:00;2026-03-02 18:00:00;2026-03-02 09:00:00;2026-03-02 17:00:00;eau;a1;a2;a3;1 rue de la Paix;Lyon;69001;Good");
            // This file does not match interventions*.csv, so it is neither read nor moved.
            platform.Write("other.csv", "INT-2;2026-03-01 10:00:00;leak");

            var results = connector.Acquire(platform.Execution, Platform.Window);

            Assert.Empty(results.Errors);
            Assert.Empty(results.Warnings);
            var intervention = Assert.Single(results.Interventions);
            // The file holds "leak" while the mapping's ExternalType is "LEAK", so type matching
            // ignores case. A creation time of 10:00 Paris time becomes Utc(1, 9).
            Assert.Equal(("INT-1", Utc(1, 9), platform.Leak.Id, "CUST-9", 45.5, 4.8), (intervention.InterventionReference, intervention.CreationDate, intervention.TypeId, intervention.ClientReference, intervention.Latitude, intervention.Longitude));
            // The domain value "eau" is stored as "Water" through the domain mapping.
            Assert.Equal(("1 rue A", "fix", "Water", "a1", "a2", "a3"), (intervention.Address, intervention.Comment, intervention.Domain, intervention.AdditionalColumn1, intervention.AdditionalColumn2, intervention.AdditionalColumn3));
            Assert.Equal((Utc(2, 7), Utc(2, 17), Utc(2, 8), Utc(2, 16)), (intervention.ForecastedStartDate, intervention.ForecastedEndDate, intervention.RealizationStartDate, intervention.RealizationEndDate));
            Assert.Equal(("1 rue de la Paix", "Lyon", "69001", GeoLocationAccuracy.Good), (intervention.AddressLine, intervention.City, intervention.PostCode, intervention.GeoLocationAccuracy));
            // The parent comes from DomainParentResolver, which matches the stored domain "Water"
            // to the element of that name.
            Assert.Equal(platform.Water.Id, intervention.ParentId);
            // An imported file is moved into the backup folder, while the unmatched file stays
            // where it was.
            Assert.True(File.Exists(Path.Combine(platform.Folder, "backup", "interventions_1.csv")));
            Assert.False(File.Exists(Path.Combine(platform.Folder, "interventions_1.csv")));
            Assert.True(File.Exists(Path.Combine(platform.Folder, "other.csv")));
            Assert.Equal(FendaVia.Em2s.Execution.ConnectorStatus.Idle, connector.Status);
            // The acquisition records the window end as the connector's last acquisition end time
            // in the execution repository.
            Assert.Equal(Platform.End, platform.Execution.ExecutionRepository.GetState(connector.Id)[nameof(connector.LastAcquisitionEndTime)]);
        }

        [Fact]
        public void ComplaintsImportEveryMappedField()
        {
            using var platform = new Platform();
            var connector = platform.Complaints(Enum.GetValues<ComplaintTextFileFieldType>());
            platform.Write("complaints_1.csv", "REQ-1;2026-03-01 10:00:00;noise;CUST-1;45.75;4.85;2 rue B;loud;inspect;CRM;eau;c1;c2;c3;2 rue Bat;Lyon;69002;Medium");

            var results = connector.Acquire(platform.Execution, Platform.Window);

            Assert.Empty(results.Errors);
            Assert.Empty(results.Warnings);
            var complaint = Assert.Single(results.Complaints);
            Assert.Equal(("REQ-1", Utc(1, 9), platform.Noise.Id, "CUST-1", 45.75, 4.85), (complaint.RequestReference, complaint.CreationDate, complaint.TypeId, complaint.ClientReference, complaint.Latitude, complaint.Longitude));
            Assert.Equal(("2 rue B", "loud", "inspect", "CRM", "Water"), (complaint.Address, complaint.Comment, complaint.ForecastedAction, complaint.System, complaint.Domain));
            Assert.Equal(("c1", "c2", "c3", "2 rue Bat", "Lyon", "69002", GeoLocationAccuracy.Medium), (complaint.AdditionalColumn1, complaint.AdditionalColumn2, complaint.AdditionalColumn3, complaint.AddressLine, complaint.City, complaint.PostCode, complaint.GeoLocationAccuracy));
            Assert.Equal(platform.Water.Id, complaint.ParentId);
            Assert.True(File.Exists(Path.Combine(platform.Folder, "backup", "complaints_1.csv")));
        }

        [Fact]
        public void FaultyInterventionLinesAreReportedWithTheirArguments()
        {
            using var platform = new Platform();
            // The "Unknown" element lets line E, whose domain has no mapping, still resolve a
            // parent under that domain name.
            platform.Store.Save(new NetworkElement("Unknown"));
            var connector = platform.Interventions(Id, CreationDate, InterventionTextFileFieldType.Type, Domain, Latitude, Longitude);
            // Expected outcomes: A has latitude 95, out of range, and is kept with a warning. B
            // has an unmapped type, C a date in the wrong format, the fourth line an empty Id, and
            // F a domain with no matching element; each of these is dropped with an error. E's
            // unmapped domain becomes Unknown with a warning. G's comma decimals give two warnings
            // and coordinates of 0.
            platform.Write("interventions_1.csv",
                "A;2026-03-01 10:00:00;LEAK;eau;95;4.8",
                "B;2026-03-01 10:00:00;OTHER;eau;45;4",
                "C;01/03/2026;LEAK;eau;45;4",
                ";2026-03-01 10:00:00;LEAK;eau;45;4",
                "E;2026-03-01 10:00:00;LEAK;mer;45;4",
                "F;2026-03-01 10:00:00;LEAK;gaz;45;4",
                "G;2026-03-01 10:00:00;LEAK;eau;4,5;4,8");

            var results = connector.Acquire(platform.Execution, Platform.Window);

            Assert.Equal(new[] { "A", "E", "G" }, results.Interventions.Select(i => i.InterventionReference));
            Assert.Equal((0, 0), (results.Interventions.Last().Latitude, results.Interventions.Last().Longitude));
            Assert.Equal(0, results.Interventions.First().Latitude);
            Assert.Equal("Unknown", results.Interventions.ElementAt(1).Domain);
            Assert.Equal(new[]
            {
                "\"OTHER\" parameter couldn't be mapped on line {1}",
                "\"yyyy-MM-dd HH:mm:ss\" is not a valid 1 parameter",
                "\"0\" is not a valid intervention Id. The field must be present on line {1}",
                "Cannot resolve parent entity of network intervention",
            }, results.Errors);
            Assert.Equal(new[] { "\"95\" is not a valid latitude value on line {1}", "\"mer\" parameter couldn't be mapped", "\"4,5\" is not a valid latitude value on line {1}", "\"4,8\" is not a valid longitude value on line {1}" }, results.Warnings);

            // Columns 4 to 7 are the four date fields, which is why the expected errors cite
            // positions 4, 5, 6 and 7.
            connector = platform.Interventions(Id, CreationDate, InterventionTextFileFieldType.Type, Domain, ForecastedStartDate, ForecastedEndDate, StartDate, EndDate, InterventionTextFileFieldType.GeoLocationAccuracy);
            platform.Write("interventions_2.csv",
                "P;2026-03-01 10:00:00;LEAK;eau;01/03/2026;;;;Good",
                "Q;2026-03-01 10:00:00;LEAK;eau;;01/03/2026;;;Good",
                "R;2026-03-01 10:00:00;LEAK;eau;;;01/03/2026;;Good",
                "S;2026-03-01 10:00:00;LEAK;eau;;;;01/03/2026;Good",
                "T;2026-03-01 10:00:00;LEAK;eau;;;;;7");

            results = connector.Acquire(platform.Execution, Platform.Window);

            // Only T is kept, and only four errors are expected, so interventions_1.csv was moved
            // away despite its errors and is not read again.
            var kept = Assert.Single(results.Interventions);
            // An accuracy value of 7 is accepted as Unknown and brings the not-geolocated warning.
            Assert.Equal(("T", GeoLocationAccuracy.Unknown), (kept.InterventionReference, kept.GeoLocationAccuracy));
            Assert.Equal(new[] { 4, 5, 6, 7 }.Select(position => $"\"yyyy-MM-dd HH:mm:ss\" is not a valid {position} parameter"), results.Errors);
            Assert.Equal(new[] { "The network intervention \"7\" is not geolocated" }, results.Warnings);
        }

        [Fact]
        public void FaultyComplaintLinesAreReported()
        {
            using var platform = new Platform();
            // The accuracy column sits between latitude and longitude, so column positions follow
            // the order of the mappings, not a fixed layout.
            var connector = platform.Complaints(ComplaintTextFileFieldType.Id, ComplaintTextFileFieldType.CreationDate, ComplaintTextFileFieldType.Type, ComplaintTextFileFieldType.ComplaintDomain, ComplaintTextFileFieldType.Latitude, ComplaintTextFileFieldType.GeoLocationAccuracy, ComplaintTextFileFieldType.Longitude);
            platform.Write("complaints_1.csv",
                "R1;2026-03-01 10:00:00;NOISE;eau;95;7;4",
                "R2;2026-03-01 10:00:00;BARK;eau;45;Good;4",
                "R3;bad;NOISE;eau;45;Good;4",
                ";2026-03-01 10:00:00;NOISE;eau;45;Good;4",
                "R5;2026-03-01 10:00:00;NOISE;mer;45;Good;4",
                "R6;2026-03-01 10:00:00;NOISE;eau;4,5;Medium;4,8");

            var results = connector.Acquire(platform.Execution, Platform.Window);

            // Only R1, with a bad latitude and an accuracy of 7, and R6, with comma decimals, are
            // kept. R2's unmapped type and R3's unparsable date drop those lines with errors.
            Assert.Equal(new[] { "R1", "R6" }, results.Complaints.Select(c => c.RequestReference));
            Assert.Equal((0, 0), (results.Complaints.Last().Latitude, results.Complaints.Last().Longitude));
            Assert.Equal(new[] { "Alert import - MappingType", "Complaints text import - Import file - cannot parse date", "Can't find parent Entity" }, results.Errors);
            Assert.Equal(new[] { "Geolocation accuracy is lower than 7", "Complaints text import - latitude value is not valid.", "Text file import - MappingDomain", "Complaints text import - cannot parse latitude format.", "Complaints text import - cannot parse longitude format." }, results.Warnings);
        }

        [Fact]
        public void ConnectorTimesConvertThroughItsTimeZone()
        {
            // New York is UTC-4 in July, so 08:00 local time is 12:00 UTC.
            var connector = new InterventionsConnector { SystemTimeZone = new SystemTimeZone(TimeZoneInfo.FindSystemTimeZoneById("America/New_York")) };
            var local = new DateTime(2026, 7, 1, 8, 0, 0);
            var utc = new DateTime(2026, 7, 1, 12, 0, 0, DateTimeKind.Utc);

            Assert.Equal(utc, connector.ConvertTimeToUtc(local));
            Assert.Equal(local, connector.ConvertTimeFromUtc(utc));
            // A time already marked UTC comes back unchanged.
            Assert.Equal(utc, connector.ConvertTimeToUtc(utc));
            // A time of Local kind is refused rather than converted.
            Assert.Throws<InvalidOperationException>(() => connector.ConvertTimeToUtc(DateTime.SpecifyKind(local, DateTimeKind.Local)));
            // Without a time zone, an unspecified time is only relabelled as UTC, with no shift.
            Assert.Equal(DateTime.SpecifyKind(local, DateTimeKind.Utc), new InterventionsConnector().ConvertTimeToUtc(local));
        }

        [Fact]
        public void TheConfiguredAcquisitionIntervalWidensTheWindow()
        {
            using var platform = new Platform();
            var provider = new WindowProvider();
            // The connector is not saved to the store. It only passes the window to the provider,
            // which records it.
            var connector = new InterventionsConnector { Provider = provider };

            connector.Acquire(platform.Execution, Platform.Window);

            Assert.Equal(TimeSpan.FromDays(2), NetworkInterventionsSection.Current.AcquisitionInterval);
            // The configured two-day interval is taken off the start and added to the end.
            Assert.Equal((Platform.Start.AddDays(-2), Platform.End.AddDays(2)), (provider.Context.StartTime, provider.Context.EndTime));
            // Asking for a section name that is not configured gives the default interval of five
            // days.
            Assert.Equal(TimeSpan.FromDays(5), ConfigurationSettingsHelper.GetSection<NetworkInterventionsSection>("absent").AcquisitionInterval);
        }

        private sealed class WindowProvider : InterventionsProviderBase
        {
            /// <summary>
            /// Holds the last context passed in, so the test can read the window the connector
            /// computed.
            /// </summary>
            public INetworkInterventionsAcquisitionContext Context { get; private set; }

            protected override TraceSource TraceSource { get; } = new TraceSource(nameof(WindowProvider));

            public override IReadOnlyCollection<Intervention> GetInterventions(INetworkInterventionsAcquisitionContext context)
            {
                Context = context;
                return Array.Empty<Intervention>();
            }
        }
    }
}
