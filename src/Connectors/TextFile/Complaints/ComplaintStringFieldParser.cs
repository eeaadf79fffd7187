using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// A field parser operating on a Complaint string domain.
	/// </summary>
	public class ComplaintStringFieldParser : IComplaintFieldParser
	{
		private readonly ComplaintTextFileProvider complaintTextFileProvider;
		private readonly ComplaintTextFileFieldMapping fieldMapping;
		private readonly StringFieldParser<Complaint> complaintStringFieldParser;

		/// <summary>
		/// Initializes a new instance of the <see cref="ComplaintStringFieldParser"/> class.
		/// </summary>
		/// <param name="provider">The complaint provider.</param>
		/// <param name="type">The Complaint text field type</param>
		/// <param name="propertyGetter">The Complaint property of type string.</param>
		public ComplaintStringFieldParser(ComplaintTextFileProvider provider, ComplaintTextFileFieldType type, Expression<Func<Complaint, string>> propertyGetter)
		{
			ValidationHelper.IsNotNull(provider, null);
			ValidationHelper.IsNotNull(propertyGetter, null);

			complaintTextFileProvider = provider;
			complaintStringFieldParser = new StringFieldParser<Complaint>(propertyGetter);

			// The mapping is looked up once here, so mappings added or changed on the provider
			// afterwards are not seen by Parse. SingleOrDefault throws if the type is mapped more
			// than once.
			fieldMapping = provider.FieldMappings
				.SingleOrDefault(field => field.Type == type);
		}

		/// <summary>
		/// Parse and set the <see cref="Complaint"/> domain field.
		/// </summary>
		/// <param name="complaint">The complaint to complete with data read from  extracted <paramref name="line"/>.</param>
		/// <param name="line">The record containing data to parse.</param>
		/// <param name="context">The source acquisition context.</param>
		/// <returns><see langword="true" /> if successful.</returns>
		public bool Parse(Complaint complaint, IDataRecord line, IAcquisitionContextBase context)
		{
			var position = fieldMapping.Position.GetPosition(line);

			// A short row only raises a warning and the record is still kept, as for the other
			// optional string fields.
			if (position >= line.FieldCount)
			{
				context.ReportWarning(ComplaintResources.ParseColumnError, position);
				return true;
			}

			// A configured null value leaves the target property untouched.
			if (ParseHelper.IsNullValue(line, position, complaintTextFileProvider.FormatSettings))
				return true;

			complaintStringFieldParser.Parse(complaint, line.GetString(position));

			return true;
		}
	}
}
