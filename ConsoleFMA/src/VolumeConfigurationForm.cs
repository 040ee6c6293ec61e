/*
 * Shows and edits two fraction manager delay volumes, read from the configuration XML that the
 * remote interface returns, and shows the syringe size as read-only text. The constructor that
 * takes the interface fills the controls through LoadConfiguration, which reads the element values
 * with the invariant culture and disables editing when any read step fails. OK parses the boxes
 * with the resource number format, writes the detector volume and then the needle volume through
 * the interface setters, and closes. Activated saves the application's F1 help target and points
 * it at this dialog's page, and Deactivate puts the saved target back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.Globalization;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Summary for VolumeConfigurationForm.
    /// </summary>
    [ComVisible(false)]
    public class VolumeConfigurationForm : ConsoleForm
    {
        /// <summary>
        /// The instrument stores the delay volume including this outlet share, but the dialog shows
        /// and accepts it without. The share is subtracted on load and added back on OK. For
        /// example, a stored 5.0 uL shows as 4.2, and an entry of 4.2 is written as 5.0.
        /// </summary>
        private const float FlowCellOutletVolumeUl = 0.8f;

        private ConsoleLabel detectorToFractionManagerLabel;
        private ConsoleLabel needleLabel;
        private ConsoleLabel syringeLabel;
        /// <summary>
        /// These two boxes hold the only values OK sends back. The syringe size is shown only as
        /// text in syringeValueLabel.
        /// </summary>
        private ConsoleTextBox detectorToFractionManagerTextBox;
        private ConsoleTextBox needleTextBox;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleLabel detectorToFractionManagerUnitsLabel;
        private ConsoleLabel syringeValueLabel;
        private ConsoleLabel needleUnitsLabel;
        private ConsoleButton helpButton;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;

        /// <summary>
        /// This is null after the parameterless constructor, so LoadConfiguration and OK both check
        /// it before any call.
        /// </summary>
        private Talrelor.DALLENOR.Remote.IRemoteFMA iRemoteFMA = null;

        /// Online help file name
        private string helpFileName = "";
        /// Online help keyword
        private string helpKeyword = "";

        #region Constructors and destructor

        /// <summary>
        /// This constructor loads nothing and leaves the interface null, so OK never writes or
        /// closes.
        /// </summary>
        public VolumeConfigurationForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_iRemoteFMA">IRemoteFMA self interface</param>
        public VolumeConfigurationForm(Talrelor.DALLENOR.Remote.IRemoteFMA _iRemoteFMA)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This must be set before LoadConfiguration, which reads it.
            this.iRemoteFMA = _iRemoteFMA;
            // This runs after InitializeComponent because it writes into the text boxes and may
            // disable them and the OK button.
            this.LoadConfiguration();
        }

        #endregion

        #region Methods

        #region callbacks

        /// <summary>
        /// On load user control values
        /// </summary>
        private void LoadConfiguration()
        {
            bool exists = false;
            // Any exception from the property read, the XML parsing or a number conversion is
            // caught here, so a bad configuration never makes construction fail.
            try
            {
                if (this.iRemoteFMA != null)
                {
                    // The whole configuration arrives as one XML string. Each value is the text of
                    // a child element of its root.
                    string xml = this.iRemoteFMA.FractionManagerConfigXml;
                    if (!string.IsNullOrEmpty(xml))
                    {
                        XmlDocument doc = new XmlDocument();
                        // Malformed XML throws here and goes to the catch below, before any
                        // control is filled.
                        doc.LoadXml(xml);

                        XmlNode node = doc.DocumentElement;

                        // A missing element throws here, and the catch below logs it, so the edit
                        // fields end up disabled.
                        float detectorToFraction = (Convert.ToSingle(node["DetectorToFractionManagerVolumeUl"].InnerText, CultureInfo.InvariantCulture) - FlowCellOutletVolumeUl);
                        // The stored text is parsed with the invariant culture but shown with
                        // DallenorResources.NumericFormat. OK parses with that same format, so the
                        // separator the user sees is the one OK expects.
                        this.detectorToFractionManagerTextBox.Text = detectorToFraction.ToString("F1", DallenorResources.NumericFormat);
                        // The needle volume is shown as stored, with no outlet offset.
                        this.needleTextBox.Text = Convert.ToSingle(node["NeedleVolumeUl"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat);

                        // Each comparison below is exact and case sensitive. Text with extra
                        // whitespace or different casing also falls through to 0.
                        float syringeSize = 0;
                        // Any other text leaves the size at 0, which is shown as 0.0.
                        if (node["SyringeSize"].InnerText == "SyringeSize12p5_0")
                            syringeSize = 12.5f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize25_1")
                            syringeSize = 25.0f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize50_2")
                            syringeSize = 50.0f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize100_3")
                            syringeSize = 100.0f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize250_4")
                            syringeSize = 250.0f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize500_5")
                            syringeSize = 500.0f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize1000_6")
                            syringeSize = 1000.0f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize2500_7")
                            syringeSize = 2500.0f;
                        else if (node["SyringeSize"].InnerText == "SyringeSize5000_8")
                            syringeSize = 5000.0f;
                        // For example, SyringeSize25_1 shows as 25.0 in the resource number
                        // format, followed by a space and the Ul resource string.
                        this.syringeValueLabel.Text = syringeSize.ToString("F1", DallenorResources.NumericFormat) + " " + Resources.GetString("Ul");

                        // This is set only after every field was filled, so a partial read still
                        // disables editing.
                        exists = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is only logged and the form still opens. The check below decides
                // what stays editable.
                TraceLog.WriteException(exception);
            }

            // No interface, empty XML or a read failure leaves the edit fields and OK disabled, so
            // values that were never read cannot be written back.
            if (!exists)
            {
                // Text written before a failure stays visible in the boxes, but it can no longer
                // be edited or sent.
                this.detectorToFractionManagerTextBox.Enabled = false;
                this.needleTextBox.Enabled = false;
                this.okButton.Enabled = false;
            }
        }

        /// <summary> 
        /// Called on activated
        /// </summary>
        private void VolumeConfigurationForm_Activated(object sender, EventArgs e)
        {
            // Save application window F1 help file and keyword
            F1HelpFilter.GetHelpID(ref this.helpFileName, ref this.helpKeyword);
            // The previous help target was saved just above, and Deactivate restores it.
            F1HelpFilter.SetHelpID(
                this,
                "",
                "/prepare/work_with_console/configure_volumes.htm",
                string.Format("{0}.chm", Identity.Info().HelpSubFile));
        }

        /// <summary>
        /// Help button clicked
        /// </summary>
        private void HelpButton_Click(object sender, System.EventArgs e)
        {
            // Display dialog's context help
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Called on [OK] button clicked
        /// </summary>
        private void OkButton_Click(object sender, System.EventArgs e)
        {
            // A conversion failure or a setter exception goes to the catch below. The only
            // handling is the log write, and the dialog stays open.
            try
            {
                // Both boxes allow 1 to 1000. If either box reports an error, or there is no
                // interface, OK neither writes nor closes.
                if ((this.iRemoteFMA != null) && !this.detectorToFractionManagerTextBox.HasError && !this.needleTextBox.HasError)
                {
                    // The detector volume is sent first. If the needle write then throws, the
                    // first value is already on the instrument and the dialog stays open.
                    this.iRemoteFMA.SetDetectorToFractionManagerVolumeUl(
                        Convert.ToSingle(this.detectorToFractionManagerTextBox.Text, DallenorResources.NumericFormat) + FlowCellOutletVolumeUl);

                    // The needle value is sent exactly as typed, with no offset added.
                    this.iRemoteFMA.SetNeedleVolumeUl(
                        Convert.ToSingle(this.needleTextBox.Text, DallenorResources.NumericFormat));

                    // This is reached only when both writes succeeded.
                    this.Close();
                }

            }
            catch (Exception exception)
            {
                // The form is not closed here, so the user can correct the input and press OK
                // again or cancel.
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Volume configuration cancelled by user
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            // This closes without calling any setter, so anything typed is discarded.
            this.Close();
        }

        /// <summary>
        /// Called on deactivated
        /// </summary>
        private void VolumeConfigurationForm_Deactivate(object sender, System.EventArgs e)
        {
            // Restore application window F1 help file and keyword
            F1HelpFilter.SetPreviousHelpID(this.helpFileName, this.helpKeyword);
        }

        #endregion

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The controls added to Controls are
            // disposed by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeConfigurationForm));
            this.detectorToFractionManagerLabel = new ConsoleLabel();
            this.needleLabel = new ConsoleLabel();
            this.syringeLabel = new ConsoleLabel();
            this.detectorToFractionManagerTextBox = new ConsoleTextBox();
            this.needleTextBox = new ConsoleTextBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.detectorToFractionManagerUnitsLabel = new ConsoleLabel();
            this.syringeValueLabel = new ConsoleLabel();
            this.needleUnitsLabel = new ConsoleLabel();
            this.helpButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.detectorToFractionManagerLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.needleLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorToFractionManagerTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.needleTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorToFractionManagerUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeValueLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.needleUnitsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // detectorToFractionManagerLabel
            // 
            this.detectorToFractionManagerLabel.AutoSize = true;
            this.detectorToFractionManagerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.detectorToFractionManagerLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
            this.detectorToFractionManagerLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application3;
            this.detectorToFractionManagerLabel.DecimalPlaces = -1;
            this.detectorToFractionManagerLabel.Exclusive = false;
            this.detectorToFractionManagerLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.detectorToFractionManagerLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.detectorToFractionManagerLabel, "detectorToFractionManagerLabel");
            this.detectorToFractionManagerLabel.Name = "detectorToFractionManagerLabel";
            this.detectorToFractionManagerLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Double;
            this.detectorToFractionManagerLabel.Offline = false;
            this.detectorToFractionManagerLabel.TabIndex = 0;
            this.detectorToFractionManagerLabel.WordWrap = false;
            // 
            // needleLabel
            // 
            this.needleLabel.AutoSize = true;
            this.needleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.needleLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
            this.needleLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application3;
            this.needleLabel.DecimalPlaces = -1;
            this.needleLabel.Exclusive = false;
            this.needleLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.needleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.needleLabel, "needleLabel");
            this.needleLabel.Name = "needleLabel";
            this.needleLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Double;
            this.needleLabel.Offline = false;
            this.needleLabel.TabIndex = 3;
            this.needleLabel.WordWrap = false;
            // 
            // syringeLabel
            // 
            this.syringeLabel.AutoSize = true;
            this.syringeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.syringeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
            this.syringeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application3;
            this.syringeLabel.DecimalPlaces = -1;
            this.syringeLabel.Exclusive = false;
            this.syringeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.syringeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.syringeLabel, "syringeLabel");
            this.syringeLabel.Name = "syringeLabel";
            this.syringeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Double;
            this.syringeLabel.Offline = false;
            this.syringeLabel.TabIndex = 6;
            this.syringeLabel.WordWrap = false;
            // 
            // detectorToFractionManagerTextBox
            // 
            this.detectorToFractionManagerTextBox.BackColor = System.Drawing.Color.White;
            this.detectorToFractionManagerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.detectorToFractionManagerTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NumericParseErrorAllowed;
            this.detectorToFractionManagerTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.DialogBox;
            this.detectorToFractionManagerTextBox.Exclusive = false;
            this.detectorToFractionManagerTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.detectorToFractionManagerTextBox.ForeColor = System.Drawing.Color.Navy;
            this.detectorToFractionManagerTextBox.HasError = false;
            this.detectorToFractionManagerTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.detectorToFractionManagerTextBox.InvariantText = "0.0";
            resources.ApplyResources(this.detectorToFractionManagerTextBox, "detectorToFractionManagerTextBox");
            this.detectorToFractionManagerTextBox.Maximum = 1000F;
            this.detectorToFractionManagerTextBox.Minimum = 1F;
            this.detectorToFractionManagerTextBox.Name = "detectorToFractionManagerTextBox";
            this.detectorToFractionManagerTextBox.OffIsZero = false;
            this.detectorToFractionManagerTextBox.Offline = false;
            this.detectorToFractionManagerTextBox.TabIndex = 1;
            this.detectorToFractionManagerTextBox.ToolTip = "";
            this.detectorToFractionManagerTextBox.ValidationElement = null;
            this.detectorToFractionManagerTextBox.ValidationSchema = null;
            this.detectorToFractionManagerTextBox.ValidationXPath = null;
            this.detectorToFractionManagerTextBox.Value = 0F;
            this.detectorToFractionManagerTextBox.WordWrap = false;
            // 
            // needleTextBox
            // 
            this.needleTextBox.BackColor = System.Drawing.Color.White;
            this.needleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.needleTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.NumericParseErrorAllowed;
            this.needleTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.DialogBox;
            this.needleTextBox.Exclusive = false;
            this.needleTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.needleTextBox.ForeColor = System.Drawing.Color.Navy;
            this.needleTextBox.HasError = false;
            this.needleTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Numeric;
            this.needleTextBox.InvariantText = "0.0";
            resources.ApplyResources(this.needleTextBox, "needleTextBox");
            this.needleTextBox.Maximum = 1000F;
            this.needleTextBox.Minimum = 1F;
            this.needleTextBox.Name = "needleTextBox";
            this.needleTextBox.OffIsZero = false;
            this.needleTextBox.Offline = false;
            this.needleTextBox.TabIndex = 4;
            this.needleTextBox.ToolTip = "";
            this.needleTextBox.ValidationElement = null;
            this.needleTextBox.ValidationSchema = null;
            this.needleTextBox.ValidationXPath = null;
            this.needleTextBox.Value = 0F;
            this.needleTextBox.WordWrap = false;
            // 
            // detectorToFractionManagerUnitsLabel
            // 
            this.detectorToFractionManagerUnitsLabel.AutoSize = true;
            this.detectorToFractionManagerUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.detectorToFractionManagerUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
            this.detectorToFractionManagerUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application2;
            this.detectorToFractionManagerUnitsLabel.DecimalPlaces = -1;
            this.detectorToFractionManagerUnitsLabel.Exclusive = false;
            this.detectorToFractionManagerUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.detectorToFractionManagerUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.detectorToFractionManagerUnitsLabel, "detectorToFractionManagerUnitsLabel");
            this.detectorToFractionManagerUnitsLabel.Name = "detectorToFractionManagerUnitsLabel";
            this.detectorToFractionManagerUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Double;
            this.detectorToFractionManagerUnitsLabel.Offline = false;
            this.detectorToFractionManagerUnitsLabel.TabIndex = 2;
            this.detectorToFractionManagerUnitsLabel.WordWrap = false;
            // 
            // syringeValueLabel
            // 
            this.syringeValueLabel.AutoSize = true;
            this.syringeValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.syringeValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
            this.syringeValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application3;
            this.syringeValueLabel.DecimalPlaces = -1;
            this.syringeValueLabel.Exclusive = false;
            this.syringeValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.syringeValueLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.syringeValueLabel, "syringeValueLabel");
            this.syringeValueLabel.Name = "syringeValueLabel";
            this.syringeValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Double;
            this.syringeValueLabel.Offline = false;
            this.syringeValueLabel.TabIndex = 7;
            this.syringeValueLabel.WordWrap = false;
            // 
            // needleUnitsLabel
            // 
            this.needleUnitsLabel.AutoSize = true;
            this.needleUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.needleUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
            this.needleUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application2;
            this.needleUnitsLabel.DecimalPlaces = -1;
            this.needleUnitsLabel.Exclusive = false;
            this.needleUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.needleUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.needleUnitsLabel, "needleUnitsLabel");
            this.needleUnitsLabel.Name = "needleUnitsLabel";
            this.needleUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Double;
            this.needleUnitsLabel.Offline = false;
            this.needleUnitsLabel.TabIndex = 5;
            this.needleUnitsLabel.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Custom;
            this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application4;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 8;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Custom;
            this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application4;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 9;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Custom;
            this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application4;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 10;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // VolumeConfigurationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(314, 169);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.needleUnitsLabel);
            this.Controls.Add(this.syringeValueLabel);
            this.Controls.Add(this.detectorToFractionManagerUnitsLabel);
            this.Controls.Add(this.needleTextBox);
            this.Controls.Add(this.detectorToFractionManagerTextBox);
            this.Controls.Add(this.syringeLabel);
            this.Controls.Add(this.needleLabel);
            this.Controls.Add(this.detectorToFractionManagerLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VolumeConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.VolumeConfigurationForm_Deactivate);
            this.Activated += new System.EventHandler(this.VolumeConfigurationForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.detectorToFractionManagerLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.needleLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorToFractionManagerTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.needleTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detectorToFractionManagerUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syringeValueLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.needleUnitsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
