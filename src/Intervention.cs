/*
 * Defines Intervention, a NetworkInterventionBase subtype with references, status, priority,
 * address, descriptions, a street-closed flag and four optional dates. Each date sits in a private
 * field behind a NotMapped property. Each date also has an internal ...Persistable twin that
 * stamps the value as UTC before handing it to the public setter. The public setters differ:
 * ForecastedStartDate validates with ValidationHelper.IsUtcDateTime, while the other three accept
 * any kind and relabel it as UTC.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

using FendaVia.Em2s;

using Lordetro.Em2s.NetworkInterventions.Entities;

namespace Lordetro.Em2s.NetworkInterventions {

    [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Intervention))]
    public class Intervention : NetworkInterventionBase {

        public Intervention() {

            // New interventions start with CreationDate set to DateTimeHelper.UtcMinValue instead
            // of the default DateTime value.
            this.CreationDate = DateTimeHelper.UtcMinValue;
        }

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.InterventionReference))]
        public String InterventionReference { get; set; }

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ClientReference))]
        public String ClientReference { get; set; }

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Status))]
        public InterventionStatus Status {get; set;}

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Priority))]
        public Priority Priority {get; set;}

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Address))]
        public String Address {get; set;}

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Comment))]
        public String Comment { get; set; }

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ForecastedActionDescription))]
        public String ForecastedActionDescription { get; set; }

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.RealizedActionDescription))]
        public String RealizedActionDescription { get; set; }

        private DateTime? forecastedStartDate;

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ForecastedStartDate))]
        [NotMapped()]
        public DateTime? ForecastedStartDate {

            get { return this.forecastedStartDate; }
            // This is the only date setter that checks the incoming kind; it stores the value
            // unchanged once ValidationHelper.IsUtcDateTime has been called.
            set {

                ValidationHelper.IsUtcDateTime(value);
                this.forecastedStartDate = value;
            }
        }

        private DateTime? forecastedEndDate;

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ForecastedEndDate))]
        [NotMapped()]
        public DateTime? ForecastedEndDate {

            get { return this.forecastedEndDate; }
            set {

                // The value is assigned first and then relabelled, so a non-null value keeps its
                // clock time but gains kind UTC: 08:30 Local is stored as 08:30 UTC, not
                // converted. Null stays null.
                this.forecastedEndDate = value;

                if (forecastedEndDate.HasValue) {
                    this.forecastedEndDate = DateTime.SpecifyKind(this.forecastedEndDate.Value, DateTimeKind.Utc);
                }
            }
        }

        private DateTime? realizationStartDate;

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.RealizationStartDate))]
        [NotMapped()]
        public DateTime? RealizationStartDate {

            get { return this.realizationStartDate; }
            set {

                // Same assign-then-relabel pattern as ForecastedEndDate; no conversion between
                // time zones takes place.
                this.realizationStartDate = value;

                if (realizationStartDate.HasValue) {
                    this.realizationStartDate = DateTime.SpecifyKind(this.realizationStartDate.Value, DateTimeKind.Utc);
                }
            }
        }

        private DateTime? realizationEndDate;

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.RealizationEndDate))]
        [NotMapped()]
        public DateTime? RealizationEndDate {

            get { return this.realizationEndDate; }
            set {

                // Same assign-then-relabel pattern as the other realization and forecast end
                // dates.
                this.realizationEndDate = value;

                if (realizationEndDate.HasValue) {
                    this.realizationEndDate = DateTime.SpecifyKind(this.realizationEndDate.Value, DateTimeKind.Utc);
                }
            }
        }

        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.IsStreetClosed))]
        public bool IsStreetClosed { get; set; }

        /// <summary>
        /// Because the value is relabelled here first, the IsUtcDateTime check in
        /// ForecastedStartDate's setter always receives either null or a value of kind UTC on this
        /// path.
        /// </summary>
        internal DateTime? ForecastedStartDatePersistable {

            get { return this.ForecastedStartDate; }
            set {

                this.ForecastedStartDate = !value.HasValue
                    ? (DateTime?)null
                    : DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// For this date and the two realization dates, the public setter relabels again; applying
        /// SpecifyKind twice yields the same stored value.
        /// </summary>
        internal DateTime? ForecastedEndDatePersistable {

            get { return this.ForecastedEndDate; }
            set {

                this.ForecastedEndDate = !value.HasValue
                    ? (DateTime?)null
                    : DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
            }
        }

        internal DateTime? RealizationStartDatePersistable {

            get { return this.RealizationStartDate; }
            set {

                this.RealizationStartDate = !value.HasValue
                    ? (DateTime?)null
                    : DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
            }
        }

        internal DateTime? RealizationEndDatePersistable {

            get { return this.RealizationEndDate; }
            set {

                this.RealizationEndDate = !value.HasValue
                    ? (DateTime?)null
                    : DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
            }
        }
    }
}
