using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime;
using System.Runtime.Serialization;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions.Entities
{
    /// <summary>
    /// Represents the base type for every entity type in this module.
    /// </summary>
    [DataContract(Name = "NetworkInterventionsEntityTypeBase", Namespace = "http://schemas.example/em2s/1.0.0")]
    [LocalizableDisplayName(typeof(EntitiesResources), "NetworkInterventionsEntityTypeBase")]
    public abstract class NetworkInterventionsEntityTypeBase : EntityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkInterventionsEntityTypeBase"/> class.
        /// </summary>
        public NetworkInterventionsEntityTypeBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkInterventionsEntityTypeBase"/> class.
        /// </summary>
        /// <param name="name">The name of the entity.</param>
        public NetworkInterventionsEntityTypeBase(string name)
            : base(name)
        {
        }
    }
}
