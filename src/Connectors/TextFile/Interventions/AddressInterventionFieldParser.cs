/*
 * Copies the address column of one text-file record onto an Intervention, finding the column
 * through the provider's field mapping of type Address. The provider's format settings decide
 * which raw values count as null, and such values leave the address untouched.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class AddressInterventionFieldParser : IInterventionFieldParser {

        readonly InterventionTextFileProvider fileProvider;

        public AddressInterventionFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // SingleOrDefault yields null when no Address mapping is configured and throws when
            // two are.
            var fieldMapping = this.fileProvider.FieldMappings.SingleOrDefault(field => field.Type == InterventionTextFileFieldType.Address);
            var position = ParseHelper.GetPosition(record, context, fieldMapping, "AddressIntervention");

            if (position < 0)
            {
                return false;
            }

            // A column beyond the record's width only raises a warning, so the intervention still
            // counts as parsed.
            if (position >= record.FieldCount) {
                context.ReportWarning(InterventionResources.ParseColumnError, position);
            }
            else {

                if ( ParseHelper.IsNullValue(record, position, this.fileProvider.FormatSettings) ) {
                    return true;
                }

                intervention.Address = record.GetString(position);
            }

            return true;
        }


    }

}
