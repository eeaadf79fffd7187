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
	public class EntitiesResources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal EntitiesResources()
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
					resourceMan = new ResourceManager("Lordetro.Em2s.NetworkInterventions.Entities.EntitiesResources", typeof(EntitiesResources).Assembly);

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
		/// Looks up a localized string similar to The bad accuracy cannot be greater than the good accuracy.
		/// </summary>
		public static string BadAccuracyCannotBeGreaterThanGoodAccuracy => ResourceManager.GetString("BadAccuracyCannotBeGreaterThanGoodAccuracy", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to The bad accuracy cannot be greater than the medium accuracy.
		/// </summary>
		public static string BadAccuracyCannotBeGreaterThanMediumAccuracy => ResourceManager.GetString("BadAccuracyCannotBeGreaterThanMediumAccuracy", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Complaint type.
		/// </summary>
		public static string ComplaintEntityType => ResourceManager.GetString("ComplaintEntityType", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to The bad accuracy must be a value greater than 0.
		/// </summary>
		public static string DefaultBadAccuracyValue => ResourceManager.GetString("DefaultBadAccuracyValue", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to The good accuracy must be a value greater than 0.
		/// </summary>
		public static string DefaultGoodAccuracyValue => ResourceManager.GetString("DefaultGoodAccuracyValue", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to The medium accuracy must be a value greater than 0.
		/// </summary>
		public static string DefaultMediumAccuracyValue => ResourceManager.GetString("DefaultMediumAccuracyValue", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Intervention type.
		/// </summary>
		public static string InterventionEntityType => ResourceManager.GetString("InterventionEntityType", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to The medium accuracy cannot be greater than the good accuracy.
		/// </summary>
		public static string MediumAccuracyCannotBeGreaterThanGoodAccuracy => ResourceManager.GetString("MediumAccuracyCannotBeGreaterThanGoodAccuracy", resourceCulture);

		/// <summary>
		/// Looks up a localized string similar to Network interventions entity type.
		/// </summary>
		public static string NetworkInterventionsEntityTypeBase => ResourceManager.GetString("NetworkInterventionsEntityTypeBase", resourceCulture);
	}
}
