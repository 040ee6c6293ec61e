using System.Diagnostics;
using System.IO;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Connects a control to the console's remote system, and starts the console program.
  /// </summary>
  public class Connection
  {
    /// <summary>
    /// The console program, beside this assembly.
    /// </summary>
    public const string ConsoleProgram = "DALLENORConsole.exe";

    /// <summary>
    /// The remote system for these console arguments: the in-process one, where the host
    /// registers its instruments.
    /// </summary>
    public object CreateRemoteSystem(string consoleArguments)
    {
      return InProcessRemote.Instance;
    }

    /// <summary>
    /// Starts the console program with these arguments.
    /// </summary>
    public static void LaunchConsoleClient(string consoleArguments)
    {
      string program = Path.Combine(Path.GetDirectoryName(typeof(Connection).Assembly.Location), ConsoleProgram);
      Process.Start(new ProcessStartInfo(program, consoleArguments ?? "") { UseShellExecute = false });
    }
  }
}
