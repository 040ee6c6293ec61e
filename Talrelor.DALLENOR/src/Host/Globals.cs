using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's state shared by its plug-ins: the remote system, the user, the system's
  /// style, and the helpers the forms share.
  /// </summary>
  public static class Globals
  {
    /// <summary>
    /// The remote system the console works with; the in-process one unless a connection
    /// replaces it.
    /// </summary>
    public static IRemote s_IRemote = InProcessRemote.Instance;

    /// <summary>
    /// The same remote system as s_IRemote, under the name the control panel uses.
    /// </summary>
    public static IRemote Remote
    {
      get { return s_IRemote; }
      set { s_IRemote = value; }
    }

    public static readonly SystemStyle systemStyle = new SystemStyle();

    /// <summary>
    /// The user the console runs for.
    /// </summary>
    public static string User
    {
      get { return Environment.UserName; }
    }

    /// <summary>
    /// True while the MassLynx application runs on this machine; the console then shows the
    /// views that suit it.
    /// </summary>
    public static bool MassLynxIsRunning()
    {
      return Process.GetProcessesByName("MassLynx").Length > 0;
    }

    /// <summary>
    /// The tool bar's instrument buttons act only on an instrument that is online: they are
    /// disabled while the form is offline.
    /// </summary>
    public static void ManageFlowButtons(ConsoleForm form, ConsoleToolBar toolBar)
    {
      if (form.Offline) toolBar.EnableButton(ConsoleToolBar.ToolButton.InteractiveMode, false);
    }
  }

  /// <summary>
  /// The kind of system the console runs, named after its instrument types (e.g. "FMA").
  /// </summary>
  public class SystemStyle
  {
    private string name = string.Empty;

    public string Name
    {
      get { return name; }
    }

    /// <summary>
    /// Takes the system's type from its configuration XML (Instrument/@Type) or from a comma
    /// separated list of instrument config ids.
    /// </summary>
    public void SetType(string systemType)
    {
      List<string> types = new List<string>();
      if (systemType != null && systemType.TrimStart().StartsWith("<"))
      {
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.LoadXml(systemType);
        foreach (XmlElement instrument in doc.DocumentElement.SelectNodes("Instrument"))
        {
          Add(types, instrument.GetAttribute("Type"));
        }
      }
      else if (systemType != null)
      {
        foreach (string id in systemType.Split(','))
        {
          int hash = id.IndexOf('#');
          Add(types, (hash > 0 ? id.Substring(0, hash) : id).Trim());
        }
      }
      name = string.Join(" + ", types.ToArray());
    }

    private static void Add(List<string> types, string type)
    {
      if (type.Length > 0 && !types.Contains(type)) types.Add(type);
    }
  }
}
