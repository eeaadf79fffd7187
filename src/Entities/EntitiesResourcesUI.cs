using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Lordetro.Em2s.NetworkInterventions.Entities
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings of the module's entities.
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	public class EntitiesResourcesUI
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal EntitiesResourcesUI()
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
					resourceMan = new ResourceManager("Lordetro.Em2s.NetworkInterventions.Entities.EntitiesResourcesUI", typeof(EntitiesResourcesUI).Assembly);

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

		/// <summary>
		/// Looks up a localized string similar to API key.
		/// </summary>
		public static string ApiKey => ResourceManager.GetString("ApiKey", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to API token.
		/// </summary>
		public static string ApiToken => ResourceManager.GetString("ApiToken", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Bad accuracy.
		/// </summary>
		public static string BadAccuracy => ResourceManager.GetString("BadAccuracy", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Country code.
		/// </summary>
		public static string CountryCode => ResourceManager.GetString("CountryCode", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to GIS coordinates locator settings.
		/// </summary>
		public static string GisCoordinatesLocatorSettings => ResourceManager.GetString("GisCoordinatesLocatorSettings", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Good accuracy.
		/// </summary>
		public static string GoodAccuracy => ResourceManager.GetString("GoodAccuracy", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Medium accuracy.
		/// </summary>
		public static string MediumAccuracy => ResourceManager.GetString("MediumAccuracy", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Spatial reference system.
		/// </summary>
		public static string Srs => ResourceManager.GetString("Srs", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to URL.
		/// </summary>
		public static string Url => ResourceManager.GetString("Url", resourceCulture);
	}
}
