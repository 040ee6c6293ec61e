using System;
using System.Reflection;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The form behind the fraction manager's navigator node. It gives its forms (itself, the
  /// interactive display, the rotary mechanism) their menu, whose commands open the
  /// configuration and maintenance dialogs, and their tool bar: System shows the system view,
  /// Interactive switches the form's interactive mode.
  /// </summary>
  public class FMATopForm : ConsoleForm
  {
    private readonly IRemoteFMA iRemoteFMA;

    public FMATopForm(IRemoteFMA iRemoteFMA, EventHandler showSystemHandler)
    {
      this.iRemoteFMA = iRemoteFMA;
      Text = Resources.GetString("FractionManagerAnalytical");
      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Tan);
      AddToolbar(this, showSystemHandler);
      MenuControl menu = AddMenu(this);
      ConsoleStyles.ChangeBackground(menu, BackgroundStyleType.Tan);
      ConsoleStyles.ChangeFont(menu, FontStyleType.Menu);
    }

    /// <summary>
    /// Adds the fraction manager's menu to the top of form.
    /// </summary>
    public MenuControl AddMenu(ConsoleForm form)
    {
      MenuControl menu = new MenuControl();
      menu.Dock = DockStyle.Top;

      MenuCommand configure = new MenuCommand(Resources.GetString("ConfigureMenuText"));
      configure.MenuCommands.Add(DialogCommand(form, "BedConfigurationMenuText", () => new BedConfigurationForm(iRemoteFMA)));
      configure.MenuCommands.Add(DialogCommand(form, "CollectionConfigurationMenuText", () => new CollectionConfigurationForm(iRemoteFMA)));
      configure.MenuCommands.Add(DialogCommand(form, "VolumeConfigurationMenuText", () => new VolumeConfigurationForm(iRemoteFMA)));
      configure.MenuCommands.Add(DialogCommand(form, "PreferencesConfigurationMenuText", () => new PreferencesConfigurationForm(iRemoteFMA)));
      menu.MenuCommands.Add(configure);

      MenuCommand maintain = new MenuCommand(Resources.GetString("MaintainMenuText"));
      maintain.MenuCommands.Add(DialogCommand(form, "CalibrateNeedleZAxis", () => new CalibrateNeedleZAxisForm(iRemoteFMA)));
      maintain.MenuCommands.Add(DialogCommand(form, "CalibrateNeedleFoot", () => new CalibrateNeedleFootForm(iRemoteFMA)));
      maintain.MenuCommands.Add(DialogCommand(form, "CalibrateRotaryTray", () => new CalibrateRotaryTrayForm(iRemoteFMA)));
      maintain.MenuCommands.Add(new MenuCommand("-"));
      maintain.MenuCommands.Add(DialogCommand(form, "ReplaceNeedleMenuText", () => new ReplaceNeedleForm(iRemoteFMA)));
      maintain.MenuCommands.Add(DialogCommand(form, "ReplaceSyringeMenuText", () => new ReplaceSyringeForm(iRemoteFMA)));
      menu.MenuCommands.Add(maintain);

      form.Controls.Add(menu);
      return menu;
    }

    /// <summary>
    /// Adds the tool bar to the top of form: System raises showSystemHandler; Interactive,
    /// given to forms that have a public ActivateSchematicToolbarButton_Click, calls it.
    /// </summary>
    public ConsoleToolBar AddToolbar(ConsoleForm form, EventHandler parentFormShowSystemFunction)
    {
      ConsoleToolBar toolBar = new ConsoleToolBar();
      toolBar.Dock = DockStyle.Top;
      toolBar.AddButton(ConsoleToolBar.ToolButton.System, Resources.GetString("System"), null,
        delegate(object sender, EventArgs e) { if (parentFormShowSystemFunction != null) parentFormShowSystemFunction(form, e); });

      MethodInfo activate = form.GetType().GetMethod("ActivateSchematicToolbarButton_Click",
        BindingFlags.Public | BindingFlags.Instance, null, new Type[] { typeof(object), typeof(EventArgs) }, null);
      if (activate != null)
      {
        toolBar.AddButton(ConsoleToolBar.ToolButton.InteractiveMode, Resources.GetString("InteractiveMode"), null,
          (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, activate));
      }

      form.Controls.Add(toolBar);
      return toolBar;
    }

    /// <summary>
    /// A menu command that opens the dialog made by create, modal over form; it is enabled while
    /// the instrument is online.
    /// </summary>
    private MenuCommand DialogCommand(ConsoleForm form, string textName, Func<Form> create)
    {
      MenuCommand command = new MenuCommand(Resources.GetString(textName), delegate
      {
        try
        {
          using (Form dialog = create())
          {
            dialog.ShowDialog(form);
          }
        }
        catch (Exception exception)
        {
          TraceLog.WriteException(exception);
        }
      });
      command.Update += delegate(object sender, EventArgs e)
      {
        try
        {
          ((MenuCommand)sender).Enabled = iRemoteFMA != null && iRemoteFMA.IsOnLine;
        }
        catch (Exception exception)
        {
          TraceLog.WriteException(exception);
          ((MenuCommand)sender).Enabled = false;
        }
      };
      return command;
    }
  }
}
