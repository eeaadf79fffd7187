using System;
using System.Collections.ObjectModel;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Gets a set of entities that match a specified search criteria.
    /// </summary>
    public abstract class NetworkInterventionsCriteria
    {
        /// <summary>
        /// Null means no identifier filter. The SQL repository adds an Id condition only when a
        /// value is set.
        /// </summary>
        private Guid? id;

        /// <summary>
        /// Every collection starts empty and is never replaced, so callers add to it directly. In
        /// the repository queries an empty collection adds no condition.
        /// </summary>
        protected NetworkInterventionsCriteria()
        {
            entities = new Collection<EntityBase>();
            geoLocationAccuracies = new Collection<GeoLocationAccuracy>();
            types = new Collection<Guid>();
        }

        /// <summary>
        /// Identification of the network interventions entity being sought.
        /// If specified, all other search criteria are ignored.
        /// </summary>
        public Guid? Id
        {
            get => id;

            set
            {
                ValidationHelper.IsValidId(value);
                id = value;
            }
        }

        #region Entities

        private readonly Collection<EntityBase> entities;

        /// <summary>
        /// Gets any entities linked to the network intervention entity.
        /// </summary>
        /// <value>The entities.</value>
        public Collection<EntityBase> Entities => entities;

        #endregion

        /// <summary>
        /// Geo location accuracy.
        /// </summary>
        private readonly Collection<GeoLocationAccuracy> geoLocationAccuracies;
        /// <summary>
        /// Rows are matched with Contains against this collection, so adding more values widens the
        /// result.
        /// </summary>
        public Collection<GeoLocationAccuracy> GeoLocationAccuracies => geoLocationAccuracies;

        /// <summary>
        /// Gets any asset types linked to the asset entities.
        /// </summary>
        /// <value>The Types.</value>
        private readonly Collection<Guid> types;

        /// <summary>
        /// Gets any asset types linked to the asset entities.
        /// </summary>
        /// <value>The types.</value>
        public Collection<Guid> Types => types;
    }
}
