/*
 * Opens the control and maintenance dialogs the way the program does and checks what reaches the
 * instrument. Control panel handlers are called by name through ConsoleHost.Call, and top-form
 * menu items are clicked by text. Results are read from the status XML, the configuration XML and
 * the diagnostic counters, each fetched fresh. Clicks that open a modal dialog are started with
 * Begin and ended only after the dialog closes. Clicks inside a dialog use Click, which waits for
 * the handler on the UI thread. Each test starts after ResetInstrument. Dispose closes modal forms
 * left open, clears the leak and collection-running flags, resets the instrument and NVRAM, and
 * sets the serial number back to 305.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Xunit;

namespace Talrelor.Tests
{
  /// <summary>
  /// The control and maintenance dialogs, opened where the program opens them:
  /// the control panel's menu and manual-collection button, and the top form's menus.
  /// </summary>
  [Collection("Console")]
  public class MaintenanceDialogTests : IDisposable
  {
    /// <summary>
    /// Six vessels; with Plate1x2's two, both plates together hold 8, the total shown in the manual
    /// collection and reset bed tests.
    /// </summary>
    private const string Plate2x3 = "<DallenorAFCPlate><Rows>2</Rows><Columns>3</Columns></DallenorAFCPlate>";
    private const string Plate1x2 = "<DallenorAFCPlate><Rows>1</Rows><Columns>2</Columns></DallenorAFCPlate>";

    private readonly ConsoleHost host;

    public MaintenanceDialogTests(ConsoleHost host)
    {
      this.host = host;
      host.Main.Server.ResetInstrument();
    }

    /// <summary>
    /// Closes what a failed test left open and gives the instrument back with its factory
    /// settings (calibrations, plates and positions are changed here).
    /// </summary>
    public void Dispose()
    {
      host.On(() => { foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToArray()) form.Close(); });
      host.Device.LeakDetected = false;
      host.Device.CollectionRunning = false;
      host.Main.Server.ResetInstrument();
      host.Main.Server.ResetNVRam();
      // Sets back the serial number that matches the 305 in ConsoleHost.Id.
      host.Main.Server.SetSerialNumber("305");
    }

    private T F<T>(object form, string name)
    {
      return ConsoleHost.Field<T>(form, name);
    }

    private void Click(Control button)
    {
      // Blocks until the handler returns, so it is only for buttons whose handler does not itself
      // show a modal dialog.
      host.On(() => ((IButtonControl)button).PerformClick());
    }

    /// <summary>What the window manager does when the user clicks into the dialog (Xvfb runs none).</summary>
    private void Activate(Form form)
    {
      // Calls the form's protected OnActivated by name.
      host.On(() => ConsoleHost.Call(form, "OnActivated", EventArgs.Empty));
    }

    private void Type(Control box, string text)
    {
      // Setting Text on the UI thread raises the text change that sets HasError.
      host.On(() => box.Text = text);
    }

    private static string Element(string xml, string name)
    {
      XmlDocument document = new XmlDocument();
      document.LoadXml(xml);
      // InnerText: the string value of the element; a missing element makes the indexer return
      // null.
      return document.DocumentElement[name].InnerText;
    }

    private string Status(string name)
    {
      return Element(host.Main.Server.FractionManagerStatusXml, name);
    }

    private string Config(string name)
    {
      return Element(host.Main.Server.FractionManagerConfigXml, name);
    }

    private int Counter(string name)
    {
      string data;
      host.Main.Server.GetDiagnosticData(out data);
      // Diagnostic counters are integers; tests compare them before and after a dialog.
      return int.Parse(Element(data, name));
    }

    private FMAControlPanel ControlPanel
    {
      get { return host.On(() => host.Main.SystemView.Controls.OfType<FMAControlPanel>().Single()); }
    }

    private IAsyncResult FromControlPanel(string handler)
    {
      FMAControlPanel panel = ControlPanel;
      // The panel is passed as sender, as the menu would pass it.
      return host.Begin(() => ConsoleHost.Call(panel, handler, panel, EventArgs.Empty));
    }

    /// <summary>Clicks the top form's menu item with text (Configure or Maintain menu).</summary>
    private IAsyncResult FromTopFormMenu(string text)
    {
      host.On(() => host.Main.FormManager.ShowForm(host.Main.FormManager.TopFormNodeName));
      // Takes the single MenuStrip of the active top form and searches all its drop-downs; Single
      // throws if the text is missing or repeated.
      ToolStripMenuItem item = host.On(() => host.Main.ActiveMdiChild.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripMenuItem>()
        .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == text));
      return host.Begin(() => item.PerformClick());
    }

    /// <summary>Clicks close, whose handler shows the needle-positions warning; checks it and clicks its OK.</summary>
    private void CloseWithNeedlePositionsWarning(Control closeButton)
    {
      // Begin, since the close handler shows the warning modally and only returns after it is
      // answered.
      IAsyncResult close = host.Begin(() => ((IButtonControl)closeButton).PerformClick());
      NeedlePositionsWarningForm warning = host.Dialog<NeedlePositionsWarningForm>();
      Assert.StartsWith("The calibration has changed.", host.On(() => warning.Controls.OfType<Label>().Single().Text));
      Click((Control)host.On(() => warning.AcceptButton));
      host.End(close);
    }

    [Fact]
    public void PrimeAndRinseSendTheCyclesEnteredAndRefuseOutOfRangeInput()
    {
      foreach (var job in new[] { Tuple.Create("PrimeSyringeMenu_Click", "primeCyclesTextBox", "PrimeCycles", "3"),
        Tuple.Create("FlushMenu_Click", "rinseCyclesTextBox", "FlushCycles", "12") })
      {
        // The counter rises by the cycles entered: a start of n and 3 prime cycles give n + 3.
        int before = Counter(job.Item3);
        IAsyncResult open = FromControlPanel(job.Item1);
        // The dialog type is chosen by which counter the job checks.
        Form form = job.Item3 == "PrimeCycles" ? (Form)host.Dialog<PrimeSyringeForm>() : host.Dialog<RinseNeedleForm>();
        ConsoleTextBox cycles = F<ConsoleTextBox>(form, job.Item2);
        Assert.Equal("1", host.On(() => cycles.Text));
        // Zero, 1001, a fraction and a non-number are each flagged, and OK leaves the dialog open.
        foreach (string wrong in new[] { "0", "1001", "2.5", "x" })
        {
          Type(cycles, wrong);
          Assert.True(host.On(() => cycles.HasError), wrong);
          Click(F<Control>(form, "okButton"));
          Assert.True(host.On(() => form.Visible), wrong);
        }
        Type(cycles, job.Item4);
        Click(F<Control>(form, "okButton"));
        // A valid value makes OK close the dialog, which ends the handler started above.
        host.End(open);
        Assert.Equal(before + int.Parse(job.Item4), Counter(job.Item3));
      }
    }
    [Fact]
    public void ManualCollectionRunsOnlyDuringACollectionAndShowsTheVessel()
    {
      host.Main.Server.SetPlateConfig(Plate2x3, 1);
      host.Main.Server.SetPlateConfig(Plate1x2, 2);
      IAsyncResult open = FromControlPanel("ManualCollectionButton_Click");
      ManualCollectionForm form = host.Dialog<ManualCollectionForm>();
      Button startStop = F<Button>(form, "startStopButton"), next = F<Button>(form, "nextVesselButton");
      Label state = F<Label>(form, "manualCollectionValueLabel"), location = F<Label>(form, "locationLabel"), vessel = F<Label>(form, "locationValueLabel");
      // Before a run: off, 0 of 8 used, both buttons disabled.
      host.Until(() => state.Text == "Off" && location.Text == "Next location:" && vessel.Text == "1:A1  (0 of 8)", "the next vessel");
      Assert.False(host.On(() => startStop.Enabled || next.Enabled));

      host.Device.CollectionRunning = true;
      // A running collection enables Start.
      host.Until(() => startStop.Enabled && startStop.Text == "Start", "start enabled by the run");
      Click(startStop);
      // Collecting puts the first vessel in use: 1 of 8, valve on Collect.
      host.Until(() => state.Text == "On" && location.Text == "Location:" && vessel.Text == "1:A1  (1 of 8)", "collecting in 1:A1");
      Assert.Equal("true", Status("ManualCollectionStarted"));
      Assert.Equal("Collect", Status("FractionValveState"));

      host.Until(() => next.Enabled, "next vessel enabled");
      Click(next);
      // Next moves to A2 and counts it: 2 of 8.
      host.Until(() => vessel.Text == "1:A2  (2 of 8)", "collecting in 1:A2");
      host.Until(() => startStop.Enabled && startStop.Text == "Stop", "stop enabled");
      Click(startStop);
      // Stop shows A3 as the next location; the count stays 2 and the valve returns to Waste.
      host.Until(() => state.Text == "Off" && vessel.Text == "1:A3  (2 of 8)", "collection stopped");
      Assert.Equal("Waste", Status("FractionValveState"));

      host.Device.CollectionRunning = false;
      // When the run ends, both buttons are disabled again.
      host.Until(() => !startStop.Enabled && !next.Enabled, "buttons disabled after the run");
      Click(F<Control>(form, "closeButton"));
      host.End(open);
    }

    [Fact]
    public void ResetBedResetsTheFreePlatesWithTheReservedVesselsEntered()
    {
      host.Main.Server.SetPlateConfig(Plate2x3, 1);
      host.Main.Server.SetPlateConfig(Plate1x2, 2);
      // Start, next and stop leave plate 1 with two used vessels, A1 and A2.
      host.Device.CollectionRunning = true;
      host.Main.Server.StartManualCollection();
      host.Main.Server.GoToNextManualCollectionVessel();
      host.Main.Server.StopManualCollection();

      IAsyncResult open = FromControlPanel("ResetBedMenu_Click");
      ResetBedForm form = host.Dialog<ResetBedForm>();
      Activate(form);
      CheckBox plate1 = F<CheckBox>(form, "plate1ResetCheckBox"), plate2 = F<CheckBox>(form, "plate2ResetCheckBox");
      ConsoleTextBox reserved1 = F<ConsoleTextBox>(form, "plate1ReservedVesselsTextBox");
      Button ok = F<Button>(form, "okButton");
      // plate 1 has used vessels while the run goes on: it cannot be reset; plate 2 can
      host.Until(() => !plate1.Enabled && !plate1.Checked && plate2.Enabled && plate2.Checked && ok.Enabled, "plate 1 locked by the run");
      Assert.Equal("0", host.On(() => reserved1.Text));

      host.Device.CollectionRunning = false;
      host.Until(() => plate1.Enabled, "plate 1 free after the run");
      // Plate 1 becomes enabled but is not checked again on its own.
      Assert.False(host.On(() => plate1.Checked));
      host.On(() => plate1.Checked = true);
      Type(reserved1, "7");
      // Seven exceeds plate 1's six vessels, so the entry is flagged and OK disabled.
      host.Until(() => reserved1.HasError && !ok.Enabled, "more reserved vessels than plate 1 holds refused");
      // OK is disabled, so its handler is called directly; it must leave the form open and send
      // nothing.
      ConsoleHost.Call(form, "OkButton_Click", ok, EventArgs.Empty);
      Assert.True(host.On(() => form.Visible));
      // Still 4 unused: 6 vessels less the 2 used.
      Assert.Equal("4", Status("Plate1NotUsedVesselCount"));

      Type(reserved1, "2");
      host.Until(() => ok.Enabled, "OK enabled");
      Click(ok);
      host.End(open);
      // After the reset with 2 reserved: plate 1 has 6 unused, 2 reserved and 4 empty (6 − 2);
      // plate 2 has 2 empty and none reserved.
      Assert.Equal(new[] { "6", "2", "4", "2", "0" }, new[] { "Plate1NotUsed", "Plate1Reserved", "Plate1Empty", "Plate2Empty", "Plate2Reserved" }
        .Select(count => Status(count + "VesselCount")).ToArray());
    }

    [Fact]
    public void CalibrateNeedleZAxisSendsTheJogsAndShowsTheOffset()
    {
      IAsyncResult open = FromTopFormMenu("Calibrate Needle Z Axis");
      CalibrateNeedleZAxisForm form = host.Dialog<CalibrateNeedleZAxisForm>();
      Activate(form);
      // The nine and three buttons jog up and down.
      Button start = F<Button>(form, "startCalibrateButton"), up = F<Button>(form, "nineButton"), down = F<Button>(form, "threeButton");
      Label step = F<Label>(form, "stepLabel"), offset = F<Label>(form, "offsetValueLabel");
      host.Until(() => start.Enabled, "start enabled when idle");
      Click(start);
      host.Until(() => up.Enabled && step.Text == "Step 2 of 3:" && start.Text == "Calibrate", "step 2");
      // Step 2 puts the instrument into its Diagnostic function.
      Assert.Equal("Diagnostic", Status("Function"));

      host.On(() => F<RadioButton>(form, "oneMmRadioButton").Checked = true);
      Click(down);
      Click(down);
      host.On(() => F<RadioButton>(form, "pointOneMmRadioButton").Checked = true);
      Click(up);
      // PageUp reaches the form through its key handler; the 1.80 expected below matches two 1 mm
      // steps down less two 0.1 mm steps up.
      host.On(() => ConsoleHost.Call(form, "ProcessCmdKey", new Message(), Keys.PageUp));
      Click(start);
      host.Until(() => offset.Text == "1.80" && step.Text == "Step 3 of 3:", "the offset of the jogs");
      // At step 3 every jog and start button is disabled and the Z axis is marked calibrated.
      Assert.False(host.On(() => start.Enabled || up.Enabled || down.Enabled));
      Assert.Equal("true", Config("ZAxisCalibrated"));
      Assert.True(host.On(() => F<Button>(form, "printButton").Enabled));

      string results = F<string>(form, "resultsXml"), text;
      Assert.Equal("Fraction Manager - Analytical: Calibrate Needle Z Axis\r\n   Offset: 1.80 mm", CalibrateNeedleZAxisForm.XmlToText(results));
      Assert.True(host.Main.FormManager.XmlToText(results, out text));
      // The manager's conversion gives the same text as the form's own.
      Assert.Equal(CalibrateNeedleZAxisForm.XmlToText(results), text);
      // Under a culture with a decimal comma, the instrument's "1.8" is still read as 1.8.
      CultureInfo culture = CultureInfo.CurrentCulture;
      CultureInfo.CurrentCulture = new CultureInfo("de-DE");
      // The finally restores the culture even if the assert fails, so later tests are not
      // affected.
      try { Assert.EndsWith("Offset: 1,80 mm", CalibrateNeedleZAxisForm.XmlToText(results)); }
      finally { CultureInfo.CurrentCulture = culture; }
      // The print dialog is the newest visible modal form that is not one of the console's own.
      Func<Form> printDialog = () => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !(f is ConsoleForm));
      IAsyncResult print = host.Begin(() => F<Button>(form, "printButton").PerformClick());
      host.Until(() => printDialog() != null, "the print dialog");
      host.On(() => printDialog().Close());
      host.End(print);

      CloseWithNeedlePositionsWarning(F<Control>(form, "closeButton"));
      host.End(open);
      // Closing leaves the Diagnostic function.
      Assert.Equal("None", Status("Function"));
    }

    [Fact]
    public void CalibrateNeedleFootWaitsForTheStepAndShowsItsOffset()
    {
      // A Z calibration jogged by 0.5 mm, which the foot calibration shows as its 0.50 offset.
      host.Main.Server.StartZCalibration();
      host.Main.Server.JogForCalibrateZ(0.5f);
      host.Main.Server.CalibrateZ();
      IAsyncResult open = FromTopFormMenu("Calibrate Needle Foot");
      CalibrateNeedleFootForm form = host.Dialog<CalibrateNeedleFootForm>();
      Button start = F<Button>(form, "startButton");
      Label step = F<Label>(form, "stepLabel"), offset = F<Label>(form, "offsetValueLabel"), state = F<Label>(form, "stateLabel");
      host.Until(() => state.Text == "Idle" && start.Enabled, "idle");
      Click(start);
      // The step is running before its result arrives, so the offset is awaited separately.
      host.Until(() => state.Text == "Calibrate needle foot", "the step running");
      host.Until(() => offset.Text == "0.50" && step.Text == "Step 2 of 2:" && !start.Enabled, "the foot offset");
      Assert.Equal("Fraction Manager - Analytical: Calibrate Needle Foot\r\n   Offset: 0.50 mm",
        CalibrateNeedleFootForm.XmlToText(F<string>(form, "resultsXml")));
      CloseWithNeedlePositionsWarning(F<Control>(form, "closeButton"));
      host.End(open);
    }

    [Fact]
    public void AnErrorDuringACalibrationStepAbortsIt()
    {
      IAsyncResult open = FromTopFormMenu("Calibrate Needle Foot");
      CalibrateNeedleFootForm form = host.Dialog<CalibrateNeedleFootForm>();
      Button start = F<Button>(form, "startButton");
      Label state = F<Label>(form, "stateLabel");
      host.Until(() => start.Enabled, "start enabled");
      Click(start);
      host.Until(() => state.Text == "Calibrate needle foot", "the step running");
      host.Device.LeakDetected = true;
      // A leak during the step shows Error and disables Start.
      host.Until(() => state.Text == "Error" && !start.Enabled, "the error shown");
      // Waits 2.5 s so that any later advance to the next stage would show in CurrentStage.
      Thread.Sleep(2500);
      Assert.Equal(1, host.On(() => form.CurrentStage));
      Assert.Equal("", host.On(() => F<Label>(form, "offsetValueLabel").Text));
      string results;
      host.Main.Server.GetCalibrateFootResults(out results);
      // The aborted step reports Completed false, and no offset is shown.
      Assert.Equal("false", Element(results, "Completed"));

      host.Device.LeakDetected = false;
      Click(F<Control>(form, "closeButton"));
      host.End(open);
      // Closing brings the instrument back to Idle.
      Assert.Equal("Idle", Status("State"));
    }

    [Fact]
    public void CalibrateRotaryTrayStepsThroughAndShowsTheOffset()
    {
      IAsyncResult open = FromTopFormMenu("Calibrate Rotary Tray");
      CalibrateRotaryTrayForm form = host.Dialog<CalibrateRotaryTrayForm>();
      Button next = F<Button>(form, "startStopNextButton");
      Label step = F<Label>(form, "stepLabel"), instruction = F<Label>(form, "instructionLabel"), offset = F<Label>(form, "offsetValueLabel");
      host.Until(() => next.Enabled && next.Text == "Start", "start enabled");
      Click(next);
      host.Until(() => step.Text == "Step 2 of 3:" && next.Enabled && next.Text == "Next", "step 2");
      Assert.StartsWith("Insert the calibration pin", host.On(() => instruction.Text));
      // Before the pin step the results carry the offset the instrument holds: none yet.
      Assert.Equal("0.0", host.On(() => offset.Text));
      Assert.Equal("0", Status("TrayPositionDeg"));

      // A tray at 357 degrees is reported as an offset of −3.0: 357 − 360.
      host.Main.Server.SetTrayPosition(357);
      Click(next);
      host.Until(() => offset.Text == "-3.0" && step.Text == "Step 3 of 3:" && !next.Enabled, "the tray offset");
      Assert.Equal("Fraction Manager - Analytical: Calibrate Rotary Tray\r\n   Offset: -3.0 degrees",
        CalibrateRotaryTrayForm.XmlToText(F<string>(form, "resultsXml")));
      Click(F<Control>(form, "closeButton"));
      host.End(open);
      // Closing turns the tray back to 0.
      Assert.Equal("0", Status("TrayPositionDeg"));
    }

    [Fact]
    public void ReplaceNeedleAndSyringeMoveToTheReplacementPositionAndBack()
    {
      IAsyncResult open = FromTopFormMenu("Replace Needle...");
      ReplaceNeedleForm needle = host.Dialog<ReplaceNeedleForm>();
      // Start moves the needle to its change position and disables itself.
      Click(F<Control>(needle, "startButton"));
      Assert.Equal("Needle change position", Status("NeedlePosition"));
      Assert.StartsWith("The needle is now in the replacement position.", host.On(() => F<Label>(needle, "instructionLabel").Text));
      Assert.False(host.On(() => F<Button>(needle, "startButton").Enabled));
      Click(F<Control>(needle, "closeButton"));
      host.End(open);
      // Closing after a start gives OK and moves the needle back to the rinse station.
      Assert.Equal(DialogResult.OK, needle.DialogResult);
      Assert.Equal("Rinse station", Status("NeedlePosition"));

      int changes = Counter("FlushSyringeChanges");
      open = FromTopFormMenu("Replace Syringe...");
      ReplaceSyringeForm syringe = host.Dialog<ReplaceSyringeForm>();
      // Closing without a start gives Cancel and counts no syringe change.
      Click(F<Control>(syringe, "closeButton"));
      host.End(open);
      Assert.Equal(DialogResult.Cancel, syringe.DialogResult);
      Assert.Equal(changes, Counter("FlushSyringeChanges"));

      open = FromTopFormMenu("Replace Syringe...");
      syringe = host.Dialog<ReplaceSyringeForm>();
      Click(F<Control>(syringe, "startButton"));
      // Start moves the syringe off its home sensor; closing brings it back and counts one change.
      Assert.Equal("false", Status("FlushSyrHomeSensor"));
      Click(F<Control>(syringe, "closeButton"));
      host.End(open);
      Assert.Equal(changes + 1, Counter("FlushSyringeChanges"));
      Assert.Equal("true", Status("FlushSyrHomeSensor"));
    }

    [Fact]
    public void TeachNeedlePositionsSavesThePositionMoved()
    {
      // Teaching needs the XY and Z axes calibrated, as the bed configuration tests show.
      host.Main.Server.StartXYCalibration();
      host.Main.Server.CalibrateXY();
      host.Main.Server.StartZCalibration();
      host.Main.Server.CalibrateZ();
      // as BedConfigurationForm's Teach opens it
      TeachNeedlePositionsForm form = null;
      // The form is created and shown on the UI thread inside the started action; form is set
      // there and only read after Dialog has seen it shown.
      IAsyncResult teach = host.Begin(() => { form = new TeachNeedlePositionsForm(host.Main.Server); form.ShowDialog(); });
      host.Dialog<TeachNeedlePositionsForm>();
      Button[] moves = F<Button[]>(form, "moveButtons");
      host.On(() => F<RadioButton>(form, "inVesselRadioButton").Checked = true);
      Click(F<Control>(form, "startButton"));
      // Start moves the needle to the 10.0 mm teach position for the in-vessel depth.
      Assert.Equal("10.0", Status("NeedleTeachPositionMm"));
      Click(moves[3]);
      Click(moves[1]);
      Click(F<Control>(form, "saveButton"));
      // The two moves take the position from 10.0 to 10.9, which Save writes as the in-vessel
      // depth.
      Assert.Equal("10.9", Config("NeedleInVesselDepthMm"));
      Click(F<Control>(form, "closeButton"));
      host.End(teach);
      // Only the in-vessel position was taught, so only it is valid after closing.
      Assert.True(form.InVesselPositionValid);
      Assert.Equal(10.9f, form.InVesselPositionMm);
      Assert.False(form.AboveVesselPositionValid);
      Assert.Equal(DialogResult.OK, form.DialogResult);
    }
  }
}
