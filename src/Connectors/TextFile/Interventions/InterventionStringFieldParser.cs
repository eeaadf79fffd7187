/*
 * Parses one string property of an intervention in a generic way: the field type selects the
 * column mapping, and a property expression selects where the text goes, through a
 * StringFieldParser built from that expression. A column past the record's end only warns and a
 * null-like value is skipped, both returning true. A negative position returns false.
 */
namespace Lordetro.Em2s.NetworkInterventions.Connectors {

    using FendaVia.Em2s;
    using FendaVia.Em2s.Execution;
    using System;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;

    public class InterventionStringFieldParser : IInterventionFieldParser {

        private readonly InterventionTextFileProvider interventionTextFileProvider;
        /// <summary>
        /// Looked up once in the constructor and kept, so a mapping added to or removed from the
        /// provider afterwards is not seen. It is null when the provider has no mapping of the
        /// given type.
        /// </summary>
        private readonly InterventionTextFileFieldMapping fieldMapping;
        private readonly StringFieldParser<Intervention> interventionStringFieldParser;

        public InterventionStringFieldParser(InterventionTextFileProvider provider, InterventionTextFileFieldType type, Expression<Func<Intervention, string>> propertyGetter) {
            provider.IsNotNull();
            propertyGetter.IsNotNull();

            this.interventionTextFileProvider = provider;
            this.fieldMapping = provider.FieldMappings.SingleOrDefault(field => field.Type == type);

            this.interventionStringFieldParser = new StringFieldParser<Intervention>(propertyGetter);
        }

        public bool Parse(Intervention intervention, IDataRecord line, IAcquisitionContextBase context) {

            var position = ParseHelper.GetPosition(line, context, this.fieldMapping, "InterventionString");

            if (position < 0) {
                return false;
            }

            if (position >= line.FieldCount) {
                context.ReportWarning(InterventionResources.ParseColumnError, position);
            }
            else {
                if ( ParseHelper.IsNullValue(line, position, this.interventionTextFileProvider.FormatSettings) ) {
                    return true;
                }

                interventionStringFieldParser.Parse(intervention, line.GetString(position));
            }
            return true;
        }
    }

}
