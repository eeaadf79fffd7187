/*
 * Supplies the network interventions settings (acquisition interval, authorization header key and
 * value, proxy address) from a named configuration section. The static Current property loads that
 * section lazily, once per process, and caches it for later reads.
 */
using System;
using System.Configuration;
using FendaVia.Em2s;

namespace Lordetro.Em2s.NetworkInterventions
{
    /// <summary>
    /// Configuration section for the <see cref="NetworkInterventions"/>.
    /// </summary>
    public sealed class NetworkInterventionsSection : ConfigurationSection
    {
        /// <summary>
        /// Each name is used twice: in a ConfigurationProperty attribute and in the indexer lookup.
        /// Renaming one changes the attribute the configuration file must carry.
        /// </summary>
        private const string AcquisitionIntervalName = "acquisitionInterval";
        private const string AuthorizationHeaderKeyName = "authorizationHeaderKey";
        private const string AuthorizationHeaderValueName = "authorizationHeaderValue";
        private const string ProxyAddressName = "proxyAddress";
        private const string SectionName = "lordetroEnvironment.aquadvanced.networkInterventions";

        private static readonly object currentLock = new object();
        private static NetworkInterventionsSection current;

        /// <summary>
        /// Gets the current network interventions section.
        /// </summary>
        /// <value>The current NetworkInterventionsSection.</value>
        public static NetworkInterventionsSection Current
        {
            get
            {
                if (current is null)
                {
                    // The outer null check skips the lock once the section is loaded. The inner
                    // check stops two threads that both saw null from loading it twice. If
                    // GetSection returns null, the next access tries again.
                    lock (currentLock)
                    {
                        if (current is null)
                        {
                            current = ConfigurationSettingsHelper.GetSection<NetworkInterventionsSection>(SectionName);
                        }
                    }
                }

                return current;
            }
        }

        /// <summary>
        /// The interval of acquisition.
        /// </summary>
        [ConfigurationProperty(AcquisitionIntervalName, IsRequired = true, DefaultValue = "5.00:00:00")]
        [TimeSpanValidator(MinValueString = "0.00:00:01", MaxValueString = "10675199.02:48:05.4775807")]
        public TimeSpan AcquisitionInterval
        {
            // The attribute text is parsed as d.hh:mm:ss. The default "5.00:00:00" gives five
            // days, "0.00:30:00" gives thirty minutes, and anything under one second fails the
            // validator.
            get => (TimeSpan)this[AcquisitionIntervalName];

            set => this[AcquisitionIntervalName] = value;
        }
        [ConfigurationProperty(AuthorizationHeaderKeyName)]
        public string AuthorizationHeaderKey
        {
            get => (string)this[AuthorizationHeaderKeyName];

            set => this[AuthorizationHeaderKeyName] = value;
        }

        [ConfigurationProperty(AuthorizationHeaderValueName)]
        public string AuthorizationHeaderValue
        {
            get => (string)this[AuthorizationHeaderValueName];

            set => this[AuthorizationHeaderValueName] = value;
        }
        [ConfigurationProperty(ProxyAddressName)]
        public string ProxyAddress
        {
            get => (string)this[ProxyAddressName];

            set => this[ProxyAddressName] = value;
        }
    }
}
