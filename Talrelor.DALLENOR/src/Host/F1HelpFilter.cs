using System;
using System.IO;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's context help: the page shown is the help file and topic the active form set
  /// last (SetHelpID). F1 anywhere in the application, or ShowContextHelp, opens it. Forms save
  /// the caller's page (GetHelpID) and put it back when they go (SetPreviousHelpID).
  /// </summary>
  public sealed class F1HelpFilter : IMessageFilter
  {
    private const int WM_KEYDOWN = 0x0100;
    private static readonly object sync = new object();
    private static F1HelpFilter filter;
    private static Control owner;
    private static string helpFile = "";
    private static string helpKeyword = "";

    private F1HelpFilter()
    {
    }

    /// <summary>
    /// Sets the page for owner: topic in file (a keyword when there is no topic).
    /// </summary>
    public static void SetHelpID(Control helpOwner, string keyword, string topic, string file)
    {
      lock (sync)
      {
        owner = helpOwner;
        helpFile = file ?? "";
        helpKeyword = string.IsNullOrEmpty(topic) ? (keyword ?? "") : topic;
        if (filter == null)
        {
          filter = new F1HelpFilter();
          Application.AddMessageFilter(filter);
        }
      }
    }

    public static void GetHelpID(ref string file, ref string keyword)
    {
      lock (sync)
      {
        file = helpFile;
        keyword = helpKeyword;
      }
    }

    public static void SetPreviousHelpID(string file, string keyword)
    {
      lock (sync)
      {
        helpFile = file ?? "";
        helpKeyword = keyword ?? "";
      }
    }

    public static void ShowContextHelp()
    {
      string file;
      string keyword;
      Control parent;
      lock (sync)
      {
        file = helpFile;
        keyword = helpKeyword;
        parent = owner;
      }
      if (file.Length == 0) return;
      ShowHelp(parent, file, keyword);
    }

    /// <summary>
    /// Opens topic of the help file named ("name.chm", or "name.chm::"), looked for beside the
    /// console's assemblies.
    /// </summary>
    public static void ShowHelp(Control parent, string file, string topic)
    {
      string name = file.EndsWith("::") ? file.Substring(0, file.Length - 2) : file;
      if (!Path.IsPathRooted(name))
      {
        name = Path.Combine(Path.GetDirectoryName(typeof(F1HelpFilter).Assembly.Location), name);
      }
      if (parent != null && parent.IsDisposed) parent = null;
      if (topic.StartsWith("/")) Help.ShowHelp(parent, name, HelpNavigator.Topic, topic);
      else Help.ShowHelp(parent, name, HelpNavigator.KeywordIndex, topic);
    }

    public bool PreFilterMessage(ref Message m)
    {
      if (m.Msg == WM_KEYDOWN && (Keys)(int)m.WParam == Keys.F1)
      {
        try
        {
          ShowContextHelp();
        }
        catch (Exception exception)
        {
          TraceLog.WriteException(exception);
        }
        return true;
      }
      return false;
    }
  }
}
