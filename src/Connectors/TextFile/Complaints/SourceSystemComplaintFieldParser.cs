using System;
using System.Data;
using System.Linq;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// System field parser for complaint objects with a text file provider.
	/// </summary>
	public class SourceSystemComplaintFieldParser : IComplaintFieldParser
	{
		private readonly ComplaintTextFileProvider fileProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="SourceSystemComplaintFieldParser"/> class.
		/// </summary>
		/// <param name="provider">The provider used the configure the field parser.</param>
		public SourceSystemComplaintFieldParser(ComplaintTextFileProvider provider)
		{
			ValidationHelper.IsNotNull(provider, null);
			fileProvider = provider;
		}

		/// <summary>
		/// Parse and set the system field in the complaint.
		/// </summary>
		/// <param name="complaint">The complaint to complete with data read from  extracted <paramref name="record"/>.</param>
		/// <param name="record">The record containing data to parse.</param>
		/// <param name="context">The source acquisition context.</param>
		/// <remarks>Event normal situation return value is always the same (<code>true</code>)
		/// it is to allow case where field parse should interrupt the current read.</remarks>
		/// <returns>Returns <code>true</code>.</returns>
		public bool Parse(Complaint complaint, IDataRecord record, IAcquisitionContextBase context)
		{
			var position = fileProvider.FieldMappings
				.SingleOrDefault(field => field.Type == ComplaintTextFileFieldType.SourceSystem)
				.Position.GetPosition(record);

			// A missing column only warns. The complaint is kept without a source system.
			if (position >= record.FieldCount)
			{
				context.ReportWarning(ComplaintResources.ParseColumnError, position);
				return true;
			}

			// A value the format settings treat as null leaves System untouched, instead of
			// storing that text.
			if (ParseHelper.IsNullValue(record, position, fileProvider.FormatSettings))
				return true;

			// The text is stored as read, with no trimming or mapping.
			complaint.System = record.GetString(position);

			// Always true: no content of this column can skip the line.
			return true;
		}
	}
}
