/*
 * Abstract class that implements INetworkInterventionsRepository with every method left abstract
 * and no behaviour of its own. It declares the same save and find operations as the manager
 * contract, including lookups by criteria, by reference and by id lists. It adds two checks that
 * answer whether complaints or interventions exist for a given entity. Every method here defaults
 * its cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions {

    internal abstract class INetworkInterventionsRepositoryContract
        : INetworkInterventionsRepository {

        public abstract Task SaveComplaintsAsync(IReadOnlyCollection<Complaint> complaints, CancellationToken cancellationToken = default);

        public abstract Task SaveInterventionsAsync(IReadOnlyCollection<Intervention> interventions, CancellationToken cancellationToken = default);

        public abstract Task<IReadOnlyCollection<Intervention>> FindInterventionsAsync(InterventionCriteria criteria, CancellationToken cancellationToken = default);

        public abstract Task<IReadOnlyCollection<Intervention>> FindInterventionsByReferenceAsync(String interventionReference, CancellationToken cancellationToken = default);

        public abstract Task<IReadOnlyCollection<Complaint>> FindComplaintsAsync(ComplaintCriteria criteria, CancellationToken cancellationToken = default);

        /// <summary>
        /// These existence checks take any EntityBase and return a Boolean; they appear on the
        /// repository contract but not on the manager contract.
        /// </summary>
        public abstract Task<Boolean> HasComplaintsAsync(EntityBase entity, CancellationToken cancellationToken = default);

        public abstract Task<Boolean> HasInterventionsAsync(EntityBase entity, CancellationToken cancellationToken = default);

        public abstract Task<IReadOnlyCollection<Intervention>> FindInterventionsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default);

        public abstract Task<IReadOnlyCollection<Complaint>> FindComplaintsByIdsAsync(IReadOnlyCollection<Guid> ids, CancellationToken cancellationToken = default);
    }
}
