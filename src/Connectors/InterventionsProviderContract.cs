namespace Lordetro.Em2s.NetworkInterventions.Connectors;

/// <summary>
/// A basic implementation of Contract. Every Contract in this connector followed
/// the business rule: "Can only contains one acquisition Connector".
/// </summary>
internal abstract class InterventionsProviderContract : InterventionsProviderBase
{
}
