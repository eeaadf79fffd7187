/*
 * Checks configuration validation for the interventions and complaints text-file imports. Validate
 * builds a throwaway Platform and lets a test configure connectors through the platform helpers.
 * It then runs the store's validation with any extra version validators and flattens the errors to
 * strings. An error tied to a property reads "Property: message", and other errors are the bare
 * resource text. The tests cover required mapped fields, duplicate fields and mappings, a
 * connector saved without a provider, and how address fields, coordinates and geocoder settings
 * depend on the geolocation flag.
 */
using System;
using System.Linq;
using FendaVia.Em2s.Configuration;
using Lordetro.Em2s.NetworkInterventions.Connectors;
using Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;
using Lordetro.Em2s.NetworkInterventions.Entities;
using Xunit;
using C = Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints.ComplaintTextFileFieldType;
using I = Lordetro.Em2s.NetworkInterventions.Connectors.InterventionTextFileFieldType;

namespace Lordetro.Em2s.NetworkInterventions.Tests
{
    public class ValidationTests
    {
        /// <summary>Validates a configuration as the platform does before saving it.</summary>
        private static string[] Validate(Action<Platform> configure, params IConfigurationVersionValidator[] validators)
        {
            // The platform is disposed when Validate returns, so configure must finish all setup
            // before validation runs.
            using var platform = new Platform();
            configure(platform);
            // The expected arrays in the tests compare against these strings in the order the
            // store yields them, so that order is part of what is checked.
            return platform.Store.Validate(validators).Select(error => error.ToString()).ToArray();
        }

        [Fact]
        public void AnInterventionsImportConfigurationIsValidated()
        {
            var validator = new InterventionsConnectorValidator();

            // With id, creation date, type and both coordinates mapped there is no error. Dropping
            // the creation date field yields the creation-date error alone.
            Assert.Empty(Validate(platform => platform.Interventions(I.Id, I.CreationDate, I.Type, I.Latitude, I.Longitude), validator));
            Assert.Equal(new[] { InterventionResources.ValidationCreationDateError }, Validate(platform => platform.Interventions(I.Id, I.Type, I.Latitude, I.Longitude), validator));
        }

        [Fact]
        public void AComplaintsImportConfigurationIsValidated()
        {
            var validator = new ComplaintsConnectorValidator();

            Assert.Empty(Validate(platform => platform.Complaints(C.Id, C.CreationDate, C.Type, C.Latitude, C.Longitude), validator));
            // For complaints, leaving out the id field reports the missing-id error instead.
            Assert.Equal(new[] { ComplaintResources.ValidationIdError }, Validate(platform => platform.Complaints(C.CreationDate, C.Type, C.Latitude, C.Longitude), validator));
        }

        [Fact]
        public void TheInterventionTextFileProviderChecksItsMappings()
        {
            // This case maps Domain twice and clears the domain mappings, with no extra validator
            // passed. The expected errors come in this order: the duplicate-field error, the
            // missing id, creation date and type fields, then the missing domain mappings.
            Assert.Equal(
                new[] { InterventionResources.ValidationFieldsDuplicateError, InterventionResources.ValidationIdError, InterventionResources.ValidationCreationDateError, InterventionResources.ValidationTypeError, InterventionResources.ValidationDomainError },
                Validate(platform => ((InterventionTextFileProvider)platform.Interventions(I.Domain, I.Domain).Provider).DomainMappings.Clear()));
            // A second mapping for the value "eau" is reported as a duplicate domain mapping, so
            // the helper's provider already maps that value.
            Assert.Equal(
                new[] { InterventionResources.ValidationDomainDuplicateError },
                Validate(platform => ((InterventionTextFileProvider)platform.Interventions(I.Id, I.CreationDate, I.Type).Provider).DomainMappings.Add(new NetworkInterventionsTextFileDomainMapping { Value = "eau", Domain = "Other" })));
        }

        [Fact]
        public void TheComplaintTextFileProviderChecksItsMappings()
        {
            Assert.Equal(
                new[] { ComplaintResources.ValidationFieldsDuplicateError, ComplaintResources.ValidationIdError, ComplaintResources.ValidationCreationDataError, ComplaintResources.ValidationComplaintTypeError, ComplaintResources.ValidationDomainError },
                Validate(platform => ((ComplaintTextFileProvider)platform.Complaints(C.ComplaintDomain, C.ComplaintDomain).Provider).DomainMappings.Clear()));
            // Clearing only the type mappings gives the type-mapping error. It is separate from
            // the missing type-field error in the case above.
            Assert.Equal(
                new[] { ComplaintResources.ValidationTypeError },
                Validate(platform => ((ComplaintTextFileProvider)platform.Complaints(C.Id, C.CreationDate, C.Type).Provider).TypeMappings.Clear()));
            // Duplicate domain and type mappings are both reported, domain first, so one
            // validation pass collects every mapping problem.
            Assert.Equal(
                new[] { ComplaintResources.ValidationDomainDuplicateError, ComplaintResources.ValidationTypeDuplicateError },
                Validate(platform =>
                {
                    var provider = (ComplaintTextFileProvider)platform.Complaints(C.Id, C.CreationDate, C.Type).Provider;
                    provider.DomainMappings.Add(new NetworkInterventionsTextFileDomainMapping { Value = "eau", Domain = "Other" });
                    provider.TypeMappings.Add(new NetworkInterventionsTextFileTypeMapping { ExternalType = "NOISE", Type = platform.Noise });
                }));
        }

