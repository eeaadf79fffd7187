namespace Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;

using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Data.Text;

/// <summary>
/// Mapping between complaint field and text file filed
/// </summary>
[DataContract(Namespace = "http://schemas.platform.example/em2s/1.0.0")]
[LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.ComplaintTextFileFieldMapping))]
public class ComplaintTextFileFieldMapping
{
    /// <summary>
    /// Gets or sets type of the complaint field
    /// </summary>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.Type))]
    public ComplaintTextFileFieldType Type { get; set; }

    /// <summary>
    /// Gets or sets position the complaint field
    /// </summary>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.Position))]
    [Required]
    public TextFileFieldPositionBase Position { get; set; }
}
