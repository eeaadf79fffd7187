/*
 * Checks the module's display names and resource texts by reflection over the assembly that holds
 * Intervention. One test reads the name, mnemonic and an enum field's display name directly.
 * Another calls every public static string property of the resource classes. A third resolves
 * every LocalizableDisplayNameAttribute found on a type or one of its declared members against its
 * resource class and compares the two texts.
 */
using System;
using System.Linq;
using System.Reflection;
using FendaVia.Em2s;
using Lordetro.Em2s.NetworkInterventions.Entities;
using Xunit;

namespace Lordetro.Em2s.NetworkInterventions.Tests
{
    public class DisplayNameTests
    {
        /// <summary>
        /// Every scan in these tests starts from this assembly, so resource classes or attributes
        /// in other assemblies are never checked.
        /// </summary>
        private static readonly Assembly Module = typeof(Intervention).Assembly;

        [Fact]
        public void NewLocatorSettingsTakeTheirNameFromTheResources()
        {
            var settings = new GisCoordinatesLocatorSettings();

            Assert.Equal("GIS coordinates locator settings", settings.Name);
            Assert.Equal(EntitiesResourcesUI.GisCoordinatesLocatorSettings, settings.Mnemonic);
            // The text comes from the attribute on the Good field, read through AttributeHelper,
            // not from the enum value's name.
            Assert.Equal("Bonne", AttributeHelper.GetDisplayName(typeof(GeoLocationAccuracy).GetField(nameof(GeoLocationAccuracy.Good))));
        }

        [Fact]
        public void EveryResourcePropertyReturnsItsText()
        {
            var properties = Module.GetTypes()
                .Where(type => type.Name.EndsWith("Resources") || type.Name.EndsWith("ResourcesUI"))
                .SelectMany(type => type.GetProperties(BindingFlags.Public | BindingFlags.Static))
                .Where(property => property.PropertyType == typeof(string))
                .ToList();

            // The test fails when a resource class gains or loses its only string property. A
            // class with no public static string property is not counted.
            Assert.Equal(9, properties.Select(property => property.DeclaringType).Distinct().Count());
            // GetValue(null) works only because the properties are static. The message names
            // Type.Property, so a failure shows which text is empty.
            Assert.All(properties, property => Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.DeclaringType.Name + "." + property.Name));
        }

        [Fact]
        public void EveryLocalizableDisplayNameNamesAResourceText()
        {
            // DeclaredOnly makes each member appear once, under the type that declares it, instead
            // of again under every derived type. NonPublic also brings in private members.
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            var attributes = Module.GetTypes()
                .SelectMany(type => type.GetMembers(all).Append(type))
                .SelectMany(member => member.GetCustomAttributes<LocalizableDisplayNameAttribute>())
                .ToList();

            // Without this check, an empty scan would let Assert.All pass on nothing.
            Assert.NotEmpty(attributes);
            Assert.All(attributes, attribute =>
            {
                // The null-conditional call yields null when no such public static property
                // exists, and the next assertion then fails with the resource name.
                var text = attribute.ResourceType.GetProperty(attribute.ResourceName, BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
                Assert.False(string.IsNullOrEmpty((string)text), attribute.ResourceType.Name + "." + attribute.ResourceName);
                // The attribute's DisplayName must return exactly the resource text.
                Assert.Equal(text, attribute.DisplayName);
            });
        }
    }
}
