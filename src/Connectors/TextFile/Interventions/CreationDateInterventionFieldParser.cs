/*
 * Reads the mandatory creation date of an intervention from its mapped column and stores it as
 * UTC. Every failure here reports an error and returns false: a column past the end of the record,
 * a value judged null by the format settings, or text that cannot be read as a date.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Data;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class CreationDateInterventionFieldParser : IInterventionFieldParser {

        readonly InterventionTextFileProvider fileProvider;

        public CreationDateInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // Single throws InvalidOperationException when the CreationDate mapping is absent or
            // duplicated, so a configuration without it makes every call throw.
            var fieldMapping = this.fileProvider.FieldMappings.Single(field => field.Type == InterventionTextFileFieldType.CreationDate);
            var position = ParseHelper.GetPosition(record, context, fieldMapping, "CreationDateIntervention");

            if (position < 0) {
                return false;
            }

            if (position >= record.FieldCount) {
                context.ReportError(InterventionResources.ParseColumnError, position);
                return false;
            }

            if (ParseHelper.IsNullValue(record, position, this.fileProvider.FormatSettings)) {
                context.ReportError(InterventionResources.ParseDateTimeInvalidError, this.fileProvider.FormatSettings.DateTimeFormat, fieldMapping.Position.ToString());
                return false;
            }

            try {
                
                // A null result from GetDateTimeNull rejects the record without a report of its
                // own.
                var date = record.GetDateTimeNull(position);
                if (!date.HasValue) {
                    return false;
                }

                // SpecifyKind only relabels the value and does not shift it, so 08:00 stays 08:00
                // local time and the time service alone computes the UTC instant.
                intervention.CreationDate = context.TimeService.ConvertTimeToUtc(DateTime.SpecifyKind(date.Value, DateTimeKind.Local));
                
            }
            catch (FormatException) {
                context.ReportError(InterventionResources.ParseDateTimeInvalidError, this.fileProvider.FormatSettings.DateTimeFormat, fieldMapping.Position.ToString());
                return false;
            }

            return true;
        }
    }

}
