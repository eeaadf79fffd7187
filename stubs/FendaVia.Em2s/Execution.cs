// Stand-in for the EM2S platform: the application, its services, execution and acquisition contexts, connectors.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using FendaVia.Em2s.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace FendaVia.Em2s
{
    public interface IProgress
    {
        void Report(decimal? value, string operation);
    }

    public abstract class AcquisitionOptionsBase
    {
        protected AcquisitionOptionsBase(DateTime? startTime, DateTime endTime, CancellationToken cancellationToken, IProgress progress)
        {
            StartTime = startTime;
            EndTime = endTime;
            CancellationToken = cancellationToken;
            Progress = progress;
        }

        public DateTime? StartTime { get; }

        public DateTime EndTime { get; }

        public CancellationToken CancellationToken { get; }

        public IProgress Progress { get; }
    }
}

namespace FendaVia.Em2s.Execution
{
    public interface IExecutionApplication
    {
        T GetService<T>();
    }

    public interface IEntityStoreServiceRegistration
    {
        void RegisterEntityStoreService(Type contractType, Type implementationType);

        void RegisterEntityStoreService(Type contractType, object instance);
    }

    public static class EntityStoreServiceRegistrationExtensions
    {
        public static void RegisterEntityStoreService<TContract, TImplementation>(this IEntityStoreServiceRegistration registration) where TImplementation : TContract =>
            registration.RegisterEntityStoreService(typeof(TContract), typeof(TImplementation));

        public static void RegisterEntityStoreService<TContract>(this IEntityStoreServiceRegistration registration, TContract instance) =>
            registration.RegisterEntityStoreService(typeof(TContract), instance);
    }

    /// <summary>The platform's application: the entity store and the services the modules register.</summary>
    public sealed class ExecutionApplication : IExecutionApplication, IEntityStoreServiceRegistration
    {
        private readonly ServiceCollection services = new ServiceCollection();
        private ServiceProvider provider;

        public ExecutionApplication(EntityStore entityStore)
        {
            EntityStore = entityStore;
            services.AddSingleton<IExecutionApplication>(this);
            services.AddSingleton(entityStore);
        }

        public EntityStore EntityStore { get; }

        public void RegisterEntityStoreService(Type contractType, Type implementationType)
        {
            services.AddSingleton(contractType, implementationType);
            provider = null;
        }

        public void RegisterEntityStoreService(Type contractType, object instance)
        {
            services.AddSingleton(contractType, instance);
            provider = null;
        }

        public T GetService<T>() => (provider ??= services.BuildServiceProvider()).GetService<T>();
    }

    public interface ITimeService
    {
        DateTime ConvertTimeToUtc(DateTime time);
    }

    /// <summary>Reads times in the platform's time zone.</summary>
    public sealed class TimeService : ITimeService
    {
        public TimeService(SystemTimeZone timeZone) => TimeZone = timeZone;

        public SystemTimeZone TimeZone { get; }

        public DateTime ConvertTimeToUtc(DateTime time) =>
            TimeZone.ConvertTimeToUtc(time) ?? throw new ArgumentException($"{time} does not exist in {TimeZone.Name}.", nameof(time));
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ExecutionPersistableAttribute : Attribute
    {
    }

    /// <summary>Keeps the execution state ([ExecutionPersistable] properties) of the objects it saves.</summary>
    public sealed class ExecutionRepository
    {
        private readonly Dictionary<Guid, Dictionary<string, object>> states = new Dictionary<Guid, Dictionary<string, object>>();

        public void Save(IEnumerable<IObjectBase> objects)
        {
            foreach (var item in objects)
                states[item.Id] = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(property => property.IsDefined(typeof(ExecutionPersistableAttribute)))
                    .ToDictionary(property => property.Name, property => property.GetValue(item));
        }

        public IReadOnlyDictionary<string, object> GetState(Guid id) => states.TryGetValue(id, out var state) ? state : null;
    }

    public interface IExecutionContext
    {
        IExecutionApplication Application { get; }

        EntityStore EntityStore { get; }

        ITimeService TimeService { get; }

        ExecutionRepository ExecutionRepository { get; }
    }

    public sealed class PlatformExecutionContext : IExecutionContext
    {
        public PlatformExecutionContext(ExecutionApplication application, ITimeService timeService)
        {
            Application = application;
            EntityStore = application.EntityStore;
            TimeService = timeService;
        }

        public IExecutionApplication Application { get; }

        public EntityStore EntityStore { get; }

        public ITimeService TimeService { get; }

        public ExecutionRepository ExecutionRepository { get; } = new ExecutionRepository();
    }

    public interface IAcquisitionContextBase
    {
        IExecutionApplication Application { get; }

        EntityStore EntityStore { get; }

        ITimeService TimeService { get; }

        CancellationToken CancellationToken { get; }

        T GetService<T>();

        void ReportError(string format, params object[] args);

        void ReportWarning(string format, params object[] args);
    }

    /// <summary>Collects the errors and warnings of an acquisition, formatted with their arguments.</summary>
    public abstract class AcquisitionContextBase : IAcquisitionContextBase
    {
        private readonly List<string> errors = new List<string>();
        private readonly List<string> warnings = new List<string>();

        protected AcquisitionContextBase(IExecutionContext executionContext, AcquisitionOptionsBase options)
        {
            Application = executionContext.Application;
            EntityStore = executionContext.EntityStore;
            TimeService = executionContext.TimeService;
            CancellationToken = options.CancellationToken;
        }

        public IExecutionApplication Application { get; }

        public EntityStore EntityStore { get; }

        public ITimeService TimeService { get; }

        public CancellationToken CancellationToken { get; }

        protected IReadOnlyCollection<string> Errors => errors;

        protected IReadOnlyCollection<string> Warnings => warnings;

        public T GetService<T>() => Application.GetService<T>();

        public void ReportError(string format, params object[] args) => errors.Add(Format(format, args));

        public void ReportWarning(string format, params object[] args) => warnings.Add(Format(format, args));

        /// <summary>Fills the placeholders that have an argument; those that have none stay as written.</summary>
        private static string Format(string format, object[] args) =>
            Regex.Replace(format, @"\{(\d+)(:[^}]*)?\}", match =>
            {
                var index = int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
                return index < args.Length ? ("{0" + match.Groups[2].Value + "}").FormatCurrentCulture(args[index]) : match.Value;
            });
    }

    public enum ConnectorStatus
    {
        Idle,
        Acquiring,
        Cancelled,
        Faulted
    }

    public abstract class Connector : EntityBase
    {
        public ConnectorStatus Status { get; set; }

        protected override void OnValidate(IObjectValidationContext context)
        {
            base.OnValidate(context);
            OnValidate((IConfigurationVersionObjectValidationContext)context);
        }

        protected virtual void OnValidate(IConfigurationVersionObjectValidationContext context)
        {
        }
    }

    /// <summary>How a connector chooses the start of its first acquisition.</summary>
    public abstract class DataConnectorFirstAcquisitionStrategyBase
    {
    }

    public sealed class AbsoluteDataConnectorFirstAcquisitionStrategy : DataConnectorFirstAcquisitionStrategyBase
    {
        public DateTime StartTime { get; set; }
    }
}
