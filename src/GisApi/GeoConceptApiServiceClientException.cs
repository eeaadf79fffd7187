/*
 * Exception raised by the GeoConcept client when a geocoding call or the parsing of its reply
 * throws; the wrapped cause travels as the inner exception.
 */
using System;
using System.Runtime.Serialization;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    [Serializable]
    public class GeoConceptApiServiceClientException : Exception
    {
        public GeoConceptApiServiceClientException()
        {
        }

        public GeoConceptApiServiceClientException(string message)
            : base(message)
        {
        }

        public GeoConceptApiServiceClientException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Needed with the Serializable attribute so instances can be rebuilt when deserialized.
        /// </summary>
        protected GeoConceptApiServiceClientException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            ValidationHelper.IsNotNull(info);
        }
    }
}
