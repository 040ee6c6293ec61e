/*
 * Shows a dialog where the operator picks which of two plates to reset and how many vessels to
 * reserve on each, then sends that choice to the remote fraction manager. The RealtimeThread
 * raises two events in turn. RealTimeThreadEvent fetches the status XML string into an out
 * parameter, and DisplayStatusDataEvent gets that object and uses it to set up the check boxes,
 * count boxes and OK button. The initialize flag makes the first status that parses also load the
 * reserved count from the config XML and set each box's maximum. Activated turns on updates and
 * swaps in this form's help topic, Deactivate restores the earlier topic, and OK submits through
 * ResetBed and then closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR;

namespace Talrelor.DALLENOR
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public class ResetBedForm : ConsoleForm
  {
    private    System.ComponentModel.IContainer  components                   = null;

    /// <summary>
    /// Stays null when the parameterless constructor is used; each handler checks it, and with it
    /// null the display handler disables all inputs.
    /// </summary>
    private    Talrelor.DALLENOR.Remote.IRemoteFMA  iRemoteFMA                   = null;
    /// <summary>
    /// Created only by the parameterized constructor; Dispose's empty catch also absorbs the case
    /// where it was never set.
    /// </summary>
    private    RealtimeThread                    realtimeThread               = null;

    /// <summary>
    /// Cleared only at the end of a status pass that parsed fully, so a pass that throws retries
    /// the whole first-time setup on the next status.
    /// </summary>
    private    bool                              initialize                   = true;
    /// <summary>
    /// This and helpKeyword hold the help topic that was active before this form, filled in
    /// Activated and handed back in Deactivate.
    /// </summary>
    private    string                            helpFileName                 = "";
    private    string                            helpKeyword                  = "";

    private    Microsoft.Samples.LocalizationFilter localizationFilter1;
    private    ConsoleButton                     helpButton;
    private    ConsoleButton                     okButton;
    private    ConsoleButton                     cancelButton;
    private    ConsoleTextBox                    plate1ReservedVesselsTextBox;
    private    ConsoleLabel                      plate1Label;
    private    ConsoleTextBox                    plate2ReservedVesselsTextBox;
    private    ConsoleLabel                      plate2Label;
    private    ConsoleCheckBox                   plate1ResetCheckBox;
    private    ConsoleCheckBox                   plate2ResetCheckBox;
    private    ConsoleLabel                      resetLabel;
    private    ConsoleLabel                      reservedVesselsLabel;

    public ResetBedForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Any exception during setup is logged and swallowed, so the form can still open without a
    /// remote or a thread.
    /// </summary>
    public ResetBedForm(Talrelor.DALLENOR.Remote.IRemoteFMA _iRemoteFMA)
    {
      try
      {
        InitializeComponent();

        iRemoteFMA                         = _iRemoteFMA;

        // Created after InitializeComponent so that the events wired next can only reach controls
        // that already exist.
        realtimeThread                     = new RealtimeThread(this);
        realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);

        realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
      }
      catch (Exception ex)
      {
        Talrelor.DALLENOR.TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Polling is stopped and handlers detached before the base dispose so no status update reaches
    /// disposed controls; failures here are ignored.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        realtimeThread.EnableUpdates       = false;

        realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);

        realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
      }
      catch (Exception)
      {
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Text, sizes and positions come from the form's resources through ApplyResources. Tab order
    /// runs from the two header labels, then plate 1's label, check box and count, then plate 2's,
    /// then help, OK and cancel, which is indices 0 to 10.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResetBedForm));
      this.localizationFilter1          = new Microsoft.Samples.LocalizationFilter();
      this.helpButton                   = new ConsoleButton();
      this.okButton                     = new ConsoleButton();
      this.cancelButton                 = new ConsoleButton();
      this.plate1ReservedVesselsTextBox = new ConsoleTextBox();
      this.plate1Label                  = new ConsoleLabel();
      this.plate2ReservedVesselsTextBox = new ConsoleTextBox();
      this.plate2Label                  = new ConsoleLabel();
      this.plate1ResetCheckBox          = new ConsoleCheckBox();
      this.plate2ResetCheckBox          = new ConsoleCheckBox();
      this.resetLabel                   = new ConsoleLabel();
      this.reservedVesselsLabel         = new ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1ReservedVesselsTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2ReservedVesselsTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2Label)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1ResetCheckBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2ResetCheckBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.resetLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.reservedVesselsLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      //
      // helpButton
      //
      this.helpButton.BackColor               = System.Drawing.Color.GreenYellow;
      this.helpButton.ConsoleBackStyle        = BackgroundStyleType.Button;
      this.helpButton.ConsoleFontStyle        = FontStyleType.Button;
      this.helpButton.Exclusive               = false;
      this.helpButton.FlatStyle               = System.Windows.Forms.FlatStyle.System;
      this.helpButton.Font                    = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.helpButton.ForeColor               = System.Drawing.Color.Black;
      this.helpButton.HasError                = false;
      this.helpButton.ImeMode                 = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.helpButton, "helpButton");
      this.helpButton.Name                    = "helpButton";
      this.helpButton.Offline                 = false;
      this.helpButton.TabIndex                = 8;
      this.helpButton.ToolTip                 = "";
      this.helpButton.UseVisualStyleBackColor = false;
      this.helpButton.Click                  += new System.EventHandler(this.HelpButton_Click);
      //
      // okButton
      //
      this.okButton.BackColor                 = System.Drawing.Color.GreenYellow;
      this.okButton.ConsoleBackStyle          = BackgroundStyleType.Button;
      this.okButton.ConsoleFontStyle          = FontStyleType.Button;
      this.okButton.Exclusive                 = false;
      this.okButton.FlatStyle                 = System.Windows.Forms.FlatStyle.System;
      this.okButton.Font                      = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.okButton.ForeColor                 = System.Drawing.Color.Black;
      this.okButton.HasError                  = false;
      this.okButton.ImeMode                   = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.Name                      = "okButton";
      this.okButton.Offline                   = false;
      this.okButton.TabIndex                  = 9;
      this.okButton.ToolTip                   = "";
      this.okButton.UseVisualStyleBackColor   = false;
      this.okButton.Click                    += new System.EventHandler(this.OkButton_Click);
      //
      // cancelButton
      //
      this.cancelButton.BackColor               = System.Drawing.Color.GreenYellow;
      this.cancelButton.ConsoleBackStyle        = BackgroundStyleType.Button;
      this.cancelButton.ConsoleFontStyle        = FontStyleType.Button;
      this.cancelButton.Exclusive               = false;
      this.cancelButton.FlatStyle               = System.Windows.Forms.FlatStyle.System;
      this.cancelButton.Font                    = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cancelButton.ForeColor               = System.Drawing.Color.Black;
      this.cancelButton.HasError                = false;
      this.cancelButton.ImeMode                 = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.Name                    = "cancelButton";
      this.cancelButton.Offline                 = false;
      this.cancelButton.TabIndex                = 10;
      this.cancelButton.ToolTip                 = "";
      this.cancelButton.UseVisualStyleBackColor = false;
      this.cancelButton.Click                  += new System.EventHandler(this.CancelButton_Click);
      //
      // plate1ReservedVesselsTextBox
      //
      this.plate1ReservedVesselsTextBox.BackColor          = System.Drawing.Color.White;
      this.plate1ReservedVesselsTextBox.BorderStyle        = System.Windows.Forms.BorderStyle.FixedSingle;
      this.plate1ReservedVesselsTextBox.ConsoleBackStyle   = BackgroundStyleType.Edit;
      this.plate1ReservedVesselsTextBox.ConsoleFontStyle   = FontStyleType.Edit;
      this.plate1ReservedVesselsTextBox.DecimalPlaces      = 0;
      this.plate1ReservedVesselsTextBox.Exclusive          = false;
      this.plate1ReservedVesselsTextBox.Font               = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate1ReservedVesselsTextBox.ForeColor          = System.Drawing.Color.Navy;
      this.plate1ReservedVesselsTextBox.HasError           = false;
      this.plate1ReservedVesselsTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
      this.plate1ReservedVesselsTextBox.InvariantText      = "0";
      resources.ApplyResources(this.plate1ReservedVesselsTextBox, "plate1ReservedVesselsTextBox");
      this.plate1ReservedVesselsTextBox.Maximum            = 0F;
      this.plate1ReservedVesselsTextBox.Minimum            = 0F;
      this.plate1ReservedVesselsTextBox.Name               = "plate1ReservedVesselsTextBox";
      this.plate1ReservedVesselsTextBox.OffIsZero          = false;
      this.plate1ReservedVesselsTextBox.Offline            = false;
      this.plate1ReservedVesselsTextBox.TabIndex           = 4;
      this.plate1ReservedVesselsTextBox.ToolTip            = "";
      this.plate1ReservedVesselsTextBox.ValidationElement  = null;
      this.plate1ReservedVesselsTextBox.ValidationSchema   = null;
      this.plate1ReservedVesselsTextBox.ValidationXPath    = null;
      this.plate1ReservedVesselsTextBox.Value              = 0F;
      this.plate1ReservedVesselsTextBox.WordWrap           = false;
      //
      // plate1Label
      //
      this.plate1Label.AutoSize         = true;
      this.plate1Label.BackColor        = System.Drawing.Color.FromArgb(226, 234, 243);
      this.plate1Label.ConsoleBackStyle = BackgroundStyleType.Panel;
      this.plate1Label.ConsoleFontStyle = FontStyleType.Label;
      this.plate1Label.DecimalPlaces    = -1;
      this.plate1Label.Exclusive        = false;
      this.plate1Label.Font             = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.plate1Label.ForeColor        = System.Drawing.Color.FromArgb(80, 95, 110);
      resources.ApplyResources(this.plate1Label, "plate1Label");
      this.plate1Label.Name             = "plate1Label";
      this.plate1Label.NumericFormat    = ConsoleLabel.NumericFormatEnum.Fixed;
      this.plate1Label.Offline          = false;
      this.plate1Label.TabIndex         = 2;
      this.plate1Label.WordWrap         = false;
      //
      // plate2ReservedVesselsTextBox
      //
      this.plate2ReservedVesselsTextBox.BackColor          = System.Drawing.Color.White;
      this.plate2ReservedVesselsTextBox.BorderStyle        = System.Windows.Forms.BorderStyle.FixedSingle;
      this.plate2ReservedVesselsTextBox.ConsoleBackStyle   = BackgroundStyleType.Edit;
      this.plate2ReservedVesselsTextBox.ConsoleFontStyle   = FontStyleType.Edit;
      this.plate2ReservedVesselsTextBox.DecimalPlaces      = 0;
      this.plate2ReservedVesselsTextBox.Exclusive          = false;
      this.plate2ReservedVesselsTextBox.Font               = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate2ReservedVesselsTextBox.ForeColor          = System.Drawing.Color.Navy;
      this.plate2ReservedVesselsTextBox.HasError           = false;
      this.plate2ReservedVesselsTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.Default;
      this.plate2ReservedVesselsTextBox.InvariantText      = "0";
      resources.ApplyResources(this.plate2ReservedVesselsTextBox, "plate2ReservedVesselsTextBox");
      this.plate2ReservedVesselsTextBox.Maximum            = 0F;
      this.plate2ReservedVesselsTextBox.Minimum            = 0F;
      this.plate2ReservedVesselsTextBox.Name               = "plate2ReservedVesselsTextBox";
      this.plate2ReservedVesselsTextBox.OffIsZero          = false;
      this.plate2ReservedVesselsTextBox.Offline            = false;
      this.plate2ReservedVesselsTextBox.TabIndex           = 7;
      this.plate2ReservedVesselsTextBox.ToolTip            = "";
      this.plate2ReservedVesselsTextBox.ValidationElement  = null;
      this.plate2ReservedVesselsTextBox.ValidationSchema   = null;
      this.plate2ReservedVesselsTextBox.ValidationXPath    = null;
      this.plate2ReservedVesselsTextBox.Value              = 0F;
      this.plate2ReservedVesselsTextBox.WordWrap           = false;
      //
      // plate2Label
      //
      this.plate2Label.AutoSize         = true;
      this.plate2Label.BackColor        = System.Drawing.Color.FromArgb(226, 234, 243);
      this.plate2Label.ConsoleBackStyle = BackgroundStyleType.Panel;
      this.plate2Label.ConsoleFontStyle = FontStyleType.Label;
      this.plate2Label.DecimalPlaces    = -1;
      this.plate2Label.Exclusive        = false;
      this.plate2Label.Font             = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.plate2Label.ForeColor        = System.Drawing.Color.FromArgb(80, 95, 110);
      resources.ApplyResources(this.plate2Label, "plate2Label");
      this.plate2Label.Name             = "plate2Label";
      this.plate2Label.NumericFormat    = ConsoleLabel.NumericFormatEnum.Fixed;
      this.plate2Label.Offline          = false;
      this.plate2Label.TabIndex         = 5;
      this.plate2Label.WordWrap         = false;
      //
      // plate1ResetCheckBox
      //
      this.plate1ResetCheckBox.AutoSize                = true;
      this.plate1ResetCheckBox.BackColor               = System.Drawing.Color.FromArgb(226, 234, 243);
      this.plate1ResetCheckBox.ConsoleBackStyle        = BackgroundStyleType.Panel;
      this.plate1ResetCheckBox.ConsoleFontStyle        = FontStyleType.Edit;
      this.plate1ResetCheckBox.Exclusive               = false;
      this.plate1ResetCheckBox.Font                    = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate1ResetCheckBox.ForeColor               = System.Drawing.Color.Navy;
      this.plate1ResetCheckBox.HasError                = false;
      this.plate1ResetCheckBox.ImeMode                 = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.plate1ResetCheckBox, "plate1ResetCheckBox");
      this.plate1ResetCheckBox.Name                    = "plate1ResetCheckBox";
      this.plate1ResetCheckBox.Offline                 = false;
      this.plate1ResetCheckBox.TabIndex                = 3;
      this.plate1ResetCheckBox.ToolTip                 = "";
      this.plate1ResetCheckBox.UseVisualStyleBackColor = false;
      //
      // plate2ResetCheckBox
      //
      this.plate2ResetCheckBox.AutoSize                = true;
      this.plate2ResetCheckBox.BackColor               = System.Drawing.Color.FromArgb(226, 234, 243);
      this.plate2ResetCheckBox.ConsoleBackStyle        = BackgroundStyleType.Panel;
      this.plate2ResetCheckBox.ConsoleFontStyle        = FontStyleType.Edit;
      this.plate2ResetCheckBox.Exclusive               = false;
      this.plate2ResetCheckBox.Font                    = new System.Drawing.Font("Tahoma", 8.25F);
      this.plate2ResetCheckBox.ForeColor               = System.Drawing.Color.Navy;
      this.plate2ResetCheckBox.HasError                = false;
      this.plate2ResetCheckBox.ImeMode                 = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.plate2ResetCheckBox, "plate2ResetCheckBox");
      this.plate2ResetCheckBox.Name                    = "plate2ResetCheckBox";
      this.plate2ResetCheckBox.Offline                 = false;
      this.plate2ResetCheckBox.TabIndex                = 6;
      this.plate2ResetCheckBox.ToolTip                 = "";
      this.plate2ResetCheckBox.UseVisualStyleBackColor = false;
      //
      // resetLabel
      //
      this.resetLabel.AutoSize         = true;
      this.resetLabel.BackColor        = System.Drawing.Color.FromArgb(226, 234, 243);
      this.resetLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
      this.resetLabel.ConsoleFontStyle = FontStyleType.Label;
      this.resetLabel.DecimalPlaces    = -1;
      this.resetLabel.Exclusive        = false;
      this.resetLabel.Font             = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.resetLabel.ForeColor        = System.Drawing.Color.FromArgb(80, 95, 110);
      resources.ApplyResources(this.resetLabel, "resetLabel");
      this.resetLabel.Name             = "resetLabel";
      this.resetLabel.NumericFormat    = ConsoleLabel.NumericFormatEnum.Fixed;
      this.resetLabel.Offline          = false;
      this.resetLabel.TabIndex         = 0;
      this.resetLabel.WordWrap         = false;
      //
      // reservedVesselsLabel
      //
      this.reservedVesselsLabel.AutoSize         = true;
      this.reservedVesselsLabel.BackColor        = System.Drawing.Color.FromArgb(226, 234, 243);
      this.reservedVesselsLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
      this.reservedVesselsLabel.ConsoleFontStyle = FontStyleType.Label;
      this.reservedVesselsLabel.DecimalPlaces    = -1;
      this.reservedVesselsLabel.Exclusive        = false;
      this.reservedVesselsLabel.Font             = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.reservedVesselsLabel.ForeColor        = System.Drawing.Color.FromArgb(80, 95, 110);
      resources.ApplyResources(this.reservedVesselsLabel, "reservedVesselsLabel");
      this.reservedVesselsLabel.Name             = "reservedVesselsLabel";
      this.reservedVesselsLabel.NumericFormat    = ConsoleLabel.NumericFormatEnum.Fixed;
      this.reservedVesselsLabel.Offline          = false;
      this.reservedVesselsLabel.TabIndex         = 1;
      this.reservedVesselsLabel.WordWrap         = false;
      //
      // ResetBedForm
      //
      this.AutoScaleMode   = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor       = System.Drawing.Color.FromArgb(226, 234, 243);
      this.ClientSize      = new System.Drawing.Size(314, 152);
      this.ControlBox      = false;
      this.Controls.Add(this.reservedVesselsLabel);
      this.Controls.Add(this.resetLabel);
      this.Controls.Add(this.plate2ResetCheckBox);
      this.Controls.Add(this.plate1ResetCheckBox);
      this.Controls.Add(this.plate2ReservedVesselsTextBox);
      this.Controls.Add(this.plate2Label);
      this.Controls.Add(this.plate1ReservedVesselsTextBox);
      this.Controls.Add(this.plate1Label);
      this.Controls.Add(this.helpButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox     = false;
      this.MinimizeBox     = false;
      this.Name            = "ResetBedForm";
      this.ShowIcon        = false;
      this.ShowInTaskbar   = false;
      this.StartPosition   = System.Windows.Forms.FormStartPosition.CenterParent;
      resources.ApplyResources(this, "$this");
      this.Deactivate     += new System.EventHandler(this.ResetBedForm_Deactivate);
      this.Activated      += new System.EventHandler(this.ResetBedForm_Activated);
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1ReservedVesselsTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2ReservedVesselsTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2Label)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate1ResetCheckBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.plate2ResetCheckBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.resetLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.reservedVesselsLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Runs on the polling side and only fetches the status XML; all control updates happen in the
    /// display handler.
    /// </summary>
    private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      // A null status makes the display handler disable the controls instead of reusing old data.
      statusObject                         = null;
      if (iRemoteFMA == null)
      {
        return;
      }
      try
      {
        // If the remote call throws, the exception is logged and statusObject stays null, which
        // leads the display handler to disable everything.
        statusObject                       = iRemoteFMA.FractionManagerStatusXml;
      }
      catch (Exception ex)
      {
        Talrelor.DALLENOR.TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Parses the status string and works out for each plate whether it can be reset now. It then
    /// updates the controls only where their state differs. Any failure ends in the lockdown at the
    /// bottom.
    /// </summary>
    private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
    {
      try
      {
        if ((iRemoteFMA != null) && (statusObject != null))
        {
          System.Xml.XmlDocument statusXmlDocument = new System.Xml.XmlDocument();
          // A status object that is not a string throws InvalidCastException here, which the catch
          // below handles.
          statusXmlDocument.LoadXml((string)statusObject);

          System.Xml.XmlNode statusXmlNode = statusXmlDocument.DocumentElement;

          //-----//

          bool instrumentBusy = (statusXmlNode["State"].InnerText == Talrelor.DALLENOR.Resources.GetICSEnumeration("tState", "StateGettingReady_2")) ||
                                (statusXmlNode["State"].InnerText == Talrelor.DALLENOR.Resources.GetICSEnumeration("tState", "StateReady_3")) ||
                                (statusXmlNode["State"].InnerText == Talrelor.DALLENOR.Resources.GetICSEnumeration("tState", "StateRunning_4"));

          // Convert.ToInt32 throws on non-numeric text, and that sends control to the lockdown
          // path.
          int plate1TotalVessels   = System.Convert.ToInt32(statusXmlNode["Plate1TotalVesselCount"].InnerText);
          int plate1NotUsedVessels = System.Convert.ToInt32(statusXmlNode["Plate1NotUsedVesselCount"].InnerText);

          int plate2TotalVessels   = System.Convert.ToInt32(statusXmlNode["Plate2TotalVesselCount"].InnerText);
          int plate2NotUsedVessels = System.Convert.ToInt32(statusXmlNode["Plate2NotUsedVesselCount"].InnerText);

          // A plate can be reset when the instrument is not getting ready, ready or running, or
          // when none of its vessels are used yet (total equals not-used count).
          bool plate1Enabled = !instrumentBusy || (plate1TotalVessels == plate1NotUsedVessels);
          // Example: while running, a plate with 96 total and 96 not-used stays enabled, but with
          // 90 not-used (6 used) it is disabled.
          bool plate2Enabled = !instrumentBusy || (plate2TotalVessels == plate2NotUsedVessels);

          // Runs once, on the first status that parses, so the operator's later edits to the check
          // boxes and counts are not overwritten by each poll.
          if (initialize)
          {
            // Default used when the config string is empty.
            int reservedVessels = 0;

            // Both plates start from the same configured reserved count; with an empty config it
            // stays 0.
            string fmaConfig    = iRemoteFMA.FractionManagerConfigXml;

            if (!string.IsNullOrEmpty(fmaConfig))
            {
              System.Xml.XmlDocument configXmlDocument = new System.Xml.XmlDocument();
              configXmlDocument.LoadXml(fmaConfig);

              System.Xml.XmlNode configXmlNode = configXmlDocument.DocumentElement;

              // A config without a ReservedVessels node throws here before initialize is cleared,
              // so the next status repeats this setup.
              reservedVessels                  = System.Convert.ToInt32(configXmlNode["ReservedVessels"].InnerText);
            }

            // On the first pass each available plate starts checked, and an unavailable plate
            // starts unchecked and disabled.
            plate1ResetCheckBox.Checked          = plate1Enabled;
            plate1ResetCheckBox.Enabled          = plate1Enabled;
            plate1ReservedVesselsTextBox.Value   = reservedVessels;
            // The reserved count is capped at the plate's total vessels, e.g. a 96-vessel plate
            // accepts 0..96; until this runs the designer limits are 0..0.
            plate1ReservedVesselsTextBox.Maximum = plate1TotalVessels;
            plate1ReservedVesselsTextBox.Enabled = plate1Enabled;

            plate2ResetCheckBox.Checked          = plate2Enabled;
            plate2ResetCheckBox.Enabled          = plate2Enabled;
            plate2ReservedVesselsTextBox.Value   = reservedVessels;
            plate2ReservedVesselsTextBox.Maximum = plate2TotalVessels;
            plate2ReservedVesselsTextBox.Enabled = plate2Enabled;
          }

          // After the first pass, a plate that becomes unavailable is unchecked and disabled, and
          // re-enabled but left unchecked when it becomes available again.
          if (!plate1Enabled && plate1ResetCheckBox.Checked)
          {
            plate1ResetCheckBox.Checked = false;
          }

          if (!plate1Enabled && (plate1ResetCheckBox.Enabled))
          {
            plate1ResetCheckBox.Enabled          = false;
            plate1ReservedVesselsTextBox.Enabled = false;
          }

          if ( plate1Enabled && !plate1ResetCheckBox.Enabled)
          {
            plate1ResetCheckBox.Enabled          = true;
            plate1ReservedVesselsTextBox.Enabled = true;
          }

          if (!plate2Enabled && plate2ResetCheckBox.Checked)
          {
            plate2ResetCheckBox.Checked = false;
          }

          if (!plate2Enabled && (plate2ResetCheckBox.Enabled))
          {
            plate2ResetCheckBox.Enabled          = false;
            plate2ReservedVesselsTextBox.Enabled = false;
          }

          if ( plate2Enabled && !plate2ResetCheckBox.Enabled)
          {
            plate2ResetCheckBox.Enabled          = true;
            plate2ReservedVesselsTextBox.Enabled = true;
          }

          // OK needs at least one resettable plate and valid counts in both boxes, even for a
          // plate whose box is disabled.
          bool okEnabled = (plate1Enabled || plate2Enabled) &&
                           !plate1ReservedVesselsTextBox.HasError &&
                           !plate2ReservedVesselsTextBox.HasError;

          // Written only on change, so a repeated poll does not re-set the button state.
          if (okButton.Enabled != okEnabled)
          {
            okButton.Enabled = okEnabled;
          }

          // Only reached after the whole pass succeeded, including the config read on the first
          // pass.
          initialize = false;

          // Returning here skips the lockdown below; any parse failure or missing node falls
          // through and disables every control.
          return;
        }
      }
      catch (Exception ex)
      {
        Talrelor.DALLENOR.TraceLog.WriteException(ex);
      }
      // Reached when there is no remote, no status string or an exception, so nothing can be
      // submitted on unknown state.
      plate1ResetCheckBox.Enabled          = false;
      plate1ReservedVesselsTextBox.Enabled = false;

      plate2ResetCheckBox.Enabled          = false;
      plate2ReservedVesselsTextBox.Enabled = false;

      // OK is disabled here without the change check used above.
      okButton.Enabled                     = false;
    }

    //-----//

    private void ResetBedForm_Activated(object sender, EventArgs e)
    {
      // Polling starts on activation; the current help ID is saved so Deactivate can restore it.
      realtimeThread.EnableUpdates         = true;

      // Must run before SetHelpID. Reversed, it would save this form's own topic, and Deactivate
      // would have nothing earlier to restore.
      F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);

      // The help file name is built from the HelpSubFile identity value plus ".chm", with a fixed
      // page path inside it.
      F1HelpFilter.SetHelpID(this, "", "/control/reset_bed.htm", Talrelor.DALLENOR.Identity.Info().HelpSubFile + ".chm");
    }

    private void HelpButton_Click(object sender, EventArgs e)
    {
      // Shows whatever help ID is current, which is the one set in Activated while this form is
      // active.
      F1HelpFilter.ShowContextHelp();
    }

    /// <summary>
    /// Does nothing and leaves the form open if there is no remote or either count box reports an
    /// error. If ResetBed throws, the exception is logged and the form stays open, because Close
    /// comes after the call.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
      try
      {
        // Checked again at submit time because the box error state can change between polls.
        if ((iRemoteFMA != null) && !plate1ReservedVesselsTextBox.HasError && !plate2ReservedVesselsTextBox.HasError)
        {
          // Both check boxes are sent as they stand; an unchecked plate is passed as false
          // together with its count.
          iRemoteFMA.ResetBed(plate1ResetCheckBox.Checked, plate2ResetCheckBox.Checked,
                              System.Convert.ToInt32(plate1ReservedVesselsTextBox.Value), System.Convert.ToInt32(plate2ReservedVesselsTextBox.Value));

          this.Close();
        }
      }
      catch (Exception ex)
      {
        Talrelor.DALLENOR.TraceLog.WriteException(ex);
      }
    }

    private void CancelButton_Click(object sender, EventArgs e)
    {
      // Closes without contacting the remote, so nothing is reset.
      this.Close();
    }

    private void ResetBedForm_Deactivate(object sender, EventArgs e)
    {
      // Updates stay enabled here; they are turned off only in Dispose.
      F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
    }
  }
}
