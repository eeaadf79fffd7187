/*
 * Turns one text-file record into a Complaint by running a chain of field parsers that is built
 * once from a ComplaintTextFileProvider's field mappings. The constructor picks one parser per
 * mapping and puts a geolocation-accuracy parser at the head of the chain. Parse then runs that
 * chain in order against a fresh Complaint and gives up at the first parser that reports failure.
 * Every parser is built with the same provider instance, so they all share one configuration.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;

using System;
using System.Collections.Generic;
using System.Data;
using FendaVia.Em2s;
using FendaVia.Em2s.Data.Text;
using FendaVia.Em2s.Execution;

/// <summary>
/// A line parser that will generate <see cref="Complaint"/> instances based on text file provider Mapping Settings and format settings.
/// </summary>
public sealed class ComplaintTextFileLineParser : ITextFileLineParser<Complaint>
{
    /// <summary>
    /// Fixed at construction. Order matters because Parse stops at the first failing parser, so
    /// later fields are never read for a rejected record.
    /// </summary>
    private readonly IReadOnlyList<IComplaintFieldParser> fieldParsers;
    private ComplaintTextFileProvider fileProvider = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="ComplaintTextFileLineParser"/> class.
    /// </summary>
    /// <param name="provider">The text file settings.</param>
    /// <exception cref="System.ArgumentNullException"><paramref name="provider"/> is <see langword="null"/>.</exception>
    /// <exception cref="InvalidOperationException">"provider" contains a field mapping of an unknown type.</exception>
    public ComplaintTextFileLineParser(ComplaintTextFileProvider provider)
    {
        // This check runs before provider.FieldMappings is enumerated below, which would otherwise
        // dereference null.
        provider.IsNotNull();
        fileProvider = provider;

        // The accuracy parser is always first and is added even when no GeoLocationAccuracy
        // mapping exists. For mappings [Id, Type, GeoLocationAccuracy] the chain becomes accuracy,
        // request reference and complaint type: three parsers.
        var fieldParsers = new List<IComplaintFieldParser>
        {
            new GeoLocationAccuracyComplaintFieldParser(fileProvider),
        };

        // Parsers follow the order of FieldMappings, and a type mapped twice gets two parsers.
        // Duplicates are flagged by the provider's Validate, not here.
        foreach (var fieldMapping in provider.FieldMappings)
        {
            switch (fieldMapping.Type)
            {
                case ComplaintTextFileFieldType.Id:
                    fieldParsers.Add(new RequestReferenceFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.CreationDate:
                    fieldParsers.Add(new CreationDateComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.Type:
                    fieldParsers.Add(new ComplaintTypeFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.CustomerId:
                    fieldParsers.Add(new CustomerIdComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.Latitude:
                    fieldParsers.Add(new LatitudeComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.Longitude:
                    fieldParsers.Add(new LongitudeComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.Address:
                    fieldParsers.Add(new AddressComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.Comment:
                    fieldParsers.Add(new CommentComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.PlannedAction:
                    fieldParsers.Add(new PlannedActionComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.SourceSystem:
                    fieldParsers.Add(new SourceSystemComplaintFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.ComplaintDomain:
                    fieldParsers.Add(new ComplaintDomainFieldParser(fileProvider));
                    break;
                case ComplaintTextFileFieldType.AdditionalColumn1:
                    // The plain string columns share one parser type. Each is told which field
                    // type to read and is given a lambda that picks the matching Complaint
                    // property.
                    fieldParsers.Add(new ComplaintStringFieldParser(
                        fileProvider,
                        ComplaintTextFileFieldType.AdditionalColumn1,
                        complaint => complaint.AdditionalColumn1));
                    break;
                case ComplaintTextFileFieldType.AdditionalColumn2:
                    fieldParsers.Add(new ComplaintStringFieldParser(
                        fileProvider,
                        ComplaintTextFileFieldType.AdditionalColumn2,
                        complaint => complaint.AdditionalColumn2));
                    break;
                case ComplaintTextFileFieldType.AdditionalColumn3:
                    fieldParsers.Add(new ComplaintStringFieldParser(
                        fileProvider,
                        ComplaintTextFileFieldType.AdditionalColumn3,
                        complaint => complaint.AdditionalColumn3));
                    break;
                case ComplaintTextFileFieldType.AddressLine:
                    fieldParsers.Add(new ComplaintStringFieldParser(
                        fileProvider,
                        ComplaintTextFileFieldType.AddressLine,
                        complaint => complaint.AddressLine));
                    break;
                case ComplaintTextFileFieldType.City:
                    fieldParsers.Add(new ComplaintStringFieldParser(
                        fileProvider,
                        ComplaintTextFileFieldType.City,
                        complaint => complaint.City));
                    break;
                case ComplaintTextFileFieldType.PostCode:
                    fieldParsers.Add(new ComplaintStringFieldParser(
                        fileProvider,
                        ComplaintTextFileFieldType.PostCode,
                        complaint => complaint.PostCode));
                    break;
                // Adds nothing because the accuracy parser is already first in the chain; adding
                // it here as well would run it twice.
                case ComplaintTextFileFieldType.GeoLocationAccuracy:
                    break;
                default:
                    // Any ComplaintTextFileFieldType value without a case above stops
                    // construction, including an out-of-range cast integer. The offending value is
                    // formatted into the localized message.
                    throw new InvalidOperationException(StringHelper.FormatCurrentCulture(ComplaintResources.UnkownComplaintTextFileFieldType, fieldMapping.Type));
            }
        }

        this.fieldParsers = fieldParsers;
    }

    /// <summary>
    /// Parses the specified data record.
    /// </summary>
    /// <param name="record">The data record.</param>
    /// <param name="context">The acquisition context.</param>
    /// <returns>A <see cref="Complaint"/> instance.</returns>
    public Complaint Parse(IDataRecord record, IAcquisitionContextBase context)
    {
        // Each call starts from a new Complaint, so no field values carry over from the previous
        // record.
        var complaint = new Complaint();

        foreach (var fieldParser in fieldParsers)
        {
            // A false result rejects the whole line: the partly filled complaint is dropped and
            // null is returned. GetComplaints in ComplaintTextFileProvider filters these nulls out
            // before resolving parents.
            if (!fieldParser.Parse(complaint, record, context))
            {
                return null;
            }
        }

        return complaint;
    }
}
