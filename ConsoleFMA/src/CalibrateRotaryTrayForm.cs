/*
 * Runs a three-stage rotary tray calibration dialog on top of DiagDialogBaseClass, talking to the
 * instrument through IRemoteFMA. Start sends stages 1 and 2 to CalibrateTray and resets the
 * instrument for stage 3. Status updates copy CurrentStage into the stage field, then refresh the
 * step label, the instructions and the start button caption. GetResults fetches the results XML,
 * and DisplayResults shows the offset and keeps the XML in resultsXml for PrintButton_Click, which
 * formats it through XmlToText. Activated saves the previous F1 help id before setting this
 * form's, and Deactivate restores it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Samples;

using Talrelor.DALLENOR.Remote;
using Talrelor.DALLENOR;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Dialog that guides the user through calibrating the rotary tray.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CalibrateRotaryTrayForm : DiagDialogBaseClass
    {
        /// <summary>
        /// The numeric values are the stage numbers passed to Start and compared with CurrentStage;
        /// RemovePin's value 3 also serves as the step total shown in the step label.
        /// </summary>
        private enum Stages
        {
            RemovePlate = 1,
            InsertPin = 2,
            RemovePin = 3
        };

        private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ConsoleLabel warningLabel;
		private ConsoleLabel instructionLabel;
		private ConsoleButton startStopNextButton;
		private ConsoleButton closeButton;
		private ConsoleLabel stepLabel;
		private ConsoleButton resultsButton;
		/// <summary>
		/// Holds resultsLabel, offsetLabel, offsetValueLabel, offsetUnitsLabel and printButton, and
		/// is handed to the base class as BottomControl in the constructor.
		/// </summary>
		private ConsolePanel resultsPanel;
		private ConsoleLabel resultsLabel;
		private ConsoleLabel offsetLabel;
		private ConsoleLabel offsetValueLabel;
		private ConsoleLabel offsetUnitsLabel;
		/// <summary>
		/// Enabled only by DisplayResults after a successful parse; ClearResults and an error
		/// status disable it.
		/// </summary>
		private ConsoleButton printButton;
        private ConsoleLabel stateLabel;
        private ConsoleButton helpButton;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // External references
        private Talrelor.DALLENOR.Remote.IRemoteFMA iRemoteFMA = null;

        // Class variables
        private Stages stage = Stages.RemovePlate;
        /// <summary>
        /// Null until DisplayResults runs, and ClearResults does not reset it. If printing happens
        /// while it is null, LoadXml throws inside XmlToText and an empty string is printed.
        /// </summary>
        private string resultsXml = null;
        /// <summary>
        /// Together with helpKeyword, holds the help id that was active before this form activated;
        /// Deactivate passes both back to F1HelpFilter.
        /// </summary>
        private string helpFileName = "";
        private string helpKeyword = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public CalibrateRotaryTrayForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

        }

        /// <summary>
        /// The base receives the module type and the diagnostic type as integers. Every exception
        /// during setup is logged and swallowed, so a null _iRemoteFMA fails at the InstrIdentifier
        /// line and leaves the properties after it unassigned.
        /// </summary>
        public CalibrateRotaryTrayForm(IRemoteFMA _iRemoteFMA)
            : base((int)ModuleTypes.FractionManager, (int)DiagnosticTypes.CalibrateRotaryTray, true)
        {
            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();

                // Apply the styles
                ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Standard);

                // Clips painting to the panel's size at construction time; a later resize does not
                // update this region.
                resultsPanel.Region = new System.Drawing.Region(new Rectangle(0, 0, resultsPanel.Size.Width, resultsPanel.Size.Height));
                iRemoteFMA = _iRemoteFMA;
                // These properties give the base class the controls and identifiers it works with;
                // the base names for the close, results and start buttons map to this form's
                // controls.
                BottomControl = resultsPanel;
                CloseButton = closeButton;
                FunctionName = Resources.GetICSEnumeration("tFunction", "FunctionCalibrateTray_1025"); ;
                FunctionNameToLog = Resources.GetString("CalibrateRotaryTray");
                FunctionStateLabel = stateLabel;
                InstrIdentifier = iRemoteFMA.FractionManagerConfigId;
                ResultsButton = resultsButton;
                StartStopButton = startStopNextButton;

                // Only the results panel requires a transparent background
                ConsoleStyles.ChangeBackground(resultsPanel, BackgroundStyleType.Transparent);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(
                    ex    // exception to log or notify
                    );
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateRotaryTrayForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.warningLabel = new ConsoleLabel();
            this.instructionLabel = new ConsoleLabel();
            this.startStopNextButton = new ConsoleButton();
            this.closeButton = new ConsoleButton();
            this.stepLabel = new ConsoleLabel();
            this.resultsButton = new ConsoleButton();
            this.resultsPanel = new ConsolePanel();
            this.printButton = new ConsoleButton();
            this.offsetUnitsLabel = new ConsoleLabel();
            this.offsetValueLabel = new ConsoleLabel();
            this.offsetLabel = new ConsoleLabel();
            this.resultsLabel = new ConsoleLabel();
            this.stateLabel = new ConsoleLabel();
            this.helpButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.warningLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopNextButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).BeginInit();
            this.resultsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // warningLabel
            // 
            this.warningLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.warningLabel.ConsoleBackStyle = BackgroundStyleType.Standard;
            this.warningLabel.ConsoleFontStyle = FontStyleType.Warning;
            this.warningLabel.DecimalPlaces = -1;
            this.warningLabel.Exclusive = false;
            this.warningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.warningLabel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.warningLabel, "warningLabel");
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.warningLabel.Offline = false;
            this.warningLabel.TabIndex = 2;
            this.warningLabel.WordWrap = false;
            // 
            // instructionLabel
            // 
            this.instructionLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.instructionLabel.ConsoleBackStyle = BackgroundStyleType.Standard;
            this.instructionLabel.ConsoleFontStyle = FontStyleType.Instruction;
            this.instructionLabel.DecimalPlaces = -1;
            this.instructionLabel.Exclusive = false;
            this.instructionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.instructionLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
            this.instructionLabel.Name = "instructionLabel";
            this.instructionLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.instructionLabel.Offline = false;
            this.instructionLabel.TabIndex = 1;
            this.instructionLabel.WordWrap = false;
            // 
            // startStopNextButton
            // 
            this.startStopNextButton.BackColor = System.Drawing.Color.GreenYellow;
            this.startStopNextButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.startStopNextButton.ConsoleFontStyle = FontStyleType.Button;
            this.startStopNextButton.Exclusive = false;
            this.startStopNextButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.startStopNextButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStopNextButton.ForeColor = System.Drawing.Color.Black;
            this.startStopNextButton.HasError = false;
            this.startStopNextButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.startStopNextButton, "startStopNextButton");
            this.startStopNextButton.Name = "startStopNextButton";
            this.startStopNextButton.Offline = false;
            this.startStopNextButton.TabIndex = 6;
            this.startStopNextButton.ToolTip = "";
            this.startStopNextButton.UseVisualStyleBackColor = false;
            // 
            // closeButton
            // 
            this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
            this.closeButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.closeButton.ConsoleFontStyle = FontStyleType.Button;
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
            this.closeButton.TabIndex = 7;
            this.closeButton.ToolTip = "";
            this.closeButton.UseVisualStyleBackColor = false;
            // 
            // stepLabel
            // 
            this.stepLabel.AutoSize = true;
            this.stepLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.stepLabel.ConsoleBackStyle = BackgroundStyleType.Standard;
            this.stepLabel.ConsoleFontStyle = FontStyleType.LabelBold;
            this.stepLabel.DecimalPlaces = -1;
            this.stepLabel.Exclusive = false;
            this.stepLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.stepLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.Name = "stepLabel";
            this.stepLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.stepLabel.Offline = false;
            this.stepLabel.TabIndex = 0;
            this.stepLabel.WordWrap = false;
            // 
            // resultsButton
            // 
            this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.resultsButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.resultsButton.ConsoleFontStyle = FontStyleType.Button;
            this.resultsButton.Exclusive = false;
            this.resultsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.resultsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.resultsButton.ForeColor = System.Drawing.Color.Black;
            this.resultsButton.HasError = false;
            this.resultsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.resultsButton, "resultsButton");
            this.resultsButton.Name = "resultsButton";
            this.resultsButton.Offline = false;
            this.resultsButton.TabIndex = 4;
            this.resultsButton.ToolTip = "";
            this.resultsButton.UseVisualStyleBackColor = false;
            // 
            // resultsPanel
            // 
            this.resultsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.resultsPanel.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.resultsPanel.ConsoleFontStyle = FontStyleType.Default;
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
            this.resultsPanel.TabIndex = 8;
            // 
            // printButton
            // 
            this.printButton.BackColor = System.Drawing.Color.GreenYellow;
            this.printButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.printButton.ConsoleFontStyle = FontStyleType.Button;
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
            this.offsetUnitsLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.offsetUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.offsetUnitsLabel.ConsoleFontStyle = FontStyleType.LabelBold;
            this.offsetUnitsLabel.DecimalPlaces = -1;
            this.offsetUnitsLabel.Exclusive = false;
            this.offsetUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.offsetUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            resources.ApplyResources(this.offsetUnitsLabel, "offsetUnitsLabel");
            this.offsetUnitsLabel.Name = "offsetUnitsLabel";
            this.offsetUnitsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.offsetUnitsLabel.Offline = false;
            this.offsetUnitsLabel.TabIndex = 3;
            this.offsetUnitsLabel.WordWrap = false;
            // 
            // offsetValueLabel
            // 
            this.offsetValueLabel.AutoSize = true;
            this.offsetValueLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.offsetValueLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.offsetValueLabel.ConsoleFontStyle = FontStyleType.Value;
            this.offsetValueLabel.DecimalPlaces = 1;
            this.offsetValueLabel.Exclusive = false;
            this.offsetValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
            this.offsetValueLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.offsetValueLabel, "offsetValueLabel");
            this.offsetValueLabel.Name = "offsetValueLabel";
            this.offsetValueLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.offsetValueLabel.Offline = false;
            this.offsetValueLabel.TabIndex = 2;
            this.offsetValueLabel.WordWrap = false;
            // 
            // offsetLabel
            // 
            this.offsetLabel.AutoSize = true;
            this.offsetLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.offsetLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.offsetLabel.ConsoleFontStyle = FontStyleType.LabelBold;
            this.offsetLabel.DecimalPlaces = -1;
            this.offsetLabel.Exclusive = false;
            this.offsetLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.offsetLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            resources.ApplyResources(this.offsetLabel, "offsetLabel");
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.offsetLabel.Offline = false;
            this.offsetLabel.TabIndex = 1;
            this.offsetLabel.WordWrap = false;
            // 
            // resultsLabel
            // 
            this.resultsLabel.AutoSize = true;
            this.resultsLabel.BackColor = System.Drawing.Color.FromArgb(213, 223, 238);
            this.resultsLabel.ConsoleBackStyle = BackgroundStyleType.Transparent;
            this.resultsLabel.ConsoleFontStyle = FontStyleType.LabelBold;
            this.resultsLabel.DecimalPlaces = -1;
            this.resultsLabel.Exclusive = false;
            this.resultsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.resultsLabel.ForeColor = System.Drawing.Color.FromArgb(80, 95, 110);
            resources.ApplyResources(this.resultsLabel, "resultsLabel");
            this.resultsLabel.Name = "resultsLabel";
            this.resultsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.resultsLabel.Offline = false;
            this.resultsLabel.TabIndex = 0;
            this.resultsLabel.WordWrap = false;
            // 
            // stateLabel
            // 
            this.stateLabel.AutoSize = true;
            this.stateLabel.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.stateLabel.ConsoleBackStyle = BackgroundStyleType.Standard;
            this.stateLabel.ConsoleFontStyle = FontStyleType.FunctionState;
            this.stateLabel.DecimalPlaces = -1;
            this.stateLabel.Exclusive = false;
            this.stateLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.stateLabel.ForeColor = System.Drawing.Color.Navy;
            this.stateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.stateLabel, "stateLabel");
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.stateLabel.Offline = false;
            this.stateLabel.TabIndex = 3;
            this.stateLabel.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.helpButton.ConsoleFontStyle = FontStyleType.Button;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 5;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // CalibrateRotaryTrayForm
            // 
            this.AcceptButton = this.startStopNextButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(226, 234, 243);
            this.CancelButton = this.closeButton;
            this.CausesValidation = true;
            this.ClientSize = new System.Drawing.Size(394, 211);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.resultsPanel);
            this.Controls.Add(this.resultsButton);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.startStopNextButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.instructionLabel);
            this.Controls.Add(this.warningLabel);
            this.Name = "CalibrateRotaryTrayForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.CalibrateRotaryTrayForm_Deactivate);
            this.Activated += new System.EventHandler(this.CalibrateRotaryTrayForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.warningLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startStopNextButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsPanel)).EndInit();
            this.resultsPanel.ResumeLayout(false);
            this.resultsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.printButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resultsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stateLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Called when this form has been activated
        /// </summary>
        /// <param name="sender">The reference to the caller</param>
        /// <param name="e">The event argument</param>
        private void CalibrateRotaryTrayForm_Activated(object sender, EventArgs e)
        {
            //Get the currect F1 help id from the help engine and store it,
            //then set the new one for this form.
            F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);

            // GetHelpID must run first, or the saved values would be this form's own id and
            // Deactivate could not restore the previous one. The help file name is built from
            // Identity.Info().HelpSubFile plus ".chm".
            F1HelpFilter.SetHelpID(this, "", "/maintain/cal_rotary_tray.htm", Identity.Info().HelpSubFile + ".chm");

        }

        /// <summary>
        /// Called when the help button is clicked
        /// </summary>
        /// <param name="sender">The reference to the caller</param>
        /// <param name="e">The event argument</param>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            // Shows help for the id that the Activated handler set.
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Called when the print button is clicked
        /// </summary>
        /// <param name="sender">The reference to the caller</param>
        /// <param name="e">The event argument</param>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns the stored results XML into two text lines before handing it to Print; any
                // failure is only logged.
                Print(XmlToText(resultsXml));
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        
        /// <summary>
        /// Called when this form is deactivated.
        /// </summary>
        /// <param name="sender">The reference to the caller</param>
        /// <param name="e">The event argument</param>
        private void CalibrateRotaryTrayForm_Deactivate(object sender, EventArgs e)
        {
            //reset the F1 help ID with that of the previous form
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);

        }

        /// <summary>
        /// This function needs to be overridden to handle enabling or disabling
        /// controls based on whether the function is running.  It is called when 
        /// a status packeet is received that indicates whether the function is
        /// running or not running.
        /// </summary>
        /// <param name="statusRoot">The extracted status document Xml node</param>
        protected override void AdditionalStatusUpdateRunningOrNot(XmlNode statusRoot)
        {
            try
            {
                // A null status node does nothing. A node without a State child throws
                // NullReferenceException, which the catch below logs.
                if (statusRoot != null)
                {
                    // Is the instrument in an error state?
                    if (statusRoot["State"].InnerText == Resources.GetICSEnumeration("tState", "StateError_5"))
                    {
                        //Disable controls
                        instructionLabel.Enabled = false;
                        // In the error state every control the user could act on is disabled,
                        // including printing of earlier results.
                        warningLabel.Enabled = false;
                        startStopNextButton.Enabled = false;
                        offsetValueLabel.Enabled = false;
                        printButton.Enabled = false;
                    }
                    else
                    {
                        // Update instructions?
                        if ((int)stage != CurrentStage)
                        {
                            // The labels are rebuilt only when the stage changes. With
                            // CurrentStage 2 the step label reads "Step 2 Of 3:", using the
                            // localized Step and Of words. A value outside 1 to 3 still sets the
                            // label text, but no case below matches.
                            stage = (Stages)CurrentStage;

                            // Display what step and how many steps
                            stepLabel.Text = Resources.GetString("Step") + " " + ((int)stage).ToString() + " " + Resources.GetString("Of") + " " + ((int)Stages.RemovePin).ToString() + ":";

                            // Instructions
                            switch (stage)
                            {
                                case Stages.RemovePlate:
                                    instructionLabel.Text = Resources.GetString("CalibrateRotaryTrayStage1Instructions");
                                    StartText = Resources.GetString("Start");
                                    break;

                                case Stages.InsertPin:
                                    instructionLabel.Text = Resources.GetString("CalibrateRotaryTrayStage2Instructions");
                                    StartText = Resources.GetString("Next");
                                    break;

                                // At the final stage the start button is disabled here, and again
                                // in the second switch on every non-error update.
                                case Stages.RemovePin:
                                    instructionLabel.Text = Resources.GetString("CalibrateRotaryTrayStage3Instructions");
                                    StartText = Resources.GetString("Start");
                                    startStopNextButton.Enabled = false;
                                    break;
                            }

                            // Undoes the disabling done in OnDiagStarted once a new stage is
                            // reached.
                            instructionLabel.Enabled = true;
                            warningLabel.Enabled = true;
                        }

                        // Update button text
                        switch (stage)
                        {
                            // Runs on every non-error update, not only on a stage change, and
                            // reapplies the expected caption only when it differs.
                            case Stages.RemovePlate:
                                if (StartText != Resources.GetString("Start")) StartText = Resources.GetString("Start");
                                break;

                            case Stages.InsertPin:
                                if (StartText != Resources.GetString("Next")) StartText = Resources.GetString("Next");
                                break;

                            case Stages.RemovePin:
                                if (StartText != Resources.GetString("Start")) StartText = Resources.GetString("Start");
                                if (startStopNextButton.Enabled) startStopNextButton.Enabled = false;
                                break;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This function clears the results from the results panel.  The
        /// panel is cleared at a couple of points - when this form is first
        /// displayed and just after the start button is pressed.
        /// </summary>
        protected override void ClearResults()
        {
            try
            {
                // Clears only the display; resultsXml still holds the previous run's XML.
                offsetValueLabel.Text = "";
                printButton.Enabled = false;
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Resets the instrument only when the last synced stage is InsertPin or RemovePin. At
        /// RemovePlate nothing is sent, and the stage reflects status updates rather than button
        /// presses.
        /// </summary>
        protected override void OnCloseClicked()
        {
            try
            {
                // If calibration has started then reset the instrument
                if (((iRemoteFMA != null) && (stage == Stages.InsertPin)) || (stage == Stages.RemovePin))
                    iRemoteFMA.ResetInstrument();
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This function processes the results and displays them on this
        /// screen.
        /// </summary>
        /// <param name="resultsRoot">The results read from the instrument</param>
        protected override void DisplayResults(XmlNode resultsRoot)
        {
            try
            {
                // The full node is kept so XmlToText can re-read RotaryTrayOffset when printing. A
                // null resultsRoot throws here and changes nothing.
                resultsXml = resultsRoot.OuterXml;
                // The offset is parsed with the invariant culture but formatted with
                // DallenorResources.NumericFormat to one decimal, so "-2.34" shows as "-2.3".
                // resultsXml is stored first. If this line throws, the label keeps its old text
                // and this call leaves the print button as it was.
                offsetValueLabel.Text = Convert.ToSingle(resultsRoot["RotaryTrayOffset"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat);
                // Reached only after the offset parsed and the label was updated, so printing is
                // offered only for results that displayed.
                printButton.Enabled = true;
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This function gets the results of the just completed function.
        /// </summary>
        /// <param name="resultsXml">The results Xml</param>
        /// <param name="xmlResults">The indicator if this is a results Xml</param>
        protected override void GetResults(out string resultsXml, out bool xmlResults)
        {
            // The defaults are set before the try, so both out values are assigned on every path.
            // With a null iRemoteFMA the caller gets an empty string and false.
            resultsXml = "";
            xmlResults = false;

            try
            {
                // Retrieve results
                if (iRemoteFMA != null)
                {
                    iRemoteFMA.GetCalibrateTrayResults(out resultsXml);
                    // Set only after GetCalibrateTrayResults returns; if that call throws,
                    // xmlResults stays false.
                    xmlResults = true;
                }
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This function is used to get a reference to any monitoring streams.
        /// </summary>
        /// <returns>The Queue of monitoring streams</returns>
        protected override Queue GetStatusAndData()
        {
            try
            {
                // Get the port interfaces
                Queue statusAndData = new Queue();
                // With no remote interface the queue comes back empty; null is returned only when
                // an exception occurs.
                if (iRemoteFMA != null) statusAndData.Enqueue(iRemoteFMA.FractionManagerStatusXml);
                return statusAndData;
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }

            return null;
        }

        /// <summary>
        /// This function defines what should be done if an instrument abort
        /// occurs.
        /// </summary>
        protected override void InstrumentAbort()
        {
            try
            {
                // Re-enables the labels that OnDiagStarted disabled so the instructions are
                // readable again after the abort.
                if (iRemoteFMA != null) iRemoteFMA.ResetInstrument();
                instructionLabel.Enabled = true;
                warningLabel.Enabled = true;
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This function handles what needs to be done when the results are ready
        /// for display by the client.
        /// </summary>
        protected override void OnDiagResultsAvailable()
        {
            try
            {
                // Invokes the results button handler as if it had been clicked, and only when
                // bShowResults is false.
                if (!bShowResults) resultsButton_Click(this, new EventArgs());
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This function  handles what needs to be done before a diagnostic function
        /// is started.
        /// </summary>
        protected override void OnDiagStarted()
        {
            try
            {
                // Stays disabled until a stage change in the status update or InstrumentAbort
                // enables the labels again.
                instructionLabel.Enabled = false;
                warningLabel.Enabled = false;
            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This function starts the just selected function.
        /// </summary>
        /// <param name="stageNumber">The stage</param>
        /// <returns>Indicate whether the function started successfully or not</returns>
        protected override bool Start(int stageNumber)
        {
            try
            {
                // Start(2) calls CalibrateTray(2) and returns true. Start(3) resets the instrument
                // instead of calibrating. Any other number falls through to return false.
                switch ((Stages)stageNumber)
                {
                    case Stages.RemovePlate:
                    case Stages.InsertPin:
                        iRemoteFMA.CalibrateTray(stageNumber);
                        return true;

                    case Stages.RemovePin:
                        iRemoteFMA.ResetInstrument();
                        return true;
                }
            }
            catch(Exception ex)
            {
                // A null iRemoteFMA or a remote failure lands here, and the method then reports
                // that the start failed.
                TraceLog.WriteException(ex);
            }

            // Reached for an unknown stage number or after an exception.
            return false;
        }
        /// <summary>
        /// Converts the data in Xml format to text format
        /// </summary>
        /// <param name="xml">The data in Xml format</param>
        /// <returns>The text data</returns>
        public static string XmlToText(string xml)
        {
            // Builds two lines: the FractionManagerAnalytical and CalibrateRotaryTray resource
            // strings joined by ": " with CRLF, then three spaces, the Offset string, the value
            // and the Degrees string, with no trailing newline.
            try
            {
                // Convert to text
                XmlDocument xDoc = new XmlDocument();
                // Null or malformed XML throws here, and the method returns an empty string rather
                // than partial text.
                xDoc.LoadXml(xml);
                string results = "";
                results += Resources.GetString("FractionManagerAnalytical") + ": " + Resources.GetString("CalibrateRotaryTray") + "\r\n";
                // Uses the same invariant-culture parse and F1 format as DisplayResults, so the
                // printed and displayed offsets match. A missing RotaryTrayOffset element makes
                // the whole result empty.
                results += "   " + Resources.GetString("Offset") + ": " + (Convert.ToSingle(xDoc.DocumentElement["RotaryTrayOffset"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat) + " " + Resources.GetString("Degrees"));
                return results;

            }
            catch(Exception ex)
            {
                TraceLog.WriteException(ex);
            }

            return "";
        }
    }
}
