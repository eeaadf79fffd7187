using System.Data;
using System.Diagnostics.Contracts;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Parses one field of a text file line into an intervention.
	/// </summary>
	[ContractClass(typeof(IInterventionFieldParserContract))]
	public interface IInterventionFieldParser
	{
		/// <returns><see langword="false" /> when the line must be skipped.</returns>
		bool Parse(Intervention intervention, IDataRecord line, IAcquisitionContextBase context);
	}
}
