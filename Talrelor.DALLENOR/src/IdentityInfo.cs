using System.IO;
using System.Reflection;
using System.Xml;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Describes the instrument an assembly serves: type, file roots, help and editor names and
  /// its XML types, read from the identity data embedded in that assembly (Identity.xml).
  /// </summary>
  public class IdentityInfo
  {
    private readonly XmlDocument identity = new XmlDocument();

    public IdentityInfo(Assembly assembly)
    {
      using (Stream stream = assembly.GetManifestResourceStream("Talrelor.DALLENOR.Identity.xml"))
      {
        identity.Load(stream);
      }
    }

    public string InstrumentType { get { return Value("InstrumentType"); } }
    public string FilenameRoot { get { return Value("FilenameRoot"); } }
    public string CoreResources { get { return Value("CoreResources"); } }
    public string Resources { get { return Value("Resources"); } }
    public string HelpSubFile { get { return Value("HelpSubFile"); } }
    public string EditorExtName { get { return Value("EditorExtName"); } }

    /// <summary>
    /// The root element of the XML type named xmlType, e.g. "Method".
    /// </summary>
    public string RootElement(string xmlType)
    {
      return GetXmlTypeEntityBySibling("Type", xmlType, "RootElement");
    }

    /// <summary>
    /// Finds the XML type whose element sibling has the text value and returns the text of its
    /// element entity, or null.
    /// </summary>
    public string GetXmlTypeEntityBySibling(string sibling, string value, string entity)
    {
      foreach (XmlNode xmlType in identity.DocumentElement.SelectNodes("XmlTypes/XmlType"))
      {
        if (xmlType[sibling] != null && xmlType[sibling].InnerText == value && xmlType[entity] != null)
        {
          return xmlType[entity].InnerText;
        }
      }
      return null;
    }

    private string Value(string name)
    {
      XmlElement element = identity.DocumentElement[name];
      return element == null ? null : element.InnerText;
    }
  }
}
