using System.Data;
using System.Diagnostics.Contracts;
using FendaVia.Em2s.Execution;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// Parses one field of a text file line into a complaint.
	/// </summary>
	[ContractClass(typeof(IComplaintFieldParserContract))]
	public interface IComplaintFieldParser
	{
		/// <returns><see langword="false" /> when the line must be skipped.</returns>
		bool Parse(Complaint complaint, IDataRecord line, IAcquisitionContextBase context);
	}
}
