/*
 * Lists the complaint fields that a text file column can be mapped to; a field mapping pairs one
 * of them with a column position. Each value has a localized label from ComplaintUIResources.
 * Numeric values follow declaration order, so inserting a member shifts the value of every member
 * after it, while adding at the end keeps them.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;

using FendaVia.Em2s;

/// <summary>
/// The complaint fields that a text file column can be mapped to.
/// </summary>
public enum ComplaintTextFileFieldType
{
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.IdField))]
    Id,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.CreationDateField))]
    CreationDate,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.ComplaintTypeField))]
    Type,

    /// <summary>
    /// Program maps no column to this field, so a complaint imported by it has no customer id read
    /// from the file.
    /// </summary>
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.CustomerIdField))]
    CustomerId,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.LatitudeField))]
    Latitude,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.LongitudeField))]
    Longitude,

    /// <summary>
    /// A single address field sits beside the split AddressLine, PostCode and City fields further
    /// down; Program maps only the split ones.
    /// </summary>
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.AddressField))]
    Address,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.CommentIdField))]
    Comment,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.PlannedActionField))]
    PlannedAction,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.SourceSystemField))]
    SourceSystem,

    /// <summary>
    /// This is the complaint's domain field, there being no member named Domain. Program maps
    /// column 3 to it and gives the providers values such as "eau".
    /// </summary>
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.ComplaintDomainField))]
    ComplaintDomain,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.AdditionalColumn1Field))]
    AdditionalColumn1,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.AdditionalColumn2Field))]
    AdditionalColumn2,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.AdditionalColumn3Field))]
    AdditionalColumn3,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.AddressLineField))]
    AddressLine,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.CityField))]
    City,

    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.PostCodeField))]
    PostCode,

    /// <summary>
    /// Lets a file state the accuracy directly; Program maps no column to it.
    /// </summary>
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.GeolocationAccuracyField))]
    GeoLocationAccuracy
}
