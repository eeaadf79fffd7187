/*
 * Grades how precisely a network intervention's position is known, from Unknown up to Good, each
 * value with a localized display name from CoreUIResources. Unknown has the value 0, so it is what
 * an unset field holds; Program prints the grade beside the coordinates.
 */
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Accuracy of the geographical location of a network intervention.
    /// </summary>
    [LocalizableDisplayName(typeof(CoreUIResources), nameof(CoreUIResources.GeoLocationAccuracy))]
    public enum GeoLocationAccuracy
    {
        [LocalizableDisplayName(typeof(CoreUIResources), nameof(CoreUIResources.Unknown))]
        Unknown,

        [LocalizableDisplayName(typeof(CoreUIResources), nameof(CoreUIResources.None))]
        None,

        [LocalizableDisplayName(typeof(CoreUIResources), nameof(CoreUIResources.Error))]
        Error,

        [LocalizableDisplayName(typeof(CoreUIResources), nameof(CoreUIResources.Bad))]
        Bad,

        [LocalizableDisplayName(typeof(CoreUIResources), nameof(CoreUIResources.Medium))]
        Medium,

        [LocalizableDisplayName(typeof(CoreUIResources), nameof(CoreUIResources.Good))]
        Good
    }
}
