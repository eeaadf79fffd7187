using System;
using System.Data;
using System.Linq;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// ComplaintType field parser for complaint objects with a text file provider.
	/// </summary>
	public class ComplaintTypeFieldParser : IComplaintFieldParser
	{
		private readonly ComplaintTextFileProvider fileProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="ComplaintTypeFieldParser"/> class.
		/// </summary>
		/// <param name="provider">The provider used the configure the field parser.</param>
		public ComplaintTypeFieldParser(ComplaintTextFileProvider provider)
		{
			ValidationHelper.IsNotNull(provider, null);
			fileProvider = provider;
		}

		/// <summary>
		/// Parse and set the type field in the complaint.
		/// </summary>
		/// <param name="complaint">The complaint to complete with data read from  extracted <paramref name="record"/>.</param>
		/// <param name="record">The record containing data to parse.</param>
		/// <param name="context">The source acquisition context.</param>
		/// <remarks>Event normal situation return value is always the same (<code>true</code>)
		/// it is to allow case where field parse should interrupt the current read.</remarks>
		/// <returns>Returns <code>true</code>.</returns>
		public bool Parse(Complaint complaint, IDataRecord record, IAcquisitionContextBase context)
		{
			// Single throws unless exactly one Type column is mapped, so this field is mandatory
			// in the provider configuration.
			var position = fileProvider.FieldMappings
				.Single(field => field.Type == ComplaintTextFileFieldType.Type)
				.Position.GetPosition(record);

			// A missing column is an error, not a warning as in the other complaint parsers. The
			// type has no default, so the line is skipped.
			if (position >= record.FieldCount)
			{
				context.ReportError(ComplaintResources.ParseColumnError, position);
			}
			else
			{
				if (ParseHelper.IsNullValue(record, position, fileProvider.FormatSettings))
				{
					context.ReportError(ComplaintResources.EmptyColumnError, position);
				}
				else
				{
					var typeValue = record.GetString(position);

					// Matching ignores case under the current culture. SingleOrDefault throws if
					// two mappings match the same value.
					var typeMapping = fileProvider.TypeMappings
						.SingleOrDefault(field => string.Compare(field.ExternalType, typeValue, StringComparison.CurrentCultureIgnoreCase) == 0);

					if (typeMapping != null)
					{
						complaint.TypeId = typeMapping.Type.Id;
						return true;
					}
					context.ReportError(ComplaintResources.MappingTypeError, typeValue);
				}
			}

			// Only a successful mapping returns true. A missing column, a null-marked value or an
			// unknown value all skip the line.
			return false;
		}
	}
}
