using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Lordetro.Em2s.NetworkInterventions.Connectors
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings of the complaint text file connector.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	public class ComplaintUIResources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal ComplaintUIResources()
		{
		}

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("Lordetro.Em2s.NetworkInterventions.Connectors.TextFile.Complaints.ComplaintUIResources", typeof(ComplaintUIResources).Assembly);

				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all resource lookups using this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		public static string AdditionalColumn1Field => ResourceManager.GetString("AdditionalColumn1Field", resourceCulture);

		public static string AdditionalColumn2Field => ResourceManager.GetString("AdditionalColumn2Field", resourceCulture);

		public static string AdditionalColumn3Field => ResourceManager.GetString("AdditionalColumn3Field", resourceCulture);

		public static string AddressField => ResourceManager.GetString("AddressField", resourceCulture);

		public static string AddressLineField => ResourceManager.GetString("AddressLineField", resourceCulture);

		public static string BackupPath => ResourceManager.GetString("BackupPath", resourceCulture);

		public static string CityField => ResourceManager.GetString("CityField", resourceCulture);

		public static string CommentIdField => ResourceManager.GetString("CommentIdField", resourceCulture);

		public static string ComplaintDomainField => ResourceManager.GetString("ComplaintDomainField", resourceCulture);

		public static string ComplaintField => ResourceManager.GetString("ComplaintField", resourceCulture);

		public static string ComplaintsConnectorValidator => ResourceManager.GetString("ComplaintsConnectorValidator", resourceCulture);

		public static string ComplaintTextFileFieldMapping => ResourceManager.GetString("ComplaintTextFileFieldMapping", resourceCulture);

		public static string ComplaintTextFileProvider => ResourceManager.GetString("ComplaintTextFileProvider", resourceCulture);

		public static string ComplaintTypeField => ResourceManager.GetString("ComplaintTypeField", resourceCulture);

		public static string CreationDateField => ResourceManager.GetString("CreationDateField", resourceCulture);

		public static string CustomerIdField => ResourceManager.GetString("CustomerIdField", resourceCulture);

		public static string DomainMapping => ResourceManager.GetString("DomainMapping", resourceCulture);

		public static string FieldMapping => ResourceManager.GetString("FieldMapping", resourceCulture);

		public static string FileProvider => ResourceManager.GetString("FileProvider", resourceCulture);

		public static string FormatSettings => ResourceManager.GetString("FormatSettings", resourceCulture);

		public static string GeolocationAccuracyField => ResourceManager.GetString("GeolocationAccuracyField", resourceCulture);

		public static string GisCoordinatesLocatorSettingsMustBeSpecified => ResourceManager.GetString("GisCoordinatesLocatorSettingsMustBeSpecified", resourceCulture);

		public static string IdField => ResourceManager.GetString("IdField", resourceCulture);

		public static string LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed => ResourceManager.GetString("LatitudeAndLongitudeMustBeDefinedIfGeolocationNotUsed", resourceCulture);

		public static string LatitudeCannotBeDefined => ResourceManager.GetString("LatitudeCannotBeDefined", resourceCulture);

		public static string LatitudeField => ResourceManager.GetString("LatitudeField", resourceCulture);

		public static string LatitudeMustBeDefinedIfLongitudeDefined => ResourceManager.GetString("LatitudeMustBeDefinedIfLongitudeDefined", resourceCulture);

		public static string LongitudeCannotBeDefined => ResourceManager.GetString("LongitudeCannotBeDefined", resourceCulture);

		public static string LongitudeField => ResourceManager.GetString("LongitudeField", resourceCulture);

		public static string LongitudeMustBeDefinedIfLatitudeDefined => ResourceManager.GetString("LongitudeMustBeDefinedIfLatitudeDefined", resourceCulture);

		public static string NetworkInterventionsTextFileTypeMapping => ResourceManager.GetString("NetworkInterventionsTextFileTypeMapping", resourceCulture);

		public static string Pattern => ResourceManager.GetString("Pattern", resourceCulture);

		public static string PlannedActionField => ResourceManager.GetString("PlannedActionField", resourceCulture);

		public static string Position => ResourceManager.GetString("Position", resourceCulture);

		public static string PostCodeField => ResourceManager.GetString("PostCodeField", resourceCulture);

		public static string SourceSystemField => ResourceManager.GetString("SourceSystemField", resourceCulture);

		public static string Type => ResourceManager.GetString("Type", resourceCulture);

		public static string ValidationAddressLineError => ResourceManager.GetString("ValidationAddressLineError", resourceCulture);

		public static string ValidationCityError => ResourceManager.GetString("ValidationCityError", resourceCulture);

		public static string ValidationPostCodeError => ResourceManager.GetString("ValidationPostCodeError", resourceCulture);
	}
}
