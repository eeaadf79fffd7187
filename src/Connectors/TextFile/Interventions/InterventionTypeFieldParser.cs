/*
 * Resolves the external type text of a record to an internal type id through the provider's
 * TypeMappings, comparing ExternalType case-insensitively under the current culture. The type is
 * mandatory: true is returned only when a mapping is found and TypeId is set. A column past the
 * record's end, a null-like value or an unknown type each report an error and return false.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class InterventionTypeFieldParser : IInterventionFieldParser {

        readonly InterventionTextFileProvider fileProvider;

        public InterventionTypeFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // Single throws unless exactly one Type field mapping is configured.
            var fieldMapping = this.fileProvider.FieldMappings.Single(field => field.Type == InterventionTextFileFieldType.Type);

            var position = ParseHelper.GetPosition(record, context, fieldMapping, "InterventionType");

            if (position < 0) {
                return false;
            }

            if (position >= record.FieldCount) {
                context.ReportError(InterventionResources.ParseColumnError, position);
            }
            else if ( ParseHelper.IsNullValue(record, position, this.fileProvider.FormatSettings) ) {
                context.ReportError(InterventionResources.EmptyColumnError, position);
            }
            else {

                var typeValue = record.GetString(position);
                // Two type mappings whose ExternalType differ only in case, such as "Leak" and
                // "LEAK", make SingleOrDefault throw.
                var mapping = this.fileProvider.TypeMappings.SingleOrDefault(field => String.Compare(field.ExternalType, typeValue, StringComparison.CurrentCultureIgnoreCase) == 0);

                if (mapping != null) {
                    intervention.TypeId = mapping.Type.Id;
                    return true;
                }

                context.ReportError(InterventionResources.MappingTypeError, typeValue);
            }

            return false;
        }
    }

}
