/*
 * Storage contract for interventions and complaints. It covers batch saves from read-only
 * collections, lookups by criteria, by intervention reference or by id, and two checks that return
 * a Boolean for a given EntityBase. Every member is asynchronous and gives its cancellation token
 * a default, so callers may leave it out.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions {

    /// <summary>
    /// Stores and finds network interventions and complaints.
    /// </summary>
    public interface INetworkInterventionsRepository {

        Task SaveComplaintsAsync(IReadOnlyCollection<Complaint> complaints, CancellationToken cancellationToken = default);

        Task SaveInterventionsAsync(IReadOnlyCollection<Intervention> interventions, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Intervention>> FindInterventionsAsync(InterventionCriteria criteria, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Intervention>> FindInterventionsByReferenceAsync(String interventionReference, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Complaint>> FindComplaintsAsync(ComplaintCriteria criteria, CancellationToken cancellationToken = default);

        /// <summary>
        /// Both checks accept any EntityBase and return only a Boolean, so callers get no records
        /// back from them.
        /// </summary>
        Task<Boolean> HasComplaintsAsync(EntityBase entity, CancellationToken cancellationToken = default);

        Task<Boolean> HasInterventionsAsync(EntityBase entity, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Intervention>> FindInterventionsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default);

        Task<IReadOnlyCollection<Complaint>> FindComplaintsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default);
    }
}
