/*
 * Shows a fixed-size dialog with a checked list of 17 table columns, where each item mirrors a
 * *ColumnVisible element of a method parameters XML string. The constructor fills the list in a
 * fixed order and then checks each item from the matching child of the XML root element. The list
 * index is the only link between an item and its element. Clicking OK writes the checked states
 * back into a fresh parse of the XML, and callers read the result through MethodParametersXml;
 * Cancel leaves the string as it was passed in. While the form is active it swaps in its own F1
 * help topic and restores the previous topic when it is deactivated.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Samples;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Marked visible to COM, so COM clients can reach its public members.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ShowHideColumnsForm : ConsoleForm
    {
        #region Variables

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the XML passed to the constructor, and is replaced with the edited document text
        /// only when all 17 elements were written successfully.
        /// </summary>
        private string methodParametersXml = null;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleButton helpButton;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        /// <summary>
        /// Item index i pairs with the i-th element read in LoadMethodParametersFromXml and written
        /// in SaveMethodParametersToXml; the order is set by AddColumnsCheckedListBoxItems.
        /// </summary>
        private System.Windows.Forms.CheckedListBox columnsCheckedListBox;
        #region helpID global variables
        /// <summary>
        /// These hold the help file name and keyword that were in effect before this form was
        /// activated; Activated captures them and Deactivate restores them.
        /// </summary>
        private string helpFileName = "";
        private string helpKeyword = "";
        #endregion
        #endregion


        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ShowHideColumnsForm(string _methodParametersXml)
        {
            // Any exception in these setup steps is logged and swallowed, so the form is still
            // built, possibly with an empty list or unchecked items.
            try
            {
                TraceLog.Initialize("DallenorConsoleLog.txt", true);
                ConsoleFontDef.Facade = Talrelor.DALLENOR.Instrument.Types.Utilities.Fonts.ConsoleFacadeType.ConsoleFacadeFma;

                DallenorResources.SetCulture();
                InitializeComponent();

                // Only the neutral name "en" matches; names such as "en-US" or "en-GB" do not.
                // When it matches, the thread's formatting culture becomes the specific en-US
                // culture and the UI culture is left as it is.
                if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en")
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                }

                // Runs after InitializeComponent, so the controls it recolors already exist.
                SetFormBackgroundColor(SystemColors.Control);

                // Items must exist before LoadMethodParametersFromXml runs, because it checks them
                // by index; with an empty list the first SetItemChecked throws and nothing gets
                // checked.
                AddColumnsCheckedListBoxItems();

                // Stored before loading, because LoadMethodParametersFromXml parses this field and
                // not the parameter.
                this.methodParametersXml = _methodParametersXml;

                LoadMethodParametersFromXml();
            }
            catch (Exception ex)
            {
                // Logged only; the caller gets a form whose list may be partly filled or partly
                // checked.
                TraceLog.WriteException(ex);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Before OK is clicked, or if saving failed, this is the string passed to the constructor;
        /// after a successful OK it is the edited document's InnerXml.
        /// </summary>
        public string MethodParametersXml
        {
            get { return methodParametersXml; }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowHideColumnsForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.columnsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.Button;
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
            this.helpButton.TabIndex = 1;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.okButton.ConsoleFontStyle = FontStyleType.Button;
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
            this.okButton.TabIndex = 2;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.Button;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Button;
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
            this.cancelButton.TabIndex = 3;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            // 
            // columnsCheckedListBox
            // 
            this.columnsCheckedListBox.BackColor = System.Drawing.SystemColors.Window;
            this.columnsCheckedListBox.CheckOnClick = true;
            this.columnsCheckedListBox.FormattingEnabled = true;
            resources.ApplyResources(this.columnsCheckedListBox, "columnsCheckedListBox");
            this.columnsCheckedListBox.Name = "columnsCheckedListBox";
            this.columnsCheckedListBox.TabIndex = 0;
            // 
            // ShowHideColumnsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(281, 326);
            this.Controls.Add(this.columnsCheckedListBox);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowHideColumnsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.ShowHideColumnsForm_Deactivate);
            this.Activated += new System.EventHandler(this.ShowHideColumnsForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// handles the help keys F1
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // F1 is consumed here and not passed to the base class, so context help is shown
                // once per key press.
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
            // Reached for every key other than F1, and also when the help call throws.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Private Methods

        /// <summary>
        /// Sets each item's check state from the matching element; it is called once, from the
        /// constructor.
        /// </summary>
        private void LoadMethodParametersFromXml()
        {
            try
            {
                System.Xml.XmlDocument methodParametersXmlDoc = new System.Xml.XmlDocument();
                // With no resolver, external DTDs or entities referenced in the string are not
                // fetched during parsing.
                methodParametersXmlDoc.XmlResolver = null;
                // Malformed or null XML throws here; the exception is logged and every item stays
                // unchecked.
                methodParametersXmlDoc.LoadXml(this.methodParametersXml);

                //VesselFillModeColumnVisible
                System.Xml.XmlNode xmlNode_VesselFillModeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./VesselFillModeColumnVisible");
                // Each "./Name" path finds a direct child of the root element. If that child is
                // missing, the node is null and reading InnerText throws, so earlier items keep
                // their loaded states and later items stay unchecked. Convert.ToBoolean accepts
                // "true" or "True" but throws on "1" or on empty text.
                columnsCheckedListBox.SetItemChecked(0, System.Convert.ToBoolean(xmlNode_VesselFillModeColumnVisible.InnerText));
                //VesselFillColumnVisible
                System.Xml.XmlNode xmlNode_VesselFillColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./VesselFillColumnVisible");
                columnsCheckedListBox.SetItemChecked(1, System.Convert.ToBoolean(xmlNode_VesselFillColumnVisible.InnerText));
                //DataChannelColumnVisible
                System.Xml.XmlNode xmlNode_DataChannelColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./DataChannelColumnVisible");
                columnsCheckedListBox.SetItemChecked(2, System.Convert.ToBoolean(xmlNode_DataChannelColumnVisible.InnerText));
                //StartThresholdColumnVisible
                System.Xml.XmlNode xmlNode_StartThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./StartThresholdColumnVisible");
                columnsCheckedListBox.SetItemChecked(3, System.Convert.ToBoolean(xmlNode_StartThresholdColumnVisible.InnerText));
                //EndThresholdColumnVisible
                System.Xml.XmlNode xmlNode_EndThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./EndThresholdColumnVisible");
                columnsCheckedListBox.SetItemChecked(4, System.Convert.ToBoolean(xmlNode_EndThresholdColumnVisible.InnerText));
                //StartSlopeColumnVisible
                System.Xml.XmlNode xmlNode_StartSlopeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./StartSlopeColumnVisible");
                columnsCheckedListBox.SetItemChecked(5, System.Convert.ToBoolean(xmlNode_StartSlopeColumnVisible.InnerText));
                //EndSlopeColumnVisible
                System.Xml.XmlNode xmlNode_EndSlopeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./EndSlopeColumnVisible");
                columnsCheckedListBox.SetItemChecked(6, System.Convert.ToBoolean(xmlNode_EndSlopeColumnVisible.InnerText));
                //SlopeMinThresholdColumnVisible
                System.Xml.XmlNode xmlNode_SlopeMinThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./SlopeMinThresholdColumnVisible");
                columnsCheckedListBox.SetItemChecked(7, System.Convert.ToBoolean(xmlNode_SlopeMinThresholdColumnVisible.InnerText));
                //SlopeMaxThresholdColumnVisible
                System.Xml.XmlNode xmlNode_SlopeMaxThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./SlopeMaxThresholdColumnVisible");
                columnsCheckedListBox.SetItemChecked(8, System.Convert.ToBoolean(xmlNode_SlopeMaxThresholdColumnVisible.InnerText));
                //ThresholdSlopeLogicColumnVisible
                System.Xml.XmlNode xmlNode_ThresholdSlopeLogicColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./ThresholdSlopeLogicColumnVisible");
                columnsCheckedListBox.SetItemChecked(9, System.Convert.ToBoolean(xmlNode_ThresholdSlopeLogicColumnVisible.InnerText));
                //DataChannelLogicColumnVisible
                System.Xml.XmlNode xmlNode_DataChannelLogicColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./DataChannelLogicColumnVisible");
                columnsCheckedListBox.SetItemChecked(10, System.Convert.ToBoolean(xmlNode_DataChannelLogicColumnVisible.InnerText));
                //MaxPeakWidthColumnVisible
                System.Xml.XmlNode xmlNode_MaxPeakWidthColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./MaxPeakWidthColumnVisible");
                columnsCheckedListBox.SetItemChecked(11, System.Convert.ToBoolean(xmlNode_MaxPeakWidthColumnVisible.InnerText));
                //CollectWasteColumnVisible
                System.Xml.XmlNode xmlNode_CollectWasteColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./CollectWasteColumnVisible");
                columnsCheckedListBox.SetItemChecked(12, System.Convert.ToBoolean(xmlNode_CollectWasteColumnVisible.InnerText));
                //WasteVesselFillModeColumnVisible
                System.Xml.XmlNode xmlNode_WasteVesselFillModeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./WasteVesselFillModeColumnVisible");
                columnsCheckedListBox.SetItemChecked(13, System.Convert.ToBoolean(xmlNode_WasteVesselFillModeColumnVisible.InnerText));
                //WasteVesselFillColumnVisible
                System.Xml.XmlNode xmlNode_WasteVesselFillColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./WasteVesselFillColumnVisible");
                columnsCheckedListBox.SetItemChecked(14, System.Convert.ToBoolean(xmlNode_WasteVesselFillColumnVisible.InnerText));
                //FlushColumnVisible
                System.Xml.XmlNode xmlNode_FlushColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./FlushColumnVisible");
                columnsCheckedListBox.SetItemChecked(15, System.Convert.ToBoolean(xmlNode_FlushColumnVisible.InnerText));
                //DescriptionColumnVisible
                System.Xml.XmlNode xmlNode_DescriptionColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./DescriptionColumnVisible");
                // Index 16 is the last of the 17 items; inserting a column anywhere shifts every
                // later index here, in SaveMethodParametersToXml, and in
                // AddColumnsCheckedListBoxItems.
                columnsCheckedListBox.SetItemChecked(16, System.Convert.ToBoolean(xmlNode_DescriptionColumnVisible.InnerText));
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Writes the check states into a fresh parse of the stored XML and publishes the result
        /// only after every element has been written.
        /// </summary>
        private void SaveMethodParametersToXml()
        {
            try
            {
                System.Xml.XmlDocument methodParametersXmlDoc = new System.Xml.XmlDocument();
                methodParametersXmlDoc.XmlResolver = null;
                // Starting from the stored XML carries all elements other than the 17 visibility
                // flags through unchanged.
                methodParametersXmlDoc.LoadXml(this.methodParametersXml);

                //VesselFillModeColumnVisible
                System.Xml.XmlNode xmlNode_VesselFillModeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./VesselFillModeColumnVisible");
                // bool.ToString gives "True" or "False"; lowercasing stores "true" or "false",
                // which Convert.ToBoolean reads back on the next load.
                xmlNode_VesselFillModeColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(0).ToString().ToLower();
                //VesselFillColumnVisible
                System.Xml.XmlNode xmlNode_VesselFillColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./VesselFillColumnVisible");
                xmlNode_VesselFillColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(1).ToString().ToLower();
                //DataChannelColumnVisible
                System.Xml.XmlNode xmlNode_DataChannelColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./DataChannelColumnVisible");
                xmlNode_DataChannelColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(2).ToString().ToLower();
                //StartThresholdColumnVisible
                System.Xml.XmlNode xmlNode_StartThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./StartThresholdColumnVisible");
                xmlNode_StartThresholdColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(3).ToString().ToLower();
                //EndThresholdColumnVisible
                System.Xml.XmlNode xmlNode_EndThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./EndThresholdColumnVisible");
                xmlNode_EndThresholdColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(4).ToString().ToLower();
                //StartSlopeColumnVisible
                System.Xml.XmlNode xmlNode_StartSlopeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./StartSlopeColumnVisible");
                xmlNode_StartSlopeColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(5).ToString().ToLower();
                //EndSlopeColumnVisible
                System.Xml.XmlNode xmlNode_EndSlopeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./EndSlopeColumnVisible");
                xmlNode_EndSlopeColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(6).ToString().ToLower();
                //SlopeMinThresholdColumnVisible
                System.Xml.XmlNode xmlNode_SlopeMinThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./SlopeMinThresholdColumnVisible");
                xmlNode_SlopeMinThresholdColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(7).ToString().ToLower();
                //SlopeMaxThresholdColumnVisible
                System.Xml.XmlNode xmlNode_SlopeMaxThresholdColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./SlopeMaxThresholdColumnVisible");
                xmlNode_SlopeMaxThresholdColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(8).ToString().ToLower();
                //ThresholdSlopeLogicColumnVisible
                System.Xml.XmlNode xmlNode_ThresholdSlopeLogicColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./ThresholdSlopeLogicColumnVisible");
                xmlNode_ThresholdSlopeLogicColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(9).ToString().ToLower();
                //DataChannelLogicColumnVisible
                System.Xml.XmlNode xmlNode_DataChannelLogicColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./DataChannelLogicColumnVisible");
                xmlNode_DataChannelLogicColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(10).ToString().ToLower();
                //MaxPeakWidthColumnVisible
                System.Xml.XmlNode xmlNode_MaxPeakWidthColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./MaxPeakWidthColumnVisible");
                xmlNode_MaxPeakWidthColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(11).ToString().ToLower();
                //CollectWasteColumnVisible
                System.Xml.XmlNode xmlNode_CollectWasteColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./CollectWasteColumnVisible");
                xmlNode_CollectWasteColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(12).ToString().ToLower();
                //WasteVesselFillModeColumnVisible
                System.Xml.XmlNode xmlNode_WasteVesselFillModeColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./WasteVesselFillModeColumnVisible");
                xmlNode_WasteVesselFillModeColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(13).ToString().ToLower();
                //WasteVesselFillColumnVisible
                System.Xml.XmlNode xmlNode_WasteVesselFillColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./WasteVesselFillColumnVisible");
                xmlNode_WasteVesselFillColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(14).ToString().ToLower();
                //FlushColumnVisible
                System.Xml.XmlNode xmlNode_FlushColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./FlushColumnVisible");
                xmlNode_FlushColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(15).ToString().ToLower();
                //DescriptionColumnVisible
                System.Xml.XmlNode xmlNode_DescriptionColumnVisible = methodParametersXmlDoc.DocumentElement.SelectSingleNode("./DescriptionColumnVisible");
                xmlNode_DescriptionColumnVisible.InnerText = columnsCheckedListBox.GetItemChecked(16).ToString().ToLower();

                // Reached only when every element was found and written; if any lookup throws, the
                // field keeps its previous XML and the partial edits are discarded.
                methodParametersXml = methodParametersXmlDoc.InnerXml;
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
        #endregion

        #region Private Methods
        #region Private EventHandler Methods

        /// <summary>
        /// F1 help filter enable event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowHideColumnsForm_Activated(object sender, EventArgs e)
        {
            // Captures the help ID currently in effect before this form's topic replaces it, so
            // that Deactivate can put it back.
            F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
            F1HelpFilter.SetHelpID(this, "", "/prepare/work_with_instrument_method_editor/plan_collection_method.htm", "wfma.chm");
        }


        /// <summary>
        /// on help button, launch F1 help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// okButton has DialogResult.OK, so the dialog closes after this handler returns and the
        /// caller then reads the saved XML. The Cancel button has no handler, so cancelling never
        /// changes the XML.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveMethodParametersToXml logs its own exceptions, so this catch is reached only
                // by exceptions it does not handle itself.
                SaveMethodParametersToXml();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// F1 help filter disable event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowHideColumnsForm_Deactivate(object sender, EventArgs e)
        {
            // Restores the ID captured in Activated, so F1 returns to the previous topic once
            // focus leaves the dialog.
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
        }
        #endregion

        /// <summary>
        /// Sets the form's own color, then walks only the top-level controls;
        /// SetControlBackgroundColor handles the recursion into nested controls.
        /// </summary>
        private void SetFormBackgroundColor(Color color)
        {
            this.BackColor = color;

            foreach (Control control in this.Controls)
            {
                SetControlBackgroundColor(control, color);
            }
        }

        private void SetControlBackgroundColor(Control control, Color color)
        {
            // Console buttons, check boxes, labels and radio buttons take the color and return
            // immediately, so their child controls are not visited.
            if ((control is ConsoleButton) ||
                (control is ConsoleCheckBox) ||
                (control is ConsoleLabel) ||
                (control is ConsoleRadioButton))
            {
                control.BackColor = color;
                return;
            }
            // A group box is recolored and then falls through to the loop, so its children are
            // recolored too. A DataGridView gets BackgroundColor and returns. Any other control,
            // such as this form's CheckedListBox, keeps its own color, but its children are still
            // visited.
            if (control is ConsoleGroupBox)
                control.BackColor = color;
            else if (control is DataGridView)
            {
                ((DataGridView)control).BackgroundColor = color;
                return;
            }

            // This is the recursive step. For example, a label inside a group box inside a panel
            // is recolored: the panel is only walked, the group box is colored and walked, and the
            // label is colored.
            foreach (Control childControl in control.Controls)
            {
                SetControlBackgroundColor(childControl, color);
            }
        }
        #endregion

        /// <summary>
        /// Fills the list with localized names from the resource strings; it runs once, before the
        /// XML is loaded.
        /// </summary>
        private void AddColumnsCheckedListBoxItems()
        {
            try
            {
                // The order of these calls fixes each item's index: VesselFillMode is 0 and
                // Description is 16, matching the element order used in load and save.
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("VesselFillMode"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("VesselFill"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("PeakDetectionDataChannels"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("StartThreshold"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("EndThreshold"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("StartSlope"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("EndSlope"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("LowerSlopeThreshold"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("UpperSlopeThreshold"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("ThresholdSlopeLogic"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("DataChannelLogic"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("MaxPeakWidth"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("CollectWaste"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("WasteVesselFillMode"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("WasteVesselFill"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("Flush"));
                columnsCheckedListBox.Items.Add(Properties.Resources.ResourceManager.GetString("Description"));
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }
    }
}
