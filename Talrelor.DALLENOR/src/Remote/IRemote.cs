using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Talrelor.DALLENOR.Remote
{
  /// <summary>
  /// The console's link to its system: the system itself and its instruments' remote objects.
  /// </summary>
  public interface IRemote
  {
    RemoteSystem RemoteSystem { get; }

    /// <summary>
    /// The remote object of the instrument with this config id, or null.
    /// </summary>
    object GetRemoteInterface(string instrumentId);

    /// <summary>
    /// The remote object a control panel binds to: the instrument with this config id, or else
    /// the first of this instrument type (e.g. "FMA"); null if none.
    /// </summary>
    object GetControlPanelRemoteInterface(string instrumentIdOrType);
  }

  /// <summary>
  /// The in-process remote system: it hands out the server side's instrument objects that the
  /// host registered (Register), with no network between them.
  /// </summary>
  public class InProcessRemote : IRemote
  {
    private static readonly InProcessRemote instance = new InProcessRemote();

    private readonly RemoteSystem remoteSystem;

    private InProcessRemote()
    {
      remoteSystem = new RemoteSystem();
    }

    public static InProcessRemote Instance
    {
      get { return instance; }
    }

    /// <summary>
    /// Makes the server side's instrument object known under its config id (e.g. "FMA#1").
    /// </summary>
    public static void Register(string instrumentId, IRemoteFMA instrument)
    {
      instance.remoteSystem.Add(instrumentId, instrument);
    }

    public RemoteSystem RemoteSystem
    {
      get { return remoteSystem; }
    }

    public object GetRemoteInterface(string instrumentId)
    {
      return remoteSystem.Find(instrumentId);
    }

    public object GetControlPanelRemoteInterface(string instrumentIdOrType)
    {
      IInstrumentBase instrument = remoteSystem.Find(instrumentIdOrType);
      if (instrument != null) return instrument;
      foreach (KeyValuePair<string, IInstrumentBase> entry in remoteSystem.Instruments)
      {
        if (TypeOf(entry.Key) == instrumentIdOrType) return entry.Value;
      }
      return null;
    }

    /// <summary>
    /// The instrument type of a config id: the part before its '#', trimmed.
    /// </summary>
    internal static string TypeOf(string instrumentId)
    {
      int hash = instrumentId.IndexOf('#');
      return (hash > 0 ? instrumentId.Substring(0, hash) : instrumentId).Trim();
    }
  }

  /// <summary>
  /// The system the console runs: its instruments, and the interactive (exclusive) control
  /// this console may take of them.
  /// </summary>
  public class RemoteSystem
  {
    private readonly object sync = new object();
    private readonly List<KeyValuePair<string, IInstrumentBase>> instruments = new List<KeyValuePair<string, IInstrumentBase>>();
    private bool isInteractive;

    internal void Add(string instrumentId, IInstrumentBase instrument)
    {
      lock (sync)
      {
        instruments.RemoveAll(entry => entry.Key == instrumentId);
        instruments.Add(new KeyValuePair<string, IInstrumentBase>(instrumentId, instrument));
      }
    }

    internal IInstrumentBase Find(string instrumentId)
    {
      lock (sync)
      {
        foreach (KeyValuePair<string, IInstrumentBase> entry in instruments)
        {
          if (entry.Key == instrumentId) return entry.Value;
        }
      }
      return null;
    }

    internal KeyValuePair<string, IInstrumentBase>[] Instruments
    {
      get { lock (sync) { return instruments.ToArray(); } }
    }

    /// <summary>
    /// The system's configuration: &lt;SystemConfig&gt; with one &lt;Instrument Id Type&gt; each.
    /// </summary>
    public string SystemConfigXml
    {
      get
      {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement("SystemConfig");
        doc.AppendChild(root);
        foreach (KeyValuePair<string, IInstrumentBase> entry in Instruments)
        {
          XmlElement element = doc.CreateElement("Instrument");
          element.SetAttribute("Id", entry.Key);
          element.SetAttribute("Type", InProcessRemote.TypeOf(entry.Key));
          root.AppendChild(element);
        }
        return doc.OuterXml;
      }
    }

    /// <summary>
    /// The instruments' config ids, comma separated.
    /// </summary>
    public string InstrumentList
    {
      get
      {
        StringBuilder list = new StringBuilder();
        foreach (KeyValuePair<string, IInstrumentBase> entry in Instruments)
        {
          if (list.Length > 0) list.Append(',');
          list.Append(entry.Key);
        }
        return list.ToString();
      }
    }

    /// <summary>
    /// True while this console holds the system interactively.
    /// </summary>
    public bool IsInteractive
    {
      get { lock (sync) { return isInteractive; } }
    }

    /// <summary>
    /// True while the system is held exclusively, by this console or another client.
    /// </summary>
    public bool IsExclusive
    {
      get
      {
        if (IsInteractive) return true;
        foreach (KeyValuePair<string, IInstrumentBase> entry in Instruments)
        {
          if (entry.Value.IsExclusive) return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Asks every instrument for exclusive access; the system becomes interactive only if all
    /// grant it, otherwise those that granted it are released.
    /// </summary>
    public void RequestInteractive()
    {
      lock (sync)
      {
        if (isInteractive) return;
        List<IInstrumentBase2> granted = new List<IInstrumentBase2>();
        bool all = true;
        foreach (KeyValuePair<string, IInstrumentBase> entry in instruments)
        {
          IInstrumentBase2 instrument = entry.Value as IInstrumentBase2;
          if (instrument == null) continue;
          sbyte ok;
          instrument.RequestExclusive(out ok);
          if (ok != 0) granted.Add(instrument);
          else all = false;
        }
        if (all && granted.Count > 0)
        {
          isInteractive = true;
        }
        else
        {
          foreach (IInstrumentBase2 instrument in granted) instrument.ReleaseExclusive();
        }
      }
    }

    public void ReleaseInteractive()
    {
      lock (sync)
      {
        if (!isInteractive) return;
        foreach (KeyValuePair<string, IInstrumentBase> entry in instruments)
        {
          IInstrumentBase2 instrument = entry.Value as IInstrumentBase2;
          if (instrument != null) instrument.ReleaseExclusive();
        }
        isInteractive = false;
      }
    }

    /// <summary>
    /// The context the instruments report (who and where the system runs), for logs.
    /// </summary>
    public string GetContext()
    {
      foreach (KeyValuePair<string, IInstrumentBase> entry in Instruments)
      {
        IInstrumentBase2 instrument = entry.Value as IInstrumentBase2;
        string context = instrument == null ? null : instrument.GetContext();
        if (!string.IsNullOrEmpty(context)) return context;
      }
      return string.Empty;
    }
  }
}
