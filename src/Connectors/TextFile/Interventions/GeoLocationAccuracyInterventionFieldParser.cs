/*
 * Sets an intervention's GeoLocationAccuracy from the text in the mapped column, parsed as a
 * member name or number of the GeoLocationAccuracy enum. Without a mapping the accuracy is set to
 * Unknown; with one, a bad value or a column past the record's end only produces a warning. The
 * method returns true on every path.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class GeoLocationAccuracyInterventionFieldParser : IInterventionFieldParser {

        readonly InterventionTextFileProvider fileProvider;

        public GeoLocationAccuracyInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            var fieldMapping = this.fileProvider.FieldMappings.SingleOrDefault(field => field.Type == InterventionTextFileFieldType.GeoLocationAccuracy);

            if (fieldMapping == null) {
                intervention.GeoLocationAccuracy = GeoLocationAccuracy.Unknown;
                return true;
            }

            // The position comes straight from the mapping here, not through ParseHelper.
            var position = fieldMapping.Position.GetPosition(record);

            if (position >= record.FieldCount) {
                context.ReportWarning(InterventionResources.ParseColumnError, position);
            }
            else {
                var geolocationAccuracy = record.GetString(position);
                // Enum.TryParse is case-sensitive in this overload and also accepts numeric text,
                // so IsDefined is what turns away a number naming no member, while "unknown" in
                // lower case already fails the parse.
                if (Enum.TryParse(geolocationAccuracy, out GeoLocationAccuracy geolocationAccuracyEnumValue) && Enum.IsDefined(geolocationAccuracyEnumValue)) {
                    intervention.GeoLocationAccuracy = geolocationAccuracyEnumValue;
                }
                else {
                    context.ReportWarning(InterventionResources.ParseGeolocationAccuracyWarning, geolocationAccuracy, position);
                }
            }

            return true;
        }
    }

}
