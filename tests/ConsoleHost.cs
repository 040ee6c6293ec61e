using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Talrelor.HostConsole;
using Xunit;

// Windows Forms under Mono keeps one window system state for the process: the tests that show
// windows (the console host's, the add-in's) must not run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Talrelor.Tests
{
  /// <summary>
  /// The host program with the console plug-in loaded for one instrument, running on its own UI
  /// thread; tests act on that thread through On and Begin. One host serves every console test.
  /// </summary>
  public sealed class ConsoleHost : IDisposable
  {
    public const string Id = "FMA #305";

    public MainForm Main;
    private readonly Thread ui;

    public ConsoleHost()
    {
      ManualResetEvent ready = new ManualResetEvent(false);
      ui = new Thread(() =>
      {
        Main = new MainForm(Id);
        Main.Shown += delegate { ready.Set(); };
        Application.Run(Main);
      });
      ui.SetApartmentState(ApartmentState.STA);
      ui.IsBackground = true;
      ui.Start();
      Assert.True(ready.WaitOne(60000), "the host did not start");
    }

    /// <summary>The device, as another view of the same instrument.</summary>
    public WFMAServerLib.FMAServerClass Device
    {
      get
      {
        WFMAServerLib.FMAServerClass device = new WFMAServerLib.FMAServerClass();
        device.Identify(Id, -1);
        return device;
      }
    }

    public T On<T>(Func<T> f)
    {
      return (T)Main.Invoke(f);
    }

    public void On(Action a)
    {
      Main.Invoke(a);
    }

    /// <summary>Starts a on the UI thread without waiting, e.g. a click that opens a dialog.</summary>
    public IAsyncResult Begin(Action a)
    {
      return Main.BeginInvoke(a);
    }

    public void End(IAsyncResult started)
    {
      Assert.True(started.AsyncWaitHandle.WaitOne(20000), "the action did not end");
      Main.EndInvoke(started);
    }

    /// <summary>Waits until condition holds on the UI thread.</summary>
    public void Until(Func<bool> condition, string what)
    {
      DateTime end = DateTime.Now.AddSeconds(20);
      while (!On(condition))
      {
        Assert.True(DateTime.Now < end, "timed out waiting for " + what);
        Thread.Sleep(50);
      }
    }

    /// <summary>The open form of type T, once it is shown.</summary>
    public T Dialog<T>() where T : Form
    {
      T form = null;
      Until(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null, typeof(T).Name);
      return form;
    }

    public void Dispose()
    {
      On(() => Main.Close());
    }

    public static T Field<T>(object target, string name)
    {
      for (Type type = target.GetType(); type != null; type = type.BaseType)
      {
        FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        if (field != null) return (T)field.GetValue(target);
      }
      throw new MissingFieldException(target.GetType().Name, name);
    }

    public static object Call(object target, string name, params object[] args)
    {
      for (Type type = target.GetType(); type != null; type = type.BaseType)
      {
        MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
        if (method != null) return method.Invoke(target, args);
      }
      throw new MissingMethodException(target.GetType().Name, name);
    }
  }

  [CollectionDefinition("Console")]
  public class ConsoleCollection : ICollectionFixture<ConsoleHost>
  {
  }
}
