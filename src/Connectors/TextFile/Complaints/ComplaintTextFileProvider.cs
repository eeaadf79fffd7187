namespace Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using FendaVia.Em2s;
using FendaVia.Em2s.Configuration;
using FendaVia.Em2s.Data.Text;
using FendaVia.Em2s.Execution;
using FendaVia.Em2s.IO;

/// <summary>
/// Text file provider for importing complaints.
/// </summary>
[DataContract(Namespace = "http://schemas.platform.example/em2s/1.0.0")]
[LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.ComplaintTextFileProvider))]
public class ComplaintTextFileProvider : ComplaintsProviderBase, IFileAcquisitionProvider, IContextualValidatableObject
{
    /// <summary>
    /// Shared by all instances.
    /// </summary>
    private static readonly TraceSource traceSource = TraceSourceExtensions.Create<ComplaintTextFileProvider>();

    private Collection<ComplaintTextFileFieldMapping> fieldMappings;
    private Collection<NetworkInterventionsTextFileDomainMapping> domainMappings;
    private Collection<NetworkInterventionsTextFileTypeMapping> typeMappings;
    private TextDataReaderSettingsConfiguration formatSettings;

    /// <summary>
    /// Initializes a new instance of the <see cref="ComplaintTextFileProvider"/> class.
    /// </summary>
    public ComplaintTextFileProvider()
    {
        // All collections start empty, so Validate and the line parser can enumerate them on a new
        // provider without null checks.
        this.formatSettings = new();
        this.fieldMappings = new();
        this.domainMappings = new();
        this.typeMappings = new();
    }

    /// <summary>
    /// Gets or sets the file to import.
    /// </summary>
    /// <value>
    /// A <see cref="FileProvider"/> instance.
    /// </value>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.FileProvider))]
    [Required]
    public FileProvider FileProvider { get; set; }

    /// <summary>
    /// Gets or sets the pattern of the files to import.
    /// </summary>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.Pattern))]
    [Required]
    public string Pattern { get; set; }

    /// <summary>
    /// Gets or sets the backup path where the file will be transferred to once it has been imported.
    /// </summary>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.BackupPath))]
    [Required]
    public string BackupPath { get; set; }

    /// <summary>
    /// Gets or sets mapping between file field and text file field
    /// </summary>
    /// <value>
    /// The field mapping.
    /// </value>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.FieldMapping))]
    public Collection<ComplaintTextFileFieldMapping> FieldMappings
    {
        get => fieldMappings;
        set
        {
            fieldMappings = value;
        }
    }

    /// <summary>
    /// Gets or sets mapping between file field string value and complaint domain
    /// </summary>
    /// <value>
    /// The domain value mapping.
    /// </value>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.DomainMapping))]
    public Collection<NetworkInterventionsTextFileDomainMapping> DomainMappings
    {
        get => domainMappings;
        set
        {
            domainMappings = value;
        }
    }

    /// <summary>
    /// Gets or sets the type mapping between file field string value and complaint type.
    /// </summary>
    /// <value>
    /// The complaint type value mapping.
    /// </value>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.NetworkInterventionsTextFileTypeMapping))]
    public Collection<NetworkInterventionsTextFileTypeMapping> TypeMappings
    {
        get => typeMappings;
        set
        {
            typeMappings = value;
        }
    }

    /// <summary>
    /// Gets or sets the format settings.
    /// </summary>
    /// <value>
    /// The format settings.
    /// </value>
    [DataMember]
    [ConfigurationPersistable]
    [LocalizableDisplayName(typeof(ComplaintUIResources), nameof(ComplaintUIResources.FormatSettings))]
    [Required]
    public TextDataReaderSettingsConfiguration FormatSettings
    {
        get => this.formatSettings;
        set
        {
            this.formatSettings = value;
        }
    }

    /// <summary>
    ///   Gets the default <see cref="System.Diagnostics.TraceSource">TraceSource</see>.
    /// </summary>
    protected internal override TraceSource TraceSource => traceSource;

    /// <summary>
    /// Explicit interface member that returns the same FileProvider as the public property.
    /// </summary>
    FileProvider IFileAcquisitionProvider.FileProvider => this.FileProvider;

