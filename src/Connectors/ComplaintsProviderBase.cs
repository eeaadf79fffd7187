using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
  /// <summary>
  /// Represents Complaints provider
  /// </summary>
  [DataContract(Namespace = "http://schemas.vendor.example/aquadvanced/dataConnectors/networkinterventions/1.0.0")]
  public abstract class ComplaintsProviderBase
    {
        /// <summary>
        /// Gets the trace source
        /// </summary>
        protected internal abstract TraceSource TraceSource { get; }
        /// <summary>
        /// Gets the configured interventions complaints
        /// </summary>
        public abstract IReadOnlyCollection<Complaint> GetComplaints(INetworkInterventionsAcquisitionContext context);

    /// <summary>
    /// Gets the configured owner-<see cref="NetworkInterventionsConnectorBase"/>.
    /// </summary>
    /// <value>The connector.</value>
    public NetworkInterventionsConnectorBase Connector { get; internal set; }

    /// <summary>
    /// Gets or sets the parent entity resolver
    /// </summary>
    [DataMember]
    [FendaVia.Em2s.Configuration.ConfigurationPersistable]
    [FendaVia.Em2s.LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.ParentEntityResolver))]
    [System.ComponentModel.DataAnnotations.Required]
    public NetworkInterventionsParentEntityResolverBase ParentEntityResolver { get; set; }
  }
}
