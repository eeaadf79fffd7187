/*
 * Search criteria for complaints, adding a request reference and a creation-time interval to the
 * shared NetworkInterventionsCriteria base.
 */
using System;

using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions {

    public class ComplaintCriteria : NetworkInterventionsCriteria {

        public ComplaintCriteria() : base() {

        }

        public String RequestReference { get; set; }

        public IntervalTime CreationTime { get; set; }
    }
}
