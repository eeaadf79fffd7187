/*
 * Ranks intervention priority as Low, Normal or High. Low is 0 and so the default of an unset
 * value. Value labels come from NetworkInterventionsUIResources and the type label from
 * NetworkInterventionsResources.
 */
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Priority of an intervention.
    /// </summary>
    [LocalizableDisplayName(typeof(NetworkInterventionsResources), nameof(NetworkInterventionsResources.Priority))]
    public enum Priority
    {
        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.PriorityLow))]
        Low,

        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.PriorityNormal))]
        Normal,

        [LocalizableDisplayName(typeof(NetworkInterventionsUIResources), nameof(NetworkInterventionsUIResources.PriorityHigh))]
        High
    }
}
