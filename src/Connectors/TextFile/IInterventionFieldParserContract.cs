/*
 * Holds the preconditions of IInterventionFieldParser.Parse, tied to the interface by
 * ContractClassFor: the intervention, record and context must each be non-null.
 */
using System.Data;
using System.Diagnostics.Contracts;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	[ContractClassFor(typeof(IInterventionFieldParser))]
	public abstract class IInterventionFieldParserContract : IInterventionFieldParser
	{
		/// <summary>
		/// Explicit implementation, so these checks bind to the interface member itself.
		/// </summary>
		bool IInterventionFieldParser.Parse(Intervention intervention, IDataRecord line, IAcquisitionContextBase context)
		{
			// Input parameters check
			ValidationHelper.IsNotNull(intervention, null);
			ValidationHelper.IsNotNull(line, null);
			ValidationHelper.IsNotNull(context, null);

			return default(bool);
		}
	}
}
