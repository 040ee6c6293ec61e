/*
 * Checks the console plug-in as the shared host loads it. It covers the navigator and its MDI
 * forms, the saved role, the system LEDs and leak detector, XML-to-text conversion, the control
 * panel, status control, top-form menu and toolbar, and the long node name. The constructor resets
 * the instrument before every test. Device changes go through host.Device, a second connection to
 * the same instrument. The plug-in's view is read through host.Main.Server and its controls, with
 * host.Until where a control must follow a device change. Private handlers are called by name
 * through ConsoleHost.Call. Those that open a dialog are started with Begin; the dialog is then
 * found and closed, and the click is ended.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.Tests
{
  /// <summary>
  /// The console plug-in as the host program loads it.
  /// </summary>
  [Collection("Console")]
  public class ConsolePluginTests
  {
    private readonly ConsoleHost host;

    public ConsolePluginTests(ConsoleHost host)
    {
      this.host = host;
      host.Main.Server.ResetInstrument();
      // Also sets the sample temperature with false and 0 after the reset, so every test starts
      // from the same setting.
      host.Main.Server.SetSampleTemp(false, 0f);
    }

    private T Shown<T>() where T : Form
    {
      return host.Dialog<T>();
    }

    private void Select(TreeNode node)
    {
      // Selecting a navigator node is what makes the host show the matching MDI form.
      host.On(() => host.Main.Navigator.SelectedNode = node);
    }

    /// <summary>The processes running the console program, found by their command lines.</summary>
    private static int[] Consoles()
    {
      // Reads /proc/<id>/cmdline, so this works only where /proc exists; a process that cannot be
      // read with an IOException counts as not a console.
      return Process.GetProcesses().Select(p => p.Id).Where(id =>
      {
        try { return File.ReadAllText("/proc/" + id + "/cmdline").Contains(Connection.ConsoleProgram); }
        catch (IOException) { return false; }
      }).ToArray();
    }

    [Fact]
    public void NavigatorShowsTheFormsAndTheRoleIsSaved()
    {
      TreeNode top = host.On(() => host.Main.Navigator.Nodes[0]);
      // Node Names, in order: the top node has exactly these two children.
      Assert.Equal(new[] { "Interactive Display", "Rotary Mechanism" }, host.On(() => top.Nodes.Cast<TreeNode>().Select(n => n.Name).ToArray()));

      Select(top);
      Assert.IsType<FMATopForm>(host.On(() => host.Main.ActiveMdiChild));
      Assert.Equal("Console - " + host.Main.FormManager.TopFormNodeName, host.On(() => host.Main.Text));
      Select(top.Nodes[0]);
      Assert.IsType<FMAInteractiveDisplayForm>(host.On(() => host.Main.ActiveMdiChild));
      // Forms are addressed by node name: the top form's name followed by the child's.
      host.On(() => host.Main.FormManager.ShowForm(host.Main.FormManager.TopFormNodeName + " Rotary Mechanism"));
      Assert.IsType<FMARotaryMechanismForm>(host.On(() => host.Main.ActiveMdiChild));

      XmlDocument settings = new XmlDocument();
      settings.Load(DallenorSettings.SettingsFilePath);
      // The instrument Id holds a space and '#', so it is encoded to a valid XML element name
      // before the path lookup.
      XmlNode section = settings.SelectSingleNode("Settings/Config/" + XmlConvert.EncodeLocalName(ConsoleHost.Id));
      // The default role is saved: index 0 with an empty name.
      Assert.Equal("0", section["RoleIndex"].InnerText);
      Assert.Equal("", section["RoleName"].InnerText);
    }

    [Fact]
    public void SystemGuiLedsFollowTheInstrument()
    {
      InstrumentImage image = host.Main.FormManager.Image;
      // Each read calls UpdateSystemGui first, so the private ledModes array reflects the current
      // device state; the update and the read both run on the UI thread.
      Func<LED.Mode[]> leds = () => host.On(() => { host.Main.FormManager.UpdateSystemGui(); return ConsoleHost.Field<LED.Mode[]>(image, "ledModes"); });

      // The second LED follows CollectionRunning: green while running, off otherwise.
      host.Device.CollectionRunning = true;
      Assert.Equal(new[] { LED.Mode.Green, LED.Mode.Green }, leds());
      host.Device.CollectionRunning = false;
      Assert.Equal(new[] { LED.Mode.Green, LED.Mode.Off }, leds());

      // A NOTFOUND status published for this instrument turns the first LED off and the second to
      // flashing red.
      ICSStatus.EventNotification.PublishStatus(ConsoleHost.Id, "InstrStatus_NOTFOUND", host.Main.Server.FractionManagerStatusXml);
      Assert.Equal(new[] { LED.Mode.Off, LED.Mode.FlashingRed }, leds());
      host.Device.DoorOpen = false;
      // After the device is touched again, the server is expected to report the instrument online.
      Assert.True(host.Main.Server.IsOnLine);
    }

    [Fact]
    public void LeakDetectorControlShowsAndConfiguresTheSensor()
    {
      LeakDetectorUserControl control = ((ILeakDetectors)host.Main.FormManager).LeakDetControls[0];
      Label state = ConsoleHost.Field<Label>(control, "stateLabel");
      CheckBox enabled = ConsoleHost.Field<CheckBox>(control, "enabledCheckBox");

      host.Device.LeakDetected = true;
      // The label changes only after the device reports the leak, hence the wait.
      host.Until(() => state.Text == "Leak detected", "the leak shown");
      host.On(() => enabled.Checked = false);
      // Unchecking sends Disabled for sensor 0 at once: no wait is needed.
      Assert.Equal(LeakDetectorConfig.Disabled, host.Main.Server.Config(0));
      host.On(() => enabled.Checked = true);
      host.Device.LeakDetected = false;
      host.Until(() => state.Text == "No leak", "the leak gone");
    }

    [Fact]
    public void XmlToTextUsesTheIdentityMap()
    {
      string text;
      Assert.True(host.Main.FormManager.XmlToText("<CalibrateNeedleZAxisResults><Completed>true</Completed><NeedleZAxisOffset>0.9</NeedleZAxisOffset></CalibrateNeedleZAxisResults>", out text));
      // The 0.9 offset is shown with two decimals.
      Assert.Contains("0.90", text);
      // An element the map does not know gives false.
      Assert.False(host.Main.FormManager.XmlToText("<Unknown/>", out text));
    }

    private FMAControlPanel ControlPanel
    {
      get { return host.On(() => host.Main.SystemView.Controls.OfType<FMAControlPanel>().Single()); }
    }

    [Fact]
    public void ControlPanelShowsTheLiveStatusAndSendsTheSetPoint()
    {
      FMAControlPanel panel = ControlPanel;
      // Plate 1 as 8 × 12, so the next vessel reads "1:A1" with 0 of 96 used.
      host.Main.Server.SetPlateConfig("<DallenorAFCPlate><Rows>8</Rows><Columns>12</Columns></DallenorAFCPlate>", 1);
      ConsoleLabel location = ConsoleHost.Field<ConsoleLabel>(panel, "locationValueLabel");
      host.Until(() => location.Text == "1:A1  (0 of 96)", "the next vessel");

      // The handler opens a modal ParameterForm, so it is started without waiting and ended after
      // the form's accept button is clicked.
      IAsyncResult click = host.Begin(() => ConsoleHost.Call(panel, "TemperatureSetpointLabel_Click", panel, EventArgs.Empty));
      ParameterForm form = Shown<ParameterForm>();
      host.On(() => { form.Setting = "30"; ((Button)form.AcceptButton).PerformClick(); });
      host.End(click);

      ConsoleLabel setPoint = ConsoleHost.Field<ConsoleLabel>(panel, "temperatureSetpointLabel");
      // The set point comes back with one decimal.
      host.Until(() => setPoint.Text == "30.0", "the set point shown");
    }

    [Fact]
    public void ControlPanelMenuFollowsTheStateAndOpensItsDialogs()
    {
      FMAControlPanel panel = ControlPanel;
      // Runs the panel's update handler for the command, then reads Enabled, both on the UI
      // thread, as the menu would before showing.
      Func<string, bool> enabled = name => host.On(() =>
      {
        MenuCommand command = ConsoleHost.Field<MenuCommand>(panel, name);
        ConsoleHost.Call(panel, "MenuCommand_Update", command, EventArgs.Empty);
        return command.Enabled;
      });
      Assert.True(enabled("primeSyringeMenuCommand"));
      sbyte granted;
      host.Main.Server.RequestExclusive(out granted);
      // Exclusive access is granted asynchronously, hence the wait.
      host.Until(() => host.Main.Server.IsExclusive, "exclusive access");
      // While held exclusively, prime and reset are disabled and reset bed stays enabled.
      Assert.False(enabled("primeSyringeMenuCommand"));
      Assert.False(enabled("resetMenuCommand"));
      Assert.True(enabled("resetBedMenuCommand"));
      host.Main.Server.ReleaseExclusive();

      // Each handler opens its modal dialog: wait for it, close it, then end the click.
      foreach (var open in new[] { Tuple.Create("PrimeSyringeMenu_Click", typeof(PrimeSyringeForm)), Tuple.Create("FlushMenu_Click", typeof(RinseNeedleForm)),
        Tuple.Create("ManualCollectionMenu_Click", typeof(ManualCollectionForm)), Tuple.Create("ResetBedMenu_Click", typeof(ResetBedForm)) })
      {
        IAsyncResult click = host.Begin(() => ConsoleHost.Call(panel, open.Item1, panel, EventArgs.Empty));
        host.Until(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType() == open.Item2 && f.Visible), open.Item2.Name);
        host.On(() => Application.OpenForms.Cast<Form>().First(f => f.GetType() == open.Item2).Close());
        host.End(click);
      }

      host.Main.Server.SetFractionValvePosition(2);
      host.On(() => ConsoleHost.Call(panel, "ResetMenu_Click", panel, EventArgs.Empty));
      // Reset sends the fraction valve from position 2 back to Waste.
      Assert.Contains("<FractionValveState>Waste</FractionValveState>", host.Main.Server.FractionManagerStatusXml);

      host.On(() => ConsoleHost.Call(panel, "HelpMenu_Click", panel, EventArgs.Empty));
      string file = "", keyword = "";
      // The help handler leaves its help file in F1HelpFilter, read back here.
      F1HelpFilter.GetHelpID(ref file, ref keyword);
      Assert.Equal("wfma.chm", file);

      // Hosted outside the console program, the menu starts it from beside the framework.
      int[] before = Consoles();
      // The new console process is the one absent from the list taken before the click; it is
      // killed once found.
      host.On(() => ConsoleHost.Call(panel, "LaunchConsoleMenu_Click", panel, EventArgs.Empty));
      int started = 0;
      host.Until(() => (started = Consoles().Except(before).FirstOrDefault()) != 0, "the console program");
      Process.GetProcessById(started).Kill();
    }

    [Fact]
    public void StatusControlShowsTheStatusAndSendsTheSetPoint()
    {
      FMAStatusControl status = host.On(() => host.Main.SystemView.Controls.OfType<FMAStatusControl>().Single());
      host.Main.Server.SetPlateConfig("<DallenorAFCPlate><Rows>4</Rows><Columns>6</Columns></DallenorAFCPlate>", 2);
      ConsoleLabel location = ConsoleHost.Field<ConsoleLabel>(status, "locationValueLabel");
      // Either 24 (plate 2 alone) or 120 (24 plus 96 for an 8 × 12 plate 1) is accepted.
      host.Until(() => location.Text.EndsWith("(0 of 24)") || location.Text.EndsWith("(0 of 120)"), "the vessels shown");

      IAsyncResult click = host.Begin(() => ConsoleHost.Call(status, "CompartmentTempSetpointLabel_Click", status, EventArgs.Empty));
      ParameterForm form = Shown<ParameterForm>();
      host.On(() => { form.Setting = "15"; ((Button)form.AcceptButton).PerformClick(); });
      host.End(click);
      // The set point reaches the status XML with one decimal.
      Assert.Contains("<SampleTempSetPointDegC>15.0</SampleTempSetPointDegC>", host.Main.Server.FractionManagerStatusXml);
    }

    [Fact]
    public void TopFormMenuOpensTheDialogsAndTheToolBarSwitchesInteractiveMode()
    {
      host.On(() => host.Main.FormManager.ShowForm(host.Main.FormManager.TopFormNodeName + " Interactive Display"));
      FMAInteractiveDisplayForm display = host.On(() => (FMAInteractiveDisplayForm)host.Main.ActiveMdiChild);
      MenuControl menu = host.On(() => display.Controls.OfType<MenuControl>().Single());
      // The nine dialogs in menu order; the count check below requires one menu item per dialog.
      Type[] dialogs = { typeof(BedConfigurationForm), typeof(CollectionConfigurationForm), typeof(VolumeConfigurationForm), typeof(PreferencesConfigurationForm),
        typeof(CalibrateNeedleZAxisForm), typeof(CalibrateNeedleFootForm), typeof(CalibrateRotaryTrayForm), typeof(ReplaceNeedleForm), typeof(ReplaceSyringeForm) };
      ToolStripMenuItem[] items = host.On(() => menu.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).ToArray());
      Assert.Equal(dialogs.Length, items.Length);
      for (int i = 0; i < items.Length; i++)
      {
        // The closures share the loop variable i, but every use of it finishes within the
        // iteration: Until waits for the dialog the click opens, and End waits for the click.
        IAsyncResult click = host.Begin(() => items[i].PerformClick());
        host.Until(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType() == dialogs[i] && f.Visible), dialogs[i].Name);
        host.On(() => Application.OpenForms.Cast<Form>().First(f => f.GetType() == dialogs[i]).Close());
        host.End(click);
      }

      ToolStripItem interactive = host.On(() => display.Controls.OfType<ConsoleToolBar>().Single().Items.Cast<ToolStripItem>().Single(b => b.Text == "Interactive"));
      // The first click turns interactive mode on and takes exclusive access.
      host.On(() => interactive.PerformClick());
      Assert.True(Globals.s_IRemote.RemoteSystem.IsInteractive);
      Assert.True(host.Main.Server.IsExclusive);
      // The second click shows a message box, not a ConsoleForm, and blocks until it is closed;
      // only then are both off.
      IAsyncResult release = host.Begin(() => interactive.PerformClick());
      host.Until(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Text == "Fraction Manager - Analytical" && !(f is ConsoleForm)), "the message box");
      host.On(() => Application.OpenForms.Cast<Form>().First(f => f.Visible && f.Text == "Fraction Manager - Analytical" && !(f is ConsoleForm)).Close());
      host.End(release);
      Assert.False(Globals.s_IRemote.RemoteSystem.IsInteractive);
      Assert.False(host.Main.Server.IsExclusive);
    }

    [Fact]
    public void TheSerialNumberIsTakenFromTheIdForTheLongName()
    {
      // A manager of its own, outside the host; Initialize is given only the Id.
      FMAFormManager manager = new FMAFormManager();
      manager.Initialize("FMA #42", null, null, null);
      manager.UseLongName = true;
      Assert.Equal("Fraction Manager - Analytical #42", manager.TopFormNodeName);
      // Without '#' in the Id, the name ends in '#' with no number.
      manager.Initialize("FMA", null, null, null);
      Assert.Equal("Fraction Manager - Analytical #", manager.TopFormNodeName);
    }
  }
}
