using System;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.Sql
{
    /// <summary>
    /// This entity is stored in DataBase only
    /// </summary>
    public sealed class ComplaintDatabase 
    {
        /// <summary>
        /// Each new row gets fresh, distinct Id and ParentId values. ParentId stays non-null unless
        /// a caller sets it to null.
        /// </summary>
        public ComplaintDatabase()
        {
            ParentId = Guid.NewGuid();
            Id = Guid.NewGuid();
        }

        public Guid TypeId { get; set; } //for database

        //Request
        public Guid Id { get; set; }

        #pragma warning disable CA1819
        public Guid? ParentId { get; set; }
        #pragma warning restore CA1819

        // NetworkInterventionBase

        public string Domain { get; set; }

        public string RequestReference { get; set; }

        public string ClientReference { get; set; }

        public string ContractReference { get; set; }

        public string CityReference { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public GeoLocationAccuracy GeoLocationAccuracy { get; set; }

        private DateTime creationDatePersistable;
        
        /// <summary>
        /// The date of the creation of the entity (recorded in the source system).
        /// Time is stored in UTC (Greenwich Mean Time).
        /// </summary>
        /// <remarks>
        /// Used for DateTime persistence.
        /// To avoid auto-recalculation to local time depending on used dbms.
        /// </remarks>
        public DateTime CreationDatePersistable {
            // The Kind is stamped on both read and write, so a value round-tripped through the
            // database keeps its ticks and is always reported as UTC.
            get => DateTime.SpecifyKind(creationDatePersistable, DateTimeKind.Utc);
            // This only relabels and does not convert: 08:00 Unspecified is stored as 08:00 UTC.
            set => creationDatePersistable = DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        // Complaint

        public string Comment { get; set; }

        public string Address { get; set; }

        public string ForecastedAction { get; set; }

        public string System { get; set; }

        // NetworkInterventionBase

        public string AdditionalColumn1 { get; set; }

        public string AdditionalColumn2 { get; set; }

        public string AdditionalColumn3 { get; set; }

        private DateTime? endDate;

        /// <summary>
        /// The end date.
        /// </summary>
        /// <remarks>
        /// Used for DateTime persistence.
        /// To avoid auto-recalculation to local time depending on used dbms.
        /// </remarks>
        public DateTime? EndDate
        {
            // Same UTC relabelling as CreationDatePersistable, applied to the nullable end date
            // through DateTimeHelper.
            get => DateTimeHelper.SpecifyKind(endDate, DateTimeKind.Utc);
            set => endDate = DateTimeHelper.SpecifyKind(value, DateTimeKind.Utc);
        }
    }
}
