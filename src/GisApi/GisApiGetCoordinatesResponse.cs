/*
 * Geocoding reply holding a status string and the candidate addresses, bound to the JSON members
 * "status" and "geocodedAddresses" through the DataMember names.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    [DataContract(Namespace = "http://schemas.example/em2s/1.0.0", Name = "GisApiGetCoordinatesResponse")]
    public sealed class GisApiGetCoordinatesResponse
    {
        [DataMember(Name = "geocodedAddresses")]
        private readonly Collection<GisApiGetCoordinatesResponseAddress> addresses;
        [DataMember(Name = "status")]
        private readonly string status;

        /// <summary>
        /// Starts with an empty address list, so Addresses is not null for an instance built here.
        /// </summary>
        public GisApiGetCoordinatesResponse(string status)
        {
            this.addresses = new Collection<GisApiGetCoordinatesResponseAddress>();
            this.status = status;
        }

        /// <summary>
        /// Returned as a read-only collection so callers cannot add or remove candidates.
        /// </summary>
        public ReadOnlyCollection<GisApiGetCoordinatesResponseAddress> Addresses => this.addresses.ToReadOnlyCollection();

        public string Status => this.status;
    }
}
