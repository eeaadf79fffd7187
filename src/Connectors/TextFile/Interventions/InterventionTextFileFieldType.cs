/*
 * Lists the twenty intervention fields that a text file column can be mapped to. A field mapping
 * pairs one of these values with a column position, and each intervention field parser finds its
 * mapping by matching a value, as the latitude parser does with Latitude. Every member carries a
 * LocalizableDisplayName that points at a key of InterventionUIResources, so the name users see
 * comes from that resource and not from the member name. Members take implicit values from 0 (Id)
 * to 19 (GeoLocationAccuracy) in declaration order, so inserting a member in the middle shifts
 * every later value.
 */
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.Connectors {
    /// <summary>
    ///   The intervention fields that a text file column can be mapped to.
    /// </summary>
    public enum InterventionTextFileFieldType {
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.IdField))]
        Id,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.CreationDateField))]
        CreationDate,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.InterventionTypeField))]
        Type,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.CustomerIdField))]
        CustomerId,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.LatitudeField))]
        Latitude,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.LongitudeField))]
        Longitude,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.AddressField))]
        Address,

        /// <summary>
        /// Its display name comes from the CommentIdField resource key, not from a key named after
        /// Comment.
        /// </summary>
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.CommentIdField))]
        Comment,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.ForecastedStartDateField))]
        ForecastedStartDate,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.ForecastedEndDateField))]
        ForecastedEndDate,

        /// <summary>
        /// StartDate and EndDate display under the realization date keys, and the StartDate parser
        /// writes its value to RealizationStartDate, not to ForecastedStartDate.
        /// </summary>
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.RealizationStartDateField))]
        StartDate,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.RealizationEndDateField))]
        EndDate,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.InterventionDomainField))]
        Domain,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.AdditionalColumn1Field))]
        AdditionalColumn1,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.AdditionalColumn2Field))]
        AdditionalColumn2,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.AdditionalColumn3Field))]
        AdditionalColumn3,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.AddressLineField))]
        AddressLine,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.CityField))]
        City,

        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.PostCodeField))]
        PostCode,

        /// <summary>
        /// This is the last member, with value 19; appending new members after it keeps every
        /// existing value unchanged.
        /// </summary>
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.GeolocationAccuracyField))]
        GeoLocationAccuracy
    }
}
