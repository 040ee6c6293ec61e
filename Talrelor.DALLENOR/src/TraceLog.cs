using System;
using System.Diagnostics;
using System.IO;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's trace log: one line per entry, appended to a file in the temp folder once
  /// Initialize has named it, and to the .NET trace listeners always. A new trace starts the
  /// file afresh once per run; later calls go on appending.
  /// </summary>
  public static class TraceLog
  {
    private static readonly object sync = new object();
    private static string path;

    public static void Initialize(string fileName, bool newTrace)
    {
      lock (sync)
      {
        string file = Path.Combine(Path.GetTempPath(), fileName);
        if (newTrace && file != path && File.Exists(file))
        {
          File.Delete(file);
        }
        path = file;
      }
    }

    public static void Write(TraceLevel level, string message, string source)
    {
      string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}", DateTime.Now, level, source, message);
      Trace.WriteLine(line);
      lock (sync)
      {
        if (path != null)
        {
          File.AppendAllText(path, line + Environment.NewLine);
        }
      }
    }

    public static void WriteException(Exception exception)
    {
      Write(TraceLevel.Error, exception.ToString(), exception.Source);
    }
  }
}
