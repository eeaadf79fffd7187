/*
 * Reads the mandatory intervention reference from the column mapped as Id into
 * InterventionReference. Each failure reports an error and returns false: a column past the
 * record's end, a value the format settings treat as null, or an empty string.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class IdInterventionFieldParser : IInterventionFieldParser {

        readonly InterventionTextFileProvider fileProvider;

        public IdInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // Single throws when no Id mapping, or more than one, is configured.
            var fieldMapping = this.fileProvider.FieldMappings.Single(field => field.Type == InterventionTextFileFieldType.Id);
            var position = ParseHelper.GetPosition(record, context, fieldMapping, "IdIntervention");

            if (position < 0) {
                return false;
            }

            if (position >= record.FieldCount) {
                context.ReportError(InterventionResources.ParseColumnError, position);
                return false;
            }

            if (ParseHelper.IsNullValue(record, position, this.fileProvider.FormatSettings)) {
                context.ReportError(InterventionResources.ParseIdInterventionError, position);
                return false;
            }

            // The reference is assigned before the empty check, so a rejected record still carries
            // the empty string.
            intervention.InterventionReference = record.GetString(position);
            if (intervention.InterventionReference == String.Empty) {
                context.ReportError(InterventionResources.ParseIdInterventionError, position);
                return false;
            }

            return true;
        }
    }

}
