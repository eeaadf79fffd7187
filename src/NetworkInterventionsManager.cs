using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;
using Lordetro.Em2s.NetworkInterventions.Entities;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Manages network interventions.
    /// </summary>
    public class NetworkInterventionsManager : INetworkInterventionsManager
    {
        private readonly IExecutionApplication application;
        private readonly INetworkInterventionsRepository repository;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkInterventionsManager"/> class.
        /// </summary>
        /// <param name="application">The application.</param>
        public NetworkInterventionsManager(IExecutionApplication application)
        {
            this.application = application;

            // Resolved once at construction; every method delegates to this same repository
            // instance.
            repository = application.GetService<INetworkInterventionsRepository>();
        }

        /// <summary>
        /// Saves the complaints asynchronously.
        /// </summary>
        /// <param name="complaints">The complaints.</param>
        /// <param name="cancellationToken">The cancellation token. The default value is <see cref="CancellationToken.None"/>.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous save operation.</returns>
        public Task SaveComplaintsAsync(IReadOnlyCollection<Complaint> complaints, CancellationToken cancellationToken = default)
        {
            return repository.SaveComplaintsAsync(complaints, cancellationToken);
        }

        /// <summary>
        /// Saves the interventions asynchronously.
        /// </summary>
        /// <param name="interventions">The collection of interventions.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken">token</see> to observe while waiting for the task to complete.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous save operation.</returns>
        public Task SaveInterventionsAsync(IReadOnlyCollection<Intervention> interventions, CancellationToken cancellationToken = default)
        {
            // Keeps only the first intervention for each InterventionReference, in enumeration
            // order. For example, references A, B, A, C, B save the first A, the first B and C.
            // Each item scans the whole collection, so the cost grows with the square of the
            // count.
            var interventionsToIgnore = new List<Intervention>();

            foreach (var intervention in interventions)
            {
                // A copy already marked as a duplicate would find the same group again. Skipping
                // it avoids redundant scans and repeated entries in the ignore list.
                if (interventionsToIgnore.Contains(intervention))
                    continue;

                // String == treats two null references as equal, so interventions without a
                // reference are also collapsed to the first one.
                var duplicateInterventions = interventions.Where(i => i.InterventionReference == intervention.InterventionReference).ToList();

                if (duplicateInterventions.Count <= 1)
                    continue;

                // Skip(1) leaves the first match, in collection order, as the one that gets saved.
                interventionsToIgnore.AddRange(duplicateInterventions.Skip(1));
            }

            // Filtering the original collection preserves its order. Contains relies on
            // Intervention's own equality.
            var uniqueInterventions = interventions.Where(a => !interventionsToIgnore.Contains(a)).ToList();

            return repository.SaveInterventionsAsync(uniqueInterventions, cancellationToken);
        }

        /// <summary>
        /// Finds network complaints asynchronously.
        /// </summary>
        /// <param name="criteria">The search criteria.</param>
        /// <param name="cancellationToken">The cancellation token. The default value is <see cref="CancellationToken.None"/>.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous find operation, containing the found complaints.</returns>
        public Task<IReadOnlyCollection<Complaint>> FindComplaintsAsync(ComplaintCriteria criteria, CancellationToken cancellationToken = default)
        {
            return repository.FindComplaintsAsync(criteria, cancellationToken);
        }

        /// <summary>
        /// Finds network interventions asynchronously.
        /// </summary>
        /// <param name="criteria">The search criteria.</param>
        /// <param name="cancellationToken">The cancellation token. The default value is <see cref="CancellationToken.None"/>.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous find operation, containing the found interventions.</returns>
        public async Task<IReadOnlyCollection<Intervention>> FindInterventionsAsync(InterventionCriteria criteria, CancellationToken cancellationToken = default)
        {
            // Materialised into an array because FillStatus mutates the items and needs an
            // IReadOnlyList.
            var interventions = (await repository.FindInterventionsAsync(criteria, cancellationToken).ConfigureAwait(false)).ToArray();

            // Status is computed here, not read from storage, so this must run before the status
            // filter below.
            FillStatus(interventions, criteria);

            // An empty Statuses collection means no status filtering.
            if (criteria.Statuses.Any())
                return interventions.Where(i => criteria.Statuses.Contains(i.Status)).ToArray();

            return interventions;
        }

        /// <summary>
        /// Finds network interventions asynchronously via reference.
        /// </summary>
        /// <param name="interventionReference">The reference of the intervention to find.</param>
        /// <param name="cancellationToken">The cancellation token. The default value is <see cref="CancellationToken.None"/>.</param>
        /// <returns>A <see cref="Task"/> that represents the asynchronous find operation, containing the found interventions.</returns>
        public Task<IReadOnlyCollection<Intervention>> FindInterventionsByReferenceAsync(string interventionReference, CancellationToken cancellationToken = default)
        {
            return repository.FindInterventionsByReferenceAsync(interventionReference, cancellationToken);
        }

        public Task<IReadOnlyCollection<Intervention>> FindInterventionsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default)
        {
            return repository.FindInterventionsByIdsAsync(ids, cancellationToken);
        }

        /// <summary>
        /// Finds the complaints by id asynchronously.
        /// </summary>
        /// <param name="ids">The list of id to look for</param>
        /// <param name="cancellationToken">The cancellation token. The default value is <see cref="CancellationToken.None"/>.</param>
        /// <returns>A task that represent the asynchronous operation, containing the found complaints.</returns>
        public Task<IReadOnlyCollection<Complaint>> FindComplaintsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default)
        {
            return repository.FindComplaintsByIdsAsync(ids, cancellationToken);
        }

        /// <summary>
        /// Fills the status.
        /// </summary>
        /// <param name="interventions">The interventions.</param>
        /// <param name="criteria">The criteria specifying start and end dates.</param>
        private static void FillStatus(IReadOnlyList<Intervention> interventions, InterventionCriteria criteria)
        {
            // Status is relative to the criteria window and overwrites any value from the
            // repository. With a window of 1 to 10, realization 5 to 12 is OnGoing, 5 to 8 is
            // Closed, and an end before 1 stays Planned.
            foreach (var intervention in interventions)
            {
                intervention.Status = InterventionStatus.Planned;

                // OnGoing needs both realization dates and EndTime inside them, with both ends
                // inclusive. A missing start date falls through to the Closed test.
                if (intervention.RealizationStartDate != null
                    && intervention.RealizationEndDate != null
                    && intervention.RealizationStartDate.Value <= criteria.EndTime && criteria.EndTime <= intervention.RealizationEndDate.Value)
                {
                    intervention.Status = InterventionStatus.OnGoing;
                }
                else if (intervention.RealizationEndDate != null && intervention.RealizationEndDate.Value < criteria.EndTime && criteria.StartTime <= intervention.RealizationEndDate.Value)
                {
                    intervention.Status = InterventionStatus.Closed;
                }
            }
        }
    }
}
