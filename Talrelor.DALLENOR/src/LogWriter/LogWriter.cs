using System;
using System.IO;
using System.Xml;

namespace Talrelor.DALLENOR.LogWriter
{
  /// <summary>
  /// Writes the results of diagnostics to the console's diagnostic log (DiagnosticLog.xml in
  /// the temp folder), one Diagnostic element each, with the system context it ran in.
  /// </summary>
  public class LogWriter
  {
    private static readonly object sync = new object();
    private readonly string context;

    public LogWriter(string context)
    {
      this.context = context ?? "";
    }

    public static string LogFilePath
    {
      get { return Path.Combine(Path.GetTempPath(), "DiagnosticLog.xml"); }
    }

    public void Diagnostic(string function, string instrumentId, string resultsXml)
    {
      lock (sync)
      {
        XmlDocument log = new XmlDocument();
        log.XmlResolver = null;
        if (File.Exists(LogFilePath)) log.Load(LogFilePath);
        else log.AppendChild(log.CreateElement("DiagnosticLog"));
        XmlElement entry = log.CreateElement("Diagnostic");
        entry.SetAttribute("Time", DateTime.Now.ToString("s"));
        entry.SetAttribute("Function", function ?? "");
        entry.SetAttribute("Instrument", instrumentId ?? "");
        entry.SetAttribute("Context", context);
        entry.InnerText = resultsXml ?? "";
        log.DocumentElement.AppendChild(entry);
        log.Save(LogFilePath);
      }
    }
  }
}
