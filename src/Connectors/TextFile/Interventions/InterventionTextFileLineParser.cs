/*
 * Turns one text-file record into an Intervention by running a chain of per-field parsers chosen
 * from the provider's field mappings. The constructor builds that chain once. A
 * geolocation-accuracy parser comes first, then one parser per mapping in the order the mappings
 * are listed, and every parser is handed the same provider. Parse applies the chain to a fresh
 * Intervention and returns null as soon as any parser reports failure.
 * InterventionTextFileProvider.GetInterventions creates one of these per acquisition and drops
 * those null results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FendaVia.Em2s;
using FendaVia.Em2s.Data.Text;
using FendaVia.Em2s.Execution;
using JetBrains.Annotations;

namespace Lordetro.Em2s.NetworkInterventions.Connectors {
    /// <summary>
    ///   Intervention text file line parser.
    /// </summary>
    public sealed class InterventionTextFileLineParser : ITextFileLineParser<Intervention> {
        /// <summary>
        /// Fixed once the constructor finishes; the order of this list is the order in which Parse
        /// runs the parsers.
        /// </summary>
        private readonly IReadOnlyList<IInterventionFieldParser> fieldParsers;
        private InterventionTextFileProvider fileProvider = new InterventionTextFileProvider();

        /// <summary>
        ///   Initializes a new instance of the <see cref="InterventionTextFileLineParser" /> class.
        /// </summary>
        /// <param name="provider"> The intervention text file provider used to parse the intervention text file line. </param>
        public InterventionTextFileLineParser([NotNull] InterventionTextFileProvider provider) {
            ValidationHelper.IsNotNull(provider, null);

            // Every field parser built below receives this same provider instance, not a copy, so
            // the parsers and the caller work from one configuration object.
            fileProvider = provider;

            // The geolocation-accuracy parser is always added first, whatever the mappings say, so
            // even an empty FieldMappings gives a one-parser chain. The GeoLocationAccuracy case
            // below adds nothing, so mapping that type does not create a second parser.
            var fieldParserList = new List<IInterventionFieldParser> {new GeoLocationAccuracyInterventionFieldParser(fileProvider)};

            // Builds the field parser list from the field mappings.
            foreach (InterventionTextFileFieldMapping field in provider.FieldMappings)
                switch (field.Type) {
                    // Each mapping adds exactly one parser, so a type mapped twice gets two
                    // parsers. InterventionTextFileProvider.Validate reports such duplicates, but
                    // this constructor does not reject them.
                    case InterventionTextFileFieldType.Id:
                        fieldParserList.Add(new IdInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.CreationDate:
                        fieldParserList.Add(new CreationDateInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.Type:
                        fieldParserList.Add(new InterventionTypeFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.CustomerId:
                        fieldParserList.Add(new CustomerIdInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.Latitude:
                        fieldParserList.Add(new LatitudeInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.Longitude:
                        fieldParserList.Add(new LongitudeInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.Address:
                        fieldParserList.Add(new AddressInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.Comment:
                        fieldParserList.Add(new CommentInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.ForecastedStartDate:
                        fieldParserList.Add(new ForecastedStartDateInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.ForecastedEndDate:
                        fieldParserList.Add(new ForecastedEndDateInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.StartDate:
                        fieldParserList.Add(new StartDateInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.EndDate:
                        fieldParserList.Add(new EndDateInterventionFieldParser(fileProvider));
                        break;

                    case InterventionTextFileFieldType.Domain:
                        fieldParserList.Add(new InterventionDomainFieldParser(fileProvider));
                        break;

                    // The six plain-string fields (three additional columns, AddressLine, City,
                    // PostCode) share InterventionStringFieldParser. Instead of a dedicated class,
                    // each gets its field type and a lambda that selects the matching Intervention
                    // property.
                    case InterventionTextFileFieldType.AdditionalColumn1:
                        fieldParserList.Add(new InterventionStringFieldParser(fileProvider,
                                                                          InterventionTextFileFieldType.AdditionalColumn1,
                                                                          intervention => intervention.AdditionalColumn1));
                        break;

                    case InterventionTextFileFieldType.AdditionalColumn2:
                        fieldParserList.Add(new InterventionStringFieldParser(fileProvider,
                                                                          InterventionTextFileFieldType.AdditionalColumn2,
                                                                          intervention => intervention.AdditionalColumn2));
                        break;

                    case InterventionTextFileFieldType.AdditionalColumn3:
                        fieldParserList.Add(new InterventionStringFieldParser(fileProvider,
                                                                          InterventionTextFileFieldType.AdditionalColumn3,
                                                                          intervention => intervention.AdditionalColumn3));
                        break;

                    case InterventionTextFileFieldType.AddressLine:
                        fieldParserList.Add(new InterventionStringFieldParser(fileProvider,
                                                                          InterventionTextFileFieldType.AddressLine,
                                                                          intervention => intervention.AddressLine));
                        break;

                    case InterventionTextFileFieldType.City:
                        fieldParserList.Add(new InterventionStringFieldParser(fileProvider,
                                                                          InterventionTextFileFieldType.City,
                                                                          intervention => intervention.City));
                        break;

                    case InterventionTextFileFieldType.PostCode:
                        fieldParserList.Add(new InterventionStringFieldParser(fileProvider,
                                                                          InterventionTextFileFieldType.PostCode,
                                                                          intervention => intervention.PostCode));
                        break;

                    case InterventionTextFileFieldType.GeoLocationAccuracy:
                        break;

                    // Any enum value not handled above stops construction. A new
                    // InterventionTextFileFieldType member therefore needs a case here before it
                    // can be mapped.
                    default:
                        throw new InvalidOperationException(InterventionResources.UnkownInterventionTextFileFieldType.FormatCurrentCulture(field.Type));
                }
            
            fieldParsers = fieldParserList;
        }

        /// <summary>
        /// Runs the chain in order against one record. Example: with mappings Id, CreationDate and
        /// Type, the parsers run as geolocation accuracy, Id, CreationDate, Type. If CreationDate
        /// returns false, Type is never called and the partly filled intervention is dropped by
        /// returning null.
        /// </summary>
        public Intervention Parse(IDataRecord record, IAcquisitionContextBase context) {
            var intervention = new Intervention();

            foreach (IInterventionFieldParser fieldParser in fieldParsers)
                if (!fieldParser.Parse(intervention, record, context)) return null;

            // Reached only when every parser in the chain returned true.
            return intervention;
        }
    }
}
