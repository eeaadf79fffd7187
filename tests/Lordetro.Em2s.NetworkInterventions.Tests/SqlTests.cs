/*
 * Exercises the SQL-backed network-interventions store end to end. Each test builds a disposable
 * Platform and calls RegisterSql to get the manager. It then saves interventions or complaints
 * through the manager and reads them back by criteria, by id list or by reference. The two factory
 * helpers fill only the fields the assertions inspect, and they date everything from the shared
 * March anchor so the window filters and the not-older save rule behave the same on every run. The
 * assertions cover migrating a fresh database, de-duplicating and updating on save, filtering by
 * criteria with a computed status, the repository's has-data checks, and the database version
 * check.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using FendaVia.Em2s;
using Lordetro.Em2s.NetworkInterventions.Entities;
using Lordetro.Em2s.NetworkInterventions.Sql;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Lordetro.Em2s.NetworkInterventions.Tests
{
    public class SqlTests
    {
        /// <summary>
        /// Fixed UTC anchor for every creation date and for the intervention search window. Other
        /// instants are derived by adding whole days, so comparisons against the window bounds land
        /// exactly on or beside them.
        /// </summary>
        private static readonly DateTime March = new DateTime(2026, 3, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Start and end feed the status the finder computes. The "none" intervention in the status
        /// test has neither date and is not returned by the window search.
        /// </summary>
        private static Intervention NewIntervention(string reference, Guid parentId, DateTime? start = null, DateTime? end = null) =>
            new Intervention { InterventionReference = reference, ParentId = parentId, CreationDate = March, RealizationStartDate = start, RealizationEndDate = end };

        /// <summary>
        /// The creation date matters here because saving replaces a stored complaint only with one
        /// that is not older.
        /// </summary>
        private static Complaint NewComplaint(string reference, Guid parentId, DateTime creation) =>
            new Complaint { RequestReference = reference, ParentId = parentId, CreationDate = creation };

        [Fact]
        public void RegistrationMigratesANewDatabase()
        {
            // Each test creates its own Platform and disposes it when the test scope ends.
            using var platform = new Platform();

            var manager = platform.RegisterSql();

            Assert.IsType<NetworkInterventionsManager>(manager);
            // Registration also puts the SQL repository into the application services, and
            // TellsWhetherAnEntityHasInterventionsOrComplaints resolves it from there.
            Assert.IsType<SqlNetworkInterventionsRepository>(platform.Application.GetService<INetworkInterventionsRepository>());
            // A second context, opened independently on the same database file, shows that
            // registration has already applied both migrations in order and left the interventions
            // table empty.
            using var context = new NetworkInterventionsContext("Data Source=" + platform.Database);
            Assert.Equal(new[] { "20210615000000_InitialCreate", "20210622082129_RemoveRequestIdPropery" }, context.Database.GetAppliedMigrations());
            Assert.Empty(context.Interventions);
        }

        [Fact]
        public async Task SavingInterventionsDropsDuplicatesAndUpdatesByReference()
        {
            using var platform = new Platform();
            var manager = platform.RegisterSql();

            // R1 appears twice in one batch, yet the single-result lookup below shows that only
            // one copy is stored.
            await manager.SaveInterventionsAsync(new[] { NewIntervention("R1", platform.Water.Id), NewIntervention("R1", platform.Water.Id), NewIntervention("R2", platform.Water.Id) });
            var update = NewIntervention("R1", platform.Water.Id);
            update.Comment = "updated";
            // Saving an existing reference again updates that row instead of adding one, so R1
            // still yields exactly one result, now carrying the new comment.
            await manager.SaveInterventionsAsync(new[] { update });

            var found = Assert.Single(await manager.FindInterventionsByReferenceAsync("R1"));
            Assert.Equal("updated", found.Comment);
            // R2 was not part of the second batch and is unaffected by it.
            Assert.Single(await manager.FindInterventionsByReferenceAsync("R2"));
        }

        [Fact]
        public async Task SavingComplaintsUpdatesByIdOrRequestReferenceWhenNotOlder()
        {
            using var platform = new Platform();
            var manager = platform.RegisterSql();
            var saved = NewComplaint("Q1", platform.Water.Id, March);
            await manager.SaveComplaintsAsync(new[] { saved });

            // This complaint shares the saved id but has an earlier creation date, so the save is
            // ignored and the stored comment stays null.
            var older = NewComplaint("Q1", platform.Water.Id, March.AddDays(-1));
            older.Id = saved.Id;
            older.Comment = "older";
            await manager.SaveComplaintsAsync(new[] { older });
            Assert.Null(Assert.Single(await manager.FindComplaintsByIdsAsync(new[] { saved.Id }, default)).Comment);

            // No id is copied here, so the match falls back to the request reference Q1. Because
            // this complaint is newer, it overwrites the row while the original id is kept.
            var newer = NewComplaint("Q1", platform.Water.Id, March.AddDays(1));
            newer.Comment = "newer";
            await manager.SaveComplaintsAsync(new[] { newer });
            var found = Assert.Single(await manager.FindComplaintsAsync(new ComplaintCriteria()));
            Assert.Equal((saved.Id, "newer", March.AddDays(1)), (found.Id, found.Comment, found.CreationDate));

            // Two complaints with reference Q2 in one batch collapse into the one with the later
            // creation date.
            await manager.SaveComplaintsAsync(new[] { NewComplaint("Q2", platform.Water.Id, March), NewComplaint("Q2", platform.Water.Id, March.AddDays(1)) });
            Assert.Equal(March.AddDays(1), Assert.Single(await manager.FindComplaintsAsync(new ComplaintCriteria { RequestReference = "Q2" })).CreationDate);
        }

        [Fact]
        public async Task FindingInterventionsAppliesTheCriteriaAndComputesTheStatus()
        {
            using var platform = new Platform();
            var manager = platform.RegisterSql();
            // The window runs from March to ten days later. Closed ends one day before the window
            // end and reads Closed, and ongoing ends exactly at it and reads OnGoing. Planned has
            // no start and reads Planned. Later ends a day after the window, and none has no
            // dates; neither is returned.
            var end = March.AddDays(10);
            var closed = NewIntervention("closed", platform.Water.Id, March, end.AddDays(-1));
            closed.GeoLocationAccuracy = GeoLocationAccuracy.Good;
            closed.TypeId = platform.Leak.Id;
            var onGoing = NewIntervention("ongoing", platform.Water.Id, March, end);
            // Planned gets a random parent, so the Water entity filter below excludes it.
            var planned = NewIntervention("planned", Guid.NewGuid(), null, end);
            var later = NewIntervention("later", platform.Water.Id, March, end.AddDays(1));
            await manager.SaveInterventionsAsync(new[] { closed, onGoing, planned, later, NewIntervention("none", platform.Water.Id) });

            // Starts each query from fresh criteria on the March window and applies one tweak.
            // Results come back as sorted "reference:status" strings so each case compares in a
            // single line.
            async Task<string[]> Find(Action<InterventionCriteria> configure)
            {
                var criteria = new InterventionCriteria(March, end);
                configure(criteria);
                return (await manager.FindInterventionsAsync(criteria)).OrderBy(i => i.InterventionReference).Select(i => i.InterventionReference + ":" + i.Status).ToArray();
            }

            Assert.Equal(new[] { "closed:Closed", "ongoing:OnGoing", "planned:Planned" }, await Find(criteria => { }));
            Assert.Equal(new[] { "closed:Closed" }, await Find(criteria => criteria.Statuses.Add(InterventionStatus.Closed)));
            // Filtering by id narrows the window results to that one intervention.
            Assert.Equal(new[] { "ongoing:OnGoing" }, await Find(criteria => criteria.Id = onGoing.Id));
            // The entity filter keeps only children of Water, which drops planned.
            Assert.Equal(new[] { "closed:Closed", "ongoing:OnGoing" }, await Find(criteria => criteria.Entities.Add(platform.Water)));
            Assert.Equal(new[] { "closed:Closed" }, await Find(criteria => criteria.GeoLocationAccuracies.Add(GeoLocationAccuracy.Good)));
            Assert.Equal(new[] { "closed:Closed" }, await Find(criteria => criteria.Types.Add(platform.Leak.Id)));
            // Lookup by ids ignores the window, so later, which every window query above excluded,
            // is returned here.
            Assert.Equal(new[] { "closed", "later" }, (await manager.FindInterventionsByIdsAsync(new[] { closed.Id, later.Id }, default)).Select(i => i.InterventionReference).OrderBy(r => r));
        }

        [Fact]
        public async Task FindingComplaintsAppliesTheCriteria()
        {
            using var platform = new Platform();
            var manager = platform.RegisterSql();
            var first = NewComplaint("Q1", platform.Water.Id, March);
            first.TypeId = platform.Noise.Id;
            first.GeoLocationAccuracy = GeoLocationAccuracy.Good;
            // The second complaint is nine days after the first and has a random parent. That lets
            // the day-five bounds, the entity filter and the accuracy filter each split the two
            // complaints.
            var second = NewComplaint("Q2", Guid.NewGuid(), March.AddDays(9));
            second.GeoLocationAccuracy = GeoLocationAccuracy.Bad;
            await manager.SaveComplaintsAsync(new[] { first, second });

            async Task<string> Find(Action<ComplaintCriteria> configure)
            {
                var criteria = new ComplaintCriteria();
                configure(criteria);
                return string.Join(",", (await manager.FindComplaintsAsync(criteria)).Select(c => c.RequestReference).OrderBy(r => r));
            }

            // A null bound leaves that side of the interval open. Q2, dated day nine, passes the
            // lower bound, and Q1 passes the upper one.
            Assert.Equal("Q2", await Find(criteria => criteria.CreationTime = new IntervalTime(March.AddDays(5), null)));
            Assert.Equal("Q1", await Find(criteria => criteria.CreationTime = new IntervalTime(null, March.AddDays(5))));
            Assert.Equal("Q1", await Find(criteria => criteria.RequestReference = "Q1"));
            Assert.Equal("Q1", await Find(criteria => criteria.Entities.Add(platform.Water)));
            Assert.Equal("Q1", await Find(criteria => criteria.Types.Add(platform.Noise.Id)));
            Assert.Equal("Q2", await Find(criteria => criteria.GeoLocationAccuracies.Add(GeoLocationAccuracy.Bad)));
            Assert.Equal("Q2", await Find(criteria => criteria.Id = second.Id));
            Assert.Equal("Q1", Assert.Single(await manager.FindComplaintsByIdsAsync(new[] { first.Id }, default)).RequestReference);
        }

        [Fact]
        public async Task TellsWhetherAnEntityHasInterventionsOrComplaints()
        {
            using var platform = new Platform();
            var manager = platform.RegisterSql();
            // The repository is taken from the services RegisterSql populated. The has-data checks
            // run per entity through it, not through the manager.
            var repository = platform.Application.GetService<INetworkInterventionsRepository>();
            // Other gets its own id, distinct from Water, so each entity sees only the records
            // saved under it.
            var other = new NetworkElement("Other");
            await manager.SaveInterventionsAsync(new[] { NewIntervention("R1", platform.Water.Id) });
            await manager.SaveComplaintsAsync(new[] { NewComplaint("Q1", other.Id, March) });

            // Water has only an intervention and Other has only a complaint, so each check must be
            // scoped by both entity and record kind.
            Assert.Equal((true, false), (await repository.HasInterventionsAsync(platform.Water), await repository.HasComplaintsAsync(platform.Water)));
            Assert.Equal((false, true), (await repository.HasInterventionsAsync(other), await repository.HasComplaintsAsync(other)));
        }

        [Fact]
        public void TheDatabaseVersionCheckOpensTheDatabase()
        {
            using var platform = new Platform();
            platform.RegisterSql();

            // On the migrated database the check returns without error. Pointing it at a file
            // inside a folder that does not exist makes it throw InvalidOperationException.
            AquadvancedSqlDatabase.CheckRequiredDatabaseVersion(SqliteFactory.Instance, "Data Source=" + platform.Database, this);
            Assert.Throws<InvalidOperationException>(() => AquadvancedSqlDatabase.CheckRequiredDatabaseVersion(SqliteFactory.Instance, "Data Source=" + Path.Combine(platform.Folder, "missing", "none.db"), this));
        }
    }
}
