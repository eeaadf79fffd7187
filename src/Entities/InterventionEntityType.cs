/*
 * Declares InterventionEntityType, a data-contract entity type with a localized display name that
 * adds no members to NetworkInterventionsEntityTypeBase; both constructors forward to the base,
 * one of them with a name.
 */
using System;
using System.Runtime.Serialization;

using FendaVia.Em2s;

using Lordetro.Em2s.NetworkInterventions.Entities;

namespace Lordetro.Em2s.NetworkInterventions.Entities {

    [DataContract(Namespace = "http://schemas.vendor.example/em2s/1.0.0")]
    [LocalizableDisplayName(typeof(EntitiesResources), nameof(EntitiesResources.InterventionEntityType))]
    public class InterventionEntityType
        :NetworkInterventionsEntityTypeBase {

        public InterventionEntityType() : base() {

        }

        public InterventionEntityType(String name) : base(name) {

        }

    }
}
