namespace Lordetro.Em2s.NetworkInterventions.Connectors {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class InterventionUIResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal InterventionUIResources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Interventions.InterventionUI" +
                            "Resources", typeof(InterventionUIResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        public static string AdditionalColumn1Field {
            get {
                return ResourceManager.GetString("AdditionalColumn1Field", resourceCulture);
            }
        }
        
        public static string AdditionalColumn2Field {
            get {
                return ResourceManager.GetString("AdditionalColumn2Field", resourceCulture);
            }
        }
        
        public static string AdditionalColumn3Field {
            get {
                return ResourceManager.GetString("AdditionalColumn3Field", resourceCulture);
            }
        }
        
        public static string AddressField {
            get {
                return ResourceManager.GetString("AddressField", resourceCulture);
            }
        }
        
        public static string AddressLineField {
            get {
                return ResourceManager.GetString("AddressLineField", resourceCulture);
            }
        }
        
        public static string BackupPath {
            get {
                return ResourceManager.GetString("BackupPath", resourceCulture);
            }
        }
        
        public static string CityField {
            get {
                return ResourceManager.GetString("CityField", resourceCulture);
            }
        }
        
        public static string CommentIdField {
            get {
                return ResourceManager.GetString("CommentIdField", resourceCulture);
            }
        }
        
        public static string CreationDateField {
            get {
                return ResourceManager.GetString("CreationDateField", resourceCulture);
            }
        }
        
        public static string CustomerIdField {
            get {
                return ResourceManager.GetString("CustomerIdField", resourceCulture);
            }
        }
        
        public static string Domain {
            get {
                return ResourceManager.GetString("Domain", resourceCulture);
            }
        }
        
        public static string DomainMapping {
            get {
                return ResourceManager.GetString("DomainMapping", resourceCulture);
            }
        }
        
        public static string ExternalType {
            get {
                return ResourceManager.GetString("ExternalType", resourceCulture);
            }
        }
        
        public static string FieldMapping {
            get {
                return ResourceManager.GetString("FieldMapping", resourceCulture);
            }
        }
        
        public static string FileProvider {
            get {
                return ResourceManager.GetString("FileProvider", resourceCulture);
            }
        }
        
        public static string ForecastedEndDateField {
            get {
                return ResourceManager.GetString("ForecastedEndDateField", resourceCulture);
            }
        }
        
        public static string ForecastedStartDateField {
            get {
                return ResourceManager.GetString("ForecastedStartDateField", resourceCulture);
            }
        }
        
        public static string FormatSettings {
            get {
                return ResourceManager.GetString("FormatSettings", resourceCulture);
            }
        }
        
        public static string GeolocationAccuracyField {
            get {
                return ResourceManager.GetString("GeolocationAccuracyField", resourceCulture);
            }
        }
        
        public static string GisCoordinatesLocatorSettingsMustBeSpecified {
            get {
                return ResourceManager.GetString("GisCoordinatesLocatorSettingsMustBeSpecified", resourceCulture);
            }
        }
        
        public static string IdField {
            get {
                return ResourceManager.GetString("IdField", resourceCulture);
            }
        }
        
        public static string InterventionDomainField {
            get {
                return ResourceManager.GetString("InterventionDomainField", resourceCulture);
            }
        }
        
        public static string InterventionField {
            get {
                return ResourceManager.GetString("InterventionField", resourceCulture);
            }
        }
        
        public static string InterventionsConnectorValidator {
            get {
                return ResourceManager.GetString("InterventionsConnectorValidator", resourceCulture);
            }
        }
        
        public static string InterventionTextFileFieldMapping {
            get {
                return ResourceManager.GetString("InterventionTextFileFieldMapping", resourceCulture);
            }
        }
        
        public static string InterventionTextFileProvider {
            get {
                return ResourceManager.GetString("InterventionTextFileProvider", resourceCulture);
            }
        }
        
        public static string InterventionTypeField {
            get {
                return ResourceManager.GetString("InterventionTypeField", resourceCulture);
            }
        }
        
        public static string LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed {
            get {
                return ResourceManager.GetString("LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed", resourceCulture);
            }
        }
        
        public static string LatitudeCannotBeDefined {
            get {
                return ResourceManager.GetString("LatitudeCannotBeDefined", resourceCulture);
            }
        }
        
        public static string LatitudeField {
            get {
                return ResourceManager.GetString("LatitudeField", resourceCulture);
            }
        }
        
        public static string LatitudeMustBeDefinedIfLongitudeDefined {
            get {
                return ResourceManager.GetString("LatitudeMustBeDefinedIfLongitudeDefined", resourceCulture);
            }
        }
        
        public static string LongitudeCannotBeDefined {
            get {
                return ResourceManager.GetString("LongitudeCannotBeDefined", resourceCulture);
            }
        }
        
        public static string LongitudeField {
            get {
                return ResourceManager.GetString("LongitudeField", resourceCulture);
            }
        }
        
        public static string LongitudeMustBeDefinedIfLatitudeDefined {
            get {
                return ResourceManager.GetString("LongitudeMustBeDefinedIfLatitudeDefined", resourceCulture);
            }
        }
        
        public static string NetworkInterventionsTextFileDomainMapping {
            get {
                return ResourceManager.GetString("NetworkInterventionsTextFileDomainMapping", resourceCulture);
            }
        }
        
        public static string NetworkInterventionsTextFileTypeMapping {
            get {
                return ResourceManager.GetString("NetworkInterventionsTextFileTypeMapping", resourceCulture);
            }
        }
        
        public static string ParentEntityResolver {
            get {
                return ResourceManager.GetString("ParentEntityResolver", resourceCulture);
            }
        }
        
        public static string Pattern {
            get {
                return ResourceManager.GetString("Pattern", resourceCulture);
            }
        }
        
        public static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        public static string PostCodeField {
            get {
                return ResourceManager.GetString("PostCodeField", resourceCulture);
            }
        }
        
        public static string RealizationEndDateField {
            get {
                return ResourceManager.GetString("RealizationEndDateField", resourceCulture);
            }
        }
        
        public static string RealizationStartDateField {
            get {
                return ResourceManager.GetString("RealizationStartDateField", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string TypeId {
            get {
                return ResourceManager.GetString("TypeId", resourceCulture);
            }
        }
        
        public static string ValidationAddressLineError {
            get {
                return ResourceManager.GetString("ValidationAddressLineError", resourceCulture);
            }
        }
        
        public static string ValidationCityError {
            get {
                return ResourceManager.GetString("ValidationCityError", resourceCulture);
            }
        }
        
        public static string ValidationPostCodeError {
            get {
                return ResourceManager.GetString("ValidationPostCodeError", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
    }
}
