using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Diagnostics;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Data.Text;
using FendaVia.Em2s.Execution;
using FendaVia.Em2s.IO;

namespace Lordetro.Em2s.NetworkInterventions.Connectors {
    /// <summary>
    ///   Intervention text file provider.
    /// </summary>
    [DataContract(Namespace = "http://schemas.fendavia.com/em2s/1.0.0")]
    [LocalizableDisplayName(typeof (InterventionUIResources), nameof(InterventionUIResources.InterventionTextFileProvider))]
    public class InterventionTextFileProvider : InterventionsProviderBase, IFileAcquisitionProvider, IContextualValidatableObject {
        /// <summary>
        /// Shared by every instance and exposed through the TraceSource override.
        /// </summary>
        private static readonly TraceSource traceSource = TraceSourceExtensions.Create<InterventionTextFileProvider>();
        private Collection<InterventionTextFileFieldMapping> fieldMappings;
        private Collection<NetworkInterventionsTextFileDomainMapping> domainMappings;
        private Collection<NetworkInterventionsTextFileTypeMapping> typeMappings;
        private TextDataReaderSettingsConfiguration formatSettings;

        /// <summary>
        /// Initializes a new instance of the <see cref="InterventionTextFileProvider"/> class.
        /// </summary>
        public InterventionTextFileProvider() {
            // Every collection starts empty, so Validate and the field parsers can enumerate them
            // on a freshly built provider.
            formatSettings = new TextDataReaderSettingsConfiguration();
            fieldMappings = new Collection<InterventionTextFileFieldMapping>();
            domainMappings = new Collection<NetworkInterventionsTextFileDomainMapping>();
            typeMappings = new Collection<NetworkInterventionsTextFileTypeMapping>();
        }

        /// <summary>
        ///   Gets or sets the intervention file provider.
        /// </summary>
        /// <value>
        ///   The intervention file provider.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.FileProvider))]
        [Required]
        public FileProvider FileProvider { get; set; }

        /// <summary>
        /// Hands the same file provider to FileAcquisition through the interface.
        /// </summary>
        FileProvider IFileAcquisitionProvider.FileProvider {
            get { return FileProvider; }
        }

        /// <summary>
        ///   Gets or sets the file name pattern.
        /// </summary>
        /// <value>
        ///   The file name pattern.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.Pattern))]
        [Required]
        public string Pattern { get; set; }

        /// <summary>
        ///   Gets or sets the backup list of paths folders.
        /// </summary>
        /// <value>
        ///   The backup list of folders.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.BackupPath))]
        [Required]
        public string BackupPath { get; set; }

        /// <summary>
        ///   Gets or sets the field mappings.
        /// </summary>
        /// <value>
        ///   The field mappings.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.FieldMapping))]
        public Collection<InterventionTextFileFieldMapping> FieldMappings {
            get { return fieldMappings; }
            set {
                fieldMappings = value;
            }
        }

        /// <summary>
        ///   Gets or sets the domain mappings.
        /// </summary>
        /// <value>
        ///   The domain mappings.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.DomainMapping))]
        public Collection<NetworkInterventionsTextFileDomainMapping> DomainMappings {
            get { return domainMappings; }
            set {
                domainMappings = value;
            }
        }

        /// <summary>
        ///   Gets or sets the type mappings.
        /// </summary>
        /// <value>
        ///   The type mappings.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.NetworkInterventionsTextFileTypeMapping))]
        public Collection<NetworkInterventionsTextFileTypeMapping> TypeMappings {
            get { return typeMappings; }
            set {
                typeMappings = value;
            }
        }

        /// <summary>
        ///   Gets or sets the format settings.
        /// </summary>
        /// <value>
        ///   The format settings.
        /// </value>
        [DataMember]
        [ConfigurationPersistable]
        [LocalizableDisplayName(typeof(InterventionUIResources), nameof(InterventionUIResources.FormatSettings))]
        [Required]
        public TextDataReaderSettingsConfiguration FormatSettings {
            get { return formatSettings; }
            set {
                formatSettings = value;
            }
        }

        protected internal override TraceSource TraceSource {
            get { return traceSource; }
        }

        public override IReadOnlyCollection<Intervention> GetInterventions(INetworkInterventionsAcquisitionContext context) {
            // The line parser keeps this provider, so mappings and format settings are read while
            // each line is parsed.
            var textFileLineParser = new InterventionTextFileLineParser(this);
            var fileReader = new TextFileReader<Intervention>(textFileLineParser, formatSettings);
            var fileAcquisition = new FileAcquisition<Intervention>(this, fileReader);

            var options = new FileAcquisitionOptions {
                Pattern = Pattern
            };

            // Null entries returned by the acquisition are dropped before parents are resolved.
            var interventions = fileAcquisition.GetData(options, context).Where(intervention => intervention != null).ToList();

            // Without a resolver, interventions are returned with Parent and ParentId left as
            // parsed.
            if (ParentEntityResolver != null) {
                foreach (Intervention intervention in interventions) {
                    EntityBase parentEntity = ParentEntityResolver.Resolve(context.Application, intervention, null);

                    // An unresolved intervention is reported but stays in the result, with no
                    // parent set.
                    if (parentEntity == null) {
                        context.ReportError(InterventionResources.ResolvingParentEntityError);
                        continue;
                    }

                    intervention.Parent = parentEntity;
                    intervention.ParentId = parentEntity.Id;
                }
            }

            return interventions;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Validate(IObjectValidationContext context) {
            // Two mappings with the same Type give fewer groups than items, for example 3 mappings
            // in 2 groups. The field parsers look mappings up with Single or SingleOrDefault,
            // which throw on such duplicates.
            if (fieldMappings.GroupBy(field => field.Type).Count() != fieldMappings.Count()) {
                // You cannot have more than one field mapping per type.
                context.AddError(InterventionResources.ValidationFieldsDuplicateError);
            }

            // Every check runs, so one call can add several errors.
            if (fieldMappings.FirstOrDefault(field => field.Type == InterventionTextFileFieldType.Id) == null) {
                // 'Id' field mapping is required.
                context.AddError(InterventionResources.ValidationIdError);
            }

            if (fieldMappings.FirstOrDefault(field => field.Type == InterventionTextFileFieldType.CreationDate) == null) {
                // 'CreationDate' field mapping is required.
                context.AddError(InterventionResources.ValidationCreationDateError);
            }
            if (FieldMappings.FirstOrDefault(field => field.Type == InterventionTextFileFieldType.Type) == null) {
                // 'Type' field mapping is required.
                context.AddError(InterventionResources.ValidationTypeError);
            }

            // A Domain column needs at least one domain mapping to translate its values.
            if (fieldMappings.FirstOrDefault(field => field.Type == InterventionTextFileFieldType.Domain) != null && domainMappings.Count() == 0) {
                context.AddError(InterventionResources.ValidationDomainError);
            }

            // Domain mappings are compared by their external Value, which must be unique.
            if (domainMappings.GroupBy(domain => domain.Value).Count() != domainMappings.Count()) {
                //You cannot have two time as the same value.
                context.AddError(InterventionResources.ValidationDomainDuplicateError);
            }
        }
    }
}
