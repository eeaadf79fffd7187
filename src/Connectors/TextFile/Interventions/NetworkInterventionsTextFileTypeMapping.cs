namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Configuration;
    using Lordetro.Em2s.NetworkInterventions.Entities;
    using System.ComponentModel.DataAnnotations;

    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a type mapping entry for a text file intervention provider.
    /// </summary>
    [LocalizableDisplayName(typeof(InterventionUIResources), "NetworkInterventionsTextFileTypeMapping")]
    [DataContract(Namespace = "http://schemas.ondeosystems.com/em2s/1.0.0")]
    public class NetworkInterventionsTextFileTypeMapping {


        /// <summary>
        /// Initialize a new instance of <see cref="NetworkInterventionsTextFileTypeMapping"/>
        /// </summary>
        public NetworkInterventionsTextFileTypeMapping() {
            // Created here because Type dereferences it without a null check. DataContract
            // deserialization skips constructors, so after loading it holds whatever was stored.
            this.TypeReference = new EntityReference<NetworkInterventionsEntityTypeBase>();
        }

        /// <summary>
        /// Gets or sets type reference.
        /// </summary>
        public NetworkInterventionsEntityTypeBase Type {
            // Type carries no DataMember. It reads and writes the instance held by TypeReference,
            // which is serialized under the name "Type".
            get { return TypeReference.Instance; }
            set { TypeReference.Instance = value; }

        }

        /// <summary>
        /// Gets or sets the type reference.
        /// </summary>
        [DataMember(Name = nameof(Type))]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.TypeId))]
        internal EntityReference<NetworkInterventionsEntityTypeBase> TypeReference { get; set; }

        /// <summary>
        /// Gets or sets the external type.
        /// </summary>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.ExternalType))]
        [Required]
        public string ExternalType { get; set; }

    }



}
