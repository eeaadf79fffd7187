using System;
using System.Data;
using System.Globalization;
using System.Linq;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Longitude field parser for complaint objects with a text file provider.
	/// </summary>
	public class LongitudeComplaintFieldParser : IComplaintFieldParser
	{
		/// <summary>
		/// Bounds are inclusive: 180 and -180 are kept, 180.5 is rejected.
		/// </summary>
		private const int maxValue = 180;
		private const int minValue = -180;

		private readonly ComplaintTextFileProvider fileProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="LongitudeComplaintFieldParser"/> class.
		/// </summary>
		/// <param name="provider">The provider used the configure the field parser.</param>
		public LongitudeComplaintFieldParser(ComplaintTextFileProvider provider)
		{
			ValidationHelper.IsNotNull(provider, null);
			fileProvider = provider;
		}

		/// <summary>
		/// Parse and set the Longitude field in the complaint.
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
				.SingleOrDefault(field => field.Type == ComplaintTextFileFieldType.Longitude)
				.Position.GetPosition(record);

			// A missing column only warns and keeps the line.
			if (position >= record.FieldCount)
			{
				context.ReportWarning(ComplaintResources.ParseColumnError, position);
				return true;
			}

			// The invariant culture fixes the decimal separator to a dot. "2.35" parses on any
			// machine; "2,35" fails.
			if (double.TryParse(record.GetString(position), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
			{
				// An out-of-range value only warns. Longitude and accuracy are left as they were.
				if (value >= minValue && value <= maxValue)
					complaint.Longitude = value;
				else
					context.ReportWarning(ComplaintResources.ParseLongitudeInvalidValueError);
			}
			else
			{
				// Unreadable text, including an empty column, marks the position as unusable. This
				// overwrites any accuracy already set on the complaint.
				complaint.GeoLocationAccuracy = GeoLocationAccuracy.None;
				context.ReportWarning(ComplaintResources.ParseLongitudeFormatError);
			}

			return true;
		}
	}
}
