using System;
using System.Data;
using System.Linq;
using FendaVia.Em2s;
using FendaVia.Em2s.Data;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// CreationDate field parser for complaint objects with a text file provider.
	/// </summary>
	public class CreationDateComplaintFieldParser : IComplaintFieldParser
	{
		private readonly ComplaintTextFileProvider fileProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="CreationDateComplaintFieldParser"/> class.
		/// </summary>
		/// <param name="provider">The provider used the configure the field parser.</param>
		public CreationDateComplaintFieldParser(ComplaintTextFileProvider provider)
		{
			ValidationHelper.IsNotNull(provider, null);
			fileProvider = provider;
		}

		/// <summary>
		/// Parse and set the complaint creation date field in the complaint.
		/// </summary>
		/// <param name="complaint">The complaint to complete with data read from  extracted <paramref name="record"/>.</param>
		/// <param name="record">The record containing data to parse.</param>
		/// <param name="context">The source acquisition context.</param>
		/// <returns><see langword="true" /> if successful, otherwise <see langword="false" />.</returns>
		public bool Parse(Complaint complaint, IDataRecord record, IAcquisitionContextBase context)
		{
			// Single, unlike the optional fields, throws when the creation date is not mapped
			// exactly once.
			var complaintTextFileFieldMapping = fileProvider.FieldMappings
				.Single(field => field.Type == ComplaintTextFileFieldType.CreationDate);

			var position = complaintTextFileFieldMapping.Position.GetPosition(record);

			// A missing creation date column is reported as an error and returns false, unlike the
			// warnings raised for optional fields.
			if (position >= record.FieldCount)
			{
				context.ReportError(ComplaintResources.ParseColumnError, position);
				return false;
			}

			if (ParseHelper.IsNullValue(record, position, fileProvider.FormatSettings))
				return false;

			try
			{
				// Only a FormatException is caught below; any other exception from reading the
				// value reaches the caller.
				var dateTime = record.GetDateTimeNull(position);
				if (!dateTime.HasValue)
					return false;

				// SpecifyKind keeps the clock value and only marks it Local, so the file time is
				// taken as local time before the time service converts it to UTC.
				complaint.CreationDate = context.TimeService.ConvertTimeToUtc(DateTime.SpecifyKind(dateTime.Value, DateTimeKind.Local));
				return true;
			}
			catch (FormatException)
			{
				context.ReportError(ComplaintResources.ParseDateTimeInvalidError, fileProvider.FormatSettings.DateTimeFormat, complaintTextFileFieldMapping.Position.ToString());
				return false;
			}
		}
	}
}
