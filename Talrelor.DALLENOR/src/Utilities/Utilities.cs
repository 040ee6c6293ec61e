using System;
using System.IO;
using System.Reflection;

namespace Talrelor.DALLENOR.Utilities
{
  /// <summary>
  /// Helpers for controls hosted outside the console program.
  /// </summary>
  public static class Utilities
  {
    private static bool demandLoading;

    /// <summary>
    /// Lets the process find the console's assemblies on demand: an assembly it cannot resolve
    /// is loaded from this assembly's folder when it is there. Only the first call hooks it.
    /// </summary>
    public static void DemandLoad()
    {
      lock (typeof(Utilities))
      {
        if (demandLoading) return;
        demandLoading = true;
        AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
      }
    }

    private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
    {
      string folder = Path.GetDirectoryName(typeof(Utilities).Assembly.Location);
      string path = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
      return File.Exists(path) ? Assembly.LoadFrom(path) : null;
    }
  }
}
