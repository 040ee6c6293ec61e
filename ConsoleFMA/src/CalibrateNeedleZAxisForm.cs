/*
 * Runs a three-step needle Z-axis calibration on a remote instrument reached through IRemoteFMA. A
 * RealtimeThread raises one event to fetch the instrument's status XML and another to show it, and
 * the display handler moves the dialog between steps by reading the State and Function elements.
 * Button clicks and Page Up/Page Down send the commands: start calibration, jog by 0.1 or 1.0 mm,
 * then calibrate. The flags started, calibrated and displayResults record progress and are shared
 * by the status handler and the close handler. Results are fetched once, logged, shown and can be
 * printed as text through XmlToText.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using Microsoft.Samples;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Summary description for CalibrateNeedleZAxisForm.
	/// </summary>
	[ComVisible(false)]
	public class CalibrateNeedleZAxisForm : ConsoleForm
	{
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set only by the parameterized constructor. With the parameterless one it stays null and
		/// both status handlers do nothing.
		/// </summary>
		private Talrelor.DALLENOR.Remote.IRemoteFMA iRemoteFMA = null;
		/// <summary>
		/// Built in the constructor with this form as owner. Updates start in Activated and stop in
		/// Dispose.
		/// </summary>
		private RealtimeThread realtimeThread = null;
		/// <summary>
		/// Counts display callbacks and is never reset, so only the first four callbacks of the
		/// form's life are skipped.
		/// </summary>
		private int realtimeThreadCallbacks = 0;
		/// <summary>
		/// Becomes true the first time the status shows the diagnostic function. From then on the
		/// start button sends CalibrateZ instead of StartZCalibration.
		/// </summary>
		private bool started = false;
		/// <summary>
		/// Set after CalibrateZ returns and never cleared. The close handler combines it with
		/// displayResults to decide whether to show the needle warning.
		/// </summary>
		private bool calibrated = false;
		/// <summary>
		/// True from a successful CalibrateZ until the status handler fetches the results.
		/// </summary>
		private bool displayResults = false;
		/// <summary>
		/// Null until results are fetched, then holds the raw results XML that the print handler
		/// turns into text.
		/// </summary>
		private string resultsXml = null;
		/// <summary>
		/// Together with helpKeyword, holds the caller's help ID so Deactivate can restore it.
		/// </summary>
		private string helpFileName = "";
		private string helpKeyword = "";
		private ConsolePanel resultsPanel;
		private ConsoleButton printButton;
		private ConsoleLabel offsetUnitsLabel;
		private ConsoleLabel offsetValueLabel;
		private ConsoleLabel offsetLabel;
		private ConsoleLabel resultsLabel;
		private ConsoleLabel instructionLabel;
		private ConsoleLabel stepLabel;
		private ConsoleLabel warningLabel;
		private ConsoleButton helpButton;
		private ConsoleButton startCalibrateButton;
		private ConsoleButton closeButton;
		private ConsolePanel movementPerKeystrokePanel;
		private ConsoleLabel movementPerKeystrokeLabel;
		private ConsoleRadioButton pointOneMmRadioButton;
		private ConsoleRadioButton oneMmRadioButton;
		private ConsolePanel keypadPanel;
		private ConsoleButton threeButton;
		private ConsoleButton sixButton;
		private ConsoleButton fourButton;
		private ConsoleButton oneButton;
		private ConsoleButton twoButton;
		private ConsoleButton fiveButton;
		private ConsoleButton sevenButton;
		private ConsoleButton eightButton;
		private ConsoleButton nineButton;
		private ConsoleLabel keypadLabel;
		private ConsoleLabel nineLabel;
		private ConsoleLabel eightLabel;
		private ConsoleLabel sevenLabel;
		private ConsoleLabel sixLabel;
		private ConsoleLabel fiveLabel;
		private ConsoleLabel fourLabel;
		private ConsoleLabel threeLabel;
		private ConsoleLabel twoLabel;
		private ConsoleLabel oneLabel;

		/// <summary>
		/// Leaves iRemoteFMA and realtimeThread null. Only the constructor that takes an IRemoteFMA
		/// connects the form to an instrument.
		/// </summary>
		public CalibrateNeedleZAxisForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Any exception is logged and swallowed, so the caller may get a form where the later
		/// fields were never set.
		/// </summary>
		public CalibrateNeedleZAxisForm(Talrelor.DALLENOR.Remote.IRemoteFMA _iRemoteFMA)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				float millimeters;

				// Builds labels such as "0.1" and "1.0" followed by the localized unit. These
				// match the jog sizes sent by the keypad buttons.
				millimeters = (float)0.1;
				pointOneMmRadioButton.Text = String.Format("{0} {1}", millimeters.ToString("F1", DallenorResources.NumericFormat), Resources.GetString("Mm"));

				millimeters = (float)1.0;
				oneMmRadioButton.Text = String.Format("{0} {1}", millimeters.ToString("F1", DallenorResources.NumericFormat), Resources.GetString("Mm"));

				// Clips each panel to its own size. This must follow InitializeComponent, which
				// applies the sizes from resources.
				keypadPanel.Region = new Region(new Rectangle(0, 0, keypadPanel.Size.Width, keypadPanel.Size.Height));

				movementPerKeystrokePanel.Region = new Region(new Rectangle(0, 0, movementPerKeystrokePanel.Size.Width, movementPerKeystrokePanel.Size.Height));

				resultsPanel.Region = new Region(new Rectangle(0, 0, resultsPanel.Size.Width, resultsPanel.Size.Height));

				// The interface is stored before the thread exists. The status callbacks test it
				// for null but read it as soon as the thread runs.
				iRemoteFMA = _iRemoteFMA;

				// Both handlers are attached here, before Activated enables updates, so no status
				// cycle runs unhandled.
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			catch (Exception except)
			{
				// A failure in InitializeComponent or in the region setup also lands here and
				// leaves realtimeThread null.
				TraceLog.WriteException(except);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// Updates are stopped before unsubscribing so no callback touches controls being
				// disposed. The try covers a null realtimeThread, which is the case after the
				// parameterless constructor or a failed constructor.
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			catch (Exception)
			{
			}
			// Designer-owned components are released only on an explicit Dispose, not from the
			// finalizer path.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateNeedleZAxisForm));
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.resultsPanel = new Talrelor.DALLENOR.ConsolePanel();
			this.printButton = new Talrelor.DALLENOR.ConsoleButton();
			this.offsetUnitsLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.offsetValueLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.offsetLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.resultsLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.instructionLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.stepLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.warningLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
			this.startCalibrateButton = new Talrelor.DALLENOR.ConsoleButton();
			this.closeButton = new Talrelor.DALLENOR.ConsoleButton();
			this.movementPerKeystrokePanel = new Talrelor.DALLENOR.ConsolePanel();
			this.movementPerKeystrokeLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.pointOneMmRadioButton = new Talrelor.DALLENOR.ConsoleRadioButton();
			this.oneMmRadioButton = new Talrelor.DALLENOR.ConsoleRadioButton();
			this.keypadPanel = new Talrelor.DALLENOR.ConsolePanel();
			this.threeButton = new Talrelor.DALLENOR.ConsoleButton();
			this.sixButton = new Talrelor.DALLENOR.ConsoleButton();
			this.fourButton = new Talrelor.DALLENOR.ConsoleButton();
			this.oneButton = new Talrelor.DALLENOR.ConsoleButton();
			this.twoButton = new Talrelor.DALLENOR.ConsoleButton();
			this.fiveButton = new Talrelor.DALLENOR.ConsoleButton();
			this.sevenButton = new Talrelor.DALLENOR.ConsoleButton();
			this.eightButton = new Talrelor.DALLENOR.ConsoleButton();
			this.nineButton = new Talrelor.DALLENOR.ConsoleButton();
			this.keypadLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.nineLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.eightLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.sevenLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.sixLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.fiveLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.fourLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.threeLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.twoLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.oneLabel = new Talrelor.DALLENOR.ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).BeginInit();
			this.resultsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetValueLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stepLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startCalibrateButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.movementPerKeystrokePanel)).BeginInit();
			this.movementPerKeystrokePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.movementPerKeystrokeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pointOneMmRadioButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneMmRadioButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.keypadPanel)).BeginInit();
			this.keypadPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.threeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sixButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fourButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.twoButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fiveButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sevenButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eightButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nineButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.keypadLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nineLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eightLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sevenLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sixLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fiveLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fourLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.threeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.twoLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// resultsPanel
			// 
			this.resultsPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.resultsPanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.resultsPanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Normal;
			this.resultsPanel.Controls.Add(this.printButton);
			this.resultsPanel.Controls.Add(this.offsetUnitsLabel);
			this.resultsPanel.Controls.Add(this.offsetValueLabel);
			this.resultsPanel.Controls.Add(this.offsetLabel);
			this.resultsPanel.Controls.Add(this.resultsLabel);
			this.resultsPanel.Exclusive = false;
			this.resultsPanel.Font = new System.Drawing.Font("Courier New", 12F);
			this.resultsPanel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.resultsPanel, "resultsPanel");
			this.resultsPanel.Name = "resultsPanel";
			this.resultsPanel.Offline = false;
			this.resultsPanel.RoundedCorners = false;
			this.resultsPanel.TabIndex = 6;
			// 
			// printButton
			// 
			this.printButton.BackColor = System.Drawing.Color.GreenYellow;
			this.printButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.printButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.DialogButton;
			this.printButton.Enabled = false;
			this.printButton.Exclusive = false;
			this.printButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.printButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.printButton.ForeColor = System.Drawing.Color.Black;
			this.printButton.HasError = false;
			this.printButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Name = "printButton";
			this.printButton.Offline = false;
			this.printButton.TabIndex = 4;
			this.printButton.ToolTip = "";
			this.printButton.UseVisualStyleBackColor = false;
			this.printButton.Click += new System.EventHandler(this.PrintButton_Click);
			// 
			// offsetUnitsLabel
			// 
			this.offsetUnitsLabel.AutoSize = true;
			this.offsetUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.offsetUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.offsetUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalTitle;
			this.offsetUnitsLabel.DecimalPlaces = -1;
			this.offsetUnitsLabel.Exclusive = false;
			this.offsetUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.offsetUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.offsetUnitsLabel, "offsetUnitsLabel");
			this.offsetUnitsLabel.Name = "offsetUnitsLabel";
			this.offsetUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.offsetUnitsLabel.Offline = false;
			this.offsetUnitsLabel.TabIndex = 3;
			this.offsetUnitsLabel.WordWrap = false;
			// 
			// offsetValueLabel
			// 
			this.offsetValueLabel.AutoSize = true;
			this.offsetValueLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.offsetValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.offsetValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Display;
			this.offsetValueLabel.DecimalPlaces = 2;
			this.offsetValueLabel.Exclusive = false;
			this.offsetValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.offsetValueLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.offsetValueLabel, "offsetValueLabel");
			this.offsetValueLabel.Name = "offsetValueLabel";
			this.offsetValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.offsetValueLabel.Offline = false;
			this.offsetValueLabel.TabIndex = 2;
			this.offsetValueLabel.WordWrap = false;
			// 
			// offsetLabel
			// 
			this.offsetLabel.AutoSize = true;
			this.offsetLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.offsetLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.offsetLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalTitle;
			this.offsetLabel.DecimalPlaces = -1;
			this.offsetLabel.Exclusive = false;
			this.offsetLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.offsetLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.offsetLabel, "offsetLabel");
			this.offsetLabel.Name = "offsetLabel";
			this.offsetLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.offsetLabel.Offline = false;
			this.offsetLabel.TabIndex = 1;
			this.offsetLabel.WordWrap = false;
			// 
			// resultsLabel
			// 
			this.resultsLabel.AutoSize = true;
			this.resultsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.resultsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.resultsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalTitle;
			this.resultsLabel.DecimalPlaces = -1;
			this.resultsLabel.Exclusive = false;
			this.resultsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.resultsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.resultsLabel, "resultsLabel");
			this.resultsLabel.Name = "resultsLabel";
			this.resultsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.resultsLabel.Offline = false;
			this.resultsLabel.TabIndex = 0;
			this.resultsLabel.WordWrap = false;
			// 
			// instructionLabel
			// 
			this.instructionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.instructionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Black;
			this.instructionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstrumentStep2;
			this.instructionLabel.DecimalPlaces = -1;
			this.instructionLabel.Exclusive = false;
			this.instructionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.instructionLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.instructionLabel, "instructionLabel");
			this.instructionLabel.Name = "instructionLabel";
			this.instructionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.instructionLabel.Offline = false;
			this.instructionLabel.TabIndex = 1;
			this.instructionLabel.WordWrap = false;
			// 
			// stepLabel
			// 
			this.stepLabel.AutoSize = true;
			this.stepLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.stepLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Black;
			this.stepLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalTitle;
			this.stepLabel.DecimalPlaces = -1;
			this.stepLabel.Exclusive = false;
			this.stepLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.stepLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.stepLabel, "stepLabel");
			this.stepLabel.Name = "stepLabel";
			this.stepLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.stepLabel.Offline = false;
			this.stepLabel.TabIndex = 0;
			this.stepLabel.WordWrap = false;
			// 
			// warningLabel
			// 
			this.warningLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.warningLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Black;
			this.warningLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstrumentError;
			this.warningLabel.DecimalPlaces = -1;
			this.warningLabel.Exclusive = false;
			this.warningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.warningLabel, "warningLabel");
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.warningLabel.Offline = false;
			this.warningLabel.TabIndex = 2;
			this.warningLabel.WordWrap = false;
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.DialogButton;
			this.helpButton.Exclusive = false;
			this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.TabIndex = 3;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
			// 
			// startCalibrateButton
			// 
			this.startCalibrateButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startCalibrateButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.startCalibrateButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.DialogButton;
			this.startCalibrateButton.Enabled = false;
			this.startCalibrateButton.Exclusive = false;
			this.startCalibrateButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startCalibrateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.startCalibrateButton.ForeColor = System.Drawing.Color.Black;
			this.startCalibrateButton.HasError = false;
			this.startCalibrateButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.startCalibrateButton, "startCalibrateButton");
			this.startCalibrateButton.Name = "startCalibrateButton";
			this.startCalibrateButton.Offline = false;
			this.startCalibrateButton.TabIndex = 4;
			this.startCalibrateButton.ToolTip = "";
			this.startCalibrateButton.UseVisualStyleBackColor = false;
			this.startCalibrateButton.Click += new System.EventHandler(this.StartCalibrateButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.closeButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.DialogButton;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Exclusive = false;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.TabIndex = 5;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// movementPerKeystrokePanel
			// 
			this.movementPerKeystrokePanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.movementPerKeystrokePanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.movementPerKeystrokePanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Normal;
			this.movementPerKeystrokePanel.Controls.Add(this.movementPerKeystrokeLabel);
			this.movementPerKeystrokePanel.Controls.Add(this.pointOneMmRadioButton);
			this.movementPerKeystrokePanel.Controls.Add(this.oneMmRadioButton);
			this.movementPerKeystrokePanel.Exclusive = false;
			this.movementPerKeystrokePanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.movementPerKeystrokePanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.movementPerKeystrokePanel, "movementPerKeystrokePanel");
			this.movementPerKeystrokePanel.Name = "movementPerKeystrokePanel";
			this.movementPerKeystrokePanel.Offline = false;
			this.movementPerKeystrokePanel.RoundedCorners = false;
			this.movementPerKeystrokePanel.TabIndex = 8;
			// 
			// movementPerKeystrokeLabel
			// 
			this.movementPerKeystrokeLabel.AutoSize = true;
			this.movementPerKeystrokeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.movementPerKeystrokeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.movementPerKeystrokeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalTitle;
			this.movementPerKeystrokeLabel.DecimalPlaces = -1;
			this.movementPerKeystrokeLabel.Exclusive = false;
			this.movementPerKeystrokeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.movementPerKeystrokeLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.movementPerKeystrokeLabel, "movementPerKeystrokeLabel");
			this.movementPerKeystrokeLabel.Name = "movementPerKeystrokeLabel";
			this.movementPerKeystrokeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.movementPerKeystrokeLabel.Offline = false;
			this.movementPerKeystrokeLabel.TabIndex = 0;
			this.movementPerKeystrokeLabel.WordWrap = false;
			// 
			// pointOneMmRadioButton
			// 
			this.pointOneMmRadioButton.AutoSize = true;
			this.pointOneMmRadioButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.pointOneMmRadioButton.Checked = true;
			this.pointOneMmRadioButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.pointOneMmRadioButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstrumentStep5;
			this.pointOneMmRadioButton.Enabled = false;
			this.pointOneMmRadioButton.Exclusive = false;
			this.pointOneMmRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.pointOneMmRadioButton.ForeColor = System.Drawing.Color.Navy;
			this.pointOneMmRadioButton.HasError = false;
			this.pointOneMmRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.pointOneMmRadioButton, "pointOneMmRadioButton");
			this.pointOneMmRadioButton.Name = "pointOneMmRadioButton";
			this.pointOneMmRadioButton.Offline = false;
			this.pointOneMmRadioButton.TabIndex = 1;
			this.pointOneMmRadioButton.TabStop = true;
			this.pointOneMmRadioButton.ToolTip = "";
			this.pointOneMmRadioButton.UseVisualStyleBackColor = false;
			// 
			// oneMmRadioButton
			// 
			this.oneMmRadioButton.AutoSize = true;
			this.oneMmRadioButton.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.oneMmRadioButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.oneMmRadioButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.InstrumentStep5;
			this.oneMmRadioButton.Enabled = false;
			this.oneMmRadioButton.Exclusive = false;
			this.oneMmRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.oneMmRadioButton.ForeColor = System.Drawing.Color.Navy;
			this.oneMmRadioButton.HasError = false;
			this.oneMmRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.oneMmRadioButton, "oneMmRadioButton");
			this.oneMmRadioButton.Name = "oneMmRadioButton";
			this.oneMmRadioButton.Offline = false;
			this.oneMmRadioButton.TabIndex = 2;
			this.oneMmRadioButton.ToolTip = "";
			this.oneMmRadioButton.UseVisualStyleBackColor = false;
			// 
			// keypadPanel
			// 
			this.keypadPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.keypadPanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.keypadPanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Normal;
			this.keypadPanel.Controls.Add(this.threeButton);
			this.keypadPanel.Controls.Add(this.sixButton);
			this.keypadPanel.Controls.Add(this.fourButton);
			this.keypadPanel.Controls.Add(this.oneButton);
			this.keypadPanel.Controls.Add(this.twoButton);
			this.keypadPanel.Controls.Add(this.fiveButton);
			this.keypadPanel.Controls.Add(this.sevenButton);
			this.keypadPanel.Controls.Add(this.eightButton);
			this.keypadPanel.Controls.Add(this.nineButton);
			this.keypadPanel.Controls.Add(this.keypadLabel);
			this.keypadPanel.Controls.Add(this.nineLabel);
			this.keypadPanel.Controls.Add(this.eightLabel);
			this.keypadPanel.Controls.Add(this.sevenLabel);
			this.keypadPanel.Controls.Add(this.sixLabel);
			this.keypadPanel.Controls.Add(this.fiveLabel);
			this.keypadPanel.Controls.Add(this.fourLabel);
			this.keypadPanel.Controls.Add(this.threeLabel);
			this.keypadPanel.Controls.Add(this.twoLabel);
			this.keypadPanel.Controls.Add(this.oneLabel);
			this.keypadPanel.Exclusive = false;
			this.keypadPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.keypadPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.keypadPanel, "keypadPanel");
			this.keypadPanel.Name = "keypadPanel";
			this.keypadPanel.Offline = false;
			this.keypadPanel.RoundedCorners = true;
			this.keypadPanel.TabIndex = 7;
			// 
			// threeButton
			// 
			this.threeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.threeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.threeButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.threeButton.Enabled = false;
			this.threeButton.Exclusive = false;
			this.threeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.threeButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.threeButton.ForeColor = System.Drawing.Color.Navy;
			this.threeButton.HasError = false;
			this.threeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.threeButton, "threeButton");
			this.threeButton.Name = "threeButton";
			this.threeButton.Offline = false;
			this.threeButton.TabIndex = 18;
			this.threeButton.ToolTip = "";
			this.threeButton.UseVisualStyleBackColor = false;
			this.threeButton.Click += new System.EventHandler(this.ThreeButton_Click);
			// 
			// sixButton
			// 
			this.sixButton.BackColor = System.Drawing.Color.GreenYellow;
			this.sixButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.sixButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.sixButton.Enabled = false;
			this.sixButton.Exclusive = false;
			this.sixButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.sixButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.sixButton.ForeColor = System.Drawing.Color.Navy;
			this.sixButton.HasError = false;
			this.sixButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sixButton, "sixButton");
			this.sixButton.Name = "sixButton";
			this.sixButton.Offline = false;
			this.sixButton.TabIndex = 12;
			this.sixButton.ToolTip = "";
			this.sixButton.UseVisualStyleBackColor = false;
			// 
			// fourButton
			// 
			this.fourButton.BackColor = System.Drawing.Color.GreenYellow;
			this.fourButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.fourButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.fourButton.Enabled = false;
			this.fourButton.Exclusive = false;
			this.fourButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fourButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.fourButton.ForeColor = System.Drawing.Color.Navy;
			this.fourButton.HasError = false;
			this.fourButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.fourButton, "fourButton");
			this.fourButton.Name = "fourButton";
			this.fourButton.Offline = false;
			this.fourButton.TabIndex = 8;
			this.fourButton.ToolTip = "";
			this.fourButton.UseVisualStyleBackColor = false;
			// 
			// oneButton
			// 
			this.oneButton.BackColor = System.Drawing.Color.GreenYellow;
			this.oneButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.oneButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.oneButton.Enabled = false;
			this.oneButton.Exclusive = false;
			this.oneButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.oneButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.oneButton.ForeColor = System.Drawing.Color.Navy;
			this.oneButton.HasError = false;
			this.oneButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.oneButton, "oneButton");
			this.oneButton.Name = "oneButton";
			this.oneButton.Offline = false;
			this.oneButton.TabIndex = 14;
			this.oneButton.ToolTip = "";
			this.oneButton.UseVisualStyleBackColor = false;
			// 
			// twoButton
			// 
			this.twoButton.BackColor = System.Drawing.Color.GreenYellow;
			this.twoButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.twoButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.twoButton.Enabled = false;
			this.twoButton.Exclusive = false;
			this.twoButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.twoButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.twoButton.ForeColor = System.Drawing.Color.Navy;
			this.twoButton.HasError = false;
			this.twoButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.twoButton, "twoButton");
			this.twoButton.Name = "twoButton";
			this.twoButton.Offline = false;
			this.twoButton.TabIndex = 16;
			this.twoButton.ToolTip = "";
			this.twoButton.UseVisualStyleBackColor = false;
			// 
			// fiveButton
			// 
			this.fiveButton.BackColor = System.Drawing.Color.GreenYellow;
			this.fiveButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.fiveButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.fiveButton.Enabled = false;
			this.fiveButton.Exclusive = false;
			this.fiveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fiveButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.fiveButton.ForeColor = System.Drawing.Color.Navy;
			this.fiveButton.HasError = false;
			this.fiveButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.fiveButton, "fiveButton");
			this.fiveButton.Name = "fiveButton";
			this.fiveButton.Offline = false;
			this.fiveButton.TabIndex = 10;
			this.fiveButton.ToolTip = "";
			this.fiveButton.UseVisualStyleBackColor = false;
			// 
			// sevenButton
			// 
			this.sevenButton.BackColor = System.Drawing.Color.GreenYellow;
			this.sevenButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.sevenButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.sevenButton.Enabled = false;
			this.sevenButton.Exclusive = false;
			this.sevenButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.sevenButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.sevenButton.ForeColor = System.Drawing.Color.Navy;
			this.sevenButton.HasError = false;
			this.sevenButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.sevenButton, "sevenButton");
			this.sevenButton.Name = "sevenButton";
			this.sevenButton.Offline = false;
			this.sevenButton.TabIndex = 2;
			this.sevenButton.ToolTip = "";
			this.sevenButton.UseVisualStyleBackColor = false;
			// 
			// eightButton
			// 
			this.eightButton.BackColor = System.Drawing.Color.GreenYellow;
			this.eightButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.eightButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.eightButton.Enabled = false;
			this.eightButton.Exclusive = false;
			this.eightButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.eightButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.eightButton.ForeColor = System.Drawing.Color.Navy;
			this.eightButton.HasError = false;
			this.eightButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.eightButton, "eightButton");
			this.eightButton.Name = "eightButton";
			this.eightButton.Offline = false;
			this.eightButton.TabIndex = 4;
			this.eightButton.ToolTip = "";
			this.eightButton.UseVisualStyleBackColor = false;
			// 
			// nineButton
			// 
			this.nineButton.BackColor = System.Drawing.Color.GreenYellow;
			this.nineButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Normal;
			this.nineButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.KeypadButtonLg;
			this.nineButton.Enabled = false;
			this.nineButton.Exclusive = false;
			this.nineButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.nineButton.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold);
			this.nineButton.ForeColor = System.Drawing.Color.Navy;
			this.nineButton.HasError = false;
			this.nineButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.nineButton, "nineButton");
			this.nineButton.Name = "nineButton";
			this.nineButton.Offline = false;
			this.nineButton.TabIndex = 6;
			this.nineButton.ToolTip = "";
			this.nineButton.UseVisualStyleBackColor = false;
			this.nineButton.Click += new System.EventHandler(this.NineButton_Click);
			// 
			// keypadLabel
			// 
			this.keypadLabel.AutoSize = true;
			this.keypadLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.keypadLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.keypadLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.NormalTitle;
			this.keypadLabel.DecimalPlaces = -1;
			this.keypadLabel.Exclusive = false;
			this.keypadLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.keypadLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.keypadLabel, "keypadLabel");
			this.keypadLabel.Name = "keypadLabel";
			this.keypadLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.keypadLabel.Offline = false;
			this.keypadLabel.TabIndex = 0;
			this.keypadLabel.WordWrap = false;
			// 
			// nineLabel
			// 
			this.nineLabel.AutoSize = true;
			this.nineLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.nineLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.nineLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.nineLabel.DecimalPlaces = 0;
			this.nineLabel.Exclusive = false;
			this.nineLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.nineLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.nineLabel, "nineLabel");
			this.nineLabel.Name = "nineLabel";
			this.nineLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.nineLabel.Offline = false;
			this.nineLabel.TabIndex = 5;
			this.nineLabel.WordWrap = false;
			// 
			// eightLabel
			// 
			this.eightLabel.AutoSize = true;
			this.eightLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.eightLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.eightLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.eightLabel.DecimalPlaces = 0;
			this.eightLabel.Exclusive = false;
			this.eightLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.eightLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.eightLabel, "eightLabel");
			this.eightLabel.Name = "eightLabel";
			this.eightLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.eightLabel.Offline = false;
			this.eightLabel.TabIndex = 3;
			this.eightLabel.WordWrap = false;
			// 
			// sevenLabel
			// 
			this.sevenLabel.AutoSize = true;
			this.sevenLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sevenLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.sevenLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.sevenLabel.DecimalPlaces = 0;
			this.sevenLabel.Exclusive = false;
			this.sevenLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.sevenLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.sevenLabel, "sevenLabel");
			this.sevenLabel.Name = "sevenLabel";
			this.sevenLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.sevenLabel.Offline = false;
			this.sevenLabel.TabIndex = 1;
			this.sevenLabel.WordWrap = false;
			// 
			// sixLabel
			// 
			this.sixLabel.AutoSize = true;
			this.sixLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.sixLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.sixLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.sixLabel.DecimalPlaces = 0;
			this.sixLabel.Exclusive = false;
			this.sixLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.sixLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.sixLabel, "sixLabel");
			this.sixLabel.Name = "sixLabel";
			this.sixLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.sixLabel.Offline = false;
			this.sixLabel.TabIndex = 11;
			this.sixLabel.WordWrap = false;
			// 
			// fiveLabel
			// 
			this.fiveLabel.AutoSize = true;
			this.fiveLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.fiveLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.fiveLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.fiveLabel.DecimalPlaces = 0;
			this.fiveLabel.Exclusive = false;
			this.fiveLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.fiveLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.fiveLabel, "fiveLabel");
			this.fiveLabel.Name = "fiveLabel";
			this.fiveLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.fiveLabel.Offline = false;
			this.fiveLabel.TabIndex = 9;
			this.fiveLabel.WordWrap = false;
			// 
			// fourLabel
			// 
			this.fourLabel.AutoSize = true;
			this.fourLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.fourLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.fourLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.fourLabel.DecimalPlaces = 0;
			this.fourLabel.Exclusive = false;
			this.fourLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.fourLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.fourLabel, "fourLabel");
			this.fourLabel.Name = "fourLabel";
			this.fourLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.fourLabel.Offline = false;
			this.fourLabel.TabIndex = 7;
			this.fourLabel.WordWrap = false;
			// 
			// threeLabel
			// 
			this.threeLabel.AutoSize = true;
			this.threeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.threeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.threeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.threeLabel.DecimalPlaces = 0;
			this.threeLabel.Exclusive = false;
			this.threeLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.threeLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.threeLabel, "threeLabel");
			this.threeLabel.Name = "threeLabel";
			this.threeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.threeLabel.Offline = false;
			this.threeLabel.TabIndex = 17;
			this.threeLabel.WordWrap = false;
			// 
			// twoLabel
			// 
			this.twoLabel.AutoSize = true;
			this.twoLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.twoLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.twoLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.twoLabel.DecimalPlaces = 0;
			this.twoLabel.Exclusive = false;
			this.twoLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.twoLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.twoLabel, "twoLabel");
			this.twoLabel.Name = "twoLabel";
			this.twoLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.twoLabel.Offline = false;
			this.twoLabel.TabIndex = 15;
			this.twoLabel.WordWrap = false;
			// 
			// oneLabel
			// 
			this.oneLabel.AutoSize = true;
			this.oneLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.oneLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Alternate;
			this.oneLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.AnalogSteps10;
			this.oneLabel.DecimalPlaces = 0;
			this.oneLabel.Exclusive = false;
			this.oneLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.oneLabel.ForeColor = System.Drawing.Color.Silver;
			resources.ApplyResources(this.oneLabel, "oneLabel");
			this.oneLabel.Name = "oneLabel";
			this.oneLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Format;
			this.oneLabel.Offline = false;
			this.oneLabel.TabIndex = 13;
			this.oneLabel.WordWrap = false;
			// 
			// CalibrateNeedleZAxisForm
			// 
			this.AcceptButton = this.startCalibrateButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(594, 268);
			this.ControlBox = false;
			this.Controls.Add(this.movementPerKeystrokePanel);
			this.Controls.Add(this.keypadPanel);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.startCalibrateButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.warningLabel);
			this.Controls.Add(this.stepLabel);
			this.Controls.Add(this.resultsPanel);
			this.Controls.Add(this.instructionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalibrateNeedleZAxisForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.CalibrateNeedleZAxisForm_Deactivate);
			this.Activated += new System.EventHandler(this.CalibrateNeedleZAxisForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).EndInit();
			this.resultsPanel.ResumeLayout(false);
			this.resultsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetValueLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stepLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startCalibrateButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.movementPerKeystrokePanel)).EndInit();
			this.movementPerKeystrokePanel.ResumeLayout(false);
			this.movementPerKeystrokePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.movementPerKeystrokeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pointOneMmRadioButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneMmRadioButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.keypadPanel)).EndInit();
			this.keypadPanel.ResumeLayout(false);
			this.keypadPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.threeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sixButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fourButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.twoButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fiveButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sevenButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eightButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nineButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.keypadLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nineLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eightLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sevenLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sixLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fiveLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fourLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.threeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.twoLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void CalibrateNeedleZAxisForm_Activated(object sender, System.EventArgs e)
		{
			// Updates are switched on at every activation and are switched off only in Dispose.
			realtimeThread.EnableUpdates = true;

			// The caller's help ID is saved here and restored on Deactivate.
			F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
			// Makes F1 open the needle Z-axis page in the help file named by
			// Identity.Info().HelpSubFile plus ".chm".
			F1HelpFilter.SetHelpID(this, "", "/maintain/cal_needle_z_axis.htm", Identity.Info().HelpSubFile + ".chm");
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			// Shows the help ID that Activated set for this dialog.
			F1HelpFilter.ShowContextHelp();
		}

		/// <summary>
		/// In step 1 the button starts the calibration. After the status handler sets started, the
		/// same button, now labelled Calibrate, runs CalibrateZ.
		/// </summary>
		private void StartCalibrateButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!started)
				{
					// Disabled before the remote call so a second press cannot repeat the command.
					// Only the status callback re-enables it.
					startCalibrateButton.Enabled = false;
					iRemoteFMA.StartZCalibration();
				}
				else
				{
					// The offset is cleared and the jog controls are disabled first, so no jog can
					// be sent while CalibrateZ runs and the old offset is not shown.
					startCalibrateButton.Enabled = false;
					offsetValueLabel.Text = "";
					nineButton.Enabled = false;
					threeButton.Enabled = false;
					pointOneMmRadioButton.Enabled = false;
					oneMmRadioButton.Enabled = false;

					iRemoteFMA.CalibrateZ();
					// Set only after CalibrateZ returns. If it throws, both flags stay false and
					// the results branch never runs.
					calibrated = true;
					displayResults = true;
				}
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
		}

		/// <summary>
		/// The instrument is reset before the optional warning dialog, and the form closes only
		/// after that dialog is dismissed.
		/// </summary>
		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				NeedlePositionsWarningForm needlePositionsWarningForm;

				// The start button stays disabled from construction until the first idle status
				// arrives, and again after Start or Calibrate is pressed. So closing in any of
				// those windows, or after step 2 began, resets the instrument.
				if (started || !startCalibrateButton.Enabled)
					iRemoteFMA.ResetInstrument();

				// The warning appears only after results have been fetched, because the results
				// branch clears displayResults. Closing while still waiting for results shows no
				// warning.
				if (calibrated && !displayResults)
				{
					needlePositionsWarningForm = new NeedlePositionsWarningForm();
					needlePositionsWarningForm.SetWarningText(Resources.GetString("NeedlePositionsWarningAfterCalibrations"));
					needlePositionsWarningForm.ShowDialog();
				}
				// Any exception from the reset or the warning skips this line and only logs it, so
				// the form stays open.
				base.Close();
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
		}

		/// <summary>
		/// Called by RealtimeThread on every cycle. The status is passed on as the string returned
		/// by FractionManagerStatusXml.
		/// </summary>
		private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// A null status makes the display callback skip this cycle.
			statusObject = null;

			if (iRemoteFMA == null)
				return;

			try
			{
				statusObject = iRemoteFMA.FractionManagerStatusXml;
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
		}

		/// <summary>
		/// Reads state and function from the status and acts on the first matching case, in this
		/// order: error, idle before step 2, diagnostic function before step 2, no function with
		/// results pending. A status in the error state therefore never moves the steps forward.
		/// </summary>
		private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			try
			{
				// don't update anything for the first 4 callbacks...start/stop version, etc.
				if (realtimeThreadCallbacks++ <= 3)
					return;

				// The cast below requires the status object to be a string.
				if (iRemoteFMA != null && statusObject != null)
				{
					XmlDocument statusXml = new XmlDocument();
					// No resolver, so DTDs and external entities in status or results XML are not
					// fetched.
					statusXml.XmlResolver = null;
					statusXml.LoadXml((string)statusObject);
					// If the State or Function element is missing, the indexer returns null. The
					// resulting exception is logged and the rest of this cycle is skipped.
					XmlNode status = statusXml.DocumentElement;

					/************************************************************
					 *                Set warningLabel.Enabled                  *
					 ************************************************************/
					if (status["State"].InnerText == Resources.GetICSEnumeration("tState", "StateError_5"))
					{
						// Every action control is disabled. Help and Close stay usable, so the
						// user can still leave, which resets the instrument.
						instructionLabel.Enabled = false;
						warningLabel.Enabled = false;
						startCalibrateButton.Enabled = false;
						offsetValueLabel.Enabled = false;
						printButton.Enabled = false;
						nineButton.Enabled = false;
						threeButton.Enabled = false;
						pointOneMmRadioButton.Enabled = false;
						oneMmRadioButton.Enabled = false;
					}
					else if (status["State"].InnerText == Resources.GetICSEnumeration("tState", "StateIdle_1") && !started && !startCalibrateButton.Enabled)
					{
						// Enabled only once, on the first idle status before step 2.
						startCalibrateButton.Enabled = true;
					}
					else if (status["Function"].InnerText == Resources.GetICSEnumeration("tFunction", "Fid_Diagnostic_1") && !started)
					{
						// This branch runs once, because started is never cleared.
						started = true;
						stepLabel.Text = Resources.GetString("Step") + " 2 " + Resources.GetString("Of") + " 3:";
						instructionLabel.Text = Resources.GetString("CalibrateNeedleZAxisStep2Instructions");
						startCalibrateButton.Text = Resources.GetString("Calibrate");
						startCalibrateButton.Enabled = true;
						nineButton.Enabled = true;
						threeButton.Enabled = true;
						pointOneMmRadioButton.Enabled = true;
						oneMmRadioButton.Enabled = true;
					}
					else if (status["Function"].InnerText == Resources.GetICSEnumeration("tFunction", "Fid_NoFunction_0") && displayResults)
					{
						// Cleared before the remote call so later callbacks never fetch again. If
						// fetching or parsing throws, results are not retried.
						displayResults = false;
						// Reset to empty before the out call. If GetCalibrateZResults throws, the
						// print text is built from this value, not from stale XML.
						resultsXml = "";
						iRemoteFMA.GetCalibrateZResults(out resultsXml);
						XmlDocument resultsXmlDocument = new XmlDocument();
						resultsXmlDocument.XmlResolver = null;
						resultsXmlDocument.LoadXml(resultsXml);

						// The raw results XML is logged before the display changes.
						LogWriter.LogWriter logWriter = new LogWriter.LogWriter(Globals.s_IRemote.RemoteSystem.GetContext() );
						// Logs under the CalibrateNeedleZAxis title and the instrument's config
						// ID, using a LogWriter built from the remote system context.
						logWriter.Diagnostic(Resources.GetString("CalibrateNeedleZAxis"), iRemoteFMA.FractionManagerConfigId, resultsXml);

						// step
						stepLabel.Text = Resources.GetString("Step") + " 3 " + Resources.GetString("Of") + " 3:";

						// instructionLabel
						instructionLabel.Text = Resources.GetString("CalibrateNeedleZAxisStep3Instructions");

						// startCalibrateButton
						startCalibrateButton.Enabled = false;

						// offset
						offsetValueLabel.Text = Convert.ToSingle(resultsXmlDocument.DocumentElement["NeedleZAxisOffset"].InnerText, CultureInfo.InvariantCulture).ToString("F2", DallenorResources.NumericFormat);

						// printButton
						printButton.Enabled = true;

						// nineButton
						nineButton.Enabled = false;

						// threeButton
						threeButton.Enabled = false;

						// pointOneMmRadioButton
						pointOneMmRadioButton.Enabled = false;

						// oneMmRadioButton
						oneMmRadioButton.Enabled = false;
					}
				}
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
		}

		/// <summary>
		/// Jogs 0.1 mm when the 0.1 mm radio button is checked and 1.0 mm otherwise. The negative
		/// sign gives decreasing Z.
		/// </summary>
		private void NineButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// move decreasing Z
				if (pointOneMmRadioButton.Checked)
					iRemoteFMA.JogForCalibrateZ(-0.1f);
				else
					iRemoteFMA.JogForCalibrateZ(-1.0f);
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
		}

		/// <summary>
		/// Mirror of NineButton_Click with positive steps, for example +0.1 mm per press.
		/// </summary>
		private void ThreeButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				// move increasing Z
				if (pointOneMmRadioButton.Checked)
					iRemoteFMA.JogForCalibrateZ(0.1f);
				else
					iRemoteFMA.JogForCalibrateZ(1.0f);
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
		}

		/// <summary>
		/// Page Up/NumPad9 and Page Down/NumPad3 jog the needle only while the keypad is enabled,
		/// which is step 2. Returning true consumes the key so it does not also reach a focused
		/// control.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			try
			{
				// The nine button is enabled only in step 2, so its Enabled state gates keyboard
				// jogging too.
				if (nineButton.Enabled)
				{
					switch (keyData)
					{
						case Keys.Prior:
						case Keys.NumPad9:
							NineButton_Click(this, new EventArgs());
							return true;
						case Keys.Next:
						case Keys.NumPad3:
							ThreeButton_Click(this, new EventArgs());
							return true;
					}
				}
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
			// The base class's ProcessCmdKey is never called, so every other key is reported as
			// unhandled.
			return false;
		}

		/// <summary>
		/// Builds a header from the user, system and instrument names, adds the results as text and
		/// prints only if the print dialog returns OK.
		/// </summary>
		private void PrintButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				string headerText = "";

				// Each header line appears only when its value is non-empty. A blank line always
				// ends the header.
				if (Globals.User.Length > 0)
				{
					headerText += Resources.GetString("User") + ": " + Globals.User + "\r\n";
				}
			
				if (Globals.systemStyle.Name.Length > 0)
				{
					headerText += Resources.GetString("System") + ": " + Globals.systemStyle.Name + "\r\n";
				}

				if (iRemoteFMA.FractionManagerConfigId.Length > 0)
				{
					headerText += Resources.GetString("Instrument") + ": " + iRemoteFMA.FractionManagerConfigId + "\r\n";
				}
				headerText += "\r\n";

				// The CalibrateNeedleZAxis resource string is used as the document title.
				DallenorPrintDocument printDocument = new DallenorPrintDocument(Resources.GetString("CalibrateNeedleZAxis"), headerText);
				// Before any results, resultsXml is null and XmlToText yields an empty body. The
				// print button stays disabled until then.
				printDocument.AddText(XmlToText(resultsXml));

				PrintDialog printDialog = new PrintDialog();
				printDialog.Document = printDocument;
				if (printDialog.ShowDialog() == DialogResult.OK)
				{
					// The printer chosen in the dialog is copied to the document before printing.
					printDocument.PrinterSettings = printDialog.PrinterSettings;
					printDocument.Print();
				}
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
		}

		private void CalibrateNeedleZAxisForm_Deactivate(object sender, System.EventArgs e)
		{
			// Restores the help ID saved in Activated, so F1 in the caller's window opens its own
			// topic again.
			F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
		}

		/// <summary>
		/// Returns two lines, for example a title, then "   Offset: 1.23" with the unit for a raw
		/// value of 1.234. Returns an empty string on any parse failure.
		/// </summary>
		public static string XmlToText(string xml)
		{
			try
			{
				XmlDocument resultsXml = new XmlDocument();
				resultsXml.XmlResolver = null;
				// A null or malformed string throws here, and the catch turns that into an empty
				// result.
				resultsXml.LoadXml(xml);

				string resultsText = "";

				resultsText += Resources.GetString("FractionManagerAnalytical") + ": " + Resources.GetString("CalibrateNeedleZAxis")+ "\r\n";
				// Convert.ToSingle parses with the invariant culture, while output uses
				// DallenorResources.NumericFormat.
				resultsText += "   " + Resources.GetString("Offset") + ": " + Convert.ToSingle(resultsXml.DocumentElement["NeedleZAxisOffset"].InnerText, CultureInfo.InvariantCulture).ToString("F2", DallenorResources.NumericFormat) + " " + Resources.GetString("Mm");
				
				// Example: an offset of "1.234" becomes "1.23" with the localized decimal
				// separator, followed by the Mm unit string. No trailing line break is added.
				return resultsText;
			}
			catch (Exception except)
			{
				TraceLog.WriteException(except);
			}
			return "";
		}
	}
}
