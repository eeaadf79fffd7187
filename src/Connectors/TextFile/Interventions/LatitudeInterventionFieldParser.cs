/*
 * Reads the latitude column of one text file line into an intervention, using the column mapped to
 * InterventionTextFileFieldType.Latitude in the provider's field mappings. A missing mapping skips
 * the line. A short line, a non-number or an out-of-range value only adds a warning and keeps the
 * line.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    public class LatitudeInterventionFieldParser : IInterventionFieldParser {

        private const int maxValue = 90;
        private const int minValue = -90;

        readonly InterventionTextFileProvider fileProvider;

        public LatitudeInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // SingleOrDefault yields null when no mapping has this type, which GetPosition turns
            // into -1, and it throws if two mappings share the type; the lookup runs on every
            // call.
            var fieldMapping = this.fileProvider.FieldMappings.SingleOrDefault(field => field.Type == InterventionTextFileFieldType.Latitude);
            var position = ParseHelper.GetPosition(record, context, fieldMapping, "LatitudeIntervention");

            // GetPosition has already reported the error, so returning false only tells the caller
            // to skip the line.
            if (position < 0) {
                return false;
            }

            if (position >= record.FieldCount) {
                context.ReportWarning(InterventionResources.ParseColumnError, position);
                return true;
            }

            var text = record.GetString(position);

            // Only invariant notation passes: "48.85" gives 48.85, while "48,85" fails and falls
            // into the format branch.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value)) {
                // A parsed 95, or NaN, fails this check and leaves both Latitude and
                // GeoLocationAccuracy unchanged.
                if (value >= minValue && value <= maxValue) {
                    intervention.Latitude = value;
                }
                else {
                    context.ReportWarning(InterventionResources.ParseLatitudeInvalidValueError, text);
                }
            }
            else {
                // Only an unparsable value resets the accuracy here; an out-of-range value does
                // not.
                intervention.GeoLocationAccuracy = GeoLocationAccuracy.None;
                context.ReportWarning(InterventionResources.ParseLatitudeFormatError, text);
            }

            return true;
        }
    }

}
