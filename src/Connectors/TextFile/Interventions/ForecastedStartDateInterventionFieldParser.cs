/*
 * Reads the forecasted start date of an intervention from its mapped column and stores it as UTC.
 * The field is optional: a column past the record's end only warns, and a null-like value or a
 * null date keeps the property as it was, both returning true. A negative position, or text that
 * throws FormatException, makes the record fail.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Data;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class ForecastedStartDateInterventionFieldParser : IInterventionFieldParser {

        readonly InterventionTextFileProvider fileProvider;

        public ForecastedStartDateInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // SingleOrDefault returns null when no mapping of this type exists and throws
            // InvalidOperationException when there are two.
            var fieldMapping = this.fileProvider.FieldMappings.SingleOrDefault(field => field.Type == InterventionTextFileFieldType.ForecastedStartDate);
            var position = ParseHelper.GetPosition(record, context, fieldMapping, "ForecastedStartDateIntervention");

            if (position < 0) {
                return false;
            }

            if (position >= record.FieldCount) {
                context.ReportWarning(InterventionResources.ParseColumnError, position);
            } else {

                if (ParseHelper.IsNullValue(record, position, this.fileProvider.FormatSettings)) {
                    return true;
                }

                try {
                    var beginDate = record.GetDateTimeNull(position);

                    if (beginDate.HasValue) {
                        // SpecifyKind keeps the clock time and only marks it as local, so 14:30
                        // stays 14:30 before the time service converts it to UTC.
                        intervention.ForecastedStartDate = context.TimeService.ConvertTimeToUtc(DateTime.SpecifyKind(beginDate.Value, DateTimeKind.Local));
                    }
                }
                catch (FormatException) {
                    context.ReportError(InterventionResources.ParseDateTimeInvalidError, this.fileProvider.FormatSettings.DateTimeFormat, fieldMapping.Position.ToString());
                    return false;
                }

            }

            return true;
        }
    }

}