        [Fact]
        public void AConnectorNeedsAProvider()
        {
            // The missing-provider error is tied to the Provider property, so it carries that
            // prefix.
            var missing = "Provider: " + NetworkInterventionsResources.ProviderMissing;

            // One bare connector of each kind yields the same error twice.
            Assert.Equal(new[] { missing, missing }, Validate(platform =>
            {
                platform.Store.Save(new InterventionsConnector());
                platform.Store.Save(new ComplaintsConnector());
            }));
        }

        [Fact]
        public void TheInterventionsConnectorValidatorChecksTheLocationFields()
        {
            var validator = new InterventionsConnectorValidator();

            // Turning geolocation on while mapping coordinates instead of address fields gives
            // three kinds of error. Each missing address field is reported, then each coordinate
            // that may not be set, then the absent geocoder settings as a field-less error.
            Assert.Equal(
                new[] { "AddressLine: " + InterventionUIResources.ValidationAddressLineError, "City: " + InterventionUIResources.ValidationCityError, "PostCode: " + InterventionUIResources.ValidationPostCodeError, "Latitude: " + InterventionUIResources.LatitudeCannotBeDefined, "Longitude: " + InterventionUIResources.LongitudeCannotBeDefined, InterventionUIResources.GisCoordinatesLocatorSettingsMustBeSpecified },
                Validate(platform => platform.Interventions(I.Id, I.CreationDate, I.Type, I.Latitude, I.Longitude).GeolocateInterventions = true, validator));
            // Address fields together with saved geocoder settings satisfy every geolocation rule,
            // so no error is reported.
            Assert.Empty(Validate(platform =>
            {
                platform.Interventions(I.Id, I.CreationDate, I.Type, I.AddressLine, I.City, I.PostCode).GeolocateInterventions = true;
                platform.Store.Save(new GisCoordinatesLocatorSettings { Url = "http://127.0.0.1/geocode", ApiKey = "key", ApiToken = "token", CountryCode = "FR" });
            }, validator));
            // Without geolocation, mapping neither coordinate gives one field-less error. Mapping
            // only one coordinate blames the other field.
            Assert.Equal(new[] { InterventionUIResources.LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed }, Validate(platform => platform.Interventions(I.Id, I.CreationDate, I.Type), validator));
            Assert.Equal(new[] { "Longitude: " + InterventionUIResources.LongitudeMustBeDefinedIfLatitudeDefined }, Validate(platform => platform.Interventions(I.Id, I.CreationDate, I.Type, I.Latitude), validator));
            Assert.Equal(new[] { "Latitude: " + InterventionUIResources.LatitudeMustBeDefinedIfLongitudeDefined }, Validate(platform => platform.Interventions(I.Id, I.CreationDate, I.Type, I.Longitude), validator));
        }

        [Fact]
        public void TheComplaintsConnectorValidatorChecksTheLocationFields()
        {
            var validator = new ComplaintsConnectorValidator();

            // The same location rules apply to complaints, reported in the same order with the
            // complaint resource messages.
            Assert.Equal(
                new[] { "AddressLine: " + ComplaintUIResources.ValidationAddressLineError, "City: " + ComplaintUIResources.ValidationCityError, "PostCode: " + ComplaintUIResources.ValidationPostCodeError, "Latitude: " + ComplaintUIResources.LatitudeCannotBeDefined, "Longitude: " + ComplaintUIResources.LongitudeCannotBeDefined, ComplaintUIResources.GisCoordinatesLocatorSettingsMustBeSpecified },
                Validate(platform => platform.Complaints(C.Id, C.CreationDate, C.Type, C.Latitude, C.Longitude).GeolocateComplaints = true, validator));
            Assert.Equal(new[] { ComplaintUIResources.LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed }, Validate(platform => platform.Complaints(C.Id, C.CreationDate, C.Type), validator));
            Assert.Equal(new[] { "Longitude: " + ComplaintUIResources.LongitudeMustBeDefinedIfLatitudeDefined }, Validate(platform => platform.Complaints(C.Id, C.CreationDate, C.Type, C.Latitude), validator));
            Assert.Equal(new[] { "Latitude: " + ComplaintUIResources.LatitudeMustBeDefinedIfLongitudeDefined }, Validate(platform => platform.Complaints(C.Id, C.CreationDate, C.Type, C.Longitude), validator));
        }
    }
}
