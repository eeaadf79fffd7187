using System;
using System.Data;
using System.Linq;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// ComplaintDomain field parser for complaint objects with a text file provider.
	/// </summary>
	public class ComplaintDomainFieldParser : IComplaintFieldParser
	{
		private readonly ComplaintTextFileProvider fileProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="ComplaintDomainFieldParser"/> class.
		/// </summary>
		/// <param name="provider">The provider used the configure the field parser.</param>
		public ComplaintDomainFieldParser(ComplaintTextFileProvider provider)
		{
			ValidationHelper.IsNotNull(provider, null);
			fileProvider = provider;
		}

		/// <summary>
		/// Parse and set the complaint domain field in the complaint.
		/// </summary>
		/// <param name="complaint">The complaint to complete with data read from  extracted <paramref name="record"/>.</param>
		/// <param name="record">The record containing data to parse.</param>
		/// <param name="context">The source acquisition context.</param>
		/// <remarks>Event normal situation return value is always the same (<code>true</code>)
		/// it is to allow case where field parse should interrupt the current read.</remarks>
		/// <returns>Returns <code>true</code>.</returns>
		public bool Parse(Complaint complaint, IDataRecord record, IAcquisitionContextBase context)
		{
			// Single throws unless exactly one field mapping has the ComplaintDomain type; that
			// failure is not caught here.
			var position = fileProvider.FieldMappings
				.Single(field => field.Type == ComplaintTextFileFieldType.ComplaintDomain)
				.Position.GetPosition(record);

			// A record too short for the column is not an error: the domain becomes "Unknown" and
			// a warning names the position.
			if (position >= record.FieldCount)
			{
				complaint.Domain = "Unknown";
				context.ReportWarning(ComplaintResources.ParseColumnError, position);
			}
			else
			{
				var domainValue = record.GetString(position);

				// Matching ignores case under the current culture; SingleOrDefault throws if two
				// mappings match one value, such as "Water" and "WATER".
				var domainMapping = fileProvider.DomainMappings
					.SingleOrDefault(field => string.Compare(field.Value, domainValue, StringComparison.CurrentCultureIgnoreCase) == 0);

				if (domainMapping != null)
				{
					complaint.Domain = domainMapping.Domain;
				}
				else
				{
					complaint.Domain = "Unknown";
					// The warning carries the raw text so unmapped values can be added to
					// DomainMappings.
					context.ReportWarning(ComplaintResources.MappingDomainError, domainValue);
				}
			}

			return true;
		}
	}
}
