/*
 * Abstract, data-contract base for resolvers that, given the executing application, a
 * NetworkInterventionBase operation and an optional root id, return an EntityBase as the parent
 * entity; subclasses supply Resolve.
 */
using System;
using System.Runtime.Serialization;

using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions {

    [DataContract(Name = nameof(NetworkInterventionsParentEntityResolverBase), Namespace = "http://schemas.vendor.example/em2s/1.0.0")]
    [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.ParentEntityResolver))]
    public abstract class NetworkInterventionsParentEntityResolverBase {

        protected NetworkInterventionsParentEntityResolverBase() {

        }

        public abstract EntityBase Resolve(IExecutionApplication application, NetworkInterventionBase operation, Guid? rootId);
    }
}
