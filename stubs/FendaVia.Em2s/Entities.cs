// Stand-in for the EM2S platform: entities, their store, saving and configuration validation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using FendaVia.Em2s.Configuration;

namespace FendaVia.Em2s
{
    public interface IIdentifiable<out T>
    {
        T Id { get; }
    }

    public interface IObjectBase : IIdentifiable<Guid>
    {
    }

    public interface IEntitySavingContext
    {
        EntityStore EntityStore { get; }
    }

    public abstract class EntityBase : IObjectBase
    {
        protected EntityBase()
        {
            Id = Guid.NewGuid();
        }

        protected EntityBase(string name) : this()
        {
            Name = name;
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Mnemonic { get; set; }

        protected virtual void OnSave(IEntitySavingContext context)
        {
        }

        protected virtual void OnValidate(IObjectValidationContext context)
        {
        }

        internal void Save(IEntitySavingContext context) => OnSave(context);

        internal void Validate(IObjectValidationContext context) => OnValidate(context);
    }

    /// <summary>A reference from a configuration object to an entity of the store.</summary>
    public sealed class EntityReference<T> where T : EntityBase
    {
        public T Instance { get; set; }
    }

    /// <summary>A time zone entity converting times to and from UTC.</summary>
    public sealed class SystemTimeZone : EntityBase
    {
        public SystemTimeZone(TimeZoneInfo timeZone) : base(timeZone.Id)
        {
            TimeZone = timeZone;
        }

        public TimeZoneInfo TimeZone { get; }

        /// <returns>The UTC time, or <see langword="null"/> for a time that does not exist in this zone.</returns>
        public DateTime? ConvertTimeToUtc(DateTime localTime)
        {
            var time = DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified);
            return TimeZone.IsInvalidTime(time) ? null : TimeZoneInfo.ConvertTimeToUtc(time, TimeZone);
        }

        public DateTime ConvertTimeFromUtc(DateTime utcTime) =>
            TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcTime, DateTimeKind.Utc), TimeZone);
    }

    public sealed class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public sealed class IntervalTime
    {
        public IntervalTime(DateTime? start, DateTime? end)
        {
            Start = start;
            End = end;
        }

        public DateTime? Start { get; }

        public DateTime? End { get; }
    }

    public enum ObjectValidationErrorType
    {
        Error,
        ValueRequired,
        ChildValidator
    }

    public class ObjectValidationError
    {
        public ObjectValidationError(ObjectValidationErrorType type, string message)
        {
            Type = type;
            Message = message;
        }

        public ObjectValidationErrorType Type { get; }

        public string Message { get; }

        public override string ToString() => Message;
    }

    public class PropertyObjectValidationError : ObjectValidationError
    {
        public PropertyObjectValidationError(ObjectValidationErrorType type, string message, string propertyName) : base(type, message)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }

        public override string ToString() => PropertyName + ": " + Message;
    }

    public interface IObjectValidationContext
    {
        object Instance { get; }

        void AddError(string message);

        void AddError(ObjectValidationError error);

        void AddPropertyError<T>(Expression<Func<T>> property, string message);
    }

    public interface IContextualValidatableObject
    {
        void Validate(IObjectValidationContext context);
    }

    /// <summary>The entities of a configuration, with the platform's save and validate entry points.</summary>
    public sealed class EntityStore : IEntitySavingContext
    {
        private readonly List<EntityBase> entities = new List<EntityBase>();

        EntityStore IEntitySavingContext.EntityStore => this;

        public IReadOnlyList<T> GetAll<T>() => entities.OfType<T>().ToList();

        public T Get<T>(Guid id) where T : EntityBase => entities.OfType<T>().SingleOrDefault(entity => entity.Id == id);

        /// <summary>Saves an entity: runs its OnSave, then keeps it.</summary>
        public T Save<T>(T entity) where T : EntityBase
        {
            entity.Save(this);
            if (!entities.Contains(entity)) entities.Add(entity);
            return entity;
        }

        /// <summary>
        /// Validates every entity (DataAnnotations, OnValidate, IContextualValidatableObject) and the objects
        /// of its configuration-persistable properties, then runs the configuration version validators.
        /// </summary>
        public IReadOnlyList<ObjectValidationError> Validate(params IConfigurationVersionValidator[] validators)
        {
            var context = new ValidationContext(this);
            foreach (var entity in entities) context.ValidateObject(entity);
            foreach (var validator in validators) validator.Validate(context);
            return context.Errors;
        }

        private sealed class ValidationContext : IConfigurationVersionValidationContext, IConfigurationVersionObjectValidationContext
        {
            private readonly List<ObjectValidationError> errors = new List<ObjectValidationError>();
            private readonly HashSet<object> validated = new HashSet<object>(ReferenceEqualityComparer.Instance);

            public ValidationContext(EntityStore store) => EntityStore = store;

            public EntityStore EntityStore { get; }

            public object Instance { get; private set; }

            public IReadOnlyList<ObjectValidationError> Errors => errors;

            public void AddError(string message) => errors.Add(new ObjectValidationError(ObjectValidationErrorType.Error, message));

            public void AddError(ObjectValidationError error) => errors.Add(error);

            public void AddPropertyError<T>(Expression<Func<T>> property, string message) =>
                errors.Add(new PropertyObjectValidationError(ObjectValidationErrorType.Error, message, ((MemberExpression)property.Body).Member.Name));

            public void ValidateObject(object instance)
            {
                if (instance is null || instance is string || instance.GetType().IsValueType || !validated.Add(instance)) return;
                if (instance is IEnumerable items)
                {
                    foreach (var item in items) ValidateObject(item);
                    return;
                }

                var results = new List<ValidationResult>();
                Validator.TryValidateObject(instance, new System.ComponentModel.DataAnnotations.ValidationContext(instance), results, true);
                foreach (var result in results)
                    errors.Add(new PropertyObjectValidationError(ObjectValidationErrorType.ValueRequired, result.ErrorMessage, result.MemberNames.FirstOrDefault()));

                Instance = instance;
                (instance as EntityBase)?.Validate(this);
                (instance as IContextualValidatableObject)?.Validate(this);

                foreach (var property in instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (property.IsDefined(typeof(ConfigurationPersistableAttribute)) && property.GetIndexParameters().Length == 0 && !typeof(EntityBase).IsAssignableFrom(property.PropertyType))
                        ValidateObject(property.GetValue(instance));
            }
        }
    }
}

namespace FendaVia.Em2s.Configuration
{
    /// <summary>Marks a property saved with the configuration.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ConfigurationPersistableAttribute : Attribute
    {
    }

    public interface IConfigurationVersionValidationContext
    {
        EntityStore EntityStore { get; }

        void AddError(ObjectValidationError error);
    }

    public interface IConfigurationVersionObjectValidationContext : IObjectValidationContext
    {
        EntityStore EntityStore { get; }
    }

    /// <summary>Validates the objects of the entity store before they are saved in a configuration version.</summary>
    public interface IConfigurationVersionValidator
    {
        void Validate(IConfigurationVersionValidationContext context);
    }
}
