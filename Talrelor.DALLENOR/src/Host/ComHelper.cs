using System;
using Microsoft.Win32;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Marks a COM-visible control safe for scripting and for initialising from data (the two
  /// component categories a browser host checks), and removes the marks.
  /// </summary>
  public static class ComHelper
  {
    private const string SafeForScripting = "{7DD95801-9882-11CF-9FA9-00AA006C42C4}";
    private const string SafeForInitializing = "{7DD95802-9882-11CF-9FA9-00AA006C42C4}";

    public static void RegisterSafeForScripting(Type type)
    {
      using (RegistryKey categories = Registry.ClassesRoot.CreateSubKey(CategoriesKey(type)))
      {
        categories.CreateSubKey(SafeForScripting).Close();
        categories.CreateSubKey(SafeForInitializing).Close();
      }
    }

    public static void UnregisterSafeForScripting(Type type)
    {
      using (RegistryKey categories = Registry.ClassesRoot.OpenSubKey(CategoriesKey(type), true))
      {
        if (categories == null) return;
        categories.DeleteSubKey(SafeForScripting, false);
        categories.DeleteSubKey(SafeForInitializing, false);
      }
    }

    private static string CategoriesKey(Type type)
    {
      return @"CLSID\{" + type.GUID.ToString().ToUpperInvariant() + @"}\Implemented Categories";
    }
  }
}
