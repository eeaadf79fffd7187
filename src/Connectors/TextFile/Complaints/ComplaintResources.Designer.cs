namespace Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints;

/// <summary>
///   A strongly-typed resource class for looking up localized strings, etc.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
public class ComplaintResources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ComplaintResources() {
    }
    
    /// <summary>
    ///   Returns the cached ResourceManager instance used by this class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints.ComplaintResources", typeof(ComplaintResources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    /// <summary>
    ///   Overrides the current thread's CurrentUICulture property for all
    ///   resource lookups using this strongly typed resource class.
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Complaints text import - Import file - EmptyColumn.
    /// </summary>
    public static string EmptyColumnError {
        get {
            return ResourceManager.GetString("EmptyColumnError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - MappingDomain.
    /// </summary>
    public static string MappingDomainError {
        get {
            return ResourceManager.GetString("MappingDomainError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Alert import - MappingType.
    /// </summary>
    public static string MappingTypeError {
        get {
            return ResourceManager.GetString("MappingTypeError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Complaints text import - Import file - ParseColumn.
    /// </summary>
    public static string ParseColumnError {
        get {
            return ResourceManager.GetString("ParseColumnError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Complaints text import - Import file - cannot parse date.
    /// </summary>
    public static string ParseDateTimeInvalidError {
        get {
            return ResourceManager.GetString("ParseDateTimeInvalidError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Geolocation accuracy is lower than {0}.
    /// </summary>
    public static string ParseGeolocationAccuracyWarning {
        get {
            return ResourceManager.GetString("ParseGeolocationAccuracyWarning", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Complaints text import - cannot parse latitude format..
    /// </summary>
    public static string ParseLatitudeFormatError {
        get {
            return ResourceManager.GetString("ParseLatitudeFormatError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Complaints text import - latitude value is not valid..
    /// </summary>
    public static string ParseLatitudeInvalidValueError {
        get {
            return ResourceManager.GetString("ParseLatitudeInvalidValueError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Complaints text import - cannot parse longitude format..
    /// </summary>
    public static string ParseLongitudeFormatError {
        get {
            return ResourceManager.GetString("ParseLongitudeFormatError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Complaints text import - longitude value is not valid..
    /// </summary>
    public static string ParseLongitudeInvalidValueError {
        get {
            return ResourceManager.GetString("ParseLongitudeInvalidValueError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Can&apos;t find parent Entity.
    /// </summary>
    public static string ResolvingParentEntityError {
        get {
            return ResourceManager.GetString("ResolvingParentEntityError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - Unkown value {0}.
    /// </summary>
    public static string UnkownComplaintTextFileFieldType {
        get {
            return ResourceManager.GetString("UnkownComplaintTextFileFieldType", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - UnknownType.
    /// </summary>
    public static string ValidationComplaintTypeError {
        get {
            return ResourceManager.GetString("ValidationComplaintTypeError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - UnknownCreationData.
    /// </summary>
    public static string ValidationCreationDataError {
        get {
            return ResourceManager.GetString("ValidationCreationDataError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - DomainDuplicate.
    /// </summary>
    public static string ValidationDomainDuplicateError {
        get {
            return ResourceManager.GetString("ValidationDomainDuplicateError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - UnknownDomain.
    /// </summary>
    public static string ValidationDomainError {
        get {
            return ResourceManager.GetString("ValidationDomainError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - FieldsDuplicate.
    /// </summary>
    public static string ValidationFieldsDuplicateError {
        get {
            return ResourceManager.GetString("ValidationFieldsDuplicateError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - UnknownId.
    /// </summary>
    public static string ValidationIdError {
        get {
            return ResourceManager.GetString("ValidationIdError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - TypeDuplicate.
    /// </summary>
    public static string ValidationTypeDuplicateError {
        get {
            return ResourceManager.GetString("ValidationTypeDuplicateError", resourceCulture);
        }
    }
    
    /// <summary>
    ///   Looks up a localized string similar to Text file import - TypeNotDefined.
    /// </summary>
    public static string ValidationTypeError {
        get {
            return ResourceManager.GetString("ValidationTypeError", resourceCulture);
        }
    }
}
