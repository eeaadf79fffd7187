/*
 * Holds persisted settings for a GIS coordinate locator: credentials, country code, service URL,
 * spatial reference system name and three accuracy thresholds. The constructor fills in defaults.
 * OnSave restores the default reference system if it has been blanked. OnValidate reports missing
 * or non-positive thresholds and then checks that the three are ordered good ≥ medium ≥ bad.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Data;

using Lordetro.Em2s.NetworkInterventions.Entities;

namespace Lordetro.Em2s.NetworkInterventions.Entities {

    [DataContract(Namespace = "http://schemas.vendor.example/em2s/1.0.0")]
    [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.GisCoordinatesLocatorSettings))]
    public sealed class GisCoordinatesLocatorSettings
      : EntityBase {

        private const String defaultSrs = "WGS84";
        /// <summary>
        /// The default thresholds already satisfy the ordering OnValidate demands: good 90 ≥ medium
        /// 80 ≥ bad 70.
        /// </summary>
        private const Double goodAccuracyValue = 90;
        private const Double mediumAccuracyValue = 80;
        private const Double badAccuracyValue = 70;

        public GisCoordinatesLocatorSettings() : base() {

            this.Srs = defaultSrs;
            this.GoodAccuracy = goodAccuracyValue;
            this.MediumAccuracy = mediumAccuracyValue;
            this.BadAccuracy = badAccuracyValue;

            // Name and Mnemonic both take the type's localized display name, so every new instance
            // starts with identical values for the two.
            this.Name = AttributeHelper.GetDisplayName(this.GetType());
            this.Mnemonic = AttributeHelper.GetDisplayName(this.GetType());
        }

        [ConfigurationPersistable()]
        [DataMember()]
        [Required()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.ApiKey))]
        public String ApiKey { get; set; }

        [ConfigurationPersistable()]
        [DataMember()]
        [Required()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.ApiToken))]
        public String ApiToken { get; set; }

        [ConfigurationPersistable()]
        [DataMember()]
        [Required()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.CountryCode))]
        public String CountryCode { get; set; }

        [ConfigurationPersistable()]
        [DataMember()]
        [Required()]
        [Url()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.Url))]
        public String Url { get; set; }

        [ConfigurationPersistable()]
        [DataMember()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.Srs))]
        public String Srs { get; set; }

        [ConfigurationPersistable()]
        [DataMember()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.GoodAccuracy))]
        public Double? GoodAccuracy { get; set; }

        [ConfigurationPersistable()]
        [DataMember()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.MediumAccuracy))]
        public Double? MediumAccuracy { get; set; }

        [ConfigurationPersistable()]
        [DataMember()]
        [LocalizableDisplayName(typeof(EntitiesResourcesUI), nameof(EntitiesResourcesUI.BadAccuracy))]
        public Double? BadAccuracy { get; set; }

        protected override void OnSave(IEntitySavingContext context) {

            // The base save runs first, and then a null, empty or whitespace-only Srs is replaced
            // with the default so it is not stored blank.
            base.OnSave(context);

            if (String.IsNullOrWhiteSpace(this.Srs)) {
                this.Srs = GisCoordinatesLocatorSettings.defaultSrs;
            }
        }

        protected override void OnValidate(IObjectValidationContext context) {

            // Problems are reported through context.AddPropertyError rather than thrown, so
            // several errors can come out of one validation.
            base.OnValidate(context);

            // Each threshold that is null, zero or negative gets its own error; for example,
            // GoodAccuracy 0 with BadAccuracy null reports two errors.
            if (!this.GoodAccuracy.HasValue || this.GoodAccuracy <= 0) {
                context.AddPropertyError(() => this.GoodAccuracy, EntitiesResources.DefaultGoodAccuracyValue);
            }

            if (!this.MediumAccuracy.HasValue || this.MediumAccuracy <= 0) {
                context.AddPropertyError(() => this.MediumAccuracy, EntitiesResources.DefaultMediumAccuracyValue);
            }

            if (!this.BadAccuracy.HasValue || this.BadAccuracy <= 0) {
                context.AddPropertyError(() => this.BadAccuracy, EntitiesResources.DefaultBadAccuracyValue);
            }

            // Ordering is compared only when all three values are present, and non-positive values
            // still reach these comparisons. Each of the first two comparisons returns after its
            // error, so at most one ordering error is reported: with good 80, medium 90 and bad
            // 95, only "bad above good" is reported.
            if (this.GoodAccuracy.HasValue) {
                if (this.MediumAccuracy.HasValue) {
                    if (this.BadAccuracy.HasValue) {
                        if (this.BadAccuracy > this.GoodAccuracy) {
                            context.AddPropertyError(() => this.BadAccuracy, EntitiesResources.BadAccuracyCannotBeGreaterThanGoodAccuracy);
                            return;
                        }

                        if (this.BadAccuracy > this.MediumAccuracy) {
                            context.AddPropertyError(() => this.BadAccuracy, EntitiesResources.BadAccuracyCannotBeGreaterThanMediumAccuracy);
                            return;
                        }

                        // This check is reached only when bad is at or below both of the others;
                        // for example, good 80, medium 90 and bad 70 reports medium above good.
                        if (this.MediumAccuracy > this.GoodAccuracy) {
                            context.AddPropertyError(() => this.MediumAccuracy, EntitiesResources.MediumAccuracyCannotBeGreaterThanGoodAccuracy);
                        }
                    }
                }
            }
        }
    }
}
