/*
 * Drives the Configure-menu dialogs through the shared console host and checks what they send by
 * reading the fraction manager configuration XML back from the server. The constructor resets the
 * instrument and takes a reflection snapshot of the device's state object: a memberwise copy plus
 * a copy of each plate. It then resets the NVRAM. Dispose closes any modal forms still open,
 * writes every non-readonly field of that snapshot back into the live state and resets the
 * instrument again. Each test opens a dialog with Open, finds it with host.Dialog and sets
 * controls on the UI thread. It clicks with the non-blocking Click, answers any warning with
 * Answer, and ends both pending clicks with Closes.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR;
using Xunit;

namespace Talrelor.Tests
{
  /// <summary>
  /// The configuration dialogs of the top form's Configure menu against the device: bed,
  /// collection, volume, preferences. Each test starts from the instrument's factory settings;
  /// the instrument is put back as it was found afterwards.
  /// </summary>
  [Collection("Console")]
  public class ConfigurationDialogTests : IDisposable
  {
    /// <summary>
    /// Reaches public and non-public instance members alike: the protected MemberwiseClone in Copy
    /// and the state's private fields in Dispose.
    /// </summary>
    private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private readonly ConsoleHost host;
    /// <summary>
    /// The live device state object; it is also the monitor held while it is copied and restored.
    /// </summary>
    private readonly object state;
    /// <summary>
    /// Snapshot taken in the constructor; its Plates field gets an array of its own, so plate
    /// changes made during a test never reach it.
    /// </summary>
    private readonly object found;

    public ConfigurationDialogTests(ConsoleHost host)
    {
      this.host = host;
      // The reset runs before the snapshot, so the snapshot holds the state as the reset leaves
      // it.
      host.Main.Server.ResetInstrument();
      // The device's own state, copied with its plates, to be put back by Dispose.
      state = ConsoleHost.Field<object>(host.Device, "state");
      // Copying and the write-back in Dispose hold the state's own monitor, so they cannot
      // interleave with other code that locks the same object.
      lock (state)
      {
        // MemberwiseClone is shallow: the copy still shares the live Plates array, which the next
        // lines replace.
        found = Copy(state);
        // The array is cloned, then each element is replaced by its own memberwise copy, so
        // neither the array nor the plates are shared with the live state.
        Array plates = (Array)((Array)state.GetType().GetField("Plates").GetValue(state)).Clone();
        for (int i = 0; i < plates.Length; i++)
          plates.SetValue(Copy(plates.GetValue(i)), i);
        state.GetType().GetField("Plates").SetValue(found, plates);
      }
      // The NVRAM reset comes after the snapshot, so it does not change what Dispose puts back.
      host.Main.Server.ResetNVRam();
    }

    public void Dispose()
    {
      host.On(() =>
      {
        // Reverse closes the most recently opened modal form first; ToArray takes the list before
        // closing changes Application.OpenForms.
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToArray())
          form.Close();
      });
      lock (state)
      {
        // Readonly fields are left as they are; every other field, public or not, takes the
        // snapshot's value, Plates included.
        foreach (FieldInfo field in state.GetType().GetFields(Fields).Where(f => !f.IsInitOnly))
          field.SetValue(state, field.GetValue(found));
        // LastPublished is set to null instead of taking the snapshot's value.
        state.GetType().GetField("LastPublished").SetValue(state, null);
      }
      // The reset runs after the write-back, so the next test starts from the restored state.
      host.Main.Server.ResetInstrument();
    }

    private static object Copy(object o)
    {
      // MemberwiseClone is protected on object, so it can only be reached by reflection here; it
      // returns a shallow copy of the same runtime type.
      return typeof(object).GetMethod("MemberwiseClone", Fields).Invoke(o, null);
    }

    /// <summary>Clicks the top form's Configure menu command; the click ends when the dialog closes.</summary>
    private IAsyncResult Open(string text)
    {
      // Showing the top form first makes it the ActiveMdiChild that the next line casts to
      // FMATopForm.
      host.On(() => host.Main.FormManager.ShowForm(host.Main.FormManager.TopFormNodeName));
      // Searches the drop-down items of every top-level menu; Single throws if no item, or more
      // than one, has exactly this text.
      ToolStripMenuItem item = host.On(() => ((FMATopForm)host.Main.ActiveMdiChild).Controls.OfType<MenuControl>().Single()
        .Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == text));
      // PerformClick shows the dialog modally and does not return until it closes, so it is only
      // started here; Closes ends it.
      return host.Begin(() => item.PerformClick());
    }

    private static T Get<T>(Form form, string name)
    {
      return ConsoleHost.Field<T>(form, name);
    }

    /// <summary>Clicks the named button of form, without waiting: it may open a warning.</summary>
    private IAsyncResult Click(Form form, string button)
    {
      Button b = Get<Button>(form, button);
      return host.Begin(() => b.PerformClick());
    }

    /// <summary>Answers the warning T with the button that gives result.</summary>
    private void Answer<T>(DialogResult result) where T : Form
    {
      // Single throws unless exactly one button of the warning carries the wanted DialogResult;
      // the method then waits until the warning is hidden.
      T warning = host.Dialog<T>();
      host.On(() => warning.Controls.OfType<Button>().Single(b => b.DialogResult == result).PerformClick());
      host.Until(() => !warning.Visible, typeof(T).Name + " closed");
    }

    private void Closes(Form form, IAsyncResult click, IAsyncResult open)
    {
      // The button click is ended before the menu click that opened the dialog; IsDisposed checks
      // that the dialog is gone, not merely hidden.
      host.End(click);
      host.End(open);
      Assert.True(form.IsDisposed);
    }

    private string Config(string name)
    {
      XmlDocument config = new XmlDocument();
      // The configuration XML is fetched again on each call, so each read shows what the dialog
      // last sent; a missing element makes the indexer return null.
      config.LoadXml(host.Main.Server.FractionManagerConfigXml);
      // InnerXml keeps nested markup, so a plate configuration comes back as its Rows and Columns
      // elements for the checks below.
      return config.DocumentElement[name].InnerXml;
    }

    private float ConfigFloat(string name)
    {
      // Invariant culture, so values such as 750 and 100.8 parse the same under any current
      // culture.
      return float.Parse(Config(name), CultureInfo.InvariantCulture);
    }

    [Fact]
    public void BedConfigurationSendsThePlatesReferencingAndMaximumFill()
    {
      // Plate type 1 and referencing 1 are what the dialog must show as "48 Vial Rack" and
      // "Numeric, discontinuous" below.
      host.Main.Server.SetPlateType(1);
      host.Main.Server.SetPlateReferencing(1);
      host.Main.Server.SetVesselFillMaximumUl(750f);
      IAsyncResult open = Open("Bed Configuration...");
      BedConfigurationForm form = host.Dialog<BedConfigurationForm>();
      ComboBox type = Get<ComboBox>(form, "typeDropDown"), referencing = Get<ComboBox>(form, "referencingDropDown");
      TextBox fill = Get<TextBox>(form, "maximumFillTextBox");
      Assert.Equal(new[] { "96 Well Plate", "48 Vial Rack", "24 Vial Rack" }, host.On(() => type.Items.Cast<string>().ToArray()));
      Assert.Equal(new[] { "48 Vial Rack", "Numeric, discontinuous", "750", "5.0", "10.0" },
        host.On(() => new[] { type.Text, referencing.Text, fill.Text, Get<TextBox>(form, "aboveVesselPositionTextBox").Text, Get<TextBox>(form, "inVesselPositionTextBox").Text }));

      // Index 2 is "24 Vial Rack" in the list checked above; referencing index 2 is sent as
      // PlateReferencingNumericContinuous_2.
      host.On(() => { type.SelectedIndex = 2; referencing.SelectedIndex = 2; fill.Text = "500"; });
      IAsyncResult ok = Click(form, "okButton");
      // A plate type change is answered twice: Yes to the bed reset, then OK to the
      // needle-positions warning.
      Answer<BedResetWarningForm>(DialogResult.Yes);
      NeedlePositionsWarningForm needles = host.Dialog<NeedlePositionsWarningForm>();
      Assert.Contains(host.On(() => needles.Controls.OfType<Label>().ToArray()), l => l.Text.StartsWith("The plate type has changed."));
      Answer<NeedlePositionsWarningForm>(DialogResult.OK);
      Closes(form, ok, open);

      // A 24-vial rack gives both plates 4 rows × 6 columns; spaces and line breaks are stripped
      // so the XML's formatting does not matter.
      Assert.Equal("2", Config("PlateType"));
      Assert.Equal("PlateReferencingNumericContinuous_2", Config("PlateReferencing"));
      Assert.Equal(500f, ConfigFloat("VesselFillMaximumUl"));
      foreach (string plate in new[] { "Plate1Config", "Plate2Config" })
        Assert.Contains("<Rows>4</Rows><Columns>6</Columns>", Config(plate).Replace(" ", "").Replace("\r", "").Replace("\n", ""));

      // Reopening checks that the dialog reads back what it sent rather than its own defaults.
      open = Open("Bed Configuration...");
      form = host.Dialog<BedConfigurationForm>();
      Assert.Equal(new[] { "24 Vial Rack", "Numeric, continuous", "500" },
        host.On(() => new[] { Get<ComboBox>(form, "typeDropDown").Text, Get<ComboBox>(form, "referencingDropDown").Text, Get<TextBox>(form, "maximumFillTextBox").Text }));
      Closes(form, Click(form, "cancelButton"), open);
    }

    [Fact]
    public void BedConfigurationWarningsStopTheChangeAndTheTeaching()
    {
      IAsyncResult open = Open("Bed Configuration...");
      BedConfigurationForm form = host.Dialog<BedConfigurationForm>();
      // Index 1 differs from the factory plate type 0, so OK must ask about the bed reset.
      host.On(() => Get<ComboBox>(form, "typeDropDown").SelectedIndex = 1);

      // No to the bed reset keeps the dialog open with nothing sent.
      IAsyncResult ok = Click(form, "okButton");
      Answer<BedResetWarningForm>(DialogResult.No);
      // The click ends although the dialog stays open: after No, the OK handler returns without
      // closing it.
      host.End(ok);
      Assert.True(host.On(() => form.Visible));
      Assert.Equal("0", Config("PlateType"));
      // Nothing was sent: plate type and plate 1 configuration keep their reset values.
      Assert.Equal("", Config("Plate1Config"));

      // The axes are not calibrated: Teach only tells so.
      IAsyncResult teach = Click(form, "teachButton");
      CalibrationWarningForm calibration = host.Dialog<CalibrationWarningForm>();
      host.On(() => ((Button)calibration.AcceptButton).PerformClick());
      host.End(teach);
      // No teach dialog was ever opened, and the bed dialog is still up.
      Assert.False(Application.OpenForms.OfType<TeachNeedlePositionsForm>().Any());
      Assert.True(host.On(() => form.Visible));

      Closes(form, Click(form, "cancelButton"), open);
      // Cancel leaves the plate type untouched, since Teach was refused before anything was sent.
      Assert.Equal("0", Config("PlateType"));
    }

    [Fact]
    public void BedConfigurationCancelPutsBackThePlateThatTeachSent()
    {
      // With XY and Z calibrated, Teach opens the teach dialog instead of the calibration warning
      // seen in the test above.
      host.Main.Server.StartXYCalibration();
      host.Main.Server.CalibrateXY();
      host.Main.Server.StartZCalibration();
      host.Main.Server.CalibrateZ();
      IAsyncResult open = Open("Bed Configuration...");
      BedConfigurationForm form = host.Dialog<BedConfigurationForm>();
      ComboBox type = Get<ComboBox>(form, "typeDropDown");
      host.On(() => type.SelectedIndex = 1);
      IAsyncResult teach = Click(form, "teachButton");
      TeachNeedlePositionsForm dialog = host.Dialog<TeachNeedlePositionsForm>();
      // Opening Teach has already sent the chosen plate type, before OK.
      Assert.Equal("1", Config("PlateType"));
      host.On(() => Get<Button>(dialog, "closeButton").PerformClick());
      host.End(teach);

      // The plate first shown is chosen again: Cancel still puts it back on the instrument.
      host.On(() => type.SelectedIndex = 0);
      Closes(form, Click(form, "cancelButton"), open);
      Assert.Equal("0", Config("PlateType"));
    }

    [Fact]
    public void CollectionConfigurationSendsFillOrderReservedVesselsAndEmptyVessel()
    {
      IAsyncResult open = Open("Collection Configuration...");
      CollectionConfigurationForm form = host.Dialog<CollectionConfigurationForm>();
      RadioButton vertical = Get<RadioButton>(form, "verticalDiscontinuousRadioButton");
      TextBox reserved = Get<TextBox>(form, "reservedVesselsTextBox");
      CheckBox empty = Get<CheckBox>(form, "emptyVesselBetweenInjectionsCheckBox");
      // Factory values: horizontal continuous fill order, 0 reserved vessels, no empty vessel.
      Assert.True(host.On(() => Get<RadioButton>(form, "horizontalContinuousRadioButton").Checked && reserved.Text == "0" && !empty.Checked));

      // PerformClick on a radio button checks it, as a user click would.
      host.On(() => { vertical.PerformClick(); reserved.Text = "2"; empty.Checked = true; });
      IAsyncResult ok = Click(form, "okButton");
      Answer<BedResetWarningForm>(DialogResult.Yes);
      Closes(form, ok, open);
      // Vertical discontinuous is sent as VesselFillOrderVerticalDiscontinuous_3; the flag is
      // written in lower case.
      Assert.Equal("VesselFillOrderVerticalDiscontinuous_3", Config("VesselFillOrder"));
      Assert.Equal("2", Config("ReservedVessels"));
      Assert.Equal("true", Config("EmptyVesselBetweenInjections"));

      open = Open("Collection Configuration...");
      form = host.Dialog<CollectionConfigurationForm>();
      Assert.True(host.On(() => Get<RadioButton>(form, "verticalDiscontinuousRadioButton").Checked
        && Get<TextBox>(form, "reservedVesselsTextBox").Text == "2" && Get<CheckBox>(form, "emptyVesselBetweenInjectionsCheckBox").Checked));
      Closes(form, Click(form, "cancelButton"), open);
    }

    [Fact]
    public void CollectionConfigurationWarnsOfTheBedResetOnlyForFillOrderAndReservedVessels()
    {
      IAsyncResult open = Open("Collection Configuration...");
      CollectionConfigurationForm form = host.Dialog<CollectionConfigurationForm>();
      host.On(() => Get<TextBox>(form, "reservedVesselsTextBox").Text = "1");
      IAsyncResult ok = Click(form, "okButton");
      Answer<BedResetWarningForm>(DialogResult.No);
      host.End(ok);
      Assert.True(host.On(() => form.Visible));
      // No to the warning leaves the reserved vessels at 0 on the instrument.
      Assert.Equal("0", Config("ReservedVessels"));

      // The empty vessel between injections alone needs no warning.
      host.On(() => { Get<TextBox>(form, "reservedVesselsTextBox").Text = "0"; Get<CheckBox>(form, "emptyVesselBetweenInjectionsCheckBox").Checked = true; });
      // No Answer here: the OK click must close the dialog without a warning, otherwise End would
      // time out after 20 s.
      Closes(form, Click(form, "okButton"), open);
      Assert.Equal("true", Config("EmptyVesselBetweenInjections"));
    }

    [Fact]
    public void VolumeConfigurationSendsTheDelayAndNeedleVolumes()
    {
      IAsyncResult open = Open("Volume Configuration...");
      VolumeConfigurationForm form = host.Dialog<VolumeConfigurationForm>();
      TextBox delay = Get<TextBox>(form, "detectorToFractionManagerTextBox"), needle = Get<TextBox>(form, "needleTextBox");
      // Factory values: 50.0 delay, 20.0 needle, and a 500.0 µL syringe shown as a label only.
      Assert.Equal(new[] { "50.0", "20.0", "500.0 µL" }, host.On(() => new[] { delay.Text, needle.Text, Get<Label>(form, "syringeValueLabel").Text }));

      host.On(() => { delay.Text = "100.0"; needle.Text = "30.5"; });
      // Volumes need no warning, so OK closes the dialog directly.
      Closes(form, Click(form, "okButton"), open);
      // The delay volume is kept with the flow cell's 0.8 uL outlet.
      Assert.Equal(100.8f, ConfigFloat("DetectorToFractionManagerVolumeUl"));
      Assert.Equal(30.5f, ConfigFloat("NeedleVolumeUl"));

      open = Open("Volume Configuration...");
      form = host.Dialog<VolumeConfigurationForm>();
      // The dialog shows 100.0 again, not the stored 100.8: the 0.8 is added on sending and
      // removed on display.
      Assert.Equal(new[] { "100.0", "30.5" }, host.On(() => new[] { Get<TextBox>(form, "detectorToFractionManagerTextBox").Text, Get<TextBox>(form, "needleTextBox").Text }));
      Closes(form, Click(form, "cancelButton"), open);
    }

    [Fact]
    public void PreferencesSendPlateAccessAndLights()
    {
      IAsyncResult open = Open("Preferences...");
      PreferencesConfigurationForm form = host.Dialog<PreferencesConfigurationForm>();
      CheckBox access = Get<CheckBox>(form, "allowPlateReplacementCheckBox"), lights = Get<CheckBox>(form, "turnOnLightsCheckBox");
      // Factory values: plate access off, lights on.
      Assert.Equal(new[] { false, true }, host.On(() => new[] { access.Checked, lights.Checked }));

      host.On(() => { access.Checked = true; lights.Checked = false; });
      Closes(form, Click(form, "okButton"), open);
      Assert.Equal("true", Config("PlateAccessDuringInjections"));
      Assert.Equal("false", Config("LightsOnWhenDoorOpen"));

      open = Open("Preferences...");
      form = host.Dialog<PreferencesConfigurationForm>();
      Assert.Equal(new[] { true, false }, host.On(() => new[] { Get<CheckBox>(form, "allowPlateReplacementCheckBox").Checked, Get<CheckBox>(form, "turnOnLightsCheckBox").Checked }));
      Closes(form, Click(form, "cancelButton"), open);
    }

    [Fact]
    public void OutOfRangeInputIsRefused()
    {
      // text box, input out of its range, the configuration element it would change
      var cases = new[]
      {
        Tuple.Create("Bed Configuration...", "maximumFillTextBox", "0", "VesselFillMaximumUl"),
        Tuple.Create("Collection Configuration...", "reservedVesselsTextBox", "11", "ReservedVessels"),
        Tuple.Create("Volume Configuration...", "needleTextBox", "0.5", "NeedleVolumeUl"),
        Tuple.Create("Volume Configuration...", "detectorToFractionManagerTextBox", "1000.5", "DetectorToFractionManagerVolumeUl")
      };
      // Each case opens its dialog, enters an out-of-range value and checks that OK neither closes
      // the dialog nor changes the element.
      foreach (var c in cases)
      {
        // Read before the dialog opens, to compare with afterwards.
        string before = Config(c.Item4);
        IAsyncResult open = Open(c.Item1);
        Form form = null;
        // The dialog type differs per case, so the newest visible modal form is taken.
        host.Until(() => (form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible)) != null, c.Item1);
        ConsoleTextBox box = Get<ConsoleTextBox>(form, c.Item2);
        host.On(() => box.Text = c.Item3);
        // The error is flagged on entry alone, before OK.
        Assert.True(host.On(() => box.HasError), c.Item2);
        // With an error, the OK click returns at once, showing no warning and leaving the dialog
        // open.
        host.End(Click(form, "okButton"));
        Assert.True(host.On(() => form.Visible), c.Item1);
        Assert.Equal(before, Config(c.Item4));
        Closes(form, Click(form, "cancelButton"), open);
      }
    }
  }
}
