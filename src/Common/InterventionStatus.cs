/*
 * Gives the three states of an intervention: Planned, OnGoing and Closed. Planned has the value 0
 * and is the default. The type's label comes from NetworkInterventionsResources, while each
 * value's label comes from NetworkInterventionsUIResources.
 */
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Status of an intervention over a time window.
    /// </summary>
    [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.InterventionStatusType))]
    public enum InterventionStatus
    {
        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.InterventionStatusPlanned))]
        Planned,

        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.InterventionStatusOnGoing))]
        OnGoing,

        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.InterventionStatusClosed))]
        Closed
    }
}
