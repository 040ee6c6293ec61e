/*
 * Connects one analytical fraction-manager instrument to the console's MDI shell. Initialize must
 * run first: it stores the instrument id, parent form and handlers, derives a serial number and
 * fetches the remote instrument interface. LoadForms writes the instrument's role into the
 * settings file and lazily creates three child forms under a lock. Navigator nodes, tree callbacks
 * and ShowForm all route to the private Show methods, which call LoadForms before showing a form.
 * Most startup and shutdown members return null or do nothing, and exceptions are logged through
 * TraceLog instead of being rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Menus;
using Talrelor.DALLENOR.CommonForms;
using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR.Utilities;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Summary description for CoreAFCFormManager.
    /// </summary>
    public class CoreAFCFormManager : IStartupShutdownFormManager, IStartupFormManager2, IFormManager2, IFormManager, ILeakDetectors, IConsoleArguments
    {
        #region Member Variables

        /// <summary>
        /// Set by Initialize; any text after a '#' beyond the first character becomes the serial
        /// number.
        /// </summary>
        string instrumentId = null;
        Form mdiParentForm = null;
        EventHandler showSystemHandler = null;
        EventHandler showPageHandler = null;
        /// <summary>
        /// Empty when the id has no '#' after position 0; used only by the long caption.
        /// </summary>
        string instrumentSerialNumber = null;
        /// <summary>
        /// Null until Initialize succeeds; forms, images, status and leak-detector members all read
        /// it.
        /// </summary>
        IRemoteFMA iRemoteFMA = null;
        /// <summary>
        /// Serializes the lazy creation of the three forms in LoadForms.
        /// </summary>
        object syncObject = new object();
        /// <summary>
        /// Created before the other two forms, which receive it cast to FMATopForm.
        /// </summary>
        ConsoleForm topForm = null;
        ConsoleForm interactiveDisplayForm = null;
        ConsoleForm rotaryMechanismForm = null;
        bool useLongName = false;
        /// <summary>
        /// Stays null until the Image getter is read, and UpdateSystemGui does nothing while it is
        /// null.
        /// </summary>
        InstrumentImage instrumentImage = null;
        /// <summary>
        /// Holds a single cached control once LeakDetControls has built it.
        /// </summary>
        LeakDetectorUserControl[] leakDetectorUserControls = null;
        /// <summary>
        /// Passed to each new control panel's ConnectToServer call.
        /// </summary>
        string consoleArguments = String.Empty;
        ArrayList shutdownOptions = null;
        MessageLog log = null;

        #endregion Member Variables

        public CoreAFCFormManager()
        {
        }

        #region Public IConsoleArguments

        public string ConsoleArguments
        {
            get { return consoleArguments; }
            set { consoleArguments = value; }
        }
        #endregion

        #region Public IStartupShutdownFormManager

        /// <summary>
        /// These startup and shutdown members return null, do nothing or report success, so the
        /// instrument contributes no startup or shutdown settings.
        /// </summary>
        public IStartupFormManager CompatStartupFormManager => null;

        public UserControl ShutdownControl => null;

        public ArrayList ShutdownOptions
        {
            get { return shutdownOptions; }
            set { shutdownOptions = value; }
        }
        public String DefaultShutdownSettings() { return null; }
        public String DefaultStartupSettings() { return null; }
        public String PersistShutdownSettings(Boolean toXml, Boolean isAMT) { return null; }
        public String PersistStartupSettings(Boolean toXml, Boolean isAMT) { return null; }

        #endregion Public IStartupShutdownFormManager

        #region Public IStartupFormManager2

        public UserControl CharacterizeControl => null;

        public XmlDocument doc => null;

        public UserControl EquilControl => null;

        public MessageLog Log
        {
            get { return log; }
            set { log = value; }
        }

        public UserControl PrimeControl => null;

        public string Get(string parameter) { return null; }
        public void LoadSettings() { }
        public void Set(string parameter, string value) { }
        public void UpdateData(bool readFromForms) { }
        /// <summary>
        /// Always valid, with a null message.
        /// </summary>
        public bool Validate(out string msg) { msg = null; return true; }

        #endregion Public IStartupFormManager2

        #region Public IFormManager

        public IParameterControl FlowControl => null;

        /// <summary>
        /// Builds a new control panel through the ControlPanel getter, which also connects it to
        /// the server, and hosts it in a panel of the requested size. The offsets of -3 and -2
        /// shift the control up and left, so the panel clips its top-left edges.
        /// </summary>
        public Panel ControlPanelViewPort(int height, int width)
        {
            Panel cpvp = new Panel();
            cpvp.Height = height;
            cpvp.Width = width;
            UserControl uc = ControlPanel;
            uc.Left = -3;
            uc.Top = -2;
            cpvp.Controls.Add(uc);
            return cpvp;
        }

        /// <summary>
        /// Fields assigned before a failure keep their values, because the exception is only
        /// logged.
        /// </summary>
        public void Initialize(string _instrumentId, Form _mdiParentForm,
            EventHandler _showSystemHandler, EventHandler _showPageHandler)
        {
            try
            {
                instrumentId = _instrumentId;
                mdiParentForm = _mdiParentForm;
                showSystemHandler = _showSystemHandler;
                showPageHandler = _showPageHandler;
                // For "{FMA} #305", pos is 6 and Remove(0, 7) leaves "305". No '#' gives -1 and a
                // leading '#' gives 0, and both cases yield an empty serial number.
                int pos = instrumentId.IndexOf("#");            // string in the form {FMA} #305?
                if (pos > 0) instrumentSerialNumber = instrumentId.Remove(0, pos + 1);
                else instrumentSerialNumber = string.Empty;
                // The cast throws if the interface is not an IRemoteFMA; if the call returns null,
                // the next line throws instead. Either way the exception is caught and iRemoteFMA
                // stays null.
                iRemoteFMA = (IRemoteFMA)Globals.s_IRemote.GetRemoteInterface(instrumentId);
                // TopFormNodeName reads useLongName now, so UseLongName must be set before
                // Initialize for the remote product name to include the serial number.
                iRemoteFMA.ProductName = TopFormNodeName;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// The Show methods call this on every navigation, so the settings file is rewritten each
        /// time while the forms are created only once.
        /// </summary>
        public void LoadForms()
        {
            try
            {
                if (iRemoteFMA != null)
                {
                    // Locks the shared settings object so that this load-modify-save sequence does
                    // not interleave with other writers of the same file.
                    lock (DallenorSettings.settingsFileObject)
                    {
                        // Persist the role index and role name of the instrument
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.Load(DallenorSettings.SettingsFilePath);
                        // Each instrument gets its own section, "Config/" followed by its remote
                        // name.
                        string xmlSectionName = "Config/" + iRemoteFMA.Name;
                        DallenorSettings.StorePersistentSetting(xmlDoc, xmlSectionName, "RoleIndex", iRemoteFMA.RoleIndex.ToString());
                        DallenorSettings.StorePersistentSetting(xmlDoc, xmlSectionName, "RoleName", iRemoteFMA.RoleName);
                        xmlDoc.Save(DallenorSettings.SettingsFilePath);
                    }
                }

                // Each null check runs under the lock, so concurrent calls create each form only
                // once.
                lock (syncObject)
                {
                    if (topForm == null)
                    {
                        // When Initialize failed, the forms are still built, with a null remote
                        // interface.
                        topForm = new FMATopForm(iRemoteFMA, showSystemHandler);
                        topForm.MdiParent = mdiParentForm;
                        topForm.Dock = DockStyle.Fill;
                    }

                    if (interactiveDisplayForm == null)
                    {
                        interactiveDisplayForm = new FMAInteractiveDisplayForm(iRemoteFMA, (FMATopForm)topForm, showSystemHandler);
                        interactiveDisplayForm.MdiParent = mdiParentForm;
                        interactiveDisplayForm.Dock = DockStyle.Fill;
                    }
                    
                    if (rotaryMechanismForm == null)
                    {
                        rotaryMechanismForm = new FMARotaryMechanismForm(iRemoteFMA, (FMATopForm)topForm, showSystemHandler);
                        rotaryMechanismForm.MdiParent = mdiParentForm;
                        rotaryMechanismForm.Dock = DockStyle.Fill;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Matches the localized display names, joined with spaces. A name that matches none of the
        /// three does nothing.
        /// </summary>
        public void ShowForm(string formName)
        {
            try
            {
                if (formName == TopFormNodeName)
                    ShowTopForm();
                else if (formName == TopFormNodeName + " " + Resources.GetString("InteractiveDisplay"))
                    ShowInteractiveDisplayForm();
                else if (formName == TopFormNodeName + " " + Resources.GetString("RotaryMechanism"))
                    ShowRotaryMechanismForm();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        public TreeNode GetSubSystemNavigatorNode(string configuration)
        {
            try
            {
                // Node text is localized here, while the Name values below are set under
                // EnglishResourceContext. Node names therefore do not depend on the UI language.
                TreeNode interactiveDisplayNode = new TreeNode(Resources.GetString("InteractiveDisplay"));
                TreeNode rotaryMechanismNode = new TreeNode(Resources.GetString("RotaryMechanism"));
                TreeNode[] childNodes = new TreeNode[] { interactiveDisplayNode, rotaryMechanismNode };
                TreeNode topNode = new TreeNode(TopFormNodeName, childNodes);
                using (new EnglishResourceContext())
                {
                    topNode.Name = TopFormNodeName;
                    interactiveDisplayNode.Name = Resources.GetString("InteractiveDisplay");
                    rotaryMechanismNode.Name = Resources.GetString("RotaryMechanism");
                }
                return topNode;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            // Reached only after a logged exception.
            return null;
        }

        /// <summary>
        /// Callback keys are built under the English resource context as node paths joined with
        /// '|', the top node's name followed by a child's name.
        /// </summary>
        public void RegisterCallbacks(ConsoleTreeView navigatorTree)
        {
            try
            {
                using (new EnglishResourceContext())
                {
                    navigatorTree.SetCallback(TopFormNodeName, new ConsoleTreeView.TreeViewDelegate(ShowTopForm));
                    navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("InteractiveDisplay"),
                        new ConsoleTreeView.TreeViewDelegate(ShowInteractiveDisplayForm));
                    navigatorTree.SetCallback(TopFormNodeName + "|" + Resources.GetString("RotaryMechanism"),
                        new ConsoleTreeView.TreeViewDelegate(ShowRotaryMechanismForm));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// With the long name, the serial number from Initialize fills the format string. Otherwise
        /// the plain localized name is used.
        /// </summary>
        public string TopFormNodeName
        {
            get
            {
                if (useLongName)
                {
                    return String.Format(Resources.GetString("FractionManagerAnalyticalWithSerialNumber"),
                        instrumentSerialNumber);
                }
                else return Resources.GetString("FractionManagerAnalytical");
            }
        }

        public bool UseLongName
        {
            get { return useLongName; }
            set { useLongName = value; }
        }

        /// <summary>
        /// No forms beyond the three navigator nodes.
        /// </summary>
        public string[] AdditionalForms
        {
            get { return new string[] { }; }
        }

        public void SetSystemToolBar(ConsoleToolBar toolBar)
        {
        }

        public void SetSystemMenu(MenuControl systemMenu)
        {
            // No system menu
        }

        /// <summary>
        /// Returns early until the Image getter has created the instrument image.
        /// </summary>
        public void UpdateSystemGui()
        {
            if (instrumentImage == null)
            {
                return;
            }

            try
            {
                // Offline defaults, also used while iRemoteFMA is null.
                string ledState = "Off";
                string ledActivity = "Red Flashing";
                if (iRemoteFMA != null && iRemoteFMA.IsOnLine)
                {
                    ledState = "Green";

                    // Get the led activity from the Fraction Manager
                    XmlDocument doc = new XmlDocument();
                    // Stops the parser from resolving external resources named in the status XML.
                    doc.XmlResolver = null;
                    doc.LoadXml(iRemoteFMA.FractionManagerStatusXml);
                    XmlNode node = doc.DocumentElement;
                    // A status document without a LedState element throws here; the exception is
                    // logged and the image keeps its previous LEDs.
                    ledActivity = node["LedState"].InnerText;
                }

                // Set the values of the leds on the image of the Analytical instrument
                instrumentImage.UpdateLedStates(new string[] { ledState, ledActivity });
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Looks up the class registered for the root element name, finds that class's static
        /// XmlToText(string) method in this assembly by reflection and invokes it. An unknown class
        /// or method throws, and the method returns false. It returns true only when the text is
        /// non-empty and does not start with '&lt;', so textOut can hold a result even when false
        /// is returned.
        /// </summary>
        public bool XmlToText(string xmlIn, out string textOut)
        {
            //xmlIn is a document string with a root element of xmlIn.DocumentElement.  Return the text representing the XmlDocument
            textOut = String.Empty;    
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xmlIn);
                XmlNode node = doc.DocumentElement;
                string className = Identity.Info().GetXmlTypeEntityBySibling("RootElement", node.Name, "Class");
                if (String.IsNullOrEmpty(className)) return false;
                string fullClassName = "Talrelor.DALLENOR." + className;
                Type type = Assembly.GetExecutingAssembly().GetType(fullClassName);
                MethodInfo MI = type.GetMethod("XmlToText", new Type[] { typeof(String) });
                textOut = (string)MI.Invoke(null, new object[] { xmlIn });
                if (!String.IsNullOrEmpty(textOut) && textOut[0] != '<') return true;
                return false;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return false;
        }

        /// <summary>
        /// Each read builds a new panel and opens its server connection, so callers own the
        /// returned control.
        /// </summary>
        public UserControl ControlPanel
        {
            get
            {
                FMAControlPanel panel = new FMAControlPanel();
                panel.SetConfig(instrumentId);
                panel.RoundedCorners = true;
                panel.ConnectToServer(consoleArguments);
                return panel;
            }
        }

        /// <summary>
        /// Each read builds a new status control.
        /// </summary>
        public UserControl StatusControl => new FMAStatusControl(iRemoteFMA);

        public ICounterControl[] CounterControls => null;

        public IInstrumentBase Instrument => iRemoteFMA;

        /// <summary>
        /// Created on first read from the remote instrument's name, so Initialize must have set
        /// iRemoteFMA before this runs.
        /// </summary>
        public InstrumentImage Image
        {
            get
            {
                if (instrumentImage == null)
                    instrumentImage = new FMAInstrumentImage(iRemoteFMA.Name);
                return instrumentImage;
            }
        }

        public string InstrumentId => instrumentId;

        /// <summary>
        /// Builds one control at index 0 that uses the remote instrument as its leak detector, and
        /// returns it on every later read. Exceptions are logged and give null.
        /// </summary>
        public LeakDetectorUserControl[] LeakDetControls
        {
            get
            {
                try
                {
                    if (leakDetectorUserControls == null)
                    {
                        leakDetectorUserControls = new LeakDetectorUserControl[1];
                        leakDetectorUserControls[0] = new LeakDetectorUserControl();
                        leakDetectorUserControls[0].Index = 0;
                        leakDetectorUserControls[0].InstrumentId = InstrumentId;
                        leakDetectorUserControls[0].LeakDetector = (ILeakDetector)iRemoteFMA;
                        leakDetectorUserControls[0].Name = Resources.GetString("FractionManager");
                    }
                    return leakDetectorUserControls;
                }
                catch (Exception ex)
                {
                    TraceLog.WriteException(ex);
                }
                return null;
            }
        }

        #endregion Public IFormManager

        #region Private Methods

        /// <summary>
        /// Shows the wait cursor while LoadForms may create the forms. mdiParentForm must implement
        /// IParentForm, because painting is frozen around Show and BringToFront and then the
        /// caption is set.
        /// </summary>
        private void ShowTopForm()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                LoadForms();    // lazy initialization
                Cursor.Current = Cursors.Default;
                if (topForm != null)
                {
                    ((IParentForm)mdiParentForm).FreezePainting = true;
                    topForm.Show();
                    topForm.BringToFront();
                    ((IParentForm)mdiParentForm).FreezePainting = false;
                    ((IParentForm)mdiParentForm).SetFormCaption(TopFormNodeName);
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Same sequence as ShowTopForm, with an added SetSchematicSize call on the parent after
        /// the caption is set.
        /// </summary>
        private void ShowInteractiveDisplayForm()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                LoadForms();    // lazy initialization
                Cursor.Current = Cursors.Default;
                if (interactiveDisplayForm != null)
                {
                    ((IParentForm)mdiParentForm).FreezePainting = true;
                    interactiveDisplayForm.Show();
                    interactiveDisplayForm.BringToFront();
                    ((IParentForm)mdiParentForm).FreezePainting = false;
                    ((IParentForm)mdiParentForm).SetFormCaption(TopFormNodeName + " " +
                        Resources.GetString("InteractiveDisplay"));
                    ((IParentForm)mdiParentForm).SetSchematicSize();
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Same sequence as ShowTopForm, captioned with the rotary mechanism name.
        /// </summary>
        private void ShowRotaryMechanismForm()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                LoadForms();    // lazy initialization
                Cursor.Current = Cursors.Default;
                if (rotaryMechanismForm != null)
                {
                    ((IParentForm)mdiParentForm).FreezePainting = true;
                    rotaryMechanismForm.Show();
                    rotaryMechanismForm.BringToFront();
                    ((IParentForm)mdiParentForm).FreezePainting = false;
                    ((IParentForm)mdiParentForm).SetFormCaption(TopFormNodeName + " " + Resources.GetString("RotaryMechanism"));
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        #endregion
    }
}
