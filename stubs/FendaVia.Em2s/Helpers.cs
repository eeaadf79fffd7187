// Stand-in for the EM2S platform: attributes and helpers that the module calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Extensions.Options;

namespace FendaVia.Em2s
{
    /// <summary>A display name read from a static string property of a resource class.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        public LocalizableDisplayNameAttribute(Type resourceType, string resourceName)
        {
            ResourceType = resourceType;
            ResourceName = resourceName;
        }

        public Type ResourceType { get; }

        public string ResourceName { get; }

        public override string DisplayName =>
            (string)ResourceType.GetProperty(ResourceName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) ?? ResourceName;
    }

    public static class ValidationHelper
    {
        public static T IsNotNull<T>(this T value, string paramName = null)
        {
            if (value is null) throw new ArgumentNullException(paramName ?? nameof(value));
            return value;
        }

        public static void IsValidId(Guid? id)
        {
            if (id == Guid.Empty) throw new ArgumentException("The id must not be empty.", nameof(id));
        }

        public static void IsLatitude(double value)
        {
            if (double.IsNaN(value) || value < -90 || value > 90) throw new ArgumentOutOfRangeException(nameof(value), value, "A latitude lies between -90 and 90.");
        }

        public static void IsLongitude(double value)
        {
            if (double.IsNaN(value) || value < -180 || value > 180) throw new ArgumentOutOfRangeException(nameof(value), value, "A longitude lies between -180 and 180.");
        }

        public static void IsDefined<T>(T value) where T : struct, Enum
        {
            if (!Enum.IsDefined(value)) throw new ArgumentOutOfRangeException(nameof(value), value, "Undefined enumeration value.");
        }

        public static void IsUtcDateTime(DateTime? value)
        {
            if (value.HasValue && value.Value.Kind != DateTimeKind.Utc) throw new ArgumentException("The date and time must be in UTC.", nameof(value));
        }

        public static void HasNoMillisecond(DateTime value)
        {
            if (value.Ticks % TimeSpan.TicksPerSecond != 0) throw new ArgumentException("The date and time must hold whole seconds.", nameof(value));
        }
    }

    public static class DateTimeHelper
    {
        public static readonly DateTime UtcMinValue = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);

        public static readonly DateTime UtcMinValueInSeconds = UtcMinValue;

        public static DateTime SubtractWithoutExceedMinValue(DateTime value, TimeSpan span) =>
            value.Ticks - DateTime.MinValue.Ticks < span.Ticks ? DateTime.SpecifyKind(DateTime.MinValue, value.Kind) : value - span;

        public static DateTime AddWithoutExceedMaxValue(DateTime value, TimeSpan span) =>
            DateTime.MaxValue.Ticks - value.Ticks < span.Ticks ? DateTime.SpecifyKind(DateTime.MaxValue, value.Kind) : value + span;

        public static DateTime? SpecifyKind(DateTime? value, DateTimeKind kind) =>
            value.HasValue ? DateTime.SpecifyKind(value.Value, kind) : null;
    }

    public static class StringHelper
    {
        public static string FormatCurrentCulture(this string format, params object[] args) =>
            string.Format(CultureInfo.CurrentCulture, format, args);
    }

    public static class ReflectionHelper
    {
        public static PropertyInfo GetProperty<T>(Expression<Func<T, object>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return (PropertyInfo)((MemberExpression)body).Member;
        }
    }

    public static class AttributeHelper
    {
        public static string GetDisplayName(MemberInfo member) =>
            member.GetCustomAttribute<DisplayNameAttribute>()?.DisplayName ?? member.Name;
    }

    public static class TraceSourceExtensions
    {
        public static TraceSource Create<T>() => new TraceSource(typeof(T).FullName);

        public static void TraceError(this TraceSource traceSource, string message) =>
            traceSource.TraceEvent(TraceEventType.Error, 0, message);
    }

    public static class CollectionExtensions
    {
        public static ReadOnlyCollection<T> ToReadOnlyCollection<T>(this IEnumerable<T> items) =>
            new ReadOnlyCollection<T>(items.IsNotNull(nameof(items)).ToList());
    }

    public static class ConfigurationSettingsHelper
    {
        /// <summary>The section from the process's configuration file, else one holding its declared defaults.</summary>
        public static T GetSection<T>(string sectionName) where T : ConfigurationSection, new() =>
            ConfigurationManager.GetSection(sectionName) as T ?? new T();
    }

    public static class DelegateConfigurableOptions
    {
        public static IOptions<T> From<T>(Action<T> configure) where T : class, new()
        {
            var value = new T();
            configure?.Invoke(value);
            return Options.Create(value);
        }
    }
}
