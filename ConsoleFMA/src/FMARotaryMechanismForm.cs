/*
 * Shows a diagnostics screen for a rotary mechanism reached through a remote interface. It lights
 * LEDs for power, run state and three home sensors, and lets the operator move the Z, Z-prime and
 * R axes, the tray and the needle. A polling thread first asks RealtimeThread_RealTimeThreadEvent
 * for the status XML text. It then passes that text to RealtimeThread_DisplayStatusDataEvent,
 * which parses it, sets the LEDs, caches the lost-step values and updates the interactive-mode
 * toolbar button. Polling is switched on by Activated and off by Deactivate and Dispose, and
 * leaving the screen also ends any interactive session. Each move handler shows an input dialog,
 * then the shared movement warning, then sends one remote command.
 */
namespace Talrelor.DALLENOR
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Data;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Windows.Forms;
  using System.Xml;
  using System.Globalization;
  using Crownwood.DotNetMagic.Menus;
  using Crownwood.DotNetMagic.Docking;
  using Crownwood.DotNetMagic.Common;
  using Microsoft.Samples;
  using Talrelor.DALLENOR.Remote;

  /// <summary>
  /// Hides this form class from COM even if the assembly itself is exposed to COM.
  /// </summary>
  [ComVisible(false)]
  public class FMARotaryMechanismForm : Talrelor.DALLENOR.ConsoleForm
  {
    /// <summary>
    /// Holds the power and run LEDs and their labels, anchored to the top right so it stays in the
    /// corner when the form is resized.
    /// </summary>
    private ConsolePanel ledPanel;
    private ConsoleStatusLED runStatusLed;
    private ConsoleStatusLED powerStatusLed;
    private ConsoleLabel powerLabel;
    private ConsoleLabel runLabel;
    private Microsoft.Samples.LocalizationFilter localizationFilter1;
    private PictureBox backgroundPictureBox;
    private ConsoleStatusLED zPrimeHomeSensorStatusLed;
    private ConsoleStatusLED zHomeSensorStatusLed;
    private ConsoleLabel zPrimeHomeLabel;
    private ConsoleLabel zHomeLabel;
    private ConsoleLabel zPrimeLabel;
    private ConsoleLabel zLabel;
    private PictureBox zPrimeDetailPictureBox;
    private PictureBox zDetailPictureBox;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Returned by the top form; the status handler enables the interactive-mode button on it and
    /// swaps that button's image on each poll.
    /// </summary>
    private ConsoleToolBar toolBar = null;
    /// <summary>
    /// Remote instrument interface used for status and every move command; while it is null the
    /// status handler shows the offline state.
    /// </summary>
    private Talrelor.DALLENOR.Remote.IRemoteFMA iRemoteFMA = null;
    /// <summary>
    /// Created with this form as its owner; its two events are handled below and its EnableUpdates
    /// flag is toggled by Activated, Deactivate and Dispose.
    /// </summary>
    private RealtimeThread realtimeThread = null;
    /// <summary>
    /// Written only by the status handler and read only by the Z-prime detail popup, so it holds
    /// text that is already formatted.
    /// </summary>
    private string zPrimeMotorLostSteps = null;
    /// <summary>
    /// Same as the Z-prime value, but written from the LastLostStepsZ element and read by the Z
    /// detail popup.
    /// </summary>
    private string zMotorLostSteps = null;
    private Talrelor.DALLENOR.MovementWarningForm movementWarningForm = null;
    private ConsoleLabel rLabel;
    private ConsoleStatusLED rHomeSensorStatusLed;
    private ConsoleLabel drainLabel;
    private ConsoleLabel trayLabel;
    private ConsoleLabel plate1A1Label;
    private ConsoleLabel plate2A1Label;
    private ConsoleLabel plate1Label;
    private ConsoleLabel plate2Label;

    /// <summary>
    /// Builds only the controls; the remote interface, toolbar, thread and warning form stay null,
    /// so this form cannot poll or move anything.
    /// </summary>
    public FMARotaryMechanismForm()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// The remote interface comes in as a parameter, while the menu and toolbar come from the top
    /// form. The event handler passed in is handed on to the toolbar.
    /// </summary>
    public FMARotaryMechanismForm(Talrelor.DALLENOR.Remote.IRemoteFMA _iRemoteFMA, FMATopForm topForm,
          System.EventHandler parentFormShowSystemFunction)
    {
      // Any failure here is only logged, so fields such as the thread or toolbar may stay null;
      // later handlers rely on their own try blocks.
      try
      {
        // Creates the controls first, because the style calls that follow recolour controls that
        // must already exist.
        InitializeComponent();

        // Apply updated color scheme
        Talrelor.DALLENOR.ConsoleStyles.ChangeBackground(this, Talrelor.DALLENOR.BackgroundStyleType.Form);

        // Add the menu
        MenuControl mainMenu = topForm.AddMenu(this);
        // The new menu is styled separately because it is created after the form's own background
        // was set.
        Talrelor.DALLENOR.ConsoleStyles.ChangeBackground(mainMenu, Talrelor.DALLENOR.BackgroundStyleType.Form);
        Talrelor.DALLENOR.ConsoleStyles.ChangeFont(mainMenu, Talrelor.DALLENOR.FontStyleType.Menu);

        // Add the toolbar
        toolBar = topForm.AddToolbar(this, parentFormShowSystemFunction);

        // Set up all variables that interact with the EXE for update diagnostics
        iRemoteFMA = _iRemoteFMA;

        // Start the status thread
        realtimeThread = new RealtimeThread(this);
        // Subscribing to this event makes the thread call back for a status object on each poll.
        realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(this.RealtimeThread_RealTimeThreadEvent);
        // Subscribing to this event makes the thread hand that status object back for display.
        realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(this.RealtimeThread_DisplayStatusDataEvent);

        // One warning form is created per screen so the do-not-show choice is shared by all the
        // move handlers.
        movementWarningForm = new MovementWarningForm();
      }
      catch (Exception ex)
      {
        // A failure part way through leaves every later field unset; for example, a toolbar
        // failure also leaves the thread and warning form null.
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      try
      {
        // Stops polling and detaches both handlers before the controls are disposed, so no late
        // status callback touches a disposed control. Errors are ignored because the thread is
        // null when the designer constructor was used.
        realtimeThread.EnableUpdates = false;
        // Removal works with a fresh delegate because delegates compare equal when they have the
        // same target and method.
        realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(this.RealtimeThread_RealTimeThreadEvent);
        realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(this.RealtimeThread_DisplayStatusDataEvent);
      }
      catch (Exception)
      {
      }

      // Container components are disposed only on an explicit Dispose, not during finalization.
      if( disposing )
        if (components != null)
          components.Dispose();
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMARotaryMechanismForm));
      this.ledPanel = new Talrelor.DALLENOR.ConsolePanel();
      this.runStatusLed = new Talrelor.DALLENOR.ConsoleStatusLED();
      this.powerStatusLed = new Talrelor.DALLENOR.ConsoleStatusLED();
      this.powerLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.runLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
      this.backgroundPictureBox = new System.Windows.Forms.PictureBox();
      this.zPrimeHomeSensorStatusLed = new Talrelor.DALLENOR.ConsoleStatusLED();
      this.zHomeSensorStatusLed = new Talrelor.DALLENOR.ConsoleStatusLED();
      this.zPrimeHomeLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.zHomeLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.zPrimeLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.zLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.zPrimeDetailPictureBox = new System.Windows.Forms.PictureBox();
      this.zDetailPictureBox = new System.Windows.Forms.PictureBox();
      this.rLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.rHomeSensorStatusLed = new Talrelor.DALLENOR.ConsoleStatusLED();
      this.drainLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.trayLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.plate1A1Label = new Talrelor.DALLENOR.ConsoleLabel();
      this.plate2A1Label = new Talrelor.DALLENOR.ConsoleLabel();
      this.plate1Label = new Talrelor.DALLENOR.ConsoleLabel();
      this.plate2Label = new Talrelor.DALLENOR.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
      this.ledPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.runStatusLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerStatusLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.runLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeHomeSensorStatusLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zHomeSensorStatusLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeHomeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zHomeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeDetailPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.zDetailPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rHomeSensorStatusLed)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.drainLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.trayLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1A1Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2A1Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // ledPanel
      // 
      this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
      this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.ledPanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.ledPanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Default;
      this.ledPanel.Controls.Add(this.runStatusLed);
      this.ledPanel.Controls.Add(this.powerStatusLed);
      this.ledPanel.Controls.Add(this.powerLabel);
      this.ledPanel.Controls.Add(this.runLabel);
      this.ledPanel.Exclusive = false;
      this.ledPanel.Font = new System.Drawing.Font("Courier New", 12F);
      this.ledPanel.ForeColor = System.Drawing.Color.Red;
      resources.ApplyResources(this.ledPanel, "ledPanel");
      this.ledPanel.Name = "ledPanel";
      this.ledPanel.Offline = false;
      this.ledPanel.RoundedCorners = true;
      this.ledPanel.TabIndex = 0;
      // 
      // runStatusLed
      // 
      resources.ApplyResources(this.runStatusLed, "runStatusLed");
      this.runStatusLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
      this.runStatusLed.Name = "runStatusLed";
      this.runStatusLed.TabIndex = 2;
      // 
      // powerStatusLed
      // 
      resources.ApplyResources(this.powerStatusLed, "powerStatusLed");
      this.powerStatusLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
      this.powerStatusLed.Name = "powerStatusLed";
      this.powerStatusLed.TabIndex = 0;
      // 
      // powerLabel
      // 
      this.powerLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.powerLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.powerLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Label;
      this.powerLabel.DecimalPlaces = -1;
      this.powerLabel.Exclusive = false;
      this.powerLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.powerLabel.ForeColor = System.Drawing.Color.Navy;
      this.powerLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.powerLabel, "powerLabel");
      this.powerLabel.Name = "powerLabel";
      this.powerLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.powerLabel.Offline = false;
      this.powerLabel.TabIndex = 1;
      this.powerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.powerLabel.WordWrap = false;
      // 
      // runLabel
      // 
      this.runLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.runLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.runLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Label;
      this.runLabel.DecimalPlaces = -1;
      this.runLabel.Exclusive = false;
      this.runLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.runLabel.ForeColor = System.Drawing.Color.Navy;
      this.runLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.runLabel, "runLabel");
      this.runLabel.Name = "runLabel";
      this.runLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.runLabel.Offline = false;
      this.runLabel.TabIndex = 3;
      this.runLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.runLabel.WordWrap = false;
      // 
      // backgroundPictureBox
      // 
      this.backgroundPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
      this.backgroundPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("backgroundPictureBox.Image")));
      resources.ApplyResources(this.backgroundPictureBox, "backgroundPictureBox");
      this.backgroundPictureBox.Name = "backgroundPictureBox";
      this.backgroundPictureBox.TabIndex = 6;
      this.backgroundPictureBox.TabStop = false;
      // 
      // zPrimeHomeSensorStatusLed
      // 
      resources.ApplyResources(this.zPrimeHomeSensorStatusLed, "zPrimeHomeSensorStatusLed");
      this.zPrimeHomeSensorStatusLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
      this.zPrimeHomeSensorStatusLed.Name = "zPrimeHomeSensorStatusLed";
      this.zPrimeHomeSensorStatusLed.TabIndex = 2;
      // 
      // zHomeSensorStatusLed
      // 
      resources.ApplyResources(this.zHomeSensorStatusLed, "zHomeSensorStatusLed");
      this.zHomeSensorStatusLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
      this.zHomeSensorStatusLed.Name = "zHomeSensorStatusLed";
      this.zHomeSensorStatusLed.TabIndex = 3;
      // 
      // zPrimeHomeLabel
      // 
      this.zPrimeHomeLabel.AutoSize = true;
      this.zPrimeHomeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.zPrimeHomeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.zPrimeHomeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Status;
      this.zPrimeHomeLabel.DecimalPlaces = 1;
      this.zPrimeHomeLabel.Exclusive = false;
      this.zPrimeHomeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.zPrimeHomeLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.zPrimeHomeLabel, "zPrimeHomeLabel");
      this.zPrimeHomeLabel.Name = "zPrimeHomeLabel";
      this.zPrimeHomeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.zPrimeHomeLabel.Offline = false;
      this.zPrimeHomeLabel.TabIndex = 1;
      this.zPrimeHomeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.zPrimeHomeLabel.WordWrap = false;
      // 
      // zHomeLabel
      // 
      this.zHomeLabel.AutoSize = true;
      this.zHomeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.zHomeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.zHomeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Status;
      this.zHomeLabel.DecimalPlaces = 1;
      this.zHomeLabel.Exclusive = false;
      this.zHomeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.zHomeLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.zHomeLabel, "zHomeLabel");
      this.zHomeLabel.Name = "zHomeLabel";
      this.zHomeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.zHomeLabel.Offline = false;
      this.zHomeLabel.TabIndex = 4;
      this.zHomeLabel.WordWrap = false;
      // 
      // zPrimeLabel
      // 
      this.zPrimeLabel.AutoSize = true;
      this.zPrimeLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.zPrimeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.zPrimeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Hyperlink;
      this.zPrimeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.zPrimeLabel.DecimalPlaces = -1;
      this.zPrimeLabel.Exclusive = false;
      this.zPrimeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))));
      this.zPrimeLabel.ForeColor = System.Drawing.Color.Blue;
      resources.ApplyResources(this.zPrimeLabel, "zPrimeLabel");
      this.zPrimeLabel.Name = "zPrimeLabel";
      this.zPrimeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.zPrimeLabel.Offline = false;
      this.zPrimeLabel.TabIndex = 5;
      this.zPrimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
      this.zPrimeLabel.WordWrap = false;
      this.zPrimeLabel.Click += new System.EventHandler(this.ZPrimeLabel_Click);
      // 
      // zLabel
      // 
      this.zLabel.AutoSize = true;
      this.zLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(179)), ((byte)(179)), ((byte)(179)));
      this.zLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TransparentPanel;
      this.zLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Hyperlink;
      this.zLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.zLabel.DecimalPlaces = -1;
      this.zLabel.Exclusive = false;
      this.zLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))));
      this.zLabel.ForeColor = System.Drawing.Color.Blue;
      resources.ApplyResources(this.zLabel, "zLabel");
      this.zLabel.Name = "zLabel";
      this.zLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.zLabel.Offline = false;
      this.zLabel.TabIndex = 7;
      this.zLabel.WordWrap = false;
      this.zLabel.Click += new System.EventHandler(this.ZLabel_Click);
      // 
      // zPrimeDetailPictureBox
      // 
      this.zPrimeDetailPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
      this.zPrimeDetailPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("zPrimeDetailPictureBox.Image")));
      resources.ApplyResources(this.zPrimeDetailPictureBox, "zPrimeDetailPictureBox");
      this.zPrimeDetailPictureBox.Name = "zPrimeDetailPictureBox";
      this.zPrimeDetailPictureBox.TabIndex = 31;
      this.zPrimeDetailPictureBox.TabStop = false;
      this.zPrimeDetailPictureBox.Click += new System.EventHandler(this.ZPrimeDetailPictureBox_Click);
      // 
      // zDetailPictureBox
      // 
      this.zDetailPictureBox.BackColor = System.Drawing.Color.FromArgb(((byte)(179)), ((byte)(179)), ((byte)(179)));
      this.zDetailPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
      this.zDetailPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("zDetailPictureBox.Image")));
      resources.ApplyResources(this.zDetailPictureBox, "zDetailPictureBox");
      this.zDetailPictureBox.Name = "zDetailPictureBox";
      this.zDetailPictureBox.TabIndex = 32;
      this.zDetailPictureBox.TabStop = false;
      this.zDetailPictureBox.Click += new System.EventHandler(this.ZDetailPictureBox_Click);
      // 
      // rLabel
      // 
      this.rLabel.AutoSize = true;
      this.rLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.rLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.rLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Hyperlink;
      this.rLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.rLabel.DecimalPlaces = -1;
      this.rLabel.Exclusive = false;
      this.rLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))));
      this.rLabel.ForeColor = System.Drawing.Color.Blue;
      resources.ApplyResources(this.rLabel, "rLabel");
      this.rLabel.Name = "rLabel";
      this.rLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.rLabel.Offline = false;
      this.rLabel.TabIndex = 13;
      this.rLabel.WordWrap = false;
      this.rLabel.Click += new System.EventHandler(this.RLabel_Click);
      // 
      // rHomeSensorStatusLed
      // 
      resources.ApplyResources(this.rHomeSensorStatusLed, "rHomeSensorStatusLed");
      this.rHomeSensorStatusLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
      this.rHomeSensorStatusLed.Name = "rHomeSensorStatusLed";
      this.rHomeSensorStatusLed.TabIndex = 12;
      // 
      // drainLabel
      // 
      this.drainLabel.AutoSize = true;
      this.drainLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.drainLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.drainLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Hyperlink;
      this.drainLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.drainLabel.DecimalPlaces = -1;
      this.drainLabel.Exclusive = false;
      this.drainLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))));
      this.drainLabel.ForeColor = System.Drawing.Color.Blue;
      resources.ApplyResources(this.drainLabel, "drainLabel");
      this.drainLabel.Name = "drainLabel";
      this.drainLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.drainLabel.Offline = false;
      this.drainLabel.TabIndex = 14;
      this.drainLabel.WordWrap = false;
      this.drainLabel.Click += new System.EventHandler(this.DrainLabel_Click);
      // 
      // trayLabel
      // 
      this.trayLabel.AutoSize = true;
      this.trayLabel.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.trayLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Panel;
      this.trayLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Hyperlink;
      this.trayLabel.Cursor = System.Windows.Forms.Cursors.Hand;
      this.trayLabel.DecimalPlaces = -1;
      this.trayLabel.Exclusive = false;
      this.trayLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)))));
      this.trayLabel.ForeColor = System.Drawing.Color.Blue;
      resources.ApplyResources(this.trayLabel, "trayLabel");
      this.trayLabel.Name = "trayLabel";
      this.trayLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.trayLabel.Offline = false;
      this.trayLabel.TabIndex = 6;
      this.trayLabel.WordWrap = false;
      this.trayLabel.Click += new System.EventHandler(this.TrayLabel_Click);
      // 
      // plate1A1Label
      // 
      this.plate1A1Label.BackColor = System.Drawing.Color.FromArgb(((byte)(200)), ((byte)(214)), ((byte)(230)));
      this.plate1A1Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TransparentPanel;
      this.plate1A1Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Label;
      this.plate1A1Label.DecimalPlaces = -1;
      this.plate1A1Label.Exclusive = false;
      this.plate1A1Label.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate1A1Label.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.plate1A1Label, "plate1A1Label");
      this.plate1A1Label.Name = "plate1A1Label";
      this.plate1A1Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.plate1A1Label.Offline = false;
      this.plate1A1Label.TabIndex = 8;
      this.plate1A1Label.WordWrap = false;
      // 
      // plate2A1Label
      // 
      this.plate2A1Label.BackColor = System.Drawing.Color.FromArgb(((byte)(200)), ((byte)(214)), ((byte)(230)));
      this.plate2A1Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TransparentPanel;
      this.plate2A1Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Label;
      this.plate2A1Label.DecimalPlaces = -1;
      this.plate2A1Label.Exclusive = false;
      this.plate2A1Label.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate2A1Label.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.plate2A1Label, "plate2A1Label");
      this.plate2A1Label.Name = "plate2A1Label";
      this.plate2A1Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.plate2A1Label.Offline = false;
      this.plate2A1Label.TabIndex = 11;
      this.plate2A1Label.WordWrap = false;
      // 
      // plate1Label
      // 
      this.plate1Label.AutoSize = true;
      this.plate1Label.BackColor = System.Drawing.Color.FromArgb(((byte)(200)), ((byte)(214)), ((byte)(230)));
      this.plate1Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TransparentPanel;
      this.plate1Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Label;
      this.plate1Label.DecimalPlaces = -1;
      this.plate1Label.Exclusive = false;
      this.plate1Label.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate1Label.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.plate1Label, "plate1Label");
      this.plate1Label.Name = "plate1Label";
      this.plate1Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.plate1Label.Offline = false;
      this.plate1Label.TabIndex = 10;
      this.plate1Label.WordWrap = false;
      // 
      // plate2Label
      // 
      this.plate2Label.AutoSize = true;
      this.plate2Label.BackColor = System.Drawing.Color.FromArgb(((byte)(200)), ((byte)(214)), ((byte)(230)));
      this.plate2Label.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.TransparentPanel;
      this.plate2Label.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Label;
      this.plate2Label.DecimalPlaces = -1;
      this.plate2Label.Exclusive = false;
      this.plate2Label.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate2Label.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.plate2Label, "plate2Label");
      this.plate2Label.Name = "plate2Label";
      this.plate2Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.English;
      this.plate2Label.Offline = false;
      this.plate2Label.TabIndex = 9;
      this.plate2Label.WordWrap = false;
      // 
      // FMARotaryMechanismForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.FromArgb(((byte)(213)), ((byte)(223)), ((byte)(238)));
      this.ClientSize = new System.Drawing.Size(840, 480);
      this.ControlBox = false;
      this.Controls.Add(this.plate2Label);
      this.Controls.Add(this.plate1Label);
      this.Controls.Add(this.plate2A1Label);
      this.Controls.Add(this.plate1A1Label);
      this.Controls.Add(this.trayLabel);
      this.Controls.Add(this.drainLabel);
      this.Controls.Add(this.rHomeSensorStatusLed);
      this.Controls.Add(this.rLabel);
      this.Controls.Add(this.zDetailPictureBox);
      this.Controls.Add(this.zPrimeDetailPictureBox);
      this.Controls.Add(this.zLabel);
      this.Controls.Add(this.zPrimeLabel);
      this.Controls.Add(this.zHomeLabel);
      this.Controls.Add(this.zPrimeHomeLabel);
      this.Controls.Add(this.zHomeSensorStatusLed);
      this.Controls.Add(this.zPrimeHomeSensorStatusLed);
      this.Controls.Add(this.backgroundPictureBox);
      this.Controls.Add(this.ledPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FMARotaryMechanismForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Deactivate += new System.EventHandler(this.FMARotaryMechanism_Deactivate);
      this.Activated += new System.EventHandler(this.FMARotaryMechanism_Activated);
      ((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
      this.ledPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.runStatusLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerStatusLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.powerLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.runLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeHomeSensorStatusLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zHomeSensorStatusLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeHomeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zHomeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zPrimeDetailPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.zDetailPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rHomeSensorStatusLed)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.drainLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.trayLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1A1Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2A1Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Takes the place of a return value through its out parameter; the thread passes the object
    /// unchanged to the display handler.
    /// </summary>
    private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      // A null status tells the display handler to show the offline state, both when there is no
      // remote object and when the fetch throws.
      statusObject = null;

      // With no remote interface the method returns at once, leaving the null set above.
      if (iRemoteFMA == null) return;
      try
      {
        // Only the raw XML string is fetched on the polling thread; parsing and control updates
        // happen in the display handler, which touches the form's controls.
        statusObject = iRemoteFMA.FractionManagerStatusXml;
      }
      catch (Exception ex)
      {
        // Logging here keeps a failed remote call from escaping into the polling thread; the null
        // result then shows offline.
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Turns one status snapshot into LED modes, cached lost-step text, the screen's Exclusive flag
    /// and the toolbar state. The screen's Offline flag is set last.
    /// </summary>
    private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
    {
      // Starts false; only the offline branch or IsOnLine returning false sets it true.
      bool isOffline = false;
      try
      {
        // The object is null if the remote object is null
        // or an exception occurs.
        if ((iRemoteFMA != null) && (statusObject != null))
        {
          // Reads the online flag from the remote object itself, not from the status XML.
          isOffline = !iRemoteFMA.IsOnLine;
          XmlDocument xdoc = new XmlDocument();
          // With no resolver, LoadXml does not fetch external DTDs or entities named in the status
          // text.
          xdoc.XmlResolver = null;
          // The status object must be a string; any other type throws an InvalidCastException,
          // which is caught and logged below.
          xdoc.LoadXml((string)statusObject);
          // Each node["Name"] lookup below returns the first child element of the root with that
          // exact name.
          XmlNode node = xdoc.DocumentElement;
          // Update the online status
          powerStatusLed.Mode = isOffline ? LED.Mode.Off : LED.Mode.On;
          // Each lookup assumes the element exists; a missing element gives a null node, the
          // exception is caught and logged below, and the remaining LEDs keep their previous
          // modes.
          runStatusLed.Mode = runStatusLed.StringToMode(node["LedState"].InnerText);
          // Only the exact lowercase text "true" lights the LED, so "True" or "1" leaves it off.
          zPrimeHomeSensorStatusLed.Mode = (node["ZpAxisHomeSensor"].InnerText == "true") ? LED.Mode.On : LED.Mode.Off;
          zHomeSensorStatusLed.Mode = (node["ZAxisHomeSensor"].InnerText == "true") ? LED.Mode.On : LED.Mode.Off;
          rHomeSensorStatusLed.Mode = (node["RAxisHomeSensor"].InnerText == "true") ? LED.Mode.On : LED.Mode.Off;
          // Lost steps are stored as text with one decimal in the console numeric format, so the
          // detail popups only show the value from the last successful poll; before the first one
          // they show nothing after the colon.
          zPrimeMotorLostSteps = (Convert.ToSingle(node["LastLostStepsZp"].InnerText, CultureInfo.InvariantCulture)).ToString("F1", DallenorResources.NumericFormat);
          // Same conversion for the Z motor; if it throws, the Z-prime value above has already
          // been updated.
          zMotorLostSteps = (Convert.ToSingle(node["LastLostStepsZ"].InnerText, CultureInfo.InvariantCulture)).ToString("F1", DallenorResources.NumericFormat);

          // While in a remote non-exclusive mode, it's possible that the instrument
          // can be exclusive. Adjust the toolbar accordingly and continue.
          if (Globals.s_IRemote.RemoteSystem.IsExclusive && !Globals.s_IRemote.RemoteSystem.IsInteractive)
          {
            // Here the button is only disabled, and the screen's Exclusive flag keeps its previous
            // value.
            toolBar.EnableButton(ConsoleToolBar.ToolButton.InteractiveMode, false);
          }
          else if (node["IsExclusive"].InnerText == "true")
          {
            // The screen itself is marked exclusive only while this console does not hold
            // exclusive control, so the flag tracks the instrument's exclusivity from the other
            // side.
            this.Exclusive = !Globals.s_IRemote.RemoteSystem.IsExclusive;
            // The interactive button is enabled only when the instrument has left its initializing
            // state and this console already holds exclusive control.
            toolBar.EnableButton(ConsoleToolBar.ToolButton.InteractiveMode,
                (node["State"].InnerText != Resources.GetICSEnumeration("tState", "StateInitializing_0")) && 
                 Globals.s_IRemote.RemoteSystem.IsExclusive);
          }
          else
          {
            // Without instrument exclusivity the button depends only on the instrument state, so
            // the operator can request interactive mode once initialization ends.
            this.Exclusive = true;
            // The state text is compared with a localized enumeration string, so both values must
            // come from the same resource set.
            toolBar.EnableButton(ConsoleToolBar.ToolButton.InteractiveMode,
                (node["State"].InnerText != Resources.GetICSEnumeration("tState", "StateInitializing_0")));
          }
          // Image index 1 shows the exclusive (interactive) look and index 0 the normal one; it is
          // refreshed every poll so it follows changes made elsewhere.
          toolBar.SetButtonImage(ConsoleToolBar.ToolButton.InteractiveMode, Globals.s_IRemote.RemoteSystem.IsExclusive ? 1 : 0);
        }
        else
        {
          // Any missing remote object or status shows offline and clears every LED, so stale
          // lights never remain on.
          isOffline = true;
          // Offline also clears the screen's exclusive flag, unlike the branch where the
          // instrument is not exclusive, which sets it true.
          this.Exclusive = false;
          powerStatusLed.Mode = LED.Mode.Off;
          runStatusLed.Mode = LED.Mode.Off;
          zPrimeHomeSensorStatusLed.Mode = LED.Mode.Off;
          zHomeSensorStatusLed.Mode = LED.Mode.Off;
          rHomeSensorStatusLed.Mode = LED.Mode.Off;
        }

        // Runs after both branches, using the toolbar state just set, but it is skipped when
        // parsing throws first.
        Globals.ManageFlowButtons(this, toolBar);
      }
      catch (Exception ex)
      {
        // A logged error leaves some controls updated and some not, until the next poll.
        TraceLog.WriteException(ex);
      }
      // Set outside the try so the offline flag is always applied, even when parsing or the
      // toolbar update threw.
      Offline = isOffline;
    }

    /// <summary>
    /// Starting polling on every activation pairs with Deactivate stopping it, so only the active
    /// screen keeps asking for status.
    /// </summary>
    private void FMARotaryMechanism_Activated(object sender, System.EventArgs e)
		{
      // Polling runs only while this screen is active; Deactivate turns it off again.
      realtimeThread.EnableUpdates = true;
      // The help topic is registered again on each activation, so F1 shows this screen's page
      // while it is in front.
      F1HelpFilter.SetHelpID (this, "", "/control/control_fma_rotary_mechanism.htm", Talrelor.DALLENOR.Identity.Info().HelpSubFile + ".chm");
    }

    /// <summary>
    /// Acts as a toggle based on the remote system's current flags, not on the button's image.
    /// </summary>
    public void ActivateSchematicToolbarButton_Click(System.Object sender, System.EventArgs e)
		{
      try
      {
        // If system is not in exclusive mode
        if (!(Globals.s_IRemote.RemoteSystem.IsExclusive))
        {
          // Outside exclusive mode the button asks for interactive control; otherwise it gives
          // interactive control back.
          Globals.s_IRemote.RemoteSystem.RequestInteractive();
        }
        // else system is in an exclusive mode
        else
        {
          // When the system is exclusive but not interactive, the click does nothing.
          if (Globals.s_IRemote.RemoteSystem.IsInteractive)
          {
            Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
            // After interactive control is released the instrument is reset, so moves made in
            // service mode do not carry over into normal operation.
            iRemoteFMA.ResetInstrument();
            DallenorMessageBox.Show(Resources.GetString("ReturningToNonInteractiveMode"), Resources.GetString("FractionManagerAnalytical"),
                                          MessageBoxButtons.OK, DallenorMessageBox.MessageType.Information);
          }
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Moves the Z-prime axis toward or away from its home sensor, as chosen in a two-option
    /// dialog.
    /// </summary>
    private void ZPrimeLabel_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Put up an input form
        RadioParameterForm form = new RadioParameterForm("wfma.chm::", "/control/control_fma_rotary_mechanism.htm");
        form.Text = Resources.GetString("MoveZpMotor");
        form.Prompt = Resources.GetString("Position") + ":";
        form.Option1 = Resources.GetString("ToHomeSensor");
        form.Option2 = Resources.GetString("OffHomeSensor");
        // Preselects the first option, so accepting the dialog unchanged moves toward home.
        form.Setting = 0;

        // If the user presses the OK button
        if (form.ShowDialog() == DialogResult.OK)
        {
          // Display the warning information
          ShowMovementWarningForm();
          // Setting 0 is the first option, searching toward the home sensor; any other value moves
          // off the sensor.
          if (form.Setting == 0)
          {
            iRemoteFMA.ZPrimeMoveDiag(ServerLibEnum.ZPMotor.RMT_ZPHOME);
          }
          else
          {
            iRemoteFMA.ZPrimeMoveDiag(ServerLibEnum.ZPMotor.RMT_ZPAWAY);
          }
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Shows a small popup with the last Z-prime lost-step count cached by the status handler.
    /// </summary>
    private void ZPrimeDetailPictureBox_Click(object sender, EventArgs e)
    {
      try
      {
        // The popup is a separate component-info window, not a child of this form.
        ComponentInfo form = new ComponentInfo(true, Talrelor.DALLENOR.ConsoleForm.FormType.NoForm);
        // The popup is offset so a 100 by 50 window sits just up and to the left of the mouse
        // pointer, with the pointer near its lower right corner.
        form.Location = new Point(Control.MousePosition.X - 95, Control.MousePosition.Y - 45);
        form.SetText(Resources.GetString("LostSteps") + ": " + zPrimeMotorLostSteps);
        // Sets the size after the text, in a fixed 100 by 50 size that matches the offsets used
        // for the location.
        form.Size = new Size(100, 50);
        // The true argument is passed on as is; its meaning lies in ComponentInfo.
        form.Display(true);
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Works the same way as the Z-prime handler, but drives the Z axis through ZMoveDiag and the
    /// shared other-motors enumeration.
    /// </summary>
    private void ZLabel_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Put up an input form
        RadioParameterForm form = new RadioParameterForm("wfma.chm::", "/control/control_fma_rotary_mechanism.htm");
        form.Text = Resources.GetString("MoveZMotor");
        form.Prompt = Resources.GetString("Position") + ":";
        form.Option1 = Resources.GetString("ToHomeSensor");
        form.Option2 = Resources.GetString("OffHomeSensor");
        form.Setting = 0;

        // If the user presses the OK button
        if (form.ShowDialog() == DialogResult.OK)
        {
          // Display the warning information
          ShowMovementWarningForm();
          if (form.Setting == 0)
          {
            // Home and away use the shared other-motors values, not values specific to Z.
            iRemoteFMA.ZMoveDiag(ServerLibEnum.OtherMotors.RMT_OTHERMOTORS_HOME);
          }
          else
          {
            iRemoteFMA.ZMoveDiag(ServerLibEnum.OtherMotors.RMT_OTHERMOTORS_AWAY);
          }
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Same popup as the Z-prime one, but it shows the cached Z value, which is empty until the
    /// first successful poll.
    /// </summary>
    private void ZDetailPictureBox_Click(object sender, EventArgs e)
    {
      try
      {
        ComponentInfo form = new ComponentInfo(true, Talrelor.DALLENOR.ConsoleForm.FormType.NoForm);
        form.Location = new Point(Control.MousePosition.X-95, Control.MousePosition.Y-45);
        form.SetText(Resources.GetString("LostSteps") + ": " + zMotorLostSteps);
        form.Size = new Size(100, 50);
        form.Display(true);
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Asks for a tray angle and sends it as whole degrees.
    /// </summary>
    private void TrayLabel_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Put up an input form
        ParameterForm form = new ParameterForm("wfma.chm::", "/control/control_fma_rotary_mechanism.htm");
        form.Text = Resources.GetString("MoveRotaryTray");
        form.Prompt = Resources.GetString("DegreesFromOrigin") + ":";
        // The dialog is given a range of 0 to 360 and a preset of 180, so accepting it unchanged
        // sends 180.
        form.Minimum = 0.0f;
        form.Maximum = 360.0f;
        form.SettingValue = 180.0f;
        form.Units = Resources.GetString("Degrees");

        // Cancelling the dialog sends nothing and skips the warning.
        if (form.ShowDialog() == DialogResult.OK)
        {
          ShowMovementWarningForm();
          // The entry is limited to 0 to 360 degrees and parsed in the console numeric format; the
          // cast to int drops the fraction, so 45.9 moves to 45.
          iRemoteFMA.SetTrayPosition((int) Convert.ToSingle(form.Setting, DallenorResources.NumericFormat));
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Moves the rotary axis toward or away from its home sensor, using the same two-option dialog
    /// as the Z axes.
    /// </summary>
    private void RLabel_Click(object sender, EventArgs e)
    {
      try
      {
        // Put up an input form
        RadioParameterForm form = new RadioParameterForm("wfma.chm::", "/control/control_fma_rotary_mechanism.htm");
        form.Text = Resources.GetString("MoveRMotor");
        form.Prompt = Resources.GetString("Position") + ":";
        form.Option1 = Resources.GetString("ToHomeSensor");
        form.Option2 = Resources.GetString("OffHomeSensor");
        form.Setting = 0;

        // If the user presses the OK button
        if (form.ShowDialog() == DialogResult.OK)
        {
          // Display the warning information
          ShowMovementWarningForm();
          if (form.Setting == 0)
          {
            // The rotary axis is driven through the X motor commands.
            iRemoteFMA.XMoveDiag(ServerLibEnum.XMotor.RMT_RHOME);
          }
          else
          {
            iRemoteFMA.XMoveDiag(ServerLibEnum.XMotor.RMT_RAWAY);
          }
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Moves the needle to one of two named positions chosen from a list.
    /// </summary>
    private void DrainLabel_Click(object sender, EventArgs e)
    {
      try
      {
        // Put up a list form for selections
        ListParameterForm form = new ListParameterForm("wfma.chm::", "/control/control_fma_rotary_mechanism.htm");
        form.Text = Resources.GetString("MoveNeedle");
        form.Prompt = Resources.GetString("Position") + ":";
        form.AddChoice(Resources.GetString("RinseStation"));
        form.AddChoice(Resources.GetString("CenterOfCompartment"));
        // The preset matches the first choice exactly, so accepting it unchanged selects the rinse
        // station.
        form.Setting = Resources.GetString("RinseStation");

        // If the user presses the OK button
        if (form.ShowDialog() == DialogResult.OK)
        {
          ShowMovementWarningForm();
          // The choice is matched by its localized text; anything other than the rinse station
          // text moves to the compartment centre.
          if (form.Setting == Resources.GetString("RinseStation"))
          {
            iRemoteFMA.SetNeedlePosition(ServerLibEnum.NeedlePosition.RMT_NEEDLE_RINSESTATION);
          }
          else
          {
            iRemoteFMA.SetNeedlePosition(ServerLibEnum.NeedlePosition.RMT_MIDDLE_CHAMBER);
          }
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Runs whenever another window takes focus, including the dialogs this screen opens itself.
    /// </summary>
    private void FMARotaryMechanism_Deactivate(object sender, System.EventArgs e)
    {
      try
      {
        // Polling stops first so no status update runs while interactive control is being
        // released.
        realtimeThread.EnableUpdates = false;
        // If the system is exclusive
        if (Globals.s_IRemote.RemoteSystem.IsExclusive)
        {
          // Check to see if the system is in interactive mode
          if (Globals.s_IRemote.RemoteSystem.IsInteractive)
          {
            // Leaving the screen always ends an interactive session, so axis moves cannot be left
            // available from another screen.
            Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
            // The reset comes after the release, the same order as in the toolbar handler.
            iRemoteFMA.ResetInstrument();
            DallenorMessageBox.Show(Resources.GetString("ReturningToNonInteractiveMode"), Resources.GetString("FractionManagerAnalytical"),
                                          MessageBoxButtons.OK, DallenorMessageBox.MessageType.Information);
          }
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// The dialog's result is not checked, so closing the warning never cancels the move that
    /// follows; each move command is sent only after it closes.
    /// </summary>
    private void ShowMovementWarningForm()
    {
      // The warning dialog is shown before every move until the operator sets its do-not-show
      // option; the same form instance is reused so that choice persists for the life of this
      // screen.
      if (movementWarningForm.DoNotShow == false)
        movementWarningForm.ShowDialog();
    }
  }
}
