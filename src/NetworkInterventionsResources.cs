using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Lordetro.Em2s.NetworkInterventions {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode()]
    [CompilerGenerated()]
    public class NetworkInterventionsResources {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal NetworkInterventionsResources() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    ResourceManager temp = new ResourceManager("Lordetro.Em2s.NetworkInterventions.NetworkInterventionsResources", typeof(NetworkInterventionsResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AdditionalColumn1 {
            get {
                return ResourceManager.GetString("AdditionalColumn1", resourceCulture);
            }
        }

        public static string AdditionalColumn2 {
            get {
                return ResourceManager.GetString("AdditionalColumn2", resourceCulture);
            }
        }

        public static string AdditionalColumn3 {
            get {
                return ResourceManager.GetString("AdditionalColumn3", resourceCulture);
            }
        }

        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }

        public static string AddressLine {
            get {
                return ResourceManager.GetString("AddressLine", resourceCulture);
            }
        }

        public static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }

        public static string CityReference {
            get {
                return ResourceManager.GetString("CityReference", resourceCulture);
            }
        }

        public static string ClientReference {
            get {
                return ResourceManager.GetString("ClientReference", resourceCulture);
            }
        }

        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }

        public static string Complaint {
            get {
                return ResourceManager.GetString("Complaint", resourceCulture);
            }
        }

        public static string ComplaintsConnector {
            get {
                return ResourceManager.GetString("ComplaintsConnector", resourceCulture);
            }
        }

        public static string ContractReference {
            get {
                return ResourceManager.GetString("ContractReference", resourceCulture);
            }
        }

        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", resourceCulture);
            }
        }

        public static string DataConnectorAcquisitionInProgress {
            get {
                return ResourceManager.GetString("DataConnectorAcquisitionInProgress", resourceCulture);
            }
        }

        public static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }

        public static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }

        public static string ForecastedActionDescription {
            get {
                return ResourceManager.GetString("ForecastedActionDescription", resourceCulture);
            }
        }

        public static string ForecastedEndDate {
            get {
                return ResourceManager.GetString("ForecastedEndDate", resourceCulture);
            }
        }

        public static string ForecastedStartDate {
            get {
                return ResourceManager.GetString("ForecastedStartDate", resourceCulture);
            }
        }

        public static string GeolocateComplaints {
            get {
                return ResourceManager.GetString("GeolocateComplaints", resourceCulture);
            }
        }

        public static string GeolocateInterventions {
            get {
                return ResourceManager.GetString("GeolocateInterventions", resourceCulture);
            }
        }

        public static string Id {
            get {
                return ResourceManager.GetString("Id", resourceCulture);
            }
        }

        public static string Intervention {
            get {
                return ResourceManager.GetString("Intervention", resourceCulture);
            }
        }

        public static string InterventionReference {
            get {
                return ResourceManager.GetString("InterventionReference", resourceCulture);
            }
        }

        public static string Interventions {
            get {
                return ResourceManager.GetString("Interventions", resourceCulture);
            }
        }

        public static string InterventionsConnector {
            get {
                return ResourceManager.GetString("InterventionsConnector", resourceCulture);
            }
        }

        public static string InterventionStatusType {
            get {
                return ResourceManager.GetString("InterventionStatusType", resourceCulture);
            }
        }

        public static string IsStreetClosed {
            get {
                return ResourceManager.GetString("IsStreetClosed", resourceCulture);
            }
        }

        public static string LastAcquisitionEndTime {
            get {
                return ResourceManager.GetString("LastAcquisitionEndTime", resourceCulture);
            }
        }

        public static string Latitude {
            get {
                return ResourceManager.GetString("Latitude", resourceCulture);
            }
        }

        public static string Longitude {
            get {
                return ResourceManager.GetString("Longitude", resourceCulture);
            }
        }

        public static string NetworkInterventionBase {
            get {
                return ResourceManager.GetString("NetworkInterventionBase", resourceCulture);
            }
        }

        public static string NetworkInterventionsConnector {
            get {
                return ResourceManager.GetString("NetworkInterventionsConnector", resourceCulture);
            }
        }

        public static string Parent {
            get {
                return ResourceManager.GetString("Parent", resourceCulture);
            }
        }

        public static string ParentId {
            get {
                return ResourceManager.GetString("ParentId", resourceCulture);
            }
        }

        public static string PostCode {
            get {
                return ResourceManager.GetString("PostCode", resourceCulture);
            }
        }

        public static string Priority {
            get {
                return ResourceManager.GetString("Priority", resourceCulture);
            }
        }

        public static string Provider {
            get {
                return ResourceManager.GetString("Provider", resourceCulture);
            }
        }

        public static string ProviderMissing {
            get {
                return ResourceManager.GetString("ProviderMissing", resourceCulture);
            }
        }

        public static string RealizationEndDate {
            get {
                return ResourceManager.GetString("RealizationEndDate", resourceCulture);
            }
        }

        public static string RealizationStartDate {
            get {
                return ResourceManager.GetString("RealizationStartDate", resourceCulture);
            }
        }

        public static string RealizedActionDescription {
            get {
                return ResourceManager.GetString("RealizedActionDescription", resourceCulture);
            }
        }

        public static string Request {
            get {
                return ResourceManager.GetString("Request", resourceCulture);
            }
        }

        public static string RequestId {
            get {
                return ResourceManager.GetString("RequestId", resourceCulture);
            }
        }

        public static string RequestReference {
            get {
                return ResourceManager.GetString("RequestReference", resourceCulture);
            }
        }

        public static string RequestStatus {
            get {
                return ResourceManager.GetString("RequestStatus", resourceCulture);
            }
        }

        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
    }
}
