namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s.Data.Text;
    using FendaVia.Em2s.Execution;
    using System.Data;

    internal static class ParseHelper {

        /// <summary>
        /// Gets the position of the mapped field in the record, or -1 (reported as an error) when it has none.
        /// </summary>
        public static int GetPosition(IDataRecord record, IAcquisitionContextBase context, InterventionTextFileFieldMapping fieldMapping, string fieldName) {

            // A null mapping and a mapping without a position both become -1. Either way the error
            // is reported once, naming fieldName.
            var position = fieldMapping?.Position?.GetPosition(record) ?? -1;

            if (position < 0) {
                context.ReportError(InterventionResources.FieldPositionError, fieldName);
            }

            return position;
        }

        public static bool IsNullValue(IDataRecord record, int position, TextDataReaderSettingsConfiguration settings) {

            // Only DBNull in the record counts as empty.
            return record.IsDBNull(position);
        }
    }

}
