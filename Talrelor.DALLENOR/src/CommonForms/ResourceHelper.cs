using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Loads images embedded in the console's assemblies.
  /// </summary>
  public static class ResourceHelper
  {
    /// <summary>
    /// The bitmap resourceName (e.g. "Talrelor.DALLENOR.Images.LightOn.gif") of assemblyName,
    /// with the colour of the pixel at transparentPixel made transparent. The common forms'
    /// images ("Talrelor.DALLENOR.CommonForms") are held by this assembly under that name
    /// ("Talrelor.DALLENOR.CommonForms.Images.LightOn.gif"); another assembly is looked up
    /// among those loaded.
    /// </summary>
    public static Bitmap LoadBitmap(string assemblyName, string resourceName, Point transparentPixel)
    {
      Assembly assembly = typeof(ResourceHelper).Assembly;
      string name = resourceName;
      const string root = "Talrelor.DALLENOR.";
      if (assemblyName.StartsWith(root) && assemblyName != assembly.GetName().Name)
      {
        Assembly loaded = Find(assemblyName);
        if (loaded != null) assembly = loaded;
        else if (resourceName.StartsWith(root)) name = assemblyName + "." + resourceName.Substring(root.Length);
      }
      using (Stream stream = assembly.GetManifestResourceStream(name))
      {
        if (stream == null) throw new ArgumentException("No image resource " + name + " in " + assembly.GetName().Name);
        Bitmap bitmap;
        using (Bitmap loaded = new Bitmap(stream))
        {
          // a copy, which does not need the stream kept open
          bitmap = new Bitmap(loaded);
        }
        if (transparentPixel.X < bitmap.Width && transparentPixel.Y < bitmap.Height)
        {
          bitmap.MakeTransparent(bitmap.GetPixel(transparentPixel.X, transparentPixel.Y));
        }
        return bitmap;
      }
    }

    private static Assembly Find(string assemblyName)
    {
      foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
      {
        if (assembly.GetName().Name == assemblyName) return assembly;
      }
      return null;
    }
  }
}
