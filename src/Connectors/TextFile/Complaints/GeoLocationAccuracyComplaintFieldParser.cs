using System;
using System.Data;
using System.Linq;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// GeoLocationAccuracy field parser for complaint objects with a text file provider.
	/// </summary>
	public class GeoLocationAccuracyComplaintFieldParser : IComplaintFieldParser
	{
		private readonly ComplaintTextFileProvider fileProvider;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeoLocationAccuracyComplaintFieldParser"/> class.
		/// </summary>
		/// <param name="provider">The provider used the configure the field parser.</param>
		public GeoLocationAccuracyComplaintFieldParser(ComplaintTextFileProvider provider)
		{
			ValidationHelper.IsNotNull(provider, null);
			fileProvider = provider;
		}

		/// <summary>
		/// Parse and set the geolocationAccuracy field in the complaint.
		/// </summary>
		/// <param name="complaint">The complaint to complete with data read from  extracted <paramref name="record"/>.</param>
		/// <param name="record">The record containing data to parse.</param>
		/// <param name="context">The source acquisition context.</param>
		/// <remarks>Event normal situation return value is always the same (<code>true</code>)
		/// it is to allow case where field parse should interrupt the current read.</remarks>
		/// <returns>Returns <code>true</code>.</returns>
		public bool Parse(Complaint complaint, IDataRecord record, IAcquisitionContextBase context)
		{
			var fieldMapping = fileProvider.FieldMappings
				.SingleOrDefault(field => field.Type == ComplaintTextFileFieldType.GeoLocationAccuracy);

			// The column is optional. With no mapping the accuracy becomes Unknown and the line is
			// kept.
			if (fieldMapping == null)
			{
				complaint.GeoLocationAccuracy = GeoLocationAccuracy.Unknown;
				return true;
			}

			var position = fieldMapping.Position.GetPosition(record);

			// A missing column only warns and leaves the accuracy unchanged.
			if (position >= record.FieldCount)
			{
				context.ReportWarning(ComplaintResources.ParseColumnError, position);
			}
			else
			{
				var accuracyValue = record.GetString(position);
				// Enum.TryParse also accepts numeric text such as "42". IsDefined then rejects
				// values that are not named members. Name matching is case-sensitive here.
				if (Enum.TryParse(accuracyValue, out GeoLocationAccuracy accuracy) && Enum.IsDefined(accuracy))
					complaint.GeoLocationAccuracy = accuracy;
				else
					context.ReportWarning(ComplaintResources.ParseGeolocationAccuracyWarning, accuracyValue, position);
			}

			// Always true: no accuracy problem skips the line.
			return true;
		}
	}
}
