using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Represents a connector results for complaints.
	/// </summary>
	public sealed class ComplaintsResults
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="complaints">The acquired <see cref="Complaint"/> items.</param>
		/// <exception cref="ArgumentNullException">One or more arguments are <see langword="null"/>.</exception>
		public ComplaintsResults(IReadOnlyList<Complaint> complaints)
		{
			// Callers cannot add or remove items through this collection, but each Complaint stays
			// mutable.
			this.complaints = complaints.ToReadOnlyCollection();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets the complaints.
		/// </summary>
		public ReadOnlyCollection<Complaint> Complaints
		{
			// Callers that need to change the set must build a new instance.
			get { return complaints; }
		}
		#endregion
		#region Fields
		private readonly ReadOnlyCollection<Complaint> complaints;
		#endregion
	}
}
