using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Data.Text;

namespace Lordetro.Em2s.NetworkInterventions.Connectors {
    /// <summary>
    ///   Maps an intervention field type to its position in the text file.
    /// </summary>
    [DataContract(Namespace = "http://schemas.fendavia.com/em2s/1.0.0")]
    [LocalizableDisplayName(typeof (InterventionUIResources), nameof(InterventionUIResources.InterventionTextFileFieldMapping))]
    public class InterventionTextFileFieldMapping {
        /// <summary>
        ///   Gets or sets the intervention field type.
        /// </summary>
        /// <value>
        ///   The intervention field type.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.Type))]
        public InterventionTextFileFieldType Type { get; set; }

        /// <summary>
        ///   The position of the field in the text file.
        /// </summary>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.Position))]
        [Required]
        public TextFileFieldPositionBase Position { get; set; }
    }
}
