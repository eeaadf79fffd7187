using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FendaVia.Em2s;
using Lordetro.Em2s.NetworkInterventions.Entities;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Abstract base shared by interventions and complaints. Setters that call ValidationHelper run
    /// the check before writing the field, so if the check throws, the previous value is kept.
    /// Properties marked NotMapped are not persisted.
    /// </summary>
    [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.NetworkInterventionBase))]
    public abstract class NetworkInterventionBase : IIdentifiable<Guid>
    {
        Guid? parentId;
        /// <summary>
        /// Location reads these fields directly and builds a new instance on every access. A
        /// Location taken earlier does not follow later changes to Latitude or Longitude.
        /// </summary>
        double latitude;
        double longitude;
        GeoLocationAccuracy geoLocationAccuracy;
        DateTime creationDate;
        EntityBase parent;
        string domain;
        string city;
        string addressLine;
        string postCode;
        string additionalColumn1;
        string additionalColumn2;
        string additionalColumn3;
        
        /// <summary>
        /// Nothing here keeps TypeId and Type in step. Setting one leaves the other unchanged.
        /// </summary>
        public Guid TypeId { get; set; }//for database

        /// <summary>
        /// intervention's type
        /// </summary>
        public NetworkInterventionsEntityTypeBase Type { get; set; }

        /// <summary>
        /// This is the 'Domain' of the intervention
        /// </summary>
        /// <value>The domain.</value>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Domain))]
        public string Domain
        {
            get => domain;

            set => domain = value;
        }

        /// <summary>
        /// Identification of the intervention.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Id))]
        public Guid Id { get; set; }

        /// <summary>
        /// This is the Id of a "parent" entity like a network element.
        /// The parent entity may be a network element that has already been created or a network element that will be created.
        /// This Id allows to link the parent entity to the intervention.
        /// </summary>
        /// <value>The parent identifier.</value>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ParentId))]
        public Guid? ParentId
        {
            get => parentId;

            set
            {
                // Null is allowed by the type. The check still runs before the field is written.
                ValidationHelper.IsValidId(value);
                parentId = value;
            }
        }

        /// <summary>
        /// Geographical latitude of the intervention.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Latitude))]
        public double Latitude
        {
            get => latitude;

            set
            {
                // Checked before storing, so a rejected latitude never reaches the field when the
                // check throws.
                ValidationHelper.IsLatitude(value);
                latitude = value;
            }
        }

        /// <summary>
        /// Geographical longitude of the intervention.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Longitude))]
        public double Longitude
        {
            get => longitude;

            set
            {
                // Same order as Latitude: check first, then store.
                ValidationHelper.IsLongitude(value);
                longitude = value;
            }
        }

        /// <summary>
        /// Geo location accuracy.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.GeoLocationAccuracy))]
        public GeoLocationAccuracy GeoLocationAccuracy
        {
            get => geoLocationAccuracy;

            set
            {
                // Guards the enum, since any integer can be cast to GeoLocationAccuracy.
                ValidationHelper.IsDefined(value);
                geoLocationAccuracy = value;
            }
        }

        /// <summary>
        /// References a bond to a contract when needed.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.ContractReference))]
        public string ContractReference { get; set; }

        /// <summary>
        /// The date of the creation of the entity (recorded in the source system).
        /// Time is stored in UTC (Greenwich Mean Time).
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.CreationDate))]
        [NotMapped]
        public DateTime CreationDate
        {
            get => creationDate;

            set
            {
                // The raw value is checked as given, with no conversion. A value whose Kind is not
                // Utc reaches the check unchanged, which is why CreationDatePersistable relabels
                // first.
                ValidationHelper.IsUtcDateTime(value);
                creationDate = value;
            }
        }

        /// <summary>
        /// The date of the creation of the entity (recorded in the source system).
        /// Time is stored in UTC (Greenwich Mean Time).
        /// </summary>
        /// <remarks>
        /// Used for DateTime persistence.
        /// To avoid auto-recalculation to local time depending on used dbms.
        /// </remarks>
        public DateTime CreationDatePersistable
        {
            // This is the persisted form of CreationDate, which itself is NotMapped. Reads return
            // the same value.
            get => CreationDate;
            set
            {
                // SpecifyKind must run before the CreationDate setter so the UTC check sees Kind
                // Utc. It only relabels and never shifts the ticks: 10:00 Unspecified becomes
                // 10:00 UTC, not 10:00 adjusted by the local offset.
                CreationDate = DateTime.SpecifyKind(value, DateTimeKind.Utc);
            }
        }

        /// <summary>
        /// The date of the latest update of the entity (recorded in the source system).
        /// Time is stored in UTC (Greenwich Mean Time).
        /// </summary>
        [NotMapped]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Refers to another intervention or asset linked to the current intervention.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Parent))]
        [NotMapped]
        public EntityBase Parent
        {
            // Parent is NotMapped and only ParentId is stored. Assigning Parent does not update
            // ParentId.
            get => parent;

            set => parent = value;
        }

        /// <summary>
        /// Current location of the intervention.
        /// </summary>
        [NotMapped]
        public Location Location => new Location(latitude, longitude);

        /// <summary>
        /// Name of the city/town of the intervention.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.City))]
        public string City
        {
            get => city;
            
            set => city = value;
        }

        /// <summary>
        /// Address line of the intervention.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.AddressLine))]
        public string AddressLine
        {
            get => addressLine;

            set => addressLine = value;
        }

        /// <summary>
        /// Post code of the intervention.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.PostCode))]
        public string PostCode
        {
            get => postCode;

            set => postCode = value;
        }

        /// <summary>
        /// Any text information.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.AdditionalColumn1))]
        public string AdditionalColumn1
        {
            get => additionalColumn1;

            set => additionalColumn1 = value;
        }

        /// <summary>
        /// Any text information.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.AdditionalColumn2))]
        public string AdditionalColumn2
        {
            get => additionalColumn2;

            set => additionalColumn2 = value;
        }

        /// <summary>
        /// Any text information.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.AdditionalColumn3))]
        public string AdditionalColumn3
        {
            get => additionalColumn3;

            set => additionalColumn3 = value;
        }
    }
}
