/*
 * Gives static access to this assembly's localized strings and instrument enumerations. Initialize
 * runs its setup only once, while no resource manager exists yet. It must run before
 * GetICSEnumeration, which reads the cached identity info.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using Talrelor.DALLENOR;

namespace Talrelor.DALLENOR
{
	[InitializeResourcesAttribute]
	internal class Resources : DallenorResources
	{
		private static ResourceManager resourceManager = null;
		private static Assembly assembly = null;
		private static String name = null;
		private static IdentityInfo identityInfo = null;

		public static void Initialize(Assembly _assembly)
		{
			// The null check makes repeated calls no-ops, so the first assembly passed in wins.
			if(resourceManager == null)
			{
				assembly = _assembly;
				name = new AssemblyName(assembly.FullName).Name;
				DallenorResources.SetCulture();

				resourceManager = new ResourceManager("Talrelor.DALLENOR.ConsoleFMA", assembly);
				identityInfo = Identity.Info();
				DallenorResources.AddICSResources(identityInfo.InstrumentType,
					identityInfo.FilenameRoot,
					identityInfo.CoreResources,
					identityInfo.Resources);
			}
		}

		public static String GetString(String resourceName)
		{
			// Passes the manager by reference, so the shared helper may replace the cached
			// instance.
			return DallenorResources.GetString(resourceName, name, assembly, ref resourceManager);
		}

		public static String GetICSEnumeration(String typeName, String id)
		{
			return DallenorResources.GetICSEnumeration(identityInfo.FilenameRoot, typeName, id);
		}
	}
}
