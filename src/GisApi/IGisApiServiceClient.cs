/*
 * Asynchronous contract for asking the GIS API for coordinates from a request.
 */
using System.Threading.Tasks;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    public interface IGisApiServiceClient
    {
        Task<GisApiGetCoordinatesResponse> GetCoordinatesAsync(GisApiGetCoordinatesRequest request);
    }
}
