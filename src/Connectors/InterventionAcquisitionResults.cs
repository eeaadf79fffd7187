using System.Collections.Generic;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Represents a connector results for interventions.
	/// </summary>
	public class InterventionAcquisitionResults
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="interventions">The acquired <see cref="Intervention"/> items.</param>
		/// <param name="errors">Collection of all reported errors.</param>
		/// <param name="warnings">Collection of all reported warnings.</param>
		public InterventionAcquisitionResults(IReadOnlyList<Intervention> interventions, IReadOnlyList<string> errors, IReadOnlyList<string> warnings)
		{
			// The lists are stored as given, with no copy and no null check, so a null argument
			// comes back as a null property.
			this.interventions = interventions;
			this.errors = errors;
			this.warnings = warnings;
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the collection of interventions.
		/// </summary>
		public IReadOnlyCollection<Intervention> Interventions
		{
			// Exposed as a collection, not a list, so callers get a count and enumeration but no
			// indexing.
			get { return interventions; }
		}

		/// <summary>
		/// Gets the collection of errors.
		/// </summary>
		public IReadOnlyCollection<string> Errors
		{
			get { return errors; }
		}

		/// <summary>
		/// Gets the collection of warnings.
		/// </summary>
		public IReadOnlyCollection<string> Warnings
		{
			get { return warnings; }
		}
		#endregion

		#region Fields

		private readonly IReadOnlyList<Intervention> interventions;
		private readonly IReadOnlyList<string> errors;
		private readonly IReadOnlyList<string> warnings;

		#endregion
	}
}
