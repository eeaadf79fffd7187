/*
 * Defines Complaint, a Request subtype that is serialized as a data contract and shown with
 * localized names. It carries free-text fields and an optional end date. The end date lives in a
 * private field behind a setter that runs ValidationHelper.IsUtcDateTime on each assigned value.
 * The internal EndDatePersistable property marks incoming values as UTC before passing them
 * through that same setter.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;

using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions {

    [DataContract(Name = nameof(Complaint), Namespace = "http://schemas.vendor.example/em2s/1.0.0")]
    [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Complaint))]
    public class Complaint : Request {

        public Complaint() {

            // New complaints start with CreationDate set to DateTimeHelper.UtcMinValue instead of
            // the default DateTime value.
            this.CreationDate = DateTimeHelper.UtcMinValue;
        }

        [DataMember()]
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Comment))]
        public String Comment { get; set; }

        [DataMember()]
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ClientReference))]
        public String ClientReference { get; set; }

        [DataMember()]
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Address))]
        public String Address { get; set; }

        [DataMember()]
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.CityReference))]
        public String CityReference { get; set; }

        [DataMember()]
        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.System))]
        public String System { get;  set; }

        [DataMember()]
        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.ForecastedAction))]
        public String ForecastedAction { get; set; }

        private DateTime? endDate;

        [DataMember()]
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.EndDate))]
        [NotMapped()]
        public DateTime? EndDate {

            get { return this.endDate; }
            set {

                ValidationHelper.IsUtcDateTime(value);
                this.endDate = value;
            }
        }

        /// <summary>
        /// EndDate is NotMapped, and this internal twin reads and writes the same value without
        /// going through the public property's callers.
        /// </summary>
        internal DateTime? EndDatePersistable {

            get { return this.EndDate; }
            set {

                // SpecifyKind only relabels the value and does not shift the clock, so 10:00
                // Unspecified becomes 10:00 UTC; null passes through as null, and the validating
                // setter then sees a value of kind UTC.
                this.EndDate = !value.HasValue
                    ? (DateTime?)null
                    : DateTime.SpecifyKind(value.Value, DateTimeKind.Utc);
            }
        }
    }
}
