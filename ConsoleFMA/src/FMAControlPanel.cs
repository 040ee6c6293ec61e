/*
 * A COM-visible Windows Forms user control that shows one fraction-manager instrument's live
 * status and offers a right-click menu of instrument actions. The constructor builds the child
 * controls, the popup menu and the cached localized state strings, then hooks two RealtimeThread
 * events: one fetches the status XML through iRemoteFMA, the other parses a status object into the
 * labels, LED, alarm icon and enabled states. ConnectToServer (or SetConfig on an existing
 * connection) supplies iRemoteFMA, and ConnectToServer is the only code here that turns thread
 * updates on. Menu and click handlers open dialogs or call the remote interface, and each logs its
 * own exceptions.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Talrelor.DALLENOR.CommonForms;
using Talrelor.DALLENOR.LogWriter;
using Talrelor.DALLENOR.Remote;
using System.Xml;
using System.Globalization;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Docking;
using Microsoft.Samples;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Summary description for FMAControlPanel.
	/// </summary>
    [System.Runtime.InteropServices.Guid("7510DF6E-FD23-4193-AAC0-B5AF7DD03654")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
    public class FMAControlPanel : System.Windows.Forms.UserControl
	{
		#region Windows Form Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Shows the instrument name; OnLayout replaces its text with the remote Name when
		/// UseLongName is set.
		/// </summary>
		private ConsoleLabel instrumentNameLabel;
		/// <summary>
		/// Status LED whose Mode follows the LedState element of each status update and goes Off
		/// when disconnected.
		/// </summary>
		private ConsoleStatusLED consoleStatusLed;
		/// <summary>
		/// Hidden by default and shown only in the error state when the alarm has text; clicking it
		/// opens help for alarmId.
		/// </summary>
		private System.Windows.Forms.PictureBox alarmHelpPictureBox;
		/// <summary>
		/// Its bounds switch between two layouts in the display handler, depending on whether the
		/// alarm icon is visible.
		/// </summary>
		private ConsoleLabel stateLabel;
		private ConsoleLabel runLabel;
		private ConsoleLabel locationLabel;
		private ConsoleLabel collectionsLabel;
		private ConsoleLabel compartmentLabel;
		/// <summary>
		/// This value label and collectionsValueLabel stay hidden except while fractions are being
		/// collected.
		/// </summary>
		private ConsoleLabel locationValueLabel;
		private ConsoleLabel collectionsValueLabel;
		private ConsoleLabel temperatureLabel;
		private ConsoleLabel degreesCLabel;
		/// <summary>
		/// Clickable setpoint, either offString or a one-decimal number;
		/// TemperatureSetpointLabel_Click passes this text to the dialog as its starting value.
		/// </summary>
		private ConsoleLabel temperatureSetpointLabel;
		/// <summary>
		/// Enabled only while the running function is fraction collection; otherwise the display
		/// handler disables it.
		/// </summary>
		private ButtonWithStyle manualCollectionButton;
		private System.Windows.Forms.ToolTip toolTip;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		/// <summary>
		/// Designer bounds captured in the constructor after InitializeComponent; only its X is
		/// used, as the left edge of the widened state label.
		/// </summary>
		private System.Drawing.Rectangle initialAlarmHelpPictureBoxRect;
		/// <summary>
		/// Designer bounds of stateLabel, restored whenever the alarm icon is visible.
		/// </summary>
		private System.Drawing.Rectangle initialStateLabelRect;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMAControlPanel));
			this.instrumentNameLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.consoleStatusLed = new Talrelor.DALLENOR.ConsoleStatusLED();
			this.alarmHelpPictureBox = new System.Windows.Forms.PictureBox();
			this.stateLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.runLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.locationLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.collectionsLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.compartmentLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.locationValueLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.collectionsValueLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.temperatureLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.degreesCLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.temperatureSetpointLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.manualCollectionButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			((System.ComponentModel.ISupportInitialize)(this.instrumentNameLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleStatusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelpPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationValueLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsValueLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.degreesCLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureSetpointLabel)).BeginInit();
			this.SuspendLayout();
			// 
			// instrumentNameLabel
			// 
			this.instrumentNameLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.instrumentNameLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.instrumentNameLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumLightNormal;
			this.instrumentNameLabel.DecimalPlaces = -1;
			this.instrumentNameLabel.Exclusive = false;
			this.instrumentNameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.instrumentNameLabel.ForeColor = System.Drawing.Color.SlateGray;
			resources.ApplyResources(this.instrumentNameLabel, "instrumentNameLabel");
			this.instrumentNameLabel.Name = "instrumentNameLabel";
			this.instrumentNameLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.instrumentNameLabel.Offline = false;
			this.instrumentNameLabel.TabIndex = 0;
			this.instrumentNameLabel.WordWrap = false;
			this.instrumentNameLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// consoleStatusLed
			// 
			resources.ApplyResources(this.consoleStatusLed, "consoleStatusLed");
			this.consoleStatusLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
			this.consoleStatusLed.Name = "consoleStatusLed";
			this.consoleStatusLed.TabIndex = 2;
			this.consoleStatusLed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// alarmHelpPictureBox
			// 
			this.alarmHelpPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.alarmHelpPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("alarmHelpPictureBox.Image")));
			resources.ApplyResources(this.alarmHelpPictureBox, "alarmHelpPictureBox");
			this.alarmHelpPictureBox.Name = "alarmHelpPictureBox";
			this.alarmHelpPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.alarmHelpPictureBox.TabIndex = 2;
			this.alarmHelpPictureBox.TabStop = false;
			this.alarmHelpPictureBox.Visible = false;
			this.alarmHelpPictureBox.Click += new System.EventHandler(this.AlarmHelpPictureBox_Click);
			// 
			// stateLabel
			// 
			this.stateLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.stateLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.stateLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumNormalBottom;
			this.stateLabel.DecimalPlaces = -1;
			this.stateLabel.Exclusive = false;
			this.stateLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.stateLabel.ForeColor = System.Drawing.Color.Navy;
			this.stateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.stateLabel, "stateLabel");
			this.stateLabel.Name = "stateLabel";
			this.stateLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.stateLabel.Offline = false;
			this.stateLabel.TabIndex = 1;
			this.stateLabel.WordWrap = false;
			this.stateLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// runLabel
			// 
			this.runLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.runLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.runLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SmallNormalTop;
			this.runLabel.DecimalPlaces = -1;
			this.runLabel.Exclusive = false;
			this.runLabel.Font = new System.Drawing.Font("Tahoma", 6F);
			this.runLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.runLabel, "runLabel");
			this.runLabel.Name = "runLabel";
			this.runLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.runLabel.Offline = false;
			this.runLabel.TabIndex = 3;
			this.runLabel.WordWrap = false;
			this.runLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// locationLabel
			// 
			this.locationLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.locationLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.locationLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumLightNormal;
			this.locationLabel.DecimalPlaces = -1;
			this.locationLabel.Exclusive = false;
			this.locationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.locationLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.locationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.locationLabel, "locationLabel");
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.locationLabel.Offline = false;
			this.locationLabel.TabIndex = 4;
			this.locationLabel.WordWrap = false;
			this.locationLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// collectionsLabel
			// 
			this.collectionsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.collectionsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.collectionsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumLightNormal;
			this.collectionsLabel.DecimalPlaces = -1;
			this.collectionsLabel.Exclusive = false;
			this.collectionsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.collectionsLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.collectionsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.collectionsLabel, "collectionsLabel");
			this.collectionsLabel.Name = "collectionsLabel";
			this.collectionsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.collectionsLabel.Offline = false;
			this.collectionsLabel.TabIndex = 6;
			this.collectionsLabel.Visible = false;
			this.collectionsLabel.WordWrap = false;
			this.collectionsLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// compartmentLabel
			// 
			this.compartmentLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.compartmentLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.compartmentLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumLightNormal;
			this.compartmentLabel.DecimalPlaces = -1;
			this.compartmentLabel.Exclusive = false;
			this.compartmentLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.compartmentLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.compartmentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.compartmentLabel, "compartmentLabel");
			this.compartmentLabel.Name = "compartmentLabel";
			this.compartmentLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.compartmentLabel.Offline = false;
			this.compartmentLabel.TabIndex = 8;
			this.compartmentLabel.WordWrap = false;
			this.compartmentLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// locationValueLabel
			// 
			this.locationValueLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.locationValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.locationValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumNormalTop;
			this.locationValueLabel.DecimalPlaces = -1;
			this.locationValueLabel.Exclusive = false;
			this.locationValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.locationValueLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.locationValueLabel, "locationValueLabel");
			this.locationValueLabel.Name = "locationValueLabel";
			this.locationValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.locationValueLabel.Offline = false;
			this.locationValueLabel.TabIndex = 5;
			this.locationValueLabel.WordWrap = false;
			this.locationValueLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// collectionsValueLabel
			// 
			this.collectionsValueLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.collectionsValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.collectionsValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumNormalTop;
			this.collectionsValueLabel.DecimalPlaces = 0;
			this.collectionsValueLabel.Exclusive = false;
			this.collectionsValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.collectionsValueLabel.ForeColor = System.Drawing.Color.Navy;
			this.collectionsValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.collectionsValueLabel, "collectionsValueLabel");
			this.collectionsValueLabel.Name = "collectionsValueLabel";
			this.collectionsValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.collectionsValueLabel.Offline = false;
			this.collectionsValueLabel.TabIndex = 7;
			this.collectionsValueLabel.Visible = false;
			this.collectionsValueLabel.WordWrap = false;
			this.collectionsValueLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// temperatureLabel
			// 
			this.temperatureLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.temperatureLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.temperatureLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumNormalTop;
			this.temperatureLabel.DecimalPlaces = 1;
			this.temperatureLabel.Exclusive = false;
			this.temperatureLabel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
			this.temperatureLabel.ForeColor = System.Drawing.Color.Navy;
			this.temperatureLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.temperatureLabel, "temperatureLabel");
			this.temperatureLabel.Name = "temperatureLabel";
			this.temperatureLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.temperatureLabel.Offline = false;
			this.temperatureLabel.TabIndex = 9;
			this.temperatureLabel.WordWrap = false;
			this.temperatureLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// degreesCLabel
			// 
			this.degreesCLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.degreesCLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.degreesCLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumLightNormal;
			this.degreesCLabel.DecimalPlaces = -1;
			this.degreesCLabel.Exclusive = false;
			this.degreesCLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.degreesCLabel.ForeColor = System.Drawing.Color.SlateGray;
			this.degreesCLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.degreesCLabel, "degreesCLabel");
			this.degreesCLabel.Name = "degreesCLabel";
			this.degreesCLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.degreesCLabel.Offline = false;
			this.degreesCLabel.TabIndex = 11;
			this.degreesCLabel.WordWrap = false;
			this.degreesCLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			// 
			// temperatureSetpointLabel
			// 
			this.temperatureSetpointLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.temperatureSetpointLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
			this.temperatureSetpointLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.MediumNormalRight;
			this.temperatureSetpointLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.temperatureSetpointLabel.DecimalPlaces = 1;
			this.temperatureSetpointLabel.Exclusive = false;
			this.temperatureSetpointLabel.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Underline);
			this.temperatureSetpointLabel.ForeColor = System.Drawing.Color.Blue;
			this.temperatureSetpointLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.temperatureSetpointLabel, "temperatureSetpointLabel");
			this.temperatureSetpointLabel.Name = "temperatureSetpointLabel";
			this.temperatureSetpointLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Invariant;
			this.temperatureSetpointLabel.Offline = false;
			this.temperatureSetpointLabel.TabIndex = 10;
			this.temperatureSetpointLabel.WordWrap = false;
			this.temperatureSetpointLabel.Click += new System.EventHandler(this.TemperatureSetpointLabel_Click);
			// 
			// manualCollectionButton
			// 
			this.manualCollectionButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.manualCollectionButton.Image = ((System.Drawing.Image)(resources.GetObject("manualCollectionButton.Image")));
			resources.ApplyResources(this.manualCollectionButton, "manualCollectionButton");
			this.manualCollectionButton.Name = "manualCollectionButton";
			this.manualCollectionButton.TabIndex = 12;
			this.manualCollectionButton.Click += new System.EventHandler(this.ManualCollectionButton_Click);
			// 
			// FMAControlPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Controls.Add(this.manualCollectionButton);
			this.Controls.Add(this.temperatureSetpointLabel);
			this.Controls.Add(this.degreesCLabel);
			this.Controls.Add(this.temperatureLabel);
			this.Controls.Add(this.collectionsValueLabel);
			this.Controls.Add(this.locationValueLabel);
			this.Controls.Add(this.compartmentLabel);
			this.Controls.Add(this.collectionsLabel);
			this.Controls.Add(this.locationLabel);
			this.Controls.Add(this.runLabel);
			this.Controls.Add(this.stateLabel);
			this.Controls.Add(this.alarmHelpPictureBox);
			this.Controls.Add(this.consoleStatusLed);
			this.Controls.Add(this.instrumentNameLabel);
			this.Name = "FMAControlPanel";
			resources.ApplyResources(this, "$this");
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AFCControlPanel_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.instrumentNameLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.consoleStatusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.alarmHelpPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationValueLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsValueLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.degreesCLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.temperatureSetpointLabel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// popup menu
		PopupMenu popupMenu = null;
		/// <summary>
		/// Kept as fields so MenuCommand_Update can tell by reference which command raised Update.
		/// </summary>
		MenuCommand primeSyringeMenuCommand = null;
		MenuCommand flushMenuCommand = null;
		MenuCommand manualCollectionMenuCommand = null;
		MenuCommand resetBedMenuCommand = null;
		MenuCommand launchConsoleMenuCommand = null;
		MenuCommand resetMenuCommand = null;
		MenuCommand helpMenuCommand = null;
		/// <summary>
		/// Set by ConnectToServer and reused by ReconnectToServer and LaunchConsoleMenu_Click;
		/// stays empty until the first connect.
		/// </summary>
		string consoleArguments = "";
		/// <summary>
		/// Its InstrumentType picks the remote interface in ConnectToServer.
		/// </summary>
		IdentityInfo identityInfo = Identity.Info();

		/// <summary>
		/// Null until SetConfig or ConnectToServer gets an interface; a null value makes the
		/// display show NotConnected and disables most menu items.
		/// </summary>
		Remote.IRemoteFMA iRemoteFMA = null;

		/// <summary>
		/// Read only in OnLayout, so a change takes effect at the next layout pass.
		/// </summary>
		bool useLongName = false;
		bool roundedCorners = false;

        RealtimeThread realtimeThread = null;

		/// <summary>
		/// Localized state texts loaded once in the constructor; the State element is compared to
		/// them with ==, and a state matching none of them leaves the state label and alarm icon
		/// unchanged.
		/// </summary>
		string initializingString = "";
		string idleString = "";
		string gettingReadyString = "";
		string readyString = "";
		string runningString = "";
		string errorString = "";
		string offString = "";

		/// <summary>
		/// -1 means no alarm with help; set in the error branch of the display handler and checked
		/// by AlarmHelpPictureBox_Click.
		/// </summary>
		int alarmId = -1;

		/// <summary>
		/// Constructor
		/// </summary>
		public FMAControlPanel()
		{
			// Any exception is logged and leaves the control partly built, for example with
			// realtimeThread still null, which Dispose tolerates.
			try
			{
				// Runs first so the catch below has a log to write to.
				TraceLog.Initialize("DallenorConsoleLog.txt", true);

				// DemandLoad()
				Utilities.Utilities.DemandLoad();

				// init user control
				Resources.Initialize(this.GetType().Assembly);
				// Runs before InitializeComponent, so the resource lookups there happen after the
				// culture is set.
				DallenorResources.SetCulture();
				InitializeComponent();

				// setup user control
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
							
				ConsoleStyles.GetColor(BackgroundStyleType.DockPanel);
				// Only the control itself and its ConsoleLabel children get the dock-panel
				// background; the LED, picture box and button keep their designer colors.
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.DockPanel);
				foreach(Control control in Controls)
				{
					if( control is ConsoleLabel ) ConsoleStyles.ChangeBackground(control, BackgroundStyleType.DockPanel);
				}

				// set region for console status LED
				System.Drawing.Bitmap bitmap = consoleStatusLed.LEDBitmap(LED.Mode.On);
				// Clips the LED to a region computed from its On bitmap with black as the key
				// color, so its painted shape follows the bitmap rather than its rectangle.
				consoleStatusLed.Region = ConsoleStyles.GetRegion(bitmap, Color.Black, true);
					
				// Taken after InitializeComponent because ApplyResources sets the location and
				// size there.
				initialAlarmHelpPictureBoxRect = new Rectangle(alarmHelpPictureBox.Location, alarmHelpPictureBox.Size);
				initialStateLabelRect = new Rectangle(stateLabel.Location, stateLabel.Size);

				// The tooltip reuses the menu text, so the button and the menu item read the same.
				toolTip.SetToolTip(manualCollectionButton, Resources.GetString("ManualCollectionMenuText"));

				// popup menu
				popupMenu = new PopupMenu();

				// Every command except the separators subscribes to MenuCommand_Update, which
				// refreshes Enabled before the menu shows.
				primeSyringeMenuCommand = new MenuCommand(Resources.GetString("PrimeSyringeMenuText"), new System.EventHandler(PrimeSyringeMenu_Click));
				primeSyringeMenuCommand.Update += new EventHandler(MenuCommand_Update);
				popupMenu.MenuCommands.Add(primeSyringeMenuCommand);

				flushMenuCommand = new MenuCommand(Resources.GetString("RinseNeedleMenuText"), new System.EventHandler(FlushMenu_Click));
				flushMenuCommand.Update += new EventHandler(MenuCommand_Update);
				popupMenu.MenuCommands.Add(flushMenuCommand);

				// A "-" caption is a separator line.
				popupMenu.MenuCommands.Add(new MenuCommand("-"));

				manualCollectionMenuCommand = new MenuCommand(Resources.GetString("ManualCollectionMenuText"), new System.EventHandler(ManualCollectionMenu_Click));
				manualCollectionMenuCommand.Update += new EventHandler(MenuCommand_Update);
				popupMenu.MenuCommands.Add(manualCollectionMenuCommand);

				resetBedMenuCommand = new MenuCommand(Resources.GetString("ResetBedMenuText"), new System.EventHandler(ResetBedMenu_Click));
				resetBedMenuCommand.Update += new EventHandler(MenuCommand_Update);
				popupMenu.MenuCommands.Add(resetBedMenuCommand);

				popupMenu.MenuCommands.Add(new MenuCommand("-"));

				launchConsoleMenuCommand = new MenuCommand(Resources.GetString("LaunchConsoleMenuText"), new System.EventHandler(LaunchConsoleMenu_Click));
				// The command is created and hooked in every case, so MenuCommand_Update can
				// compare against it even when it is not added.
				launchConsoleMenuCommand.Update += new EventHandler(MenuCommand_Update);
				// The launch-console item is added only when this panel is hosted outside the
				// DALLENORConsole process.
				if( System.Diagnostics.Process.GetCurrentProcess().ProcessName != "DALLENORConsole" ) popupMenu.MenuCommands.Add(launchConsoleMenuCommand);

				resetMenuCommand = new MenuCommand(Resources.GetString("ResetFmaMenuText"), new System.EventHandler(ResetMenu_Click));
				resetMenuCommand.Update += new EventHandler(MenuCommand_Update);
				popupMenu.MenuCommands.Add(resetMenuCommand);

				helpMenuCommand = new MenuCommand(Resources.GetString("HelpMenuText"), new System.EventHandler(HelpMenu_Click));
				helpMenuCommand.Update += new EventHandler(MenuCommand_Update);
				popupMenu.MenuCommands.Add(helpMenuCommand);

				// These must match the State texts sent in the status XML exactly, since the
				// display handler uses plain string equality.
				initializingString = Resources.GetICSEnumeration("tState","StateInitializing_0");
				idleString = Resources.GetICSEnumeration("tState","StateIdle_1");
				gettingReadyString = Resources.GetICSEnumeration("tState","StateGettingReady_2");
				readyString = Resources.GetICSEnumeration("tState","StateReady_3");
				runningString = Resources.GetICSEnumeration("tState","StateRunning_4");
				errorString = Resources.GetICSEnumeration("tState","StateError_5");
				offString = Resources.GetICSEnumeration("gBoolean","BooleanOff_0B");

				// realtimeThread
				realtimeThread = new RealtimeThread(this);
				// Updates stay off after construction; ConnectToServer enables them and Dispose
				// disables them.
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Guarded because realtimeThread is null if the constructor failed early; the empty
			// catch lets component and base disposal still run.
			try
			{
				// Updates are turned off and both handlers unhooked before components are
				// disposed, so the thread stops raising into this control's handlers.
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			catch(Exception)
			{
			}

			if( disposing && components != null ) components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// SetConfig
		/// </summary>
		/// <param name="id"></param>
		public void SetConfig(string id)
		{
			// Requires Globals.Remote to be set already, for example by an earlier
			// ConnectToServer; it looks up by the given id and does not enable updates.
			bool result = false;
			iRemoteFMA = (Remote.IRemoteFMA)Globals.Remote.GetControlPanelRemoteInterface(id);
			result = (iRemoteFMA != null);
			TraceLog.Write(System.Diagnostics.TraceLevel.Info, "SetConfig = " + result.ToString(), "FMAControlPanel");
		}

		/// <summary>
		///UseLongName
		/// </summary>
		public bool UseLongName
		{
			// Read in OnLayout to decide whether to show the remote's Name.
			get {return useLongName;}
			set {useLongName = value;}
		}

		/// <summary>
		/// RoundedCorners
		/// </summary>
		public bool RoundedCorners
		{
			// Read in OnLayout, which then rounds this control's corners.
			get {return roundedCorners;}
			set {roundedCorners = value;}
		}

        /// <summary>
		/// ConnectToServer
		/// </summary>
		/// <returns></returns>
		public bool ConnectToServer(string _consoleArguments)
		{
			// Creates the remote system from the arguments, publishes it in Globals, sets the
			// system style and looks up this instrument's interface; returns true only when that
			// interface is non-null.
			bool result = false;

			try
			{
				consoleArguments = _consoleArguments;

				Connection connection = new Connection();
				Remote.IRemote remote = (Remote.IRemote)connection.CreateRemoteSystem(consoleArguments);
				// Published before the lookups below, so SetConfig can later use the same remote
				// even if a later step here fails.
				Globals.Remote = remote;

				// The config XML is the default type source; the instrument list replaces it when
				// that Globals check returns true.
				string systemType = remote.RemoteSystem.SystemConfigXml;
				if( Globals.MassLynxIsRunning() ) systemType = remote.RemoteSystem.InstrumentList;
				Globals.systemStyle.SetType(systemType);

				// Looked up by this control's identity type, unlike SetConfig, which takes an
				// explicit id.
				iRemoteFMA = (Remote.IRemoteFMA)remote.GetControlPanelRemoteInterface(identityInfo.InstrumentType);

				result = (iRemoteFMA != null);
				TraceLog.Write(System.Diagnostics.TraceLevel.Info, "ConnectToServer = " + result.ToString(),"FMAControlPanel");
			}
			catch( Exception exception )
			{
				// If the failure happens before iRemoteFMA is assigned, it keeps whatever value it
				// had before this call.
				result = false;
				TraceLog.WriteException(exception);
			}

			// Outside the try, so updates start even after a failed connect; with no interface the
			// display then shows NotConnected.
			realtimeThread.EnableUpdates = true;

			return result;
		}

		/// <summary>
		/// ReconnectToServer
		/// </summary>
		/// <returns></returns>
		public bool ReconnectToServer()
		{
			// Before any ConnectToServer call the stored arguments are the empty string.
			return ConnectToServer(consoleArguments);
		}

		/// <summary>
		/// RealtimeThread_RealTimeThreadEvent
		/// </summary>
		/// <param name="statusObject"></param>
		private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// Set to null first, so it stays null when there is no interface or when the property
			// read throws.
			statusObject = null;
			if( iRemoteFMA == null ) return;

			try
			{
				// The status arrives as an XML string, which the display handler casts back and
				// parses.
				statusObject = iRemoteFMA.FractionManagerStatusXml;
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// RealtimeThread_DisplayStatusDataEvent
		/// </summary>
		/// <param name="statusObject"></param>
		private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			// Declared outside the try, so the final loop still pushes whatever values were set
			// before any parse failure.
			bool offline = false;
			bool exclusive = false;

			try
			{
				if( iRemoteFMA != null && statusObject != null )
				{
					// Exclusive is read only when online; offline it stays false.
					offline = !iRemoteFMA.IsOnLine;
					XmlDocument statusXmlDocument = new XmlDocument();
					statusXmlDocument.LoadXml((string)statusObject);
					XmlNode documentElement = statusXmlDocument.DocumentElement;

					// Only the exact text "true" counts; a missing element throws, and the catch
					// skips the rest of the update.
					if( !offline ) exclusive = (documentElement["IsExclusive"].InnerText == "true");

					// led
					LED.Mode ledMode = consoleStatusLed.StringToMode(documentElement["LedState"].InnerText);
					// The mode is assigned only when it differs, so an unchanged LED is not reset
					// on every update.
					if( consoleStatusLed.Mode != ledMode ) consoleStatusLed.Mode = ledMode;

					// function
					string state = documentElement["State"].InnerText;
					// Both flags start false and are set only in the running fraction-collection
					// branch; they drive the collection labels, the button and the menu item
					// below.
					bool isCollectingFractions = false;
					bool enableManualCollection = false;

					// Initializing and getting-ready states show the function text as reported.
					if( state == initializingString || state == gettingReadyString )
					{
						alarmHelpPictureBox.Visible = false;
						stateLabel.TruncatedText = documentElement["FunctionTextID"].InnerText;
					}
					else if( state == idleString )
					{
						alarmHelpPictureBox.Visible = false;
						// In idle, only the wait-door function text is shown; any other idle text
						// blanks the label.
						if( documentElement["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID","FunctionTextIDWaitDoor_6") )
						{
							stateLabel.TruncatedText = documentElement["FunctionTextID"].InnerText;
						}
						else
						{
							stateLabel.TruncatedText = "";
						}
					}
					else if( state == readyString )
					{
						alarmHelpPictureBox.Visible = false;
						stateLabel.TruncatedText = "";
					}
					else if( state == runningString )
					{
						alarmHelpPictureBox.Visible = false;
						// Fraction collection is detected by comparing Function with the localized
						// enumeration text.
						if( documentElement["Function"].InnerText == Resources.GetICSEnumeration("tFunction","FunctionRunningFractionCollection_1002") )
						{
							// A rinse-needle function text during collection marks a manual
							// collection, and the raw function text is shown instead of the
							// collection status.
							bool performingManualCollection = documentElement["FunctionTextID"].InnerText == Resources.GetICSEnumeration("tFunctionTextID","FunctionTextIDRinseNeedle_7");
							if( !performingManualCollection )
							{
								string collectionStatus = documentElement["CollectionStatus"].InnerText;
								// The time is parsed with invariant culture and shown with two
								// decimals; e.g. status "Collecting {0} min" with time "3.5" shows
								// "Collecting 3.50 min", a negative time shows the status text
								// unformatted, and an empty status shows runningString.
								float collectionStatusTime = Convert.ToSingle(documentElement["CollectionStatusTime"].InnerText, CultureInfo.InvariantCulture);

								if( collectionStatus.Length > 0 )
								{
									if( collectionStatusTime >= 0 )
									{
										stateLabel.TruncatedText = string.Format(documentElement["CollectionStatus"].InnerText, collectionStatusTime.ToString("F2", DallenorResources.NumericFormat));
									}
									else
									{
										stateLabel.TruncatedText = documentElement["CollectionStatus"].InnerText;
									}
								}
								else stateLabel.TruncatedText = runningString;
							}
							else
							{
								stateLabel.TruncatedText = documentElement["FunctionTextID"].InnerText;
							}
							// Set for manual and automatic collection alike.
							isCollectingFractions = true;
							enableManualCollection = true;
						}
						else
						{
							if( documentElement["FunctionTextID"].InnerText.Length > 0 )
							{
								// Other running functions show "Function: text", or just the
								// function when its text is empty.
								stateLabel.TruncatedText = string.Format("{0}: {1}", documentElement["Function"].InnerText, documentElement["FunctionTextID"].InnerText);
							}
							else stateLabel.TruncatedText = documentElement["Function"].InnerText;
						}
					}
					else if( state == errorString )
					{
						// Error with alarm text shows the icon and records the numeric TypeValue
						// for help; without text it hides the icon, clears alarmId and shows the
						// generic Error string.
						XmlNode alarm = documentElement["LedAlarm"];
						if( alarm["Text"].InnerText != "" )
						{
							alarmHelpPictureBox.Visible = true;
							alarmId = Convert.ToInt32(alarm["TypeValue"].InnerText);
							stateLabel.TruncatedText = alarm["Text"].InnerText;
						}
						else
						{
							alarmHelpPictureBox.Visible = false;
							alarmId = -1;
							stateLabel.TruncatedText = Resources.GetString("Error");
						}
					}

					// The error state is the only one drawn bold.
					if( state == errorString ) stateLabel.ConsoleFontStyle = FontStyleType.MediumBoldBottom;
					else stateLabel.ConsoleFontStyle = FontStyleType.MediumNormalBottom;

					// vessel
					if( documentElement["CurrentOrNextVesselReference"].InnerText.Length > 0 && 
						documentElement["Plate1TotalVesselCount"].InnerText.Length > 0 && 
						documentElement["Plate1EmptyVesselCount"].InnerText.Length > 0 &&
						documentElement["Plate2TotalVesselCount"].InnerText.Length > 0 && 
						documentElement["Plate2EmptyVesselCount"].InnerText.Length > 0 )
					{
						// The first character is a code: 'C' labels the location as current,
						// anything else as next, and 'F' shows BedFull instead of a vessel.
						locationLabel.Text = (documentElement["CurrentOrNextVesselReference"].InnerText[0] == 'C'?Resources.GetString("Location"):Resources.GetString("NextLocation"));
						if( documentElement["CurrentOrNextVesselReference"].InnerText[0] == 'F' ) locationValueLabel.Text = Resources.GetString("BedFull");
						else
						{
							int plate1TotalVesselCount = Convert.ToInt32(documentElement["Plate1TotalVesselCount"].InnerText);
							int plate1EmptyVesselCount = Convert.ToInt32(documentElement["Plate1EmptyVesselCount"].InnerText);
							int plate2TotalVesselCount = Convert.ToInt32(documentElement["Plate2TotalVesselCount"].InnerText);
							int plate2EmptyVesselCount = Convert.ToInt32(documentElement["Plate2EmptyVesselCount"].InnerText);
							// E.g. reference "CA5", plate 1 total 96 empty 90, plate 2 total 96
							// empty 96: total 192, filled 192-90-96 = 6, shown as "A5  (6 Of 192)"
							// with the localized Of word.
							int totalVesselCount = plate1TotalVesselCount + plate2TotalVesselCount;
							int totalFilledVesselCount = totalVesselCount - plate1EmptyVesselCount - plate2EmptyVesselCount;
							locationValueLabel.Text = string.Format("{0}  ({1} {2} {3})", documentElement["CurrentOrNextVesselReference"].InnerText.Remove(0,1), totalFilledVesselCount,Resources.GetString("Of"),totalVesselCount); 
						}
					}
					else
					{
						// Used when any of the five vessel fields is empty.
						locationLabel.Text = Resources.GetString("NextLocation");
						locationValueLabel.Text = "";
					}

					// collections
					collectionsLabel.Visible = isCollectingFractions;
					// The count is shown only in running fraction collection with a non-empty
					// StartedCollectionEventCount; otherwise it is cleared.
					collectionsValueLabel.Visible = isCollectingFractions;
					if( state == runningString && documentElement["Function"].InnerText == Resources.GetICSEnumeration("tFunction","FunctionRunningFractionCollection_1002") && documentElement["StartedCollectionEventCount"].InnerText.Length > 0 ) 
					{
						collectionsValueLabel.Text = documentElement["StartedCollectionEventCount"].InnerText;
					}
					else  collectionsValueLabel.Text = "";

					// temperature
					temperatureLabel.Text = Convert.ToSingle(documentElement["SampleTemperatureDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat);
					// The current temperature is parsed invariantly and shown with one decimal
					// (e.g. "12.34" shows 12.3); the setpoint shows offString when the temperature
					// state equals it, otherwise its value with one decimal.
					if( documentElement["SampleTempState"].InnerText == offString ) temperatureSetpointLabel.Text = offString;
					else
					{
						temperatureSetpointLabel.Text = Convert.ToSingle(documentElement["SampleTempSetPointDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat);
					}

					// manual collection button and menu command
					manualCollectionButton.Enabled = enableManualCollection;
					// The only place this command is enabled; MenuCommand_Update only forces it
					// off when there is no interface.
					manualCollectionMenuCommand.Enabled = enableManualCollection;
				}
				else
				{
					// No interface or no status: every display is reset to the disconnected look
					// and both IConsoleControl flags are forced.
					offline = true;
					exclusive = false;
					consoleStatusLed.Mode = LED.Mode.Off;
					alarmHelpPictureBox.Visible = false;
					stateLabel.TruncatedText = Resources.GetString("NotConnected");
					locationLabel.Text = Resources.GetString("NextLocation");
					locationValueLabel.Text = "";
					collectionsLabel.Visible = false;
					collectionsValueLabel.Visible = false;
					collectionsValueLabel.Text = "";
					temperatureLabel.Text = "";
					temperatureSetpointLabel.Text =  "";
					// The manual collection menu item is not touched here; MenuCommand_Update
					// disables it only when iRemoteFMA is null.
					manualCollectionButton.Enabled = false;
				}

				// With the icon visible the label returns to its designer bounds; without it the
				// label moves left to the icon's X and grows 15 pixels wider to use the freed
				// space.
				if( alarmHelpPictureBox.Visible )
				{
					stateLabel.Location = new Point(initialStateLabelRect.X, initialStateLabelRect.Y);
					stateLabel.Size = new Size(initialStateLabelRect.Width, initialStateLabelRect.Height);
				}
				else
				{
					stateLabel.Location = new Point(initialAlarmHelpPictureBoxRect.X, initialStateLabelRect.Y);
					stateLabel.Size = new Size(initialStateLabelRect.Width + 15, initialStateLabelRect.Height);
				}
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}

			// Runs even after a caught exception, repainting the control and its children.
			Invalidate(true);

			// Each IConsoleControl child gets the same offline and exclusive flags, including
			// after a parse failure.
			foreach(Control control in Controls)
			{
				if( control is IConsoleControl )
				{
					IConsoleControl consoleControl = (IConsoleControl)control;
					consoleControl.Offline = offline;
					consoleControl.Exclusive = exclusive;
				}
			}
		}

		/// <summary>
		/// OnLayout
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
		{
			// With useLongName set and no interface, reading Name throws, so rounded corners are
			// skipped for that pass; base.OnLayout still runs.
			try
			{
				if( useLongName ) instrumentNameLabel.Text = iRemoteFMA.Name;
				if( roundedCorners ) ConsoleStyles.MakeRoundedCorners(this);
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
			base.OnLayout(e);
		}

		/// <summary>
		/// AlarmHelpPictureBox_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AlarmHelpPictureBox_Click(object sender, EventArgs e)
		{
			// No alarm with help recorded, so the click does nothing.
			if( alarmId == -1 ) return;
            try
            {
				// The topic is built from alarmId, e.g. 17 gives
				// "/troubleshoot/alarms/alarm_help_17.htm" in the identity's help file; the help
				// ID is then set back so F1 shows the panel page again.
				F1HelpFilter.SetHelpID(this, "", string.Format("/troubleshoot/alarms/alarm_help_{0}.htm",alarmId), Identity.Info().HelpSubFile + ".chm");
				F1HelpFilter.ShowContextHelp();

				// set help id back to current page
				F1HelpFilter.SetHelpID(this, "", "/control/control_fma_control_panel.htm", Identity.Info().HelpSubFile + ".chm");
			}
            catch( Exception exception )
            {
                TraceLog.WriteException(exception);
            }
		}

		/// <summary>
		/// TemperatureSetpointLabel_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TemperatureSetpointLabel_Click(object sender, EventArgs e)
		{
			try
			{
				// Setting the temperature needs a connected, online instrument.
				if( iRemoteFMA == null || !iRemoteFMA.IsOnLine ) return;

				// The dialog allows 4 to 40 °C, with OffIsZero set.
				ParameterForm parameterForm = new ParameterForm("wfma.chm::", "/prepare/set_compartment_temperature.htm");
				parameterForm.Maximum = 40;
				parameterForm.Minimum = 4;
				parameterForm.OffIsZero = true;
				parameterForm.Prompt = Resources.GetString("Temperature") + ":";
				// The dialog starts from the label text, which may be offString, a number or
				// empty.
				parameterForm.Setting = temperatureSetpointLabel.Text;
				parameterForm.Text = Resources.GetString("SetCompartmentTemperature");
				parameterForm.Units = Resources.GetString("DegreesC");
				if( parameterForm.ShowDialog() == DialogResult.OK )
				{
					// Any casing of the off text is normalized to offString, so the comparisons
					// below match.
					if( parameterForm.Setting.ToLower() == offString.ToLower() ) parameterForm.Setting = offString;
					// E.g. "12.5" gives enable true and 12.5; "0" gives false and 0; off gives
					// false and 0, with short-circuiting so offString is never parsed as a number.
					bool enable = (parameterForm.Setting != offString && Convert.ToSingle(parameterForm.Setting, DallenorResources.NumericFormat) != 0);
					float temperature = (parameterForm.Setting != offString?Convert.ToSingle(parameterForm.Setting, DallenorResources.NumericFormat):0);
					iRemoteFMA.SetSampleTemp(enable, temperature);
				}
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// ManualCollectionButton_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ManualCollectionButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The button is enabled only during fraction collection, so iRemoteFMA is normally
				// set here.
				ManualCollectionForm manualCollectionForm = new ManualCollectionForm(iRemoteFMA);
				manualCollectionForm.ShowDialog();
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// AFCControlPanel_MouseUp
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AFCControlPanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Only the right button opens the menu, which this control and every child wired
				// to the handler share.
				if( e.Button == MouseButtons.Right ) popupMenu.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// MenuCommand_Update
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuCommand_Update(object sender, EventArgs e)
		{
			try
			{
				// Every command shares this handler, so the sender is matched by reference against
				// the stored fields.
				MenuCommand menuCommand = (MenuCommand)sender;
				if( menuCommand == primeSyringeMenuCommand || menuCommand == flushMenuCommand )
				{
					// Priming and needle rinsing need an available, idle instrument.
					menuCommand.Enabled = (iRemoteFMA != null && iRemoteFMA.IsAvailable && iRemoteFMA.IsIdle);
				}
				else if( menuCommand == manualCollectionMenuCommand )
				{
					// Only forced off here; the display handler decides when it is enabled.
					if( iRemoteFMA == null ) menuCommand.Enabled = false;
				}
				else if( menuCommand == resetBedMenuCommand )
				{
					// Bed reset needs an online instrument.
					menuCommand.Enabled = (iRemoteFMA != null && iRemoteFMA.IsOnLine);
				}
				else if( menuCommand == resetMenuCommand )
				{
					// Reset is blocked while the instrument is in exclusive use; launch-console
					// and help match no branch and keep their state.
					menuCommand.Enabled = (iRemoteFMA != null && !iRemoteFMA.IsExclusive);
				}
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// PrimeSyringeMenu_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PrimeSyringeMenu_Click(object sender, EventArgs e)
		{
			try
			{
				// The form receives the interface, which may be null when disconnected.
				PrimeSyringeForm primeSyringeForm = new PrimeSyringeForm(iRemoteFMA);
				primeSyringeForm.ShowDialog();
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// FlushMenu_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FlushMenu_Click(object sender, EventArgs e)
		{
			try
			{
				// Bound to the needle-rinse menu text in the constructor.
				RinseNeedleForm rinseNeedleForm = new RinseNeedleForm(iRemoteFMA);
				rinseNeedleForm.ShowDialog();
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// ManualCollectionMenu_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ManualCollectionMenu_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the same dialog as the toolbar button.
				ManualCollectionForm manualCollectionForm = new ManualCollectionForm(iRemoteFMA);
				manualCollectionForm.ShowDialog();
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// ResetBedMenu_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ResetBedMenu_Click(object sender, EventArgs e)
		{
			try
			{
				// Enabled from the menu only when the instrument is online.
				ResetBedForm resetBedForm = new ResetBedForm(iRemoteFMA);
				resetBedForm.ShowDialog();
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// LaunchConsoleMenu_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LaunchConsoleMenu_Click(object sender, EventArgs e)
		{
			try
			{
				// Uses the arguments stored by the last ConnectToServer call.
				Connection.LaunchConsoleClient(consoleArguments);
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// ResetMenu_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ResetMenu_Click(object sender, EventArgs e)
		{
			try
			{
				// Reset is sent only when an interface exists.
				if( iRemoteFMA != null ) iRemoteFMA.ResetInstrument();
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// HelpMenu_Click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HelpMenu_Click(object sender, EventArgs e)
		{
			try
			{
				// set help id to current page
				F1HelpFilter.SetHelpID(this, "", "/control/control_fma_control_panel.htm", Identity.Info().HelpSubFile + ".chm");
				// Shows the panel's help page, set just above.
				F1HelpFilter.ShowContextHelp();
			}
			catch( Exception exception )
			{
				TraceLog.WriteException(exception);
			}
		}

		/// <summary>
		/// RegisterFunction
		/// </summary>
		/// <param name="t"></param>
		[System.Runtime.InteropServices.ComRegisterFunction()]
		public static void RegisterFunction(Type t)
		{
			//Ensures component category codes are included and api flags are set
			ComHelper.RegisterSafeForScripting(t);
		}

		/// <summary>
		/// UnregisterFunction
		/// </summary> 
		/// <param name="t"></param>
		[System.Runtime.InteropServices.ComUnregisterFunction()]
		public static void UnregisterFunction(Type t)
		{
			// Remove component category codes and api flag settings
			ComHelper.UnregisterSafeForScripting(t);
		}
	}
}
