/*
 * Fills the intervention's ClientReference from the column mapped as CustomerId, so the file's
 * customer identifier lands under a different property name. The field is optional: a missing
 * column is a warning, a null-like value leaves ClientReference as it was, and only a negative
 * position from ParseHelper rejects the record.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class CustomerIdInterventionFieldParser : IInterventionFieldParser {

        readonly InterventionTextFileProvider fileProvider;

        public CustomerIdInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // With no CustomerId mapping this is null, and it is passed to ParseHelper as is.
            var fieldMapping = this.fileProvider.FieldMappings.SingleOrDefault(field => field.Type == InterventionTextFileFieldType.CustomerId);
            var position = ParseHelper.GetPosition(record, context, fieldMapping, "CustomerIdIntervention");

            if (position < 0) {
                return false;
            }

            if (position >= record.FieldCount) {
                context.ReportWarning(InterventionResources.ParseColumnError, position);
            }
            else {

                if ( ParseHelper.IsNullValue(record, position, this.fileProvider.FormatSettings) ) {
                    return true;
                }

                intervention.ClientReference = record.GetString(position);
            }

            return true;
        }
    }

}
