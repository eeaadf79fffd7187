/*
 * Reads the longitude column of one text file line into an intervention, following the same steps
 * as the latitude parser but with the Longitude mapping and a range of -180 to 180. A missing
 * mapping skips the line, and every other problem becomes a warning while the line is kept.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    public class LongitudeInterventionFieldParser : IInterventionFieldParser {

        private const int maxValue = 180;
        private const int minValue = -180;

        readonly InterventionTextFileProvider fileProvider;

        public LongitudeInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // The mapping is looked up on each call, so it always reflects the provider's current
            // FieldMappings; two Longitude mappings make SingleOrDefault throw.
            var fieldMapping = this.fileProvider.FieldMappings.SingleOrDefault(field => field.Type == InterventionTextFileFieldType.Longitude);
            var position = ParseHelper.GetPosition(record, context, fieldMapping, "LongitudeIntervention");

            if (position < 0) {
                return false;
            }

            // A mapped column past the end of this line is only a warning, so the line is kept
            // with Longitude unset.
            if (position >= record.FieldCount) {
                context.ReportWarning(InterventionResources.ParseColumnError, position);
                return true;
            }

            var text = record.GetString(position);

            // NumberStyles.Float allows an exponent, so "1e2" parses as 100 and is accepted, while
            // "181" parses but fails the range check below.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) {
                if (value >= minValue && value <= maxValue) {
                    intervention.Longitude = value;
                }
                else {
                    context.ReportWarning(InterventionResources.ParseLongitudeInvalidValueError, text);
                }
            }
            else {
                // On a format failure the accuracy is reset to None in addition to the warning.
                intervention.GeoLocationAccuracy = GeoLocationAccuracy.None;
                context.ReportWarning(InterventionResources.ParseLongitudeFormatError, text);
            }

            return true;
        }
    }

}
