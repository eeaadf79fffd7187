namespace Lordetro.Em2s.NetworkInterventions.Connectors;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Runtime.Serialization;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Execution;
#pragma warning disable S1694

/// <summary>
/// A basic implementation of Contract. Every Contract in this connector followed
/// the business rule: "Can only contains one acquisition Connector".
/// </summary>
[DataContract(Namespace = "http://schemas.utility.example/aquadvanced/dataConnectors/networkinterventions/1.0.0")]
public abstract class InterventionsProviderBase
{
    /// <summary>
    ///   Gets the default <see cref="TraceSource"/> for the contract.
    /// </summary>
    protected internal abstract TraceSource TraceSource { get; }

    /// <summary>
    /// Provides the parent connector if any.
    /// </summary>
    /// <value>
    /// A <see cref="NetworkInterventionsConnectorBase"/>.
    /// </value>
    public NetworkInterventionsConnectorBase Connector { get; internal set; }

    /// <summary>
    /// Gets or sets the Parent Entity Resolver assigned to this contract.
    /// </summary>
    /// <value>
    /// A <see cref="NetworkInterventionsParentEntityResolverBase"/>.
    /// </value>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.ParentEntityResolver))]
    [Required]
    public NetworkInterventionsParentEntityResolverBase ParentEntityResolver { get; set; }

    /// <summary>
    /// Access <paramref name="context"/> to provide all elements to process.
    /// </summary>
    /// <param name="context">An <see cref="INetworkInterventionsAcquisitionContext"/>.</param>
    /// <returns>
    /// An <see cref="IReadOnlyCollection{T}">IReadOnlyCollection</see> of <see cref="Intervention"/> which represents
    /// a collection to process.
    /// </returns>
    public abstract IReadOnlyCollection<Intervention> GetInterventions(INetworkInterventionsAcquisitionContext context);
}