    /// <summary>
    /// Access <paramref name="context"/> to provide all elements to process.
    /// </summary>
    /// <param name="context">An <see cref="INetworkInterventionsAcquisitionContext"/>.</param>
    /// <returns>
    /// An <see cref="IReadOnlyCollection{T}">IReadOnlyCollection</see> of <see cref="Complaint"/> which represents
    /// a collection to process.
    /// </returns>
    public override IReadOnlyCollection<Complaint> GetComplaints(INetworkInterventionsAcquisitionContext context)
    {
        // A new line parser is built on each call, so it always reflects the current mappings. An
        // unknown field type throws here, before any file is read.
        var reader = new TextFileReader<Complaint>(new ComplaintTextFileLineParser(this), this.formatSettings);
        var acquisition = new FileAcquisition<Complaint>(this, reader);
        var options = new FileAcquisitionOptions { Pattern = Pattern };
        // Nulls are lines a field parser rejected. ToList fixes the result, so the parent
        // assignment below changes the same instances that are returned.
        var complaints = acquisition.GetData(options, context).Where(complaint => complaint != null).ToList();
        // With no resolver, complaints are returned with Parent and ParentId unset.
        if (ParentEntityResolver != null)
        {
            foreach (var complaint in complaints)
            {
                var parentEntity = ParentEntityResolver.Resolve(context.Application, complaint, null);
                if (parentEntity is null)
                {
                    // The complaint is still returned, without a parent. The error message does
                    // not say which complaint failed.
                    context.ReportError(ComplaintResources.ResolvingParentEntityError);
                }
                else
                {
                    complaint.Parent = parentEntity;
                    complaint.ParentId = parentEntity.Id;
                }
            }
        }

        return complaints;
    }

    /// <summary>
    /// Determines whether the specified <paramref name="context"/> contains validation errors.
    /// </summary>
    /// <param name="context">The validation context initialized with the object being validated.</param>
    public void Validate(IObjectValidationContext context)
    {
        // Checks run without stopping, so every problem is reported at once. Fewer groups than
        // items means a repeated type. For example, [Id, Type, Id] gives 2 groups for 3 mappings.
        // A repeat would make the line parser parse that field twice.
        if (this.fieldMappings.GroupBy(field => field.Type).Count() != this.fieldMappings.Count())
        {
            context.AddError(ComplaintResources.ValidationFieldsDuplicateError);
        }

        // Id, CreationDate and Type columns are mandatory.
        if (this.fieldMappings.FirstOrDefault(field => field.Type == ComplaintTextFileFieldType.Id) == null)
        {
            context.AddError(ComplaintResources.ValidationIdError);
        }

        if (this.fieldMappings.FirstOrDefault(field => field.Type == ComplaintTextFileFieldType.CreationDate) == null)
        {
            context.AddError(ComplaintResources.ValidationCreationDataError);
        }

        if (this.fieldMappings.FirstOrDefault(field => field.Type == ComplaintTextFileFieldType.Type) == null)
        {
            context.AddError(ComplaintResources.ValidationComplaintTypeError);
        }
        else if (this.typeMappings.Count() == 0)
        {
            // Type mappings are required only when a Type column is mapped; without one, only the
            // missing-column error is reported.
            context.AddError(ComplaintResources.ValidationTypeError);
        }

        // Domain mappings are required only when a ComplaintDomain column is mapped.
        if (this.fieldMappings.FirstOrDefault(field => field.Type == ComplaintTextFileFieldType.ComplaintDomain) != null && this.domainMappings.Count() == 0)
        {
            context.AddError(ComplaintResources.ValidationDomainError);
        }

        // Two mappings with the same file Value would make the target domain ambiguous. This check
        // runs even when no domain column is mapped.
        if (this.domainMappings.GroupBy(domain => domain.Value).Count() != this.domainMappings.Count())
        {
            context.AddError(ComplaintResources.ValidationDomainDuplicateError);
        }

        // Same rule for type mappings, keyed on ExternalType.
        if (typeMappings.GroupBy(type => type.ExternalType).Count() != typeMappings.Count())
        {
            context.AddError(ComplaintResources.ValidationTypeDuplicateError);
        }
    }
}
