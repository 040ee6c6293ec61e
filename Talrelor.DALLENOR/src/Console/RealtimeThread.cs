using System;
using System.Threading;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Polls on a worker thread once a second while EnableUpdates is set: RealTimeThreadEvent
  /// fetches the status there, and DisplayStatusDataEvent gets it on the owner's UI thread.
  /// The worker ends when the owner is disposed.
  /// </summary>
  public class RealtimeThread
  {
    public delegate void RealTimeThreadHandler(out object statusObject);
    public delegate void DisplayStatusDataHandler(object statusObject);

    public event RealTimeThreadHandler RealTimeThreadEvent;
    public event DisplayStatusDataHandler DisplayStatusDataEvent;

    private const int Interval = 1000;
    private readonly Control owner;
    private readonly AutoResetEvent wake = new AutoResetEvent(false);
    private volatile bool enabled;
    private volatile bool oneShot;

    public RealtimeThread(Control owner)
    {
      this.owner = owner;
      Thread thread = new Thread(Run);
      thread.IsBackground = true;
      thread.Name = "RealtimeThread";
      thread.Start();
    }

    public bool EnableUpdates
    {
      get { return enabled; }
      set
      {
        enabled = value;
        if (value) wake.Set();
      }
    }

    /// <summary>
    /// Polls once now, whether or not updates are enabled.
    /// </summary>
    public void OneShotUpdate()
    {
      oneShot = true;
      wake.Set();
    }

    private void Run()
    {
      while (!owner.IsDisposed)
      {
        wake.WaitOne(Interval);
        if (owner.IsDisposed) break;
        if (!enabled && !oneShot) continue;
        oneShot = false;
        Poll();
      }
    }

    private void Poll()
    {
      try
      {
        object status = null;
        RealTimeThreadHandler fetch = RealTimeThreadEvent;
        if (fetch != null) fetch(out status);
        DisplayStatusDataHandler display = DisplayStatusDataEvent;
        if (display != null && owner.IsHandleCreated && !owner.IsDisposed)
        {
          owner.Invoke(display, status);
        }
      }
      catch (ObjectDisposedException)
      {
      }
      catch (InvalidOperationException)
      {
        // the owner's handle went away between the check and the call
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }
  }
}
