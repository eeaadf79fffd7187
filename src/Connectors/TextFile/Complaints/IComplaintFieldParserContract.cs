/*
 * Holds the preconditions of IComplaintFieldParser.Parse, tied to the interface by
 * ContractClassFor: complaint, record and context must each be non-null.
 */
using System.Data;
using System.Diagnostics.Contracts;
using FendaVia.Em2s;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	[ContractClassFor(typeof(IComplaintFieldParser))]
	public abstract class IComplaintFieldParserContract : IComplaintFieldParser
	{
		/// <summary>
		/// Explicit implementation, so the checks bind to the interface member itself.
		/// </summary>
		bool IComplaintFieldParser.Parse(Complaint complaint, IDataRecord line, IAcquisitionContextBase context)
		{
			// Input parameters check
			ValidationHelper.IsNotNull(complaint, null);
			ValidationHelper.IsNotNull(line, null);
			ValidationHelper.IsNotNull(context, null);

			return default(bool);
		}
	}
}
