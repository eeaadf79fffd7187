/*
 * Stores and queries complaints and interventions through Entity Framework Core, converting
 * between domain objects and their database row types in both directions. Each public method opens
 * its own NetworkInterventionsContext from the configured connection string and disposes it before
 * returning, so no tracked entities carry over between calls. The two save methods match each
 * incoming item against stored rows, copy its fields onto a match or convert it into a new row
 * with a fresh Guid, and then write the whole batch with one SaveChangesAsync. The find methods
 * add optional filters from a criteria object to an IQueryable, run it once, and map the rows back
 * to domain objects.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using FendaVia.Em2s;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Lordetro.Em2s.NetworkInterventions.Sql
{
    public class SqlNetworkInterventionsRepository : INetworkInterventionsRepository
    {
        /// <summary>
        /// Holds the options rather than the string, so CreateContext reads
        /// options.Value.ConnectionString each time a context is made.
        /// </summary>
        private IOptions<SqlNetworkInterventionsOptions> options;

        /// <summary>
        /// Checks the configuration here, so a missing connection string fails when the repository
        /// is built instead of on the first query. Only null is rejected; an empty string gets past
        /// this check.
        /// </summary>
        public SqlNetworkInterventionsRepository(IOptions<SqlNetworkInterventionsOptions> options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }
            if (options.Value.ConnectionString == null)
            {
                throw new InvalidOperationException($"No connection string has been specified in the options of the SqlAlarmRepository.");
            }

            this.options = options;
        }

        public async Task SaveComplaintsAsync(IReadOnlyCollection<Complaint> complaints, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var context = CreateContext())
            {
                foreach (var complaint in complaints)
                {
                    ComplaintDatabase complaintDatabase;
                    // A non-empty Id is matched by primary key only. If no row has that Id, the
                    // complaint falls through to the insert branch and its Id is replaced with a
                    // new Guid.
                    if (complaint.Id != Guid.Empty)
                    {
                        complaintDatabase = context.Complaints.FirstOrDefault(c => c.Id == complaint.Id);
                    }
                    else
                    {
                        // Without an Id, complaints are matched by RequestReference. The change
                        // tracker's Local view is checked first because the database query cannot
                        // see rows added earlier in this same loop and not yet saved. For example,
                        // two complaints with reference "A" in one batch become one added row,
                        // updated by the second complaint, instead of two inserts.
                        complaintDatabase = context.Complaints.Local.FirstOrDefault(c => complaint.RequestReference == c.RequestReference)
                            ?? context.Complaints.FirstOrDefault(c => complaint.RequestReference == c.RequestReference);
                    }
                    if (complaintDatabase != null)
                    {
                        // Only a complaint that is not older than the stored row overwrites it,
                        // and an equal date counts. With a stored date of 10:00, an incoming 09:00
                        // complaint is skipped and a 10:00 or 11:00 one is applied.
                        if (complaintDatabase.CreationDatePersistable <= complaint.CreationDate)
                        {
                            UpdateComplaintDatabase(complaint, complaintDatabase);
                            // A row found through Local may have been added earlier in this batch.
                            // Skipping Update for it keeps it in the Added state, so SaveChanges
                            // inserts it rather than treating it as an existing row.
                            if (context.Entry(complaintDatabase).State != EntityState.Added)
                            {
                                context.Complaints.Update(complaintDatabase);
                            }
                        }
                    }
                    else
                    {
                        // This sets the Id on the caller's object before anything is saved, so the
                        // caller sees the new Id even if SaveChangesAsync later fails or is
                        // cancelled.
                        complaint.Id = Guid.NewGuid();
                        var newComplaintDatabase = ConvertToComplaintDatabase(complaint);
                        await context.Complaints.AddAsync(newComplaintDatabase, cancellationToken).ConfigureAwait(false);

                    }
                }
                // One call writes every insert and update from the loop, so the batch reaches the
                // database together. An empty collection saves nothing.
                await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task SaveInterventionsAsync(IReadOnlyCollection<Intervention> interventions, CancellationToken cancellationToken = new CancellationToken())
        {
            using (var context = CreateContext())
            {
                foreach (var intervention in interventions)
                {
                    // Interventions are matched only by InterventionReference, using a database
                    // query. Rows added earlier in this loop are not yet in the database, so that
                    // query does not return them.
                    var interventionDatabase = context.Interventions.FirstOrDefault(c => c.InterventionReference == intervention.InterventionReference);
                    if (interventionDatabase != null)
                    {
                        UpdateInterventionDatabase(intervention, interventionDatabase);
                        // Marks the whole row as modified, so every mapped column is written, not
                        // just the fields whose values changed.
                        context.Interventions.Update(interventionDatabase);
                    }
                    else
                    {
                        // As for complaints, the new Id is written onto the caller's intervention
                        // before the save runs.
                        intervention.Id = Guid.NewGuid();
                        var newInterventionDatabase = ConvertToInterventionDatabase(intervention);
                        await context.Interventions.AddAsync(newInterventionDatabase, cancellationToken).ConfigureAwait(false);
                    }
                }
                await context.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<IReadOnlyCollection<Intervention>> FindInterventionsAsync(InterventionCriteria criteria, CancellationToken cancellationToken = new CancellationToken())
        {
            using (var context = CreateContext())
            {
                // The base filter drops interventions that have no realization end date, and the
                // window is open at the start and closed at the end. With StartTime 08:00 and
                // EndTime 12:00, an end of 08:00 is excluded and an end of 12:00 is included. Each
                // filter added below narrows this result further, because they are combined with
                // AND.
                var result = context.Interventions.Where(i => i.RealizationEndDatePersistable != null && i.RealizationEndDatePersistable > criteria.StartTime && i.RealizationEndDatePersistable <= criteria.EndTime);

                if (criteria.Id != null)
                {
                    result = result.Where(c => c.Id == criteria.Id);
                }
                // Entities, GeoLocationAccuracies and Types must not be null, since Any() is
                // called on them directly. An empty collection means that filter is not applied at
                // all.
                if (criteria.Entities.Any())
                {
                    // The Ids are copied into a local list before they are used in the query.
                    // Interventions with no ParentId are excluded whenever an entity filter is
                    // given.
                    var entitiesId = criteria.Entities.Select(entity => entity.Id).ToList();
                    result = result.Where(c => c.ParentId.HasValue && entitiesId.Contains(c.ParentId.Value));
                }
                if (criteria.GeoLocationAccuracies.Any())
                {
                    result = result.Where(c => criteria.GeoLocationAccuracies.Contains(c.GeoLocationAccuracy));
                }
                if (criteria.Types.Any())
                {
                    result = result.Where(c => criteria.Types.Contains(c.TypeId));
                }

                // Nothing is sent to the database until here. The composed query runs once and the
                // rows are materialised before the context is disposed.
                var resultDatabase = await result.ToArrayAsync(cancellationToken).ConfigureAwait(false);
                return ConvertToInterventionCollection(resultDatabase);
            }
        }

        public async Task<IReadOnlyCollection<Intervention>> FindInterventionsByReferenceAsync(string interventionReference, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var context = CreateContext())
            {
                // Matching is by exact equality on the reference. Unlike the save path, this can
                // return several rows if more than one shares the reference, and an unknown
                // reference gives an empty collection.
                var result = await context.Interventions.Where(i => i.InterventionReference == interventionReference).ToArrayAsync(cancellationToken).ConfigureAwait(false);
                return ConvertToInterventionCollection(result);
            }
        }

        public async Task<IReadOnlyCollection<Complaint>> FindComplaintsAsync(ComplaintCriteria criteria, CancellationToken cancellationToken = new CancellationToken())
        {
            using (var context = CreateContext())
            {
                // Starts from the whole Complaints set, so criteria with every filter empty return
                // all complaints.
                var result = context.Complaints.AsQueryable();
                if (criteria.CreationTime != null)
                { 
                    // Both ends of the creation window are optional and inclusive, unlike the
                    // half-open window used for interventions. A window of 08:00 to 12:00 keeps
                    // complaints created at exactly 08:00 and at exactly 12:00. If CreationTime
                    // itself is null, no date filter is added.
                    if (criteria.CreationTime.Start.HasValue)
                    {
                        result = result.Where(c => c.CreationDatePersistable >= criteria.CreationTime.Start);
                    }
                }
                if (criteria.CreationTime != null)
                {
                    if (criteria.CreationTime.End.HasValue)
                    {
                        result = result.Where(c => c.CreationDatePersistable <= criteria.CreationTime.End);
                    }
                }

                if (criteria.Id != null)
                {
                    result = result.Where(c => c.Id == criteria.Id);
                }
                if (criteria.Entities.Any())
                {
                    var entitiesId = criteria.Entities.Select(entity => entity.Id).ToList();
                    // A complaint without a ParentId evaluates to false here, so it is dropped
                    // whenever an entity filter is given. This matches the HasValue check used for
                    // interventions.
                    result = result.Where(c => c.ParentId.HasValue ? entitiesId.Contains(c.ParentId.Value) : false);
                }
                if (criteria.Types.Any())
                {
                    result = result.Where(c => criteria.Types.Contains(c.TypeId));
                }
                // A null or empty RequestReference adds no filter. It does not restrict the result
                // to complaints that have no reference.
                if (!string.IsNullOrEmpty(criteria.RequestReference))
                {
                    result = result.Where(i => i.RequestReference == criteria.RequestReference);
                }
                if (criteria.GeoLocationAccuracies.Any())
                {
                    result = result.Where(c => criteria.GeoLocationAccuracies.Contains(c.GeoLocationAccuracy));
                }

                var resultDatabase = await result.ToArrayAsync(cancellationToken).ConfigureAwait(false);
                return ConvertToComplaintCollection(resultDatabase);
            }
        }

        public async Task<bool> HasComplaintsAsync(EntityBase entity, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var context = CreateContext())
            {
                // Returns on the first matching row instead of loading complaints. A complaint
                // with a null ParentId never matches.
                return await context.Complaints.AnyAsync(c => c.ParentId == entity.Id, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<bool> HasInterventionsAsync(EntityBase entity, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var context = CreateContext())
            {
                // Works the same way as HasComplaintsAsync, but checks interventions that have
                // this entity as their parent.
                return await context.Interventions.AnyAsync(c => c.ParentId == entity.Id, cancellationToken).ConfigureAwait(false);
            }
        }

        public async Task<IReadOnlyCollection<Intervention>> FindInterventionsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var context = CreateContext())
            {
                // Ids with no stored row are left out, and a repeated Id still yields one row. The
                // result follows query order, not the order of ids, and an empty ids collection
                // returns an empty result.
                return ConvertToInterventionCollection(await context.Interventions.Where(intervention => ids.Contains(intervention.Id)).ToListAsync(cancellationToken).ConfigureAwait(false));
            }
        }

        public async Task<IReadOnlyCollection<Complaint>> FindComplaintsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default(CancellationToken))
        {
            using (var context = CreateContext())
            {
                // Uses the same rules as FindInterventionsByIdsAsync. The list is fully loaded
                // before conversion, so the context can be disposed safely afterwards.
                return ConvertToComplaintCollection(await context.Complaints.Where(complaint => ids.Contains(complaint.Id)).ToListAsync(cancellationToken).ConfigureAwait(false));
            }
        }
        #region Convert Methods

        /// <summary>
        /// Builds a new domain object field by field from a stored row. A null row throws instead
        /// of producing an empty complaint.
        /// </summary>
        private static Complaint ConvertToComplaint(ComplaintDatabase complaintDatabase)
        {
            if (complaintDatabase == null)
            {
                throw new ArgumentNullException(nameof(complaintDatabase));
            }
            // SpecifyKind marks the stored creation date as UTC without shifting its clock value.
            // A value of 10:00 with kind Unspecified comes back as 10:00 UTC.
            var complaint = new Complaint
            {
                Id = complaintDatabase.Id,
                TypeId = complaintDatabase.TypeId,
                Address = complaintDatabase.Address,
                CityReference = complaintDatabase.CityReference,
                ClientReference = complaintDatabase.ClientReference,
                Comment = complaintDatabase.Comment,
                Domain = complaintDatabase.Domain,
                ContractReference = complaintDatabase.ContractReference,
                CreationDatePersistable = DateTime.SpecifyKind(complaintDatabase.CreationDatePersistable, DateTimeKind.Utc),
                EndDate = complaintDatabase.EndDate,
                GeoLocationAccuracy = complaintDatabase.GeoLocationAccuracy,
                Latitude = complaintDatabase.Latitude,
                Longitude = complaintDatabase.Longitude,
                ParentId = complaintDatabase.ParentId,
                RequestReference = complaintDatabase.RequestReference,
                ForecastedAction = complaintDatabase.ForecastedAction,
                System = complaintDatabase.System,
                AdditionalColumn1 = complaintDatabase.AdditionalColumn1,
                AdditionalColumn2 = complaintDatabase.AdditionalColumn2,
                AdditionalColumn3 = complaintDatabase.AdditionalColumn3
            };
            return complaint;
        }
        /// <summary>
        /// Used only for inserts. The caller must already have set the Id, because the row keeps
        /// whatever Id the complaint carries.
        /// </summary>
        private static ComplaintDatabase ConvertToComplaintDatabase(Complaint complaint)
        {
            if (complaint == null)
            {
                throw new ArgumentNullException(nameof(complaint));
            }
            // The creation date is forced to UTC kind here too, so values written and values read
            // back share the same kind.
            var complaintDatabase = new ComplaintDatabase
            {
                Id = complaint.Id,
                TypeId = complaint.TypeId,
                Address = complaint.Address,
                CityReference = complaint.CityReference,
                ClientReference = complaint.ClientReference,
                Comment = complaint.Comment,
                Domain = complaint.Domain,
                ContractReference = complaint.ContractReference,
                CreationDatePersistable = DateTime.SpecifyKind(complaint.CreationDatePersistable, DateTimeKind.Utc),
                EndDate = complaint.EndDate,
                GeoLocationAccuracy = complaint.GeoLocationAccuracy,
                Latitude = complaint.Latitude,
                Longitude = complaint.Longitude,
                ParentId = complaint.ParentId,
                RequestReference = complaint.RequestReference,
                ForecastedAction = complaint.ForecastedAction,
                System = complaint.System,
                AdditionalColumn1 = complaint.AdditionalColumn1,
                AdditionalColumn2 = complaint.AdditionalColumn2,
                AdditionalColumn3 = complaint.AdditionalColumn3
            };
            return complaintDatabase;
        }
        /// <summary>
        /// Copies every field except Id onto a tracked row, so the row keeps its identity.
        /// RequestReference is copied as well, which means a complaint matched by Id can change the
        /// stored reference. Only the source argument is checked for null.
        /// </summary>
        private static void UpdateComplaintDatabase(Complaint complaint, ComplaintDatabase complaintDatabase)
        {
            if (complaint == null)
            {
                throw new ArgumentNullException(nameof(complaint));
            }
            complaintDatabase.TypeId = complaint.TypeId;
            complaintDatabase.Address = complaint.Address;
            complaintDatabase.CityReference = complaint.CityReference;
            complaintDatabase.ClientReference = complaint.ClientReference;
            complaintDatabase.Comment = complaint.Comment;
            complaintDatabase.Domain = complaint.Domain;
            complaintDatabase.ContractReference = complaint.ContractReference;
            // Applying the same UTC marking as on insert keeps the comparison at the start of
            // SaveComplaintsAsync working on values of the same kind.
            complaintDatabase.CreationDatePersistable = DateTime.SpecifyKind(complaint.CreationDatePersistable, DateTimeKind.Utc);
            complaintDatabase.EndDate = complaint.EndDate;
            complaintDatabase.GeoLocationAccuracy = complaint.GeoLocationAccuracy;
            complaintDatabase.Latitude = complaint.Latitude;
            complaintDatabase.Longitude = complaint.Longitude;
            complaintDatabase.ParentId = complaint.ParentId;
            complaintDatabase.RequestReference = complaint.RequestReference;
            complaintDatabase.ForecastedAction = complaint.ForecastedAction;
            complaintDatabase.System = complaint.System;
            complaintDatabase.AdditionalColumn1 = complaint.AdditionalColumn1;
            complaintDatabase.AdditionalColumn2 = complaint.AdditionalColumn2;
            complaintDatabase.AdditionalColumn3 = complaint.AdditionalColumn3;
        }

        /// <summary>
        /// Maps an intervention row back to the domain type. Its four forecasted and realization
        /// dates go through DateTimeHelper.SpecifyKind, while the creation date uses
        /// DateTime.SpecifyKind directly.
        /// </summary>
        private static Intervention ConvertToIntervention(InterventionDatabase interventionDatabase)
        {
            if (interventionDatabase == null)
            {
                throw new ArgumentNullException(nameof(interventionDatabase));
            }
            var intervention = new Intervention
            {
                Id = interventionDatabase.Id,
                TypeId = interventionDatabase.TypeId,
                Address = interventionDatabase.Address,
                ClientReference = interventionDatabase.ClientReference,
                Comment = interventionDatabase.Comment,
                Domain = interventionDatabase.Domain,
                ContractReference = interventionDatabase.ContractReference,
                CreationDatePersistable = DateTime.SpecifyKind(interventionDatabase.CreationDatePersistable, DateTimeKind.Utc),
                ForecastedActionDescription = interventionDatabase.ForecastedActionDescription,
                ForecastedEndDatePersistable = DateTimeHelper.SpecifyKind(interventionDatabase.ForecastedEndDatePersistable, DateTimeKind.Utc),
                ForecastedStartDatePersistable = DateTimeHelper.SpecifyKind(interventionDatabase.ForecastedStartDatePersistable, DateTimeKind.Utc),
                GeoLocationAccuracy = interventionDatabase.GeoLocationAccuracy,
                InterventionReference = interventionDatabase.InterventionReference,
                IsStreetClosed = interventionDatabase.IsStreetClosed,
                Latitude = interventionDatabase.Latitude,
                Longitude = interventionDatabase.Longitude,
                ParentId = interventionDatabase.ParentId,
                Priority = interventionDatabase.Priority,
                RealizationEndDatePersistable = DateTimeHelper.SpecifyKind(interventionDatabase.RealizationEndDatePersistable, DateTimeKind.Utc),
                RealizationStartDatePersistable = DateTimeHelper.SpecifyKind(interventionDatabase.RealizationStartDatePersistable, DateTimeKind.Utc),
                RealizedActionDescription = interventionDatabase.RealizedActionDescription,
                AdditionalColumn1 = interventionDatabase.AdditionalColumn1,
                AdditionalColumn2 = interventionDatabase.AdditionalColumn2,
                AdditionalColumn3 = interventionDatabase.AdditionalColumn3
            };
            return intervention;
        }

        /// <summary>
        /// Used only for inserts. It copies the Id that SaveInterventionsAsync has just assigned.
        /// </summary>
        private static InterventionDatabase ConvertToInterventionDatabase(Intervention intervention)
        {
            if (intervention == null)
            {
                throw new ArgumentNullException(nameof(intervention));
            }
            var interventionDatabase = new InterventionDatabase
            {
                Id = intervention.Id,
                TypeId = intervention.TypeId,
                Address = intervention.Address,
                ClientReference = intervention.ClientReference,
                Comment = intervention.Comment,
                Domain = intervention.Domain,
                ContractReference = intervention.ContractReference,
                CreationDatePersistable = DateTime.SpecifyKind(intervention.CreationDatePersistable, DateTimeKind.Utc),
                ForecastedActionDescription = intervention.ForecastedActionDescription,
                ForecastedEndDatePersistable = DateTimeHelper.SpecifyKind(intervention.ForecastedEndDatePersistable, DateTimeKind.Utc),
                ForecastedStartDatePersistable = DateTimeHelper.SpecifyKind(intervention.ForecastedStartDatePersistable, DateTimeKind.Utc),
                GeoLocationAccuracy = intervention.GeoLocationAccuracy,
                InterventionReference = intervention.InterventionReference,
                IsStreetClosed = intervention.IsStreetClosed,
                Latitude = intervention.Latitude,
                Longitude = intervention.Longitude,
                ParentId = intervention.ParentId,
                Priority = intervention.Priority,
                RealizationEndDatePersistable = DateTimeHelper.SpecifyKind(intervention.RealizationEndDatePersistable, DateTimeKind.Utc),
                RealizationStartDatePersistable = DateTimeHelper.SpecifyKind(intervention.RealizationStartDatePersistable, DateTimeKind.Utc),
                RealizedActionDescription = intervention.RealizedActionDescription,
                AdditionalColumn1 = intervention.AdditionalColumn1,
                AdditionalColumn2 = intervention.AdditionalColumn2,
                AdditionalColumn3 = intervention.AdditionalColumn3
            };
            return interventionDatabase;
        }

        /// <summary>
        /// Copies every field except Id onto the tracked row. InterventionReference is rewritten
        /// with the same value it was matched on, so it does not change here.
        /// </summary>
        private static void UpdateInterventionDatabase(Intervention intervention, InterventionDatabase interventionDatabase)
        {
            if (intervention == null)
            {
                throw new ArgumentNullException(nameof(intervention));
            }

            interventionDatabase.TypeId = intervention.TypeId;
            interventionDatabase.Address = intervention.Address;
            interventionDatabase.ClientReference = intervention.ClientReference;
            interventionDatabase.Comment = intervention.Comment;
            interventionDatabase.Domain = intervention.Domain;
            interventionDatabase.ContractReference = intervention.ContractReference;
            interventionDatabase.CreationDatePersistable = DateTime.SpecifyKind(intervention.CreationDatePersistable, DateTimeKind.Utc);
            interventionDatabase.ForecastedActionDescription = intervention.ForecastedActionDescription;
            interventionDatabase.ForecastedEndDatePersistable = DateTimeHelper.SpecifyKind(intervention.ForecastedEndDatePersistable, DateTimeKind.Utc);
            interventionDatabase.ForecastedStartDatePersistable = DateTimeHelper.SpecifyKind(intervention.ForecastedStartDatePersistable, DateTimeKind.Utc);
            interventionDatabase.GeoLocationAccuracy = intervention.GeoLocationAccuracy;
            interventionDatabase.InterventionReference = intervention.InterventionReference;
            interventionDatabase.IsStreetClosed = intervention.IsStreetClosed;
            interventionDatabase.Latitude = intervention.Latitude;
            interventionDatabase.Longitude = intervention.Longitude;
            interventionDatabase.ParentId = intervention.ParentId;
            interventionDatabase.Priority = intervention.Priority;
            interventionDatabase.RealizationEndDatePersistable = DateTimeHelper.SpecifyKind(intervention.RealizationEndDatePersistable, DateTimeKind.Utc);
            interventionDatabase.RealizationStartDatePersistable = DateTimeHelper.SpecifyKind(intervention.RealizationStartDatePersistable, DateTimeKind.Utc);
            interventionDatabase.RealizedActionDescription = intervention.RealizedActionDescription;
            interventionDatabase.AdditionalColumn1 = intervention.AdditionalColumn1;
            interventionDatabase.AdditionalColumn2 = intervention.AdditionalColumn2;
            interventionDatabase.AdditionalColumn3 = intervention.AdditionalColumn3;
        }

        /// <summary>
        /// Keeps the order of the query result. An empty input gives an empty collection, and a
        /// null element throws from ConvertToIntervention.
        /// </summary>
        private static Collection<Intervention> ConvertToInterventionCollection(IEnumerable<InterventionDatabase> interventionsDatabase)
        {
            var interventions = new Collection<Intervention>();
            foreach (var interventionDatabase in interventionsDatabase)
            {
                interventions.Add(ConvertToIntervention(interventionDatabase));
            }
            return interventions;
        }
        
        /// <summary>
        /// Works the same way as ConvertToInterventionCollection, with each element converted by
        /// ConvertToComplaint.
        /// </summary>
        private static Collection<Complaint> ConvertToComplaintCollection(IEnumerable<ComplaintDatabase> complaintsDatabase)
        {
            var complaints = new Collection<Complaint>();
            foreach (var complaintDatabase in complaintsDatabase)
            {
                complaints.Add(ConvertToComplaint(complaintDatabase));
            }
            return complaints;
        }
        #endregion

        /// <summary>
        /// Returns a new context on every call, and each caller disposes it with a using block.
        /// Tracked entities and the Local view therefore last only for a single public method call.
        /// </summary>
        private NetworkInterventionsContext CreateContext()
        {
            return new NetworkInterventionsContext(options.Value.ConnectionString);
        }
    }
}
