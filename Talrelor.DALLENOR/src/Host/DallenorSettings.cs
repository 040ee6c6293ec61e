using System.IO;
using System.Xml;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's persistent settings file (an XML document beside this assembly, made empty
  /// on first use) and its data folder. Who reads, changes and writes the file holds
  /// settingsFileObject meanwhile.
  /// </summary>
  public static class DallenorSettings
  {
    public static readonly object settingsFileObject = new object();

    private static string Directory
    {
      get { return Path.GetDirectoryName(typeof(DallenorSettings).Assembly.Location); }
    }

    public static string SettingsFilePath
    {
      get
      {
        string path = Path.Combine(Directory, "DallenorSettings.xml");
        lock (settingsFileObject)
        {
          if (!File.Exists(path))
          {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Settings"));
            doc.Save(path);
          }
        }
        return path;
      }
    }

    /// <summary>
    /// The folder of the console's data pages and files, one sub-folder per instrument type.
    /// </summary>
    public static string HTMLDirectory
    {
      get { return Path.Combine(Directory, "HTML"); }
    }

    /// <summary>
    /// Sets key to value in section (a '/' separated path under the document's root), making
    /// the elements that are missing. Names that are not XML names are encoded.
    /// </summary>
    public static void StorePersistentSetting(XmlDocument doc, string section, string key, string value)
    {
      XmlElement element = doc.DocumentElement;
      foreach (string part in (section + "/" + key).Split('/'))
      {
        string name = XmlConvert.EncodeLocalName(part);
        XmlElement child = element[name];
        if (child == null)
        {
          child = doc.CreateElement(name);
          element.AppendChild(child);
        }
        element = child;
      }
      element.InnerText = value ?? "";
    }
  }
}
