/*
 * One geocoded candidate: a match score and an X/Y coordinate pair, bound to the JSON members
 * "score", "x" and "y" by their DataMember names.
 */
using System.Runtime.Serialization;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.GisApi
{
    [DataContract(Namespace = "http://schemas.example/em2s/1.0.0", Name = "GisApiGetCoordinatesResponseAddress")]
    public sealed class GisApiGetCoordinatesResponseAddress
    {
        [DataMember(Name = "score")]
        private readonly double score;
        [DataMember(Name = "x")]
        private readonly double x;
        [DataMember(Name = "y")]
        private readonly double y;

        /// <summary>
        /// Values are fixed once set, as every field is readonly and no property has a setter.
        /// </summary>
        public GisApiGetCoordinatesResponseAddress(double score, double x, double y)
        {
            this.score = score;
            this.x = x;
            this.y = y;
        }

        public double Score => score;

        public double X => x;

        public double Y => y;
    }
}
