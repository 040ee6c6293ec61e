using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// A console plug-in for one instrument: the host console initialises it, takes its
  /// navigator node, forms and controls, and asks it to show forms.
  /// </summary>
  public interface IFormManager
  {
    void Initialize(string instrumentId, Form mdiParentForm, EventHandler showSystemHandler, EventHandler showPageHandler);
    void LoadForms();
    void ShowForm(string formName);
    TreeNode GetSubSystemNavigatorNode(string configuration);
    void RegisterCallbacks(ConsoleTreeView navigatorTree);
    string TopFormNodeName { get; }
    string[] AdditionalForms { get; }
    void SetSystemToolBar(ConsoleToolBar toolBar);
    void SetSystemMenu(MenuControl systemMenu);
    Panel ControlPanelViewPort(int height, int width);
    UserControl ControlPanel { get; }
    UserControl StatusControl { get; }
    IParameterControl FlowControl { get; }
    ICounterControl[] CounterControls { get; }
  }

  /// <summary>
  /// The later plug-in contract: the instrument itself, its picture with LEDs, long names and
  /// the text of its result documents.
  /// </summary>
  public interface IFormManager2 : IFormManager
  {
    bool UseLongName { get; set; }
    string InstrumentId { get; }
    IInstrumentBase Instrument { get; }
    InstrumentImage Image { get; }
    void UpdateSystemGui();
    bool XmlToText(string xmlIn, out string textOut);
  }

  /// <summary>
  /// A plug-in's part in the system's start-up method.
  /// </summary>
  public interface IStartupFormManager
  {
    UserControl PrimeControl { get; }
    UserControl EquilControl { get; }
    UserControl CharacterizeControl { get; }
    string Get(string parameter);
    void Set(string parameter, string value);
    void LoadSettings();
    void UpdateData(bool readFromForms);
    bool Validate(out string msg);
  }

  public interface IStartupFormManager2 : IStartupFormManager
  {
    XmlDocument doc { get; }
    MessageLog Log { get; set; }
  }

  /// <summary>
  /// A plug-in's part in the system's start-up and shutdown settings.
  /// </summary>
  public interface IStartupShutdownFormManager
  {
    IStartupFormManager CompatStartupFormManager { get; }
    UserControl ShutdownControl { get; }
    ArrayList ShutdownOptions { get; set; }
    string DefaultShutdownSettings();
    string DefaultStartupSettings();
    string PersistShutdownSettings(bool toXml, bool isAMT);
    string PersistStartupSettings(bool toXml, bool isAMT);
  }

  /// <summary>
  /// A plug-in's leak detectors, for the console's leak-detector page.
  /// </summary>
  public interface ILeakDetectors
  {
    LeakDetectorUserControl[] LeakDetControls { get; }
  }

  /// <summary>
  /// The console's command line, handed to a plug-in for its connections.
  /// </summary>
  public interface IConsoleArguments
  {
    string ConsoleArguments { get; set; }
  }

  /// <summary>
  /// The console's main (MDI parent) window, as its plug-ins drive it.
  /// </summary>
  public interface IParentForm
  {
    bool FreezePainting { set; }
    void SetFormCaption(string caption);
    void SetSchematicSize();
  }

  /// <summary>
  /// A plug-in's flow-setting widget.
  /// </summary>
  public interface IParameterControl
  {
  }

  /// <summary>
  /// A plug-in's counter widget.
  /// </summary>
  public interface ICounterControl
  {
  }

  /// <summary>
  /// The log a start-up run writes to.
  /// </summary>
  public class MessageLog
  {
  }
}
