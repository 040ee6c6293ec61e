/*
 * Strings load lazily: the first GetString call stores the executing assembly, runs SetCulture,
 * creates the shared ResourceManager and adds instrument resources from identityInfo. Each lookup
 * then goes through DallenorResources.GetString with the fixed name.
 */
using System.Resources;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Strongly-typed and parameterized string resources.
	/// </summary>
	[InitializeResources]
	internal class Resources : DallenorResources
	{
		//used with method GetString
		private const string name= "RemoteCoreAFC";

		public static void Initialize(System.Reflection.Assembly a)
		{
			// Setup runs only while rm is null, so later calls keep the first assembly.
			if (rm==null)
			{
				assy=a;
				SetCulture();
				rm = new ResourceManager("Talrelor.DALLENOR.RemoteFMA", assy);
				AddICSResources(identityInfo.InstrumentType, identityInfo.FilenameRoot, identityInfo.CoreResources, identityInfo.Resources);
			}
		}

		public static string GetString(string resourceName)
		{
			Initialize(System.Reflection.Assembly.GetExecutingAssembly());
			return DallenorResources.GetString(resourceName,name, assy, ref rm);
		}

		private static ResourceManager rm = null;
		private static System.Reflection.Assembly assy = null;
		private static IdentityInfo identityInfo = Identity.Info();
	}
}
