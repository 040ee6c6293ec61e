/*
 * Tests for the analytical fraction manager's interactive display and rotary mechanism forms, run
 * against the shared ConsoleHost fixture. Each test opens a form by selecting a navigator node and
 * reads its private controls by field name. It switches interactive mode on from the toolbar,
 * clicks labels and picture boxes, and answers the dialogs that open. It then checks labels, LEDs,
 * bitmaps and the server's status XML. Every form and control access goes through host.On, and
 * host.Until polls until a condition holds. The constructor puts the server into the same starting
 * state before each test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Xunit;

namespace Talrelor.Tests
{
  /// <summary>
  /// The interactive display and the rotary mechanism as the navigator opens them.
  /// </summary>
  [Collection("Console")]
  public class SchematicFormsTests
  {
    private readonly ConsoleHost host;

    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one: the
    /// instrument is reset, sample temperature control is off at 0 and both lights are off.
    /// </summary>
    public SchematicFormsTests(ConsoleHost host)
    {
      this.host = host;
      host.Main.Server.ResetInstrument();
      host.Main.Server.SetSampleTemp(false, 0f);
      host.Main.Server.SetBothLights(false);
    }

    /// <summary>
    /// The node index picks a child of the first root node; these tests use 0 for the interactive
    /// display and 1 for the rotary mechanism. The result is the active MDI child cast to T, so a
    /// different active form throws on the cast.
    /// </summary>
    private T Open<T>(int node) where T : ConsoleForm
    {
      host.On(() =>
      {
        // Clearing the selection first makes the following assignment a real change even when the
        // same node was already selected.
        host.Main.Navigator.SelectedNode = null;
        host.Main.Navigator.SelectedNode = host.Main.Navigator.Nodes[0].Nodes[node];
      });
      return host.On(() => (T)host.Main.ActiveMdiChild);
    }

    private string Text(Form form, string label)
    {
      return host.On(() => ConsoleHost.Field<ConsoleLabel>(form, label).Text);
    }

    private LED.Mode Led(Form form, string led)
    {
      return host.On(() => ConsoleHost.Field<ConsoleStatusLED>(form, led).Mode);
    }

    /// <summary>
    /// Compares by reference, so it is true only while the picture box holds that exact bitmap
    /// object from the form's field.
    /// </summary>
    private bool Shows(Form form, string pictureBox, string bitmap)
    {
      return host.On(() => ConsoleHost.Field<PictureBox>(form, pictureBox).Image == ConsoleHost.Field<Bitmap>(form, bitmap));
    }

    /// <summary>Clicks the control as the user does (a locked console label ignores it); the click may open a dialog.</summary>
    private IAsyncResult Click(Form form, string control)
    {
      // The control is looked up first, and OnClick is then started without waiting, because the
      // click may block in a modal dialog. The caller must pass the result to host.End.
      Control target = host.On(() => ConsoleHost.Field<Control>(form, control));
      return host.Begin(() => ConsoleHost.Call(target, "OnClick", EventArgs.Empty));
    }

    /// <summary>Answers the dialog T that the click opened with OK, after choose has set it.</summary>
    private T Answer<T>(IAsyncResult click, Action<T> choose, bool endsClick = true) where T : Form
    {
      // Pass endsClick as false when a further dialog follows this one, such as a confirmation box
      // or the movement warning; the caller then ends the click itself.
      T dialog = host.Dialog<T>();
      host.On(() => { choose(dialog); ((Button)dialog.AcceptButton).PerformClick(); });
      if (endsClick) host.End(click);
      return dialog;
    }

    private Form MessageBoxShown(string caption = "Fraction Manager - Analytical")
    {
      Form box = null;
      // A message box is found as a visible form with the given caption that is not a ConsoleForm;
      // the default caption is the one used when interactive mode is left.
      host.Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == caption && !(f is ConsoleForm))) != null, "the message box");
      return box;
    }

    private void Interactive(Form form, bool on)
    {
      ToolStripItem button = host.On(() => form.Controls.OfType<ConsoleToolBar>().Single().Items.Cast<ToolStripItem>().Single(b => b.Text == "Interactive"));
      // The click runs asynchronously because turning interactive mode off shows a message box
      // that must be closed before the click returns.
      host.Until(() => button.Enabled, "the interactive button enabled");
      IAsyncResult click = host.Begin(() => button.PerformClick());
      if (!on) { Form box = MessageBoxShown(); host.On(() => box.Close()); }
      host.End(click);
      Assert.Equal(on, Globals.s_IRemote.RemoteSystem.IsInteractive);
      Assert.Equal(on, host.Main.Server.IsExclusive);
      // The schematic's Exclusive flag is the opposite of interactive mode: it is locked while
      // interactive mode is off.
      host.Until(() => ((ConsoleForm)form).Exclusive == !on, on ? "the schematic unlocked" : "the schematic locked");
    }

    private string Status(string element)
    {
      // The status XML is parsed again on each call; a missing element makes Element return null
      // and the Value access throw.
      return System.Xml.Linq.XElement.Parse(host.Main.Server.FractionManagerStatusXml).Element(element).Value;
    }

    [Fact]
    public void InteractiveDisplayShowsTheDeviceAndSendsTheClicks()
    {
      // Fraction position 2 shows as "Collect" and flush position 3 as "Needle". In the radio
      // dialogs these are settings 1 and 2, and setting 0 gives "Waste" and "Fill".
      host.Main.Server.SetFractionValvePosition(2);
      host.Main.Server.SetFlushValvePosition(3);
      host.Main.Server.SetSampleTemp(true, 30f);
      FMAInteractiveDisplayForm display = Open<FMAInteractiveDisplayForm>(0);
      // The display refreshes asynchronously, so this waits for the set point; the reads below
      // assume the same refresh has filled the other labels.
      host.Until(() => Text(display, "compartmentTemperatureSetPointLabel") == "30.0 °C", "the set point shown");
      Assert.Equal("Collect", Text(display, "fractionValvePositionLabel"));
      Assert.Equal("Needle", Text(display, "flushValvePositionLabel"));
      Assert.Equal("30.0 °C", Text(display, "compartmentTemperatureLabel"));
      Assert.Equal(host.Device.RoomTemperatureDegC.ToString("F1") + " °C", Text(display, "roomTemperatureLabel"));
      Assert.Equal("80.0 %", Text(display, "heaterPowerValueLabel"));
      Assert.Equal(new[] { LED.Mode.FlashingGreen, LED.Mode.Off, LED.Mode.FlashingGreen },
        new[] { Led(display, "powerStatusLed"), Led(display, "runStatusLed"), Led(display, "flushSyringeHomeSensorStatusLed") });
      Assert.True(Shows(display, "lightPictureBox", "lightOffBitmap"));
      Assert.True(Shows(display, "doorPictureBox", "doorClosedBitmap"));
      Assert.True(Shows(display, "overTemperatureSensorPictureBox", "overTemperatureSensorBitmap"));
      Assert.True(Shows(display, "leakDetectorPictureBox", "leakSensorLeakNotDetectedBitmap"));

      Interactive(display, true);
      IAsyncResult click = Click(display, "fractionValvePositionLabel");
      Answer<RadioParameterForm>(click, form => { Assert.Equal(1, form.Setting); form.Setting = 0; });
      host.Until(() => Text(display, "fractionValvePositionLabel") == "Waste", "the fraction valve at waste");

      click = Click(display, "flushValvePositionLabel");
      Answer<RadioParameterForm>(click, form => { Assert.Equal(2, form.Setting); form.Setting = 0; });
      host.Until(() => Text(display, "flushValvePositionLabel") == "Fill", "the flush valve at fill");

      click = Click(display, "lightPictureBox");
      Answer<RadioParameterForm>(click, form => form.Setting = 0);
      host.Until(() => Shows(display, "lightPictureBox", "lightOnBitmap"), "the lights on");
      Assert.Equal("true", Status("IsSpotLightOn"));

      click = Click(display, "compartmentTemperatureSetPointLabel");
      Answer<ParameterForm>(click, form => { Assert.Equal("30.0", form.Setting); form.Setting = "25"; });
      host.Until(() => Text(display, "compartmentTemperatureSetPointLabel") == "25.0 °C", "the new set point");

      // A detail picture opens a ComponentInfo window with no accept button, so it is closed
      // directly and only then is the click ended.
      click = Click(display, "powerSupplyDetailPictureBox");
      ComponentInfo info = host.Dialog<ComponentInfo>();
      Assert.Equal("+24 V supply: 24.00 V", host.On(() => info.Controls[0].Text));
      host.On(() => info.Close());
      host.End(click);

      Interactive(display, false);
    }

    [Fact]
    public void InteractiveDisplayShowsSensorsAlarmsAndTheSetPointOff()
    {
      FMAInteractiveDisplayForm display = Open<FMAInteractiveDisplayForm>(0);
      // The simulated device values changed here are restored in finally, so later tests in the
      // collection start from the normal door, room temperature and leak state.
      try
      {
        host.Device.DoorOpen = true;
        host.Device.RoomTemperatureDegC = 50f;
        host.Device.LeakDetected = true;
        host.Until(() => Shows(display, "leakDetectorPictureBox", "leakSensorLeakDetectedBitmap"), "the leak shown");
        Assert.True(Shows(display, "doorPictureBox", "doorOpenBitmap"));
        // With the door open, the light picture shows on even though the constructor switched both
        // lights off.
        Assert.True(Shows(display, "lightPictureBox", "lightOnBitmap"));
        Assert.True(Shows(display, "overTemperatureSensorPictureBox", "overTemperatureSensorErrorBitmap"));
        Assert.Equal(LED.Mode.Red, Led(display, "runStatusLed"));
        Assert.Equal("Off", Text(display, "compartmentTemperatureSetPointLabel"));

        ((Talrelor.DALLENOR.Remote.ILeakDetector)host.Main.Server).EnableConfig(false, 0);
        host.Until(() => Shows(display, "leakDetectorPictureBox", "leakSensorDisabledBitmap"), "the sensor disabled");
      }
      finally
      {
        ((Talrelor.DALLENOR.Remote.ILeakDetector)host.Main.Server).EnableConfig(true, 0);
        host.Device.LeakDetected = false;
        host.Device.DoorOpen = false;
        host.Device.RoomTemperatureDegC = 22f;
        host.Main.Server.ResetInstrument();
      }
    }

    [Fact]
    public void CollectAsksFirstAndOffTurnsTheCompartmentControlOff()
    {
      host.Main.Server.SetSampleTemp(true, 30f);
      FMAInteractiveDisplayForm display = Open<FMAInteractiveDisplayForm>(0);
      Interactive(display, true);
      // Choosing Collect (setting 1) asks for confirmation. Answering No leaves the valve at
      // Waste; answering Yes moves it to Collect.
      foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
      {
        IAsyncResult click = Click(display, "fractionValvePositionLabel");
        Answer<RadioParameterForm>(click, form => form.Setting = 1, false);
        Form box = MessageBoxShown("Set Fraction Valve Position");
        // Setting DialogResult on a modal form closes it, which lets the blocked click finish.
        host.On(() => box.DialogResult = answer);
        host.End(click);
        Assert.Equal(answer == DialogResult.Yes ? "Collect" : "Waste", Status("FractionValveState"));
      }

      // Typing "off" as the set point turns compartment temperature control off, and the label
      // shows "Off".
      IAsyncResult setPoint = Click(display, "compartmentTemperatureSetPointLabel");
      Answer<ParameterForm>(setPoint, form => form.Setting = "off");
      host.Until(() => Text(display, "compartmentTemperatureSetPointLabel") == "Off", "the set point off");
      Assert.Equal("Off", Status("SampleTempState"));
      Interactive(display, false);
      // Leaving interactive mode returns the fraction valve from Collect to Waste.
      Assert.Equal("Waste", Status("FractionValveState"));
    }

    [Fact]
    public void TheSchematicIsLockedUntilInteractiveAndLeavingItEndsInteractiveMode()
    {
      FMAInteractiveDisplayForm display = Open<FMAInteractiveDisplayForm>(0);
      // While the schematic is locked, the click is ignored, so the click ends at once and no
      // radio dialog appears.
      host.Until(() => display.Exclusive, "the schematic locked");
      host.End(Click(display, "flushValvePositionLabel"));
      Assert.False(host.On(() => Application.OpenForms.OfType<RadioParameterForm>().Any()));

      Interactive(display, true);
      host.Main.Server.SetFractionValvePosition(2);
      // Selecting the root node leaves the schematic. This shows the same message box as turning
      // interactive mode off, and interactive mode ends with the valve sent back from Collect to
      // Waste.
      IAsyncResult leave = host.Begin(() => host.Main.Navigator.SelectedNode = host.Main.Navigator.Nodes[0]);
      Form box = MessageBoxShown();
      host.On(() => box.Close());
      host.End(leave);
      Assert.False(Globals.s_IRemote.RemoteSystem.IsInteractive);
      Assert.False(host.Main.Server.IsExclusive);
      Assert.Equal("Waste", Status("FractionValveState"));
    }

    [Fact]
    public void RotaryMechanismShowsTheSensorsAndMovesTheMotorsTrayAndNeedle()
    {
      FMARotaryMechanismForm rotary = Open<FMARotaryMechanismForm>(1);
      // The warning form is taken before try so that finally can untick its checkbox whatever
      // happens.
      MovementWarningForm warning = ConsoleHost.Field<MovementWarningForm>(rotary, "movementWarningForm");
      try
      {
        host.Until(() => Led(rotary, "powerStatusLed") == LED.Mode.On, "the power LED");
        // All three home sensor LEDs are on while Z', Z and R rest at home.
        Assert.Equal(new[] { LED.Mode.On, LED.Mode.On, LED.Mode.On },
          new[] { Led(rotary, "zPrimeHomeSensorStatusLed"), Led(rotary, "zHomeSensorStatusLed"), Led(rotary, "rHomeSensorStatusLed") });
        Interactive(rotary, true);

        IAsyncResult click = Click(rotary, "zPrimeLabel");
        // Moving Z' away from home opens a movement warning after the radio dialog; an empty
        // choose accepts it unchanged.
        Answer<RadioParameterForm>(click, form => form.Setting = 1, false);
        Answer<MovementWarningForm>(click, form => { });
        host.Until(() => Led(rotary, "zPrimeHomeSensorStatusLed") == LED.Mode.Off, "Z' off its home sensor");

        click = Click(rotary, "zLabel");
        Answer<RadioParameterForm>(click, form => form.Setting = 1, false);
        // Ticking "do not show" here means the next move, Z' back home, comes without the warning,
        // so that Answer ends the click itself.
        Answer<MovementWarningForm>(click, form => ConsoleHost.Field<CheckBox>(form, "doNotShowCheckBox").Checked = true);
        host.Until(() => Led(rotary, "zHomeSensorStatusLed") == LED.Mode.Off, "Z off its home sensor");

        click = Click(rotary, "zPrimeLabel");
        Answer<RadioParameterForm>(click, form => form.Setting = 0);
        host.Until(() => Led(rotary, "zPrimeHomeSensorStatusLed") == LED.Mode.On, "Z' home without the warning");

        click = Click(rotary, "trayLabel");
        // The tray starts at 180 degrees. The status is read right after the dialog, with no
        // polling.
        Answer<ParameterForm>(click, form => { Assert.Equal("180", form.Setting); form.Setting = "90"; });
        Assert.Equal("90", Status("TrayPositionDeg"));

        click = Click(rotary, "drainLabel");
        Answer<ListParameterForm>(click, form => { Assert.Equal("Rinse station", form.Setting); form.Setting = "Center of compartment"; });
        Assert.Equal("Center of compartment", Status("NeedlePosition"));

        click = Click(rotary, "zDetailPictureBox");
        ComponentInfo info = host.Dialog<ComponentInfo>();
        Assert.Equal("Lost steps: 0.0", host.On(() => info.Controls[0].Text));
        host.On(() => info.Close());
        host.End(click);

        // Leaving interactive mode resets the mechanism: Z returns home and the tray goes back to
        // 0 degrees.
        Interactive(rotary, false);
        host.Until(() => Led(rotary, "zHomeSensorStatusLed") == LED.Mode.On, "Z home after the reset");
        Assert.Equal("0", Status("TrayPositionDeg"));
      }
      finally
      {
        host.On(() => ConsoleHost.Field<CheckBox>(warning, "doNotShowCheckBox").Checked = false);
      }
    }
  }
}
