/*
 * Shows a modal dialog that picks the starting column layout of a collection event table and
 * writes that choice into an XML string of method parameters. The constructor stores the XML, and
 * the OK button's Click handler rewrites the visibility flags of twenty named child elements and
 * stores the result back in the same field, which callers read through MethodParametersXml. Two
 * radio buttons choose time mode or peak detection mode. The threshold and slope check boxes are
 * enabled only in peak detection mode, and their handlers keep at least one of them checked. While
 * the form is active, F1 and the Help button show this form's help topic, and the previous help
 * topic is restored on deactivation.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Talrelor.DALLENOR;
using Microsoft.Samples;
using System.Xml;

#endregion

namespace Talrelor.DALLENOR
{
    [ComVisibleAttribute(true)]
    public class InitialCollectionEventTableLayoutForm : ConsoleForm
    {
        /// <summary>
        /// Each control field is created and wired in InitializeComponent, so all of them are null
        /// until that call has run.
        /// </summary>
        Microsoft.Samples.LocalizationFilter localizationFilter1;
        ConsoleButton helpButton;
        ConsoleButton okButton;
        ConsoleButton cancelButton;
        ConsoleLabel topMessageLabel;
        ConsoleLabel bottomMessageLabel;
        ConsoleRadioButton timeRadioButton;
        ConsoleRadioButton peakDetectionRadioButton;
        ConsoleCheckBox slopeCheckBox;
        ConsoleCheckBox thresholdCheckBox;
        /// <summary>
        /// Holds the caller's XML until OK is clicked, then holds the rewritten XML. It stays null
        /// if the constructor fails before the assignment at its end.
        /// </summary>
        string methodParametersXml = null;

        /// <summary>
        /// These two fields hold the help file and keyword that were active before this form was
        /// activated, so that Deactivate can restore them.
        /// </summary>
        string helpFileName = "";
        string helpKeyword = "";
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every step runs inside one try block, so an exception is logged and the form is still
        /// built in whatever state it reached. TraceLog is initialized first so that later failures
        /// in this constructor can be logged.
        /// </summary>
        public InitialCollectionEventTableLayoutForm(string _methodParametersXml)
        {
            try
            {
                TraceLog.Initialize("DallenorConsoleLog.txt", true);

                ConsoleFontDef.Facade = ConsoleFacadeType.New;

                DallenorResources.SetCulture();

                // This must run before SetFormBackgroundColor, because that method walks
                // this.Controls and would find no children before this call.
                InitializeComponent();

                // The match is exact: the neutral culture "en" sets the formatting culture to
                // en-US, while a UI culture such as "en-GB" or "de" leaves it unchanged.
                if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en")
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

                // This replaces the GreenYellow back colors set in InitializeComponent with the
                // system control color.
                SetFormBackgroundColor(Color.FromKnownColor(KnownColor.Control));

                methodParametersXml = _methodParametersXml;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Read-only access to the XML. It returns the caller's original string unless
        /// OkButton_Click finished without an exception.
        /// </summary>
        public string MethodParametersXml
        {
            get
            {
                return methodParametersXml;
            }
        }

        /// <summary>
        /// F1 is consumed here and returns true, so no control gets the key. Any other key, or an
        /// F1 whose help call threw and was logged, goes on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (keyData == Keys.F1)
                {
                    F1HelpFilter.ShowContextHelp();
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// GetHelpID must come before SetHelpID, so the saved values are the previous topic and not
        /// this form's topic.
        /// </summary>
        private void InitialCollectionEventTableLayoutForm_Activated(object sender, System.EventArgs e)
        {
            F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
            F1HelpFilter.SetHelpID(this, "", "/prepare/work_with_instrument_method_editor/plan_collection_method.htm", "calneza.chm");
        }

        /// <summary>
        /// Selecting time mode clears this radio button and fires this handler, which disables both
        /// check boxes. Their checked state is kept, so OkButton_Click tests timeRadioButton first.
        /// </summary>
        private void PeakDetectionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            thresholdCheckBox.Enabled = peakDetectionRadioButton.Checked;
            slopeCheckBox.Enabled = peakDetectionRadioButton.Checked;
        }

        /// <summary>
        /// This handler and SlopeCheckBox_CheckedChanged keep at least one box checked. For
        /// example, with slope unchecked, clearing threshold makes this handler re-check slope.
        /// That change fires SlopeCheckBox_CheckedChanged, which finds threshold false and slope
        /// true and does nothing, so the two handlers do not loop.
        /// </summary>
        private void ThresholdCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!thresholdCheckBox.Checked && !slopeCheckBox.Checked)
                slopeCheckBox.Checked = true;
        }

        /// <summary>
        /// This mirrors ThresholdCheckBox_CheckedChanged: clearing slope while threshold is already
        /// clear re-checks threshold.
        /// </summary>
        private void SlopeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!thresholdCheckBox.Checked && !slopeCheckBox.Checked)
                thresholdCheckBox.Checked = true;
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Each flag is located as a direct child of the root element. If one is missing,
        /// SelectSingleNode returns null and the first write to it throws; the exception is logged
        /// and the stored XML is left unchanged.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                XmlDocument methodParametersXmlDocument = new XmlDocument();
                methodParametersXmlDocument.LoadXml(methodParametersXml);

                XmlNode actionColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./ActionColumnVisible");
                XmlNode startTimeColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./StartTimeColumnVisible");
                XmlNode endTimeColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./EndTimeColumnVisible");
                XmlNode vesselFillModeColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./VesselFillModeColumnVisible");
                XmlNode vesselFillColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./VesselFillColumnVisible");
                XmlNode dataChannelColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./DataChannelColumnVisible");
                XmlNode startThresholdColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./StartThresholdColumnVisible");
                XmlNode endThresholdColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./EndThresholdColumnVisible");
                XmlNode startSlopeColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./StartSlopeColumnVisible");
                XmlNode endSlopeColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./EndSlopeColumnVisible");
                XmlNode slopeMinThresholdColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./SlopeMinThresholdColumnVisible");
                XmlNode slopeMaxThresholdColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./SlopeMaxThresholdColumnVisible");
                XmlNode thresholdSlopeLogicColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./ThresholdSlopeLogicColumnVisible");
                XmlNode dataChannelLogicColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./DataChannelLogicColumnVisible");
                XmlNode maxPeakWidthColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./MaxPeakWidthColumnVisible");
                XmlNode collectWasteColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./CollectWasteColumnVisible");
                XmlNode wasteVesselFillModeColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./WasteVesselFillModeColumnVisible");
                XmlNode wasteVesselFillColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./WasteVesselFillColumnVisible");
                XmlNode flushColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./FlushColumnVisible");
                XmlNode descriptionColumnVisibleNode = methodParametersXmlDocument.DocumentElement.SelectSingleNode("./DescriptionColumnVisible");

                // Each branch writes all twenty flags as the lowercase strings "true" or "false".
                // Vessel fill mode, vessel fill, waste vessel fill mode, waste vessel fill and
                // flush are false in every branch, while action, start time, end time and
                // description are true in every branch.
                if (timeRadioButton.Checked)
                {
                    actionColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    vesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    vesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    dataChannelColumnVisibleNode.InnerText = false.ToString().ToLower();
                    startThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    endThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    startSlopeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    endSlopeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    slopeMinThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    slopeMaxThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    thresholdSlopeLogicColumnVisibleNode.InnerText = false.ToString().ToLower();
                    dataChannelLogicColumnVisibleNode.InnerText = false.ToString().ToLower();
                    maxPeakWidthColumnVisibleNode.InnerText = false.ToString().ToLower();
                    collectWasteColumnVisibleNode.InnerText = false.ToString().ToLower();
                    wasteVesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    wasteVesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    flushColumnVisibleNode.InnerText = false.ToString().ToLower();
                    descriptionColumnVisibleNode.InnerText = true.ToString().ToLower();
                }
                else if (thresholdCheckBox.Checked && !slopeCheckBox.Checked)
                {
                    actionColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    vesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    vesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    dataChannelColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startSlopeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    endSlopeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    slopeMinThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    slopeMaxThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    thresholdSlopeLogicColumnVisibleNode.InnerText = false.ToString().ToLower();
                    dataChannelLogicColumnVisibleNode.InnerText = true.ToString().ToLower();
                    maxPeakWidthColumnVisibleNode.InnerText = true.ToString().ToLower();
                    collectWasteColumnVisibleNode.InnerText = true.ToString().ToLower();
                    wasteVesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    wasteVesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    flushColumnVisibleNode.InnerText = false.ToString().ToLower();
                    descriptionColumnVisibleNode.InnerText = true.ToString().ToLower();
                }
                else if (!thresholdCheckBox.Checked && slopeCheckBox.Checked)
                {
                    actionColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    vesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    vesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    dataChannelColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    endThresholdColumnVisibleNode.InnerText = false.ToString().ToLower();
                    startSlopeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endSlopeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    slopeMinThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    slopeMaxThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    thresholdSlopeLogicColumnVisibleNode.InnerText = false.ToString().ToLower();
                    dataChannelLogicColumnVisibleNode.InnerText = true.ToString().ToLower();
                    maxPeakWidthColumnVisibleNode.InnerText = true.ToString().ToLower();
                    collectWasteColumnVisibleNode.InnerText = true.ToString().ToLower();
                    wasteVesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    wasteVesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    flushColumnVisibleNode.InnerText = false.ToString().ToLower();
                    descriptionColumnVisibleNode.InnerText = true.ToString().ToLower();
                }
                else if (thresholdCheckBox.Checked && slopeCheckBox.Checked)
                {
                    actionColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endTimeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    vesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    vesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    dataChannelColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    startSlopeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    endSlopeColumnVisibleNode.InnerText = true.ToString().ToLower();
                    slopeMinThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    slopeMaxThresholdColumnVisibleNode.InnerText = true.ToString().ToLower();
                    thresholdSlopeLogicColumnVisibleNode.InnerText = true.ToString().ToLower();
                    dataChannelLogicColumnVisibleNode.InnerText = true.ToString().ToLower();
                    maxPeakWidthColumnVisibleNode.InnerText = true.ToString().ToLower();
                    collectWasteColumnVisibleNode.InnerText = true.ToString().ToLower();
                    wasteVesselFillModeColumnVisibleNode.InnerText = false.ToString().ToLower();
                    wasteVesselFillColumnVisibleNode.InnerText = false.ToString().ToLower();
                    flushColumnVisibleNode.InnerText = false.ToString().ToLower();
                    descriptionColumnVisibleNode.InnerText = true.ToString().ToLower();
                }

                // The document is serialized back even when no branch matched, so the string can
                // differ in formatting from the input while its flags stay the same.
                methodParametersXml = methodParametersXmlDocument.InnerXml;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This restores the help topic saved in the Activated handler.
        /// </summary>
        private void InitialCollectionEventTableLayoutForm_Deactivate(object sender, System.EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
        }

        private void SetFormBackgroundColor(Color color)
        {
            this.BackColor = color;
            foreach (Control control in this.Controls)
                SetControlBackgroundColor(control, color);
        }

        /// <summary>
        /// Buttons, check boxes, labels and radio buttons are recolored and not searched further. A
        /// group box is recolored and then searched. A DataGridView gets its BackgroundColor set
        /// and is not searched. Any other container is not recolored itself, but its children are.
        /// </summary>
        private void SetControlBackgroundColor(Control control, Color color)
        {
            if (control is ConsoleButton || control is ConsoleCheckBox || control is ConsoleLabel ||
                control is ConsoleRadioButton)
            {
                control.BackColor = color;
                return;
            }
            else if (control is ConsoleGroupBox)
            {
                control.BackColor = color;
            }
            else if (control is DataGridView)
            {
                ((DataGridView)control).BackgroundColor = color;     
                return;
            }

            foreach (Control childControl in control.Controls)
                SetControlBackgroundColor(childControl, color);
        }

        /// <summary>
        /// Only the components container is disposed here. The child controls are owned by
        /// this.Controls and are released by the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the event handlers. The starting state is
        /// time mode checked, with both check boxes checked but disabled. OK and Cancel also act as
        /// the Accept and Cancel buttons and set DialogResult, and the Activated and Deactivate
        /// handlers manage the help topic.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitialCollectionEventTableLayoutForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
            this.okButton = new Talrelor.DALLENOR.ConsoleButton();
            this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
            this.topMessageLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.bottomMessageLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.timeRadioButton = new Talrelor.DALLENOR.ConsoleRadioButton();
            this.peakDetectionRadioButton = new Talrelor.DALLENOR.ConsoleRadioButton();
            this.slopeCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            this.thresholdCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMessageLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMessageLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakDetectionRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slopeCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 6;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 7;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 8;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // topMessageLabel
            // 
            this.topMessageLabel.BackColor = System.Drawing.SystemColors.Control;
            this.topMessageLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.topMessageLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.topMessageLabel.DecimalPlaces = -1;
            this.topMessageLabel.Exclusive = false;
            this.topMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.topMessageLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.topMessageLabel, "topMessageLabel");
            this.topMessageLabel.Name = "topMessageLabel";
            this.topMessageLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Decimal;
            this.topMessageLabel.Offline = false;
            this.topMessageLabel.TabIndex = 0;
            this.topMessageLabel.WordWrap = false;
            // 
            // bottomMessageLabel
            // 
            this.bottomMessageLabel.BackColor = System.Drawing.SystemColors.Control;
            this.bottomMessageLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.bottomMessageLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.bottomMessageLabel.DecimalPlaces = -1;
            this.bottomMessageLabel.Exclusive = false;
            this.bottomMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bottomMessageLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.bottomMessageLabel, "bottomMessageLabel");
            this.bottomMessageLabel.Name = "bottomMessageLabel";
            this.bottomMessageLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Decimal;
            this.bottomMessageLabel.Offline = false;
            this.bottomMessageLabel.TabIndex = 5;
            this.bottomMessageLabel.WordWrap = false;
            // 
            // timeRadioButton
            // 
            this.timeRadioButton.AutoSize = true;
            this.timeRadioButton.BackColor = System.Drawing.Color.GreenYellow;
            this.timeRadioButton.Checked = true;
            this.timeRadioButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.timeRadioButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.timeRadioButton.Exclusive = false;
            this.timeRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.timeRadioButton.ForeColor = System.Drawing.Color.Black;
            this.timeRadioButton.HasError = false;
            this.timeRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.timeRadioButton, "timeRadioButton");
            this.timeRadioButton.Name = "timeRadioButton";
            this.timeRadioButton.Offline = false;
            this.timeRadioButton.TabIndex = 1;
            this.timeRadioButton.TabStop = true;
            this.timeRadioButton.ToolTip = "";
            this.timeRadioButton.UseVisualStyleBackColor = false;
            // 
            // peakDetectionRadioButton
            // 
            this.peakDetectionRadioButton.AutoSize = true;
            this.peakDetectionRadioButton.BackColor = System.Drawing.Color.GreenYellow;
            this.peakDetectionRadioButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.peakDetectionRadioButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.peakDetectionRadioButton.Exclusive = false;
            this.peakDetectionRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.peakDetectionRadioButton.ForeColor = System.Drawing.Color.Black;
            this.peakDetectionRadioButton.HasError = false;
            this.peakDetectionRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.peakDetectionRadioButton, "peakDetectionRadioButton");
            this.peakDetectionRadioButton.Name = "peakDetectionRadioButton";
            this.peakDetectionRadioButton.Offline = false;
            this.peakDetectionRadioButton.TabIndex = 2;
            this.peakDetectionRadioButton.ToolTip = "";
            this.peakDetectionRadioButton.UseVisualStyleBackColor = false;
            this.peakDetectionRadioButton.CheckedChanged += new System.EventHandler(this.PeakDetectionRadioButton_CheckedChanged);
            // 
            // slopeCheckBox
            // 
            this.slopeCheckBox.AutoSize = true;
            this.slopeCheckBox.BackColor = System.Drawing.Color.GreenYellow;
            this.slopeCheckBox.Checked = true;
            this.slopeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.slopeCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.slopeCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.slopeCheckBox.Enabled = false;
            this.slopeCheckBox.Exclusive = false;
            this.slopeCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.slopeCheckBox.ForeColor = System.Drawing.Color.Black;
            this.slopeCheckBox.HasError = false;
            this.slopeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.slopeCheckBox, "slopeCheckBox");
            this.slopeCheckBox.Name = "slopeCheckBox";
            this.slopeCheckBox.Offline = false;
            this.slopeCheckBox.TabIndex = 4;
            this.slopeCheckBox.ToolTip = "";
            this.slopeCheckBox.UseVisualStyleBackColor = false;
            this.slopeCheckBox.CheckedChanged += new System.EventHandler(this.SlopeCheckBox_CheckedChanged);
            // 
            // thresholdCheckBox
            // 
            this.thresholdCheckBox.AutoSize = true;
            this.thresholdCheckBox.BackColor = System.Drawing.Color.GreenYellow;
            this.thresholdCheckBox.Checked = true;
            this.thresholdCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.thresholdCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Inherit;
            this.thresholdCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Inherit;
            this.thresholdCheckBox.Enabled = false;
            this.thresholdCheckBox.Exclusive = false;
            this.thresholdCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.thresholdCheckBox.ForeColor = System.Drawing.Color.Black;
            this.thresholdCheckBox.HasError = false;
            this.thresholdCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.thresholdCheckBox, "thresholdCheckBox");
            this.thresholdCheckBox.Name = "thresholdCheckBox";
            this.thresholdCheckBox.Offline = false;
            this.thresholdCheckBox.TabIndex = 3;
            this.thresholdCheckBox.ToolTip = "";
            this.thresholdCheckBox.UseVisualStyleBackColor = false;
            this.thresholdCheckBox.CheckedChanged += new System.EventHandler(this.ThresholdCheckBox_CheckedChanged);
            // 
            // InitialCollectionEventTableLayoutForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(354, 292);
            this.Controls.Add(this.slopeCheckBox);
            this.Controls.Add(this.thresholdCheckBox);
            this.Controls.Add(this.peakDetectionRadioButton);
            this.Controls.Add(this.timeRadioButton);
            this.Controls.Add(this.bottomMessageLabel);
            this.Controls.Add(this.topMessageLabel);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitialCollectionEventTableLayoutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.InitialCollectionEventTableLayoutForm_Deactivate);
            this.Activated += new System.EventHandler(this.InitialCollectionEventTableLayoutForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topMessageLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomMessageLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.peakDetectionRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slopeCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
