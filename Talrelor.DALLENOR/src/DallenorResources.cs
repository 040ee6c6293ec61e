using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Xml;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Base of each assembly's string-resource class: localised strings from the assembly's
  /// resource manager, and the display texts of the instrument's ICS enumerations, read from the
  /// ICS resource files embedded here (ICS/&lt;name&gt;.xml).
  /// </summary>
  public class DallenorResources
  {
    private static CultureInfo culture = CultureInfo.CurrentUICulture;

    /// <summary>
    /// Enumeration texts by file-name root, each keyed "type|id".
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, string>> icsEnumerations =
      new Dictionary<string, Dictionary<string, string>>();

    /// <summary>
    /// The culture strings are looked up in (EnglishResourceContext switches it for a while).
    /// </summary>
    internal static CultureInfo Culture
    {
      get { return culture; }
      set { culture = value; }
    }

    /// <summary>
    /// The languages whose own names the chromatography database gives its fields.
    /// </summary>
    public enum LocalLanguage
    {
      English, Chinese, Japanese, Korean
    }

    /// <summary>
    /// The language of the culture strings are looked up in.
    /// </summary>
    public static LocalLanguage Language
    {
      get
      {
        switch (culture.TwoLetterISOLanguageName)
        {
          case "zh": return LocalLanguage.Chinese;
          case "ja": return LocalLanguage.Japanese;
          case "ko": return LocalLanguage.Korean;
          default: return LocalLanguage.English;
        }
      }
    }

    /// <summary>
    /// The format numbers are shown and read in: the current culture's.
    /// </summary>
    public static System.IFormatProvider NumericFormat
    {
      get { return CultureInfo.CurrentCulture.NumberFormat; }
    }

    /// <summary>
    /// Takes the current thread's UI culture for the strings looked up from now on.
    /// </summary>
    public static void SetCulture()
    {
      culture = Thread.CurrentThread.CurrentUICulture;
    }

    /// <summary>
    /// Adds the ICS resource files named by coreResources and resources to the enumerations
    /// of filenameRoot.
    /// </summary>
    public static void AddICSResources(string instrumentType, string filenameRoot, string coreResources, string resources)
    {
      lock (icsEnumerations)
      {
        Dictionary<string, string> texts = Enumerations(filenameRoot);
        foreach (string file in new string[] { coreResources, resources })
        {
          if (!string.IsNullOrEmpty(file) && file != filenameRoot)
          {
            Load(file, texts);
          }
        }
      }
    }

    /// <summary>
    /// A string of the assembly's resources; a missing one is logged under name and its
    /// resource name returned.
    /// </summary>
    public static string GetString(string resourceName, string name, Assembly assembly, ref ResourceManager rm)
    {
      string text = rm == null ? null : rm.GetString(resourceName, culture);
      if (text == null)
      {
        TraceLog.Write(TraceLevel.Warning, "Missing string resource " + resourceName, name);
        text = resourceName;
      }
      return text;
    }

    /// <summary>
    /// The display text of the ICS enumeration value id of typeName; the id itself when the
    /// instrument's files lack it.
    /// </summary>
    public static string GetICSEnumeration(string filenameRoot, string typeName, string id)
    {
      string text;
      lock (icsEnumerations)
      {
        if (Enumerations(filenameRoot).TryGetValue(typeName + "|" + id, out text))
        {
          return text;
        }
      }
      TraceLog.Write(TraceLevel.Warning, "Missing ICS enumeration " + typeName + " " + id, filenameRoot);
      return id;
    }

    private static Dictionary<string, string> Enumerations(string filenameRoot)
    {
      Dictionary<string, string> texts;
      if (!icsEnumerations.TryGetValue(filenameRoot, out texts))
      {
        texts = new Dictionary<string, string>();
        Load(filenameRoot, texts);
        icsEnumerations[filenameRoot] = texts;
      }
      return texts;
    }

    private static void Load(string file, Dictionary<string, string> texts)
    {
      using (Stream stream = typeof(DallenorResources).Assembly.GetManifestResourceStream("Talrelor.DALLENOR.ICS." + file + ".xml"))
      {
        if (stream == null)
        {
          return;
        }
        XmlDocument doc = new XmlDocument();
        doc.Load(stream);
        foreach (XmlElement e in doc.DocumentElement.SelectNodes("Enum"))
        {
          texts[e.GetAttribute("type") + "|" + e.GetAttribute("id")] = e.InnerText;
        }
      }
    }
  }
}
