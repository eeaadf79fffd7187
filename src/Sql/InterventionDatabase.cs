using System;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.Sql
{
    /// <summary>
    /// This entity is stored in DataBase only
    /// </summary>
    public sealed class InterventionDatabase
    {
        /// <summary>
        /// Unlike ComplaintDatabase, no constructor generates Id or ParentId here, so the caller
        /// must assign them.
        /// </summary>
        public Guid Id { get; set; }

        public Guid TypeId { get; set; } //for database

        public Guid? ParentId { get; set; }

        public string Domain { get; set; }

        public Priority Priority {get;set;}

        public string InterventionReference { get; set; }

        public string ClientReference { get; set; }

        public string ContractReference { get; set; }

        public string ForecastedActionDescription { get; set; }

        public string RealizedActionDescription { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public GeoLocationAccuracy GeoLocationAccuracy { get; set; }

        public string Comment { get; set; }

        public string Address { get; set; }

        public bool IsStreetClosed { get; set; }

        public string AdditionalColumn1 { get; set; }

        public string AdditionalColumn2 { get; set; }

        public string AdditionalColumn3 { get; set; }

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
            // The Kind is stamped on read and write so values come back as UTC whatever the
            // database returns. The ticks are never shifted.
            get => DateTime.SpecifyKind(creationDatePersistable, DateTimeKind.Utc);
            // 08:00 with Unspecified kind is kept as 08:00 UTC, not adjusted by any local offset.
            set => creationDatePersistable = DateTime.SpecifyKind(value, DateTimeKind.Utc);
        }

        private DateTime? forecastedStartDatePersistable;

        /// <summary>
        /// The forecasted (or planned) start date.
        /// </summary>
        /// <remarks>
        /// Used for DateTime persistence.
        /// To avoid auto-recalculation to local time depending on used dbms.
        /// </remarks>
        public DateTime? ForecastedStartDatePersistable
        {
            // The nullable dates below use the same UTC relabelling through DateTimeHelper.
            get => DateTimeHelper.SpecifyKind(forecastedStartDatePersistable, DateTimeKind.Utc);
            set => forecastedStartDatePersistable = DateTimeHelper.SpecifyKind(value, DateTimeKind.Utc);
        }

        private DateTime? forecastedEndDatePersistable;

        /// <summary>
        /// The forecasted (or planned) end date.
        /// </summary>
        /// <remarks>
        /// Used for DateTime persistence.
        /// To avoid auto-recalculation to local time depending on used dbms.
        /// </remarks>
        public DateTime? ForecastedEndDatePersistable
        {
            get => DateTimeHelper.SpecifyKind(forecastedEndDatePersistable, DateTimeKind.Utc);
            set => forecastedEndDatePersistable = DateTimeHelper.SpecifyKind(value, DateTimeKind.Utc);
        }

        private DateTime? realizationStartDatePersistable;

        /// <summary>
        /// The realization start date.
        /// </summary>
        /// <remarks>
        /// Used for DateTime persistence.
        /// To avoid auto-recalculation to local time depending on used dbms.
        /// </remarks>
        public DateTime? RealizationStartDatePersistable
        {
            // FillStatus derives Status from the realization dates, so their UTC labelling affects
            // comparisons against the criteria times.
            get => DateTimeHelper.SpecifyKind(realizationStartDatePersistable, DateTimeKind.Utc);
            set => realizationStartDatePersistable = DateTimeHelper.SpecifyKind(value, DateTimeKind.Utc);
        }

        private DateTime? realizationEndDatePersistable;

        /// <summary>
        /// The realization end date.
        /// </summary>
        /// <remarks>
        /// Used for DateTime persistence.
        /// To avoid auto-recalculation to local time depending on used dbms.
        /// </remarks>
        public DateTime? RealizationEndDatePersistable
        {
            get => DateTimeHelper.SpecifyKind(realizationEndDatePersistable, DateTimeKind.Utc);
            set => realizationEndDatePersistable = DateTimeHelper.SpecifyKind(value, DateTimeKind.Utc);
        }
    }
}
