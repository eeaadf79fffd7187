/*
 * Search criteria for interventions, built on NetworkInterventionsCriteria, with required start
 * and end times and a status list that starts empty. Both times pass
 * ValidationHelper.HasNoMillisecond and IsUtcDateTime in the constructor and again in each setter,
 * so every assignment path applies the same two checks.
 */
using System;
using System.Collections.ObjectModel;

using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions {

    public class InterventionCriteria : NetworkInterventionsCriteria {

        /// <summary>
        /// The field is readonly and exposed as-is, so callers filter by statuses by adding to or
        /// removing from this one collection; it cannot be replaced.
        /// </summary>
        private readonly Collection<InterventionStatus> statuses;

        private DateTime startTime;
        private DateTime endTime;

        public InterventionCriteria(DateTime startTime, DateTime endTime) : base() {

            ValidationHelper.HasNoMillisecond(startTime);
            ValidationHelper.IsUtcDateTime(startTime);

            ValidationHelper.HasNoMillisecond(endTime);
            ValidationHelper.IsUtcDateTime(endTime);

            this.startTime = startTime;
            this.endTime = endTime;

            this.statuses = new Collection<InterventionStatus>();
        }

        public Collection<InterventionStatus> Statuses => statuses;

        /// <summary>
        /// The setter repeats the constructor's checks, so a start time changed after construction
        /// must still be UTC and have no milliseconds.
        /// </summary>
        public DateTime StartTime {
            get => this.startTime;
            set {

                ValidationHelper.HasNoMillisecond(value);
                ValidationHelper.IsUtcDateTime(value);

                this.startTime = value;
            }
        }
        
        public DateTime EndTime {
            get => this.endTime;
            set {

                ValidationHelper.HasNoMillisecond(value);
                ValidationHelper.IsUtcDateTime(value);

                this.endTime = value;
            }
        }
    }
}
