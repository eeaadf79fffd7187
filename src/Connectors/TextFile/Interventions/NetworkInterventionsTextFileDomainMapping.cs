namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Configuration;
    using System.ComponentModel.DataAnnotations;

    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a domain mapping entry for a text file intervention provider.
    /// </summary>
    [LocalizableDisplayName(typeof(InterventionUIResources), "NetworkInterventionsTextFileDomainMapping")]
    [DataContract(Namespace = "http://schemas.ondeosystems.com/em2s/1.0.0")]
    public class NetworkInterventionsTextFileDomainMapping {


        /// <summary>
        /// Initialize a new instance of <see cref="NetworkInterventionsTextFileDomainMapping"/>
        /// </summary>
        public NetworkInterventionsTextFileDomainMapping() {
        }

        /// <summary>
        /// Gets or sets the internal domain.
        /// </summary>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.Domain))]
        public string Domain { get; set; }

        /// <summary>
        /// Gets or sets the external value.
        /// </summary>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.Value))]
        [Required]
        public string Value { get; set; }

    }



}
