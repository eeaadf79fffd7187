/*
 * Maps the domain text of a record to an internal domain name through the provider's
 * DomainMappings, matching the external Value case-insensitively under the current culture. When
 * no usable value exists, because the column is missing, the value is null-like or no entry
 * matches, Domain is set to "Unknown" instead. The first and last of these cases also raise a
 * warning. Every path that does not throw returns true.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;

    public class InterventionDomainFieldParser : IInterventionFieldParser {

        private const string defaultDomainValue = "Unknown";
        readonly InterventionTextFileProvider fileProvider;

        public InterventionDomainFieldParser(InterventionTextFileProvider provider) {
            provider.IsNotNull();

            fileProvider = provider;
        }

        public bool Parse(Intervention intervention, IDataRecord record, IAcquisitionContextBase context) {

            // Single makes a Domain field mapping compulsory: having none, or two, throws.
            var fieldMapping = this.fileProvider.FieldMappings.Single(field => field.Type == InterventionTextFileFieldType.Domain);
            var position = fieldMapping.Position.GetPosition(record);

            if (position >= record.FieldCount) {
                intervention.Domain = defaultDomainValue;
                context.ReportWarning(InterventionResources.ParseColumnError, position);
            }
            else {

                if ( ParseHelper.IsNullValue(record, position, this.fileProvider.FormatSettings) ) {
                    intervention.Domain = defaultDomainValue;
                    return true;
                }

                var domainValue = record.GetString(position);

                // SingleOrDefault throws if two entries match the same text, for example "Water"
                // and "WATER", since the comparison ignores case.
                var mapping = this.fileProvider.DomainMappings.SingleOrDefault(field => String.Compare(field.Value, domainValue, StringComparison.CurrentCultureIgnoreCase) == 0);
                if (mapping != null) {
                    intervention.Domain = mapping.Domain;
                }
                else {
                    intervention.Domain = defaultDomainValue;
                    context.ReportWarning(InterventionResources.MappingDomainError, domainValue);
                }

            }

            return true;
        }

    }

}
