using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lordetro.Em2s.NetworkInterventions.GisApi;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Represents a connector results for interventions.
	/// </summary>
	public sealed class InterventionsResults
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="interventions">The acquired <see cref="Intervention"/> items.</param>
		/// <exception cref="ArgumentNullException">One or more arguments are <see langword="null"/>.</exception>
		public InterventionsResults(IReadOnlyList<Intervention> interventions)
		{
			// The collection blocks adding and removing, but the interventions themselves can
			// still be changed.
			this.interventions = interventions.ToReadOnlyCollection();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Gets the interventions.
		/// </summary>
		public ReadOnlyCollection<Intervention> Interventions
		{
			// Returns the same instance on every call, so all callers see one shared view.
			get { return interventions; }
		}
		#endregion
		#region Fields
		private readonly ReadOnlyCollection<Intervention> interventions;
		#endregion
	}
}
