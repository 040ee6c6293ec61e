// Stand-in for the instrument console, the host program that loads the fraction manager's
// console plug-in; these machines lack it. It does the host's part and no more: it starts the
// server side in-process for one instrument id, hands it to the framework's remote system, loads
// FMAFormManager through its interfaces into an MDI main window with a navigator, shows the
// system view (control panel, status control, instrument image, leak detector controls) and
// updates the system view (its LEDs and status control) on a timer. Its Instrument menu plays
// the acquisition software's and the instrument's part: a collection run, the door, a leak.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.HostConsole
{
    public class MainForm : Form, IParentForm
    {
        public readonly RemoteFMA Server;
        public readonly IFormManager2 FormManager;
        public readonly ConsoleTreeView Navigator = new ConsoleTreeView();
        public readonly FlowLayoutPanel SystemView = new FlowLayoutPanel();
        private readonly Timer systemGuiTimer = new Timer();
        private readonly IStatusControl statusControl;
        private Form frontChild;

        public MainForm(string instrumentId)
        {
            Text = "Console";
            IsMdiContainer = true;
            Size = new Size(1240, 720);

            // The server side, as StartServer sets it up, known to the remote system by its id.
            Server = new RemoteFMA();
            string url;
            object server;
            Server.StartServer(out url, out server, instrumentId);
            InProcessRemote.Register(instrumentId, Server);

            // The plug-in is loaded as a console loads it: its resource classes first.
            FMAFormManager formManager = new FMAFormManager();
            InitializeResources(formManager.GetType().Assembly);
            FormManager = formManager;
            FormManager.Initialize(instrumentId, this, ShowSystem, ShowSystem);

            Navigator.Dock = DockStyle.Left;
            Navigator.Width = 220;
            Navigator.Nodes.Add(FormManager.GetSubSystemNavigatorNode(null));
            Navigator.ExpandAll();
            FormManager.RegisterCallbacks(Navigator);

            SystemView.Dock = DockStyle.Right;
            SystemView.Width = 360;
            SystemView.FlowDirection = FlowDirection.TopDown;
            SystemView.Controls.Add(FormManager.ControlPanel);
            statusControl = (IStatusControl)FormManager.StatusControl;
            SystemView.Controls.Add((Control)statusControl);
            SystemView.Controls.Add(FormManager.Image);
            foreach (LeakDetectorUserControl leakDetector in ((ILeakDetectors)FormManager).LeakDetControls)
            {
                SystemView.Controls.Add(leakDetector);
            }
            Controls.Add(SystemView);
            Controls.Add(Navigator);

            Menu = new MainMenu(new MenuItem[] { InstrumentMenu(instrumentId) });

            systemGuiTimer.Interval = 1000;
            systemGuiTimer.Tick += delegate
            {
                FormManager.UpdateSystemGui();
                statusControl.UpdateControl();
            };
            systemGuiTimer.Start();
        }

        /// <summary>
        /// Calls Initialize(Assembly) of each class the assembly marks [InitializeResources].
        /// </summary>
        public static void InitializeResources(Assembly assembly)
        {
            foreach (Type type in assembly.GetTypes())
            {
                if (type.IsDefined(typeof(InitializeResourcesAttribute), false))
                {
                    type.GetMethod("Initialize", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { assembly });
                }
            }
        }

        /// <summary>
        /// What the acquisition software and the instrument itself do in the real system: start
        /// and end a collection run, open the compartment door, raise a leak. The checks show the
        /// device's state when the menu opens.
        /// </summary>
        private static MenuItem InstrumentMenu(string instrumentId)
        {
            WFMAServerLib.FMAServerClass device = new WFMAServerLib.FMAServerClass();
            device.Identify(instrumentId, -1);
            MenuItem instrument = new MenuItem("Instrument");
            MenuItem run = instrument.MenuItems.Add("Collection run", delegate { device.CollectionRunning = !device.CollectionRunning; });
            MenuItem door = instrument.MenuItems.Add("Door open", delegate { device.DoorOpen = !device.DoorOpen; });
            MenuItem leak = instrument.MenuItems.Add("Leak", delegate { device.LeakDetected = !device.LeakDetected; });
            instrument.Popup += delegate
            {
                run.Checked = device.CollectionRunning;
                door.Checked = device.DoorOpen;
                leak.Checked = device.LeakDetected;
            };
            return instrument;
        }

        private void ShowSystem(object sender, EventArgs e)
        {
            SystemView.Visible = true;
            SystemView.BringToFront();
        }

        /// <summary>
        /// Frozen while the plug-in brings a form to the front. Mono raises no Activated or
        /// Deactivate when a shown MDI child is brought to the front, so the child in front before
        /// is deactivated and the new one activated here, as Windows does.
        /// </summary>
        public bool FreezePainting
        {
            set
            {
                if (value)
                {
                    SuspendLayout();
                    frontChild = ActiveMdiChild;
                }
                else
                {
                    ResumeLayout();
                    Form child = ActiveMdiChild;
                    if (frontChild != null && child != null && child != frontChild)
                    {
                        frontChild.BringToFront();
                        child.Activate();
                    }
                }
            }
        }

        public void SetFormCaption(string caption)
        {
            Text = "Console - " + caption;
        }

        /// <summary>
        /// The schematic forms are drawn 840 wide: the system view makes room for them until the
        /// System button shows it again.
        /// </summary>
        public void SetSchematicSize()
        {
            SystemView.Visible = false;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Length > 0 ? args[0] : "FMA #305"));
        }
    }
}
