using System.Collections.Generic;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Defines the base features of a request.
    /// </summary>
    [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Request))]
    public abstract class Request : NetworkInterventionBase
    {
        /// <summary>
        /// References a bond to a demand/request when needed.
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.RequestReference))]
        public string RequestReference { get; set; }

        /// <summary>
        /// Defines the bond with present or future planned interventions (in the case of a request).
        /// </summary>
        [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Interventions))]
        public virtual ICollection<Intervention> Interventions { get; set; }
    }
}
