using System.Collections.Generic;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Represent the result of a complaint acquisition.
	/// </summary>
	public sealed class ComplaintAcquisitionResults
	{
		/// <summary>
		/// The three lists are kept by reference, not copied, so anything later added to a list
		/// passed in here still shows through these properties.
		/// </summary>
		private readonly IReadOnlyList<Complaint> complaints;
		private readonly IReadOnlyList<string> errors;
		private readonly IReadOnlyList<string> warnings;

		/// <summary>
		/// Initializes a new instance of the <see cref="ComplaintAcquisitionResults"/> class.
		/// </summary>
		/// <param name="complaints">Complaints retrieved.</param>
		/// <param name="errors">Errors occured during the complaints retrieving step.</param>
		/// <param name="warnings">Warnings occured during the complaints retrieving step.</param>
		public ComplaintAcquisitionResults(IReadOnlyList<Complaint> complaints, IReadOnlyList<string> errors, IReadOnlyList<string> warnings)
		{
			this.complaints = complaints;
			this.errors = errors;
			this.warnings = warnings;
		}

		/// <summary>
		/// Gets the list of complaints acquired.
		/// </summary>
		public IReadOnlyCollection<Complaint> Complaints => complaints;

		/// <summary>
		/// Gets the list of errors occured.
		/// </summary>
		public IReadOnlyCollection<string> Errors => errors;

		/// <summary>
		/// Gets the list of warnings occured.
		/// </summary>
		public IReadOnlyCollection<string> Warnings => warnings;
	}
}
