/*
 * Application-level contract for saving and querying interventions and complaints. It offers the
 * same save, criteria, reference and id lookups as INetworkInterventionsRepository, but it lacks
 * the repository's HasComplaintsAsync and HasInterventionsAsync checks. Saves take read-only
 * collections, and every call is asynchronous and cancellable.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Lordetro.Em2s.NetworkInterventions {

    /// <summary>
    /// Manages network interventions and complaints.
    /// </summary>
    public interface INetworkInterventionsManager {

        Task SaveComplaintsAsync(IReadOnlyCollection<Complaint> complaints, CancellationToken cancellationToken = default);

        Task SaveInterventionsAsync(IReadOnlyCollection<Intervention> interventions, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Intervention>> FindInterventionsAsync(InterventionCriteria criteria, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Intervention>> FindInterventionsByReferenceAsync(String interventionReference, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Complaint>> FindComplaintsAsync(ComplaintCriteria criteria, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike the other members, both id lookups give the cancellation token no default, so
        /// callers must pass one.
        /// </summary>
        Task<IReadOnlyCollection<Intervention>> FindInterventionsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken);

        Task<IReadOnlyCollection<Complaint>> FindComplaintsByIdsAsync(IReadOnlyCollection<Guid> id, CancellationToken cancellationToken);
    }
}
