/*
 * Shows one leak detector as a name, an Enabled check box and a state text. A RealtimeThread gets
 * config and state through RealTimeThreadEvent and shows them through DisplayStatusDataEvent, only
 * while the control is visible. Ticking the box sends EnableConfig for Index to LeakDetector.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// One leak detector on the console's leak-detector page: its name, an "enabled" check box
  /// that configures it, and its state, read every second while the control is shown.
  /// </summary>
  public class LeakDetectorUserControl : UserControl
  {
    private readonly Label nameLabel = new Label();
    private readonly CheckBox enabledCheckBox = new CheckBox();
    private readonly Label stateLabel = new Label();
    private readonly RealtimeThread realtimeThread;
    /// <summary>
    /// Set while the display writes the check box, so CheckedChanged ignores those writes and does
    /// not send them back to the detector as configuration.
    /// </summary>
    private bool updating;

    public LeakDetectorUserControl()
    {
      nameLabel.SetBounds(4, 4, 160, 18);
      enabledCheckBox.SetBounds(168, 2, 90, 20);
      enabledCheckBox.Text = "Enabled";
      stateLabel.SetBounds(262, 4, 160, 18);
      Controls.AddRange(new Control[] { nameLabel, enabledCheckBox, stateLabel });
      Size = new Size(430, 26);
      enabledCheckBox.CheckedChanged += EnabledCheckBox_CheckedChanged;
      realtimeThread = new RealtimeThread(this);
      realtimeThread.RealTimeThreadEvent += RealtimeThread_RealTimeThreadEvent;
      realtimeThread.DisplayStatusDataEvent += RealtimeThread_DisplayStatusDataEvent;
      VisibleChanged += delegate { realtimeThread.EnableUpdates = Visible; };
    }

    public int Index { get; set; }
    public string InstrumentId { get; set; }
    public ILeakDetector LeakDetector { get; set; }

    /// <summary>
    /// The detector's display name.
    /// </summary>
    public new string Name
    {
      get { return nameLabel.Text; }
      // Sets both the control's Name and the label, keeping the hidden UserControl.Name in step
      // with the text shown.
      set { base.Name = value; nameLabel.Text = value; }
    }

    private void EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // With no detector nothing is sent; a failed call is only traced, and the box keeps what the
      // user ticked.
      if (updating || LeakDetector == null) return;
      try
      {
        LeakDetector.EnableConfig(enabledCheckBox.Checked, Index);
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      statusObject = null;
      if (LeakDetector == null) return;
      try
      {
        // Element 0 is the config and element 1 the state, as the display reads them; if either
        // call throws, statusObject stays null.
        statusObject = new object[] { LeakDetector.Config(Index), LeakDetector.State(Index) };
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
    {
      object[] status = statusObject as object[];
      updating = true;
      // A null status disables the box and clears the state text; for example, LeakDetected shows
      // "Leak detected" in red, and a state that is neither of the two named ones shows "Not
      // present".
      enabledCheckBox.Enabled = status != null;
      if (status != null)
      {
        enabledCheckBox.Checked = (LeakDetectorConfig)status[0] == LeakDetectorConfig.Enabled;
        LeakDetectorState state = (LeakDetectorState)status[1];
        stateLabel.Text = state == LeakDetectorState.LeakDetected ? "Leak detected"
          : state == LeakDetectorState.NoLeakDetected ? "No leak" : "Not present";
        stateLabel.ForeColor = state == LeakDetectorState.LeakDetected ? Color.Red : ForeColor;
      }
      else
      {
        stateLabel.Text = "";
      }
      updating = false;
    }
  }
}
