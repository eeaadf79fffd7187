using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Lordetro.Em2s.NetworkInterventions {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode()]
    [CompilerGenerated()]
    public class NetworkInterventionsUIResources {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal NetworkInterventionsUIResources() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    ResourceManager temp = new ResourceManager("Lordetro.Em2s.NetworkInterventions.NetworkInterventionsUIResources", typeof(NetworkInterventionsUIResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string DataConnectorFirstAcquisitionStrategy {
            get {
                return ResourceManager.GetString("DataConnectorFirstAcquisitionStrategy", resourceCulture);
            }
        }
        
        public static string ForecastedAction {
            get {
                return ResourceManager.GetString("ForecastedAction", resourceCulture);
            }
        }
        
        public static string GeoLocationAccuracy {
            get {
                return ResourceManager.GetString("GeoLocationAccuracy", resourceCulture);
            }
        }
        
        public static string InterventionStatusClosed {
            get {
                return ResourceManager.GetString("InterventionStatusClosed", resourceCulture);
            }
        }
        
        public static string InterventionStatusOnGoing {
            get {
                return ResourceManager.GetString("InterventionStatusOnGoing", resourceCulture);
            }
        }

        public static string InterventionStatusPlanned {
            get {
                return ResourceManager.GetString("InterventionStatusPlanned", resourceCulture);
            }
        }

        public static string ParentEntityResolver {
            get {
                return ResourceManager.GetString("ParentEntityResolver", resourceCulture);
            }
        }

        public static string PriorityHigh {
            get {
                return ResourceManager.GetString("PriorityHigh", resourceCulture);
            }
        }

        public static string PriorityLow {
            get {
                return ResourceManager.GetString("PriorityLow", resourceCulture);
            }
        }
        
        public static string PriorityNormal {
            get {
                return ResourceManager.GetString("PriorityNormal", resourceCulture);
            }
        }
        
        public static string System {
            get {
                return ResourceManager.GetString("System", resourceCulture);
            }
        }
        
        public static string SystemTimeZone {
            get {
                return ResourceManager.GetString("SystemTimeZone", resourceCulture);
            }
        }
    }
}
