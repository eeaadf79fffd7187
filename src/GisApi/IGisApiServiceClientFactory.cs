/*
 * Creates a GIS API client configured from coordinate locator settings.
 */
namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    public interface IGisApiServiceClientFactory
    {
        IGisApiServiceClient Create(GisCoordinatesLocatorSettings settings);
    }
}
