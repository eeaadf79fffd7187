/*
 * Immutable address parts for one geocoding query, checked so that at least one part carries text.
 */
using System;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    public sealed class GisApiGetCoordinatesRequest
    {
        public GisApiGetCoordinatesRequest(string city, string addressLine, string postCode)
        {
            // Throws only when all three are null, empty or whitespace; e.g. (null, " ", "12345")
            // passes and stores the blank value unchanged.
            if (string.IsNullOrWhiteSpace(city) && string.IsNullOrWhiteSpace(addressLine) && string.IsNullOrWhiteSpace(postCode))
            {
                throw new InvalidOperationException("At least one of the three parameters PosteCode, AddressLine and City must be assigned a value");
            }

            City = city;
            AddressLine = addressLine;
            PostCode = postCode;
        }

        public string City { get; }

        public string AddressLine { get; }

        public string PostCode { get; }
    }
}
