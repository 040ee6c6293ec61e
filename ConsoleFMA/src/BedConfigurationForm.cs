/*
 * Configures the fraction manager's bed from a modal dialog. The constructor loads plate
 * definitions from an XML file into three parallel arrays and fills the drop-downs. It then reads
 * the instrument's configuration XML through iRemoteFMA to set the selections, maximum fill,
 * needle position displays and the axesCalibrated flag. Teach may send the selected plate to the
 * instrument ahead of time and sets plateTypeSent. Cancel reads that flag, together with the
 * drop-down Tags, to send the original plate back, while OK sends every plate and vessel setting
 * and closes. Activated and Deactivate swap the context help ID in and out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using System.Drawing;
using System.Runtime.InteropServices;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Implements a dialog that allows a FMA user to perform bed configuration by selecting a
  /// plate configuration, setting a maximum vessel fill and teaching above and in plate positions.
  /// </summary>
  [ComVisible(false)]
  public class BedConfigurationForm : ConsoleForm
  {
    private Microsoft.Samples.LocalizationFilter localizationFilter1;
    /// <summary>
    /// Of these controls, code outside InitializeComponent reads or changes only the two
    /// drop-downs, the three text boxes, okButton, teachButton and vesselsGroupBox.
    /// </summary>
    private PictureBox aboveVesselPositionPictureBox;
    private ConsoleLabel aboveVesselPositionRotaryTrayLabel;
    private ConsoleButton okButton;
    private ConsoleButton cancelButton;
    private ConsoleButton teachButton;
    private GroupBox platesGroupBox;
    private ConsoleDropdown typeDropDown;
    private ConsoleLabel typeLabel;
    private ConsoleTextBox maximumFillTextBox;
    private ConsoleButton helpButton;
    private ConsoleDropdown referencingDropDown;
    private ConsoleLabel referencingLabel;
    private GroupBox vesselsGroupBox;
    private ConsoleLabel maximumFillUnitsLabel;
    private ConsoleLabel maximumFillLabel;
    private GroupBox needleGroupBox;
    private ConsoleLabel aboveVesselPositionUnitsLabel;
    private ConsoleTextBox aboveVesselPositionTextBox;
    private ConsoleLabel aboveVesselPositionLabel;
    private ConsoleLabel aboveVesselPositionDescriptionLabel;
    private ConsoleLabel inVesselPositionDescriptionLabel;
    private ConsoleLabel inVesselPositionUnitsLabel;
    private ConsoleTextBox inVesselPositionTextBox;
    private ConsoleLabel inVesselPositionLabel;
    private PictureBox inVesselPositionPictureBox;
    private ConsoleLabel inVesselPositionRotaryTrayLabel;

    /// <summary>
    /// IRemoteFMA interface instance
    /// </summary>
    private IRemoteFMA iRemoteFMA = null;

    /// <summary>
    /// Array of plate ids read from the plate XML file
    /// </summary>
    private int[] plateIds = null;

    /// <summary>
    /// Array of plate names read from the plate XML file
    /// </summary>
    private string[] plateNames = null;

    /// <summary>
    /// Array of plate XML strings from the plate XML file
    /// </summary>
    private string[] plateXmls = null;

    /// <summary>
    /// Flag to indicate if robot axes are calibrated or not
    /// </summary>
    private bool axesCalibrated = false;

    /// <summary>
    /// Flag to indicate if Teach has sent a plate type to the Fraction-Manager
    /// </summary>
    private bool plateTypeSent = false;

    /// <summary>
    /// Filled by reference in the Activated handler with the help ID in force before this form took
    /// over, and handed back in the Deactivate handler.
    /// </summary>
    private string helpFileName = "";
    private string helpKeyword = "";

    private System.ComponentModel.IContainer components = null;

    public BedConfigurationForm()
    {
      // Builds the controls only. iRemoteFMA stays null and axesCalibrated false, so Teach shows
      // the calibration warning, OK does nothing and Cancel just closes.
      InitializeComponent();
    }

    /// <summary>
    /// Constructor that initialises the dialog components
    /// </summary>
    public BedConfigurationForm(IRemoteFMA _iRemoteFMA)
    {
      // Any exception is logged and swallowed, so the form still opens with whatever state was
      // reached before the failure.
      try
      {
        InitializeComponent();

        // Must be set before LoadConfiguration, which reads the configuration through it.
        iRemoteFMA = _iRemoteFMA;

        // Read the plate names and ids from the plate XML file.
        GetPlatesFromXml();

        // Add items to drop-down list controls.
        typeDropDown.Items.Clear();
        // The items keep the order of plateNames, so typeDropDown.SelectedIndex indexes plateIds
        // and plateXmls directly. The three arrays must stay parallel.
        typeDropDown.Items.AddRange(plateNames);
        // OK compares referencingDropDown.Text against these same three resource strings, so the
        // keys here and in OkButton_Click must match.
        referencingDropDown.Items.Clear();
        referencingDropDown.Items.Add(Resources.GetString("AlphaNumeric"));
        referencingDropDown.Items.Add(Resources.GetString("NumericDiscontinuous"));
        referencingDropDown.Items.Add(Resources.GetString("NumericContinuous"));

        // Hide the vessel settings while MassLynx is running.
        vesselsGroupBox.Visible = !Globals.MassLynxIsRunning();

        // Load configuration information from the Fraction-Manager.
        LoadConfiguration();
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Read the plate names and ids from the plate XML file.
    /// </summary>
    private void GetPlatesFromXml()
    {
      // A failure before the arrays are allocated leaves them null. A failure inside the loop
      // leaves the later entries at 0 or null.
      try
      {
        // Load the plate XML file.
        IdentityInfo identityInfo = Identity.Info();
        XmlDocument plates = new XmlDocument();
        // The path is the HTML directory, then a folder named after the instrument type, then
        // FMAPlates.xml.
        plates.Load(string.Format("{0}\\{1}\\FMAPlates.xml", DallenorSettings.HTMLDirectory,
          identityInfo.InstrumentType));

        // Get plate names and ids, and plate XML strings.
        XmlNodeList plateNodes = plates.DocumentElement.SelectNodes("./DallenorAFCPlate");
        // The three arrays share one index per DallenorAFCPlate node. An empty file gives empty
        // arrays and an empty plate list. Selecting index 0 in LoadConfiguration then throws,
        // which leaves the controls disabled.
        plateIds = new int[plateNodes.Count];
        plateNames = new string[plateNodes.Count];
        plateXmls = new string[plateNodes.Count];
        for (int i = 0; i < plateNodes.Count; i++)
        {
          // A plate without a PlateId element throws NullReferenceException, and non-numeric text
          // throws FormatException. Either one ends the whole read.
          plateIds[i] = Convert.ToInt32(plateNodes[i].SelectSingleNode("PlateId").InnerText);
          plateNames[i] = plateNodes[i].SelectSingleNode("PlateName").InnerText;
          // OuterXml keeps the plate element's own tags. This is the string later passed to
          // SetPlateConfig.
          plateXmls[i] = plateNodes[i].OuterXml;
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Load configuration information from the Fraction-Manager.
    /// </summary>
    private void LoadConfiguration()
    {
      // Stays false on every path that does not reach the end of the parse, including a null
      // interface or an empty configuration string.
      bool configLoaded = false;

      try
      {
        // Load Fraction-Manager configuration XML string.
        if (iRemoteFMA != null)
        {
          // A null or empty string skips the parse entirely, leaving configLoaded false so the
          // controls are disabled below.
          string fmaConfigString = iRemoteFMA.FractionManagerConfigXml;
          if (!string.IsNullOrEmpty(fmaConfigString))
          {
            XmlDocument fmaConfig = new XmlDocument();
            // Malformed XML throws XmlException here, which the catch below logs.
            fmaConfig.LoadXml(fmaConfigString);
            // Elements are looked up by name as children of the root. Numbers are parsed with the
            // invariant culture, so the XML must use a dot as the decimal separator whatever the
            // UI culture is.
            XmlNode fmaConfigNode = fmaConfig.DocumentElement;

            // Set the plate type drop-down.
            int type = Convert.ToInt32(fmaConfigNode["PlateType"].InnerText);
            // A plate id from the instrument that is not in the plate file leaves the first plate
            // selected.
            typeDropDown.SelectedIndex = 0;
            // Linear search by id. For example, if the configuration has PlateType 5 and plateIds
            // is {3, 5}, the match is at i = 1 and plateNames[1] is looked up in the list.
            for (int i = 0; i < plateIds.Length; i++)
            {
              if (type == plateIds[i])
              {
                // FindStringExact returns the first matching name, so two plates sharing a name
                // both select the earlier entry.
                typeDropDown.SelectedIndex = typeDropDown.FindStringExact(plateNames[i]);
                break;
              }
            }

            // Set the plate referencing drop-down.
            string referencing = fmaConfigNode["PlateReferencing"].InnerText;
            // Any value other than the three known strings falls back to the first entry. The
            // three map to 0, 1 and 2, the same values OK passes to SetPlateReferencing.
            referencingDropDown.SelectedIndex = 0;
            // The comparison is exact and case-sensitive, so a differently cased value takes the
            // fallback to index 0.
            if (referencing == "PlateReferencingAlphaNumeric_0")
            {
              referencingDropDown.SelectedIndex = referencingDropDown.FindStringExact(
                Resources.GetString("AlphaNumeric"));
            }
            else if (referencing == "PlateReferencingNumericDiscontinuous_1")
            {
              referencingDropDown.SelectedIndex = referencingDropDown.FindStringExact(
                Resources.GetString("NumericDiscontinuous"));
            }
            else if (referencing == "PlateReferencingNumericContinuous_2")
            {
              referencingDropDown.SelectedIndex = referencingDropDown.FindStringExact(
                Resources.GetString("NumericContinuous"));
            }

            // Set vessels' properties.
            maximumFillTextBox.Value = Convert.ToSingle(fmaConfigNode["VesselFillMaximumUl"].InnerText, CultureInfo.InvariantCulture);

            // Set needle positions.
            aboveVesselPositionTextBox.Text = Convert.ToSingle(
              fmaConfigNode["NeedleAboveVesselHeightMm"].InnerText, CultureInfo.InvariantCulture).ToString("F1",
              DallenorResources.NumericFormat);
            // Positions are shown with one decimal, e.g. 60 becomes "60.0". Both needle text boxes
            // are disabled in the designer, so they change only through the teach dialog.
            inVesselPositionTextBox.Text = Convert.ToSingle(
              fmaConfigNode["NeedleInVesselDepthMm"].InnerText, CultureInfo.InvariantCulture).ToString("F1",
              DallenorResources.NumericFormat);

            // Indicate if axes are calibrated.
            axesCalibrated = Convert.ToBoolean(fmaConfigNode["ThetaAxisCalibrated"].InnerText) &&
              Convert.ToBoolean(fmaConfigNode["ZAxisCalibrated"].InnerText) &&
              Convert.ToBoolean(fmaConfigNode["ZpAxisCalibrated"].InnerText) &&
              Convert.ToBoolean(fmaConfigNode["RAxisCalibrated"].InnerText);

            // Set only after every element was read. A missing element or an unparsable value
            // throws before this point and leaves the controls disabled below.
            configLoaded = true;

            // Save original values.
            typeDropDown.Tag = typeDropDown.SelectedIndex;
            // Tag holds the index loaded from the instrument. OK compares against it to decide on
            // the reset warnings, and Cancel uses it to send the original plate type back. It is
            // set only after the whole configuration has been read.
            referencingDropDown.Tag = referencingDropDown.SelectedIndex;
          }
        }
      }
      catch (Exception ex)
      {
        // The exception is only logged. configLoaded is still false, so the block below runs.
        TraceLog.WriteException(ex);
      }

      // If config load failed, disable controls.
      if (!configLoaded)
      {
        // Cancel and Help stay enabled, so the user can still leave the dialog or read help.
        typeDropDown.Enabled = false;
        referencingDropDown.Enabled = false;
        maximumFillTextBox.Enabled = false;
        teachButton.Enabled = false;
        okButton.Enabled = false;
      }
    }

    /// <summary>
    /// Called when Bed Configuration form is activated
    /// </summary>
    private void BedConfigurationForm_Activated(object sender, EventArgs e)
    {
      // Save the current HelpId and activate context-specific help
      F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
      // GetHelpID has to run before this call, otherwise the ID it saves would be this form's own.
      F1HelpFilter.SetHelpID(this, "", "/prepare/work_with_console/specify_collection_settings.htm",
        Identity.Info().HelpSubFile + ".chm");
    }

    /// <summary>
    /// Called when 'Teach' button is clicked
    /// </summary>
    private void TeachButton_Click(object sender, EventArgs e)
    {
      // Any exception from the remote calls or the teach dialog is logged and the form stays open.
      try
      {
        // If axes are uncalibrated, display warning message.
        if (!axesCalibrated)
        {
          // Teaching needs all four axes calibrated. With any one of them uncalibrated, the
          // warning is the only outcome.
          CalibrationWarningForm dialog = new CalibrationWarningForm();
          // The dialog result is ignored.
          dialog.ShowDialog();
          return;
        }

        // Set the plate type and configuration now before allowing the needles to be positioned
        // and teached.
        if (iRemoteFMA != null && (plateTypeSent || typeDropDown.SelectedIndex != (int)typeDropDown.Tag))
        {
          // The selected plate is sent before teaching so the positions are taught against it.
          // This happens when the selection differs from the loaded one or a plate was sent
          // before. Cancel then sends the original back.
          iRemoteFMA.SetPlateType(plateIds[typeDropDown.SelectedIndex]);
          // The same plate XML is sent twice, once with 1 and once with 2. OK and Cancel use the
          // same pair.
          iRemoteFMA.SetPlateConfig(plateXmls[typeDropDown.SelectedIndex], 1);
          iRemoteFMA.SetPlateConfig(plateXmls[typeDropDown.SelectedIndex], 2);
          // Never reset, so every later Teach resends the plate even after the selection returns
          // to the original. Cancel then restores the original plate.
          plateTypeSent = true;
        }

        // This point is reached only with axesCalibrated true, which only LoadConfiguration sets
        // and only when iRemoteFMA is non-null.
        TeachNeedlePositionsForm dialog2 = new TeachNeedlePositionsForm(iRemoteFMA);
        // The needle values returned here only update the display. OK does not send them; it only
        // checks the boxes' HasError.
        dialog2.ShowDialog();

        // If Above-Vessel needle position was teached, then update the display.
        if (dialog2.AboveVesselPositionValid)
          aboveVesselPositionTextBox.Value = dialog2.AboveVesselPositionMm;

        // If In-Vessel needle position was teached, then update the display.
        if (dialog2.InVesselPositionValid)
          inVesselPositionTextBox.Value = dialog2.InVesselPositionMm;
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Called when 'Help' button is clicked
    /// </summary>
    private void HelpButton_Click(object sender, EventArgs e)
    {
      // Shows the help for the ID set when this form was activated.
      F1HelpFilter.ShowContextHelp();
    }

    /// <summary>
    /// Called when 'OK' button is clicked, make local settings to the Fraction-Manager
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
      // A failure in any remote call below leaves the earlier calls already applied and the form
      // open.
      try
      {
        // With no remote interface or a field in error, the click does nothing and the form stays
        // open.
        if (iRemoteFMA != null && !maximumFillTextBox.HasError && !aboveVesselPositionTextBox.HasError &&
          !inVesselPositionTextBox.HasError)
        {
          // Changing the plate type or referencing needs a Yes to the reset warning. Any other
          // answer keeps the dialog open with nothing sent.
          if (typeDropDown.SelectedIndex != (int)typeDropDown.Tag ||
            referencingDropDown.SelectedIndex != (int)referencingDropDown.Tag)
          {
            // Created only when the plate type or the referencing differs from the values saved in
            // Tag.
            BedResetWarningForm dialog = new BedResetWarningForm();
            if (dialog.ShowDialog() != DialogResult.Yes)
              return;
          }

          // If the plate type changed, set the needle positions to the default values.
          if (typeDropDown.SelectedIndex != (int)typeDropDown.Tag)
          {
            // This warning is informational. Its result does not stop the save.
            NeedlePositionsWarningForm dialog = new NeedlePositionsWarningForm();
            // The text must be set before ShowDialog so the dialog shows the plate-change message.
            dialog.SetWarningText(Resources.GetString("NeedlePositionsWarningAfterPlateTypeChange"));
            dialog.ShowDialog();
          }

          // Set the plate type and configuration based on current user selection.
          iRemoteFMA.SetPlateType(plateIds[typeDropDown.SelectedIndex]);
          // The plate type and configuration are sent on every OK, even when unchanged.
          iRemoteFMA.SetPlateConfig(plateXmls[typeDropDown.SelectedIndex], 1);
          // If the referencing text matches none of the three resource strings, no referencing
          // call is made.
          iRemoteFMA.SetPlateConfig(plateXmls[typeDropDown.SelectedIndex], 2);

          // Set the plate referencing based on current user selection.
          if (referencingDropDown.Text == Resources.GetString("AlphaNumeric"))
            iRemoteFMA.SetPlateReferencing((int)ServerLibEnum.PlateReferencing.RMT_AlphaNumeric);
          else if (referencingDropDown.Text == Resources.GetString("NumericDiscontinuous"))
            iRemoteFMA.SetPlateReferencing((int)ServerLibEnum.PlateReferencing.RMT_NumericDiscontinuous);
          else if (referencingDropDown.Text == Resources.GetString("NumericContinuous"))
            iRemoteFMA.SetPlateReferencing((int)ServerLibEnum.PlateReferencing.RMT_NumericContinuous);

          // Save current vessel properties settings to the Fraction-Manager.
          iRemoteFMA.SetVesselFillMaximumUl(maximumFillTextBox.Value);

          // Close the form.
          Close();
        }
      }
      catch (Exception ex)
      {
        // The exception is logged and Close is skipped.
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Called when 'Cancel' button is clicked, ignore local settings and restore plate type
    /// </summary>
    private void CancelButton_Click(object sender, EventArgs e)
    {
      // Restores the plate whenever Teach sent one, even if the user has since reselected the
      // original.
      try
      {
        // Referencing and maximum fill are sent only on OK, so the plate type, which Teach may
        // already have sent, is the only setting to undo. Tag is null when loading stopped early.
        if (iRemoteFMA != null && typeDropDown.Tag != null &&
          (plateTypeSent || typeDropDown.SelectedIndex != (int)typeDropDown.Tag))
        {
          // Tag is an index into the arrays, which stay unchanged after construction, so it still
          // names the loaded plate.
          iRemoteFMA.SetPlateType(plateIds[(int)typeDropDown.Tag]);
          iRemoteFMA.SetPlateConfig(plateXmls[(int)typeDropDown.Tag], 1);
          iRemoteFMA.SetPlateConfig(plateXmls[(int)typeDropDown.Tag], 2);
        }

        // Runs whether or not a restore was needed.
        Close();
      }
      catch (Exception ex)
      {
        // If a restore call throws, Close was not reached and the dialog stays open.
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Pairs with the Activated handler. Each deactivation restores the saved ID, and the next
    /// activation saves it again.
    /// </summary>
    private void BedConfigurationForm_Deactivate(object sender, EventArgs e)
    {
      // Puts back the help ID saved on activation so the previous context help applies again.
      F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
    }

    /// <summary>
    /// Free resources
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the container only on an explicit Dispose, not when called from a finalizer.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      // The base class disposes the child controls added to the form.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BedConfigurationForm));
      localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
      this.teachButton = new Talrelor.DALLENOR.ConsoleButton();
      this.aboveVesselPositionRotaryTrayLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.aboveVesselPositionPictureBox = new System.Windows.Forms.PictureBox();
      this.okButton = new Talrelor.DALLENOR.ConsoleButton();
      this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
      this.platesGroupBox = new System.Windows.Forms.GroupBox();
      this.referencingDropDown = new Talrelor.DALLENOR.ConsoleDropdown();
      this.referencingLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.typeDropDown = new Talrelor.DALLENOR.ConsoleDropdown();
      this.typeLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.maximumFillTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
      this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
      this.vesselsGroupBox = new System.Windows.Forms.GroupBox();
      this.maximumFillUnitsLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.maximumFillLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.needleGroupBox = new System.Windows.Forms.GroupBox();
      this.inVesselPositionDescriptionLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.inVesselPositionUnitsLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.inVesselPositionTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
      this.inVesselPositionLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.inVesselPositionPictureBox = new System.Windows.Forms.PictureBox();
      this.inVesselPositionRotaryTrayLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.aboveVesselPositionDescriptionLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.aboveVesselPositionUnitsLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.aboveVesselPositionTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
      this.aboveVesselPositionLabel = new Talrelor.DALLENOR.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.teachButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionRotaryTrayLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
      this.platesGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.referencingDropDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.referencingLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.typeDropDown)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.typeLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maximumFillTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
      this.vesselsGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.maximumFillUnitsLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maximumFillLabel)).BeginInit();
      this.needleGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionDescriptionLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionUnitsLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionPictureBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionRotaryTrayLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionDescriptionLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionUnitsLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // teachButton
      // 
      this.teachButton.BackColor = System.Drawing.Color.GreenYellow;
      this.teachButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Visible;
      this.teachButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Up;
      this.teachButton.Exclusive = false;
      this.teachButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.teachButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.teachButton.ForeColor = System.Drawing.Color.Black;
      this.teachButton.HasError = false;
      this.teachButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.teachButton, "teachButton");
      this.teachButton.Name = "teachButton";
      this.teachButton.Offline = false;
      this.teachButton.TabIndex = 4;
      this.teachButton.ToolTip = "";
      this.teachButton.UseVisualStyleBackColor = false;
      this.teachButton.Click += new System.EventHandler(this.TeachButton_Click);
      // 
      // aboveVesselPositionRotaryTrayLabel
      // 
      this.aboveVesselPositionRotaryTrayLabel.AutoSize = true;
      this.aboveVesselPositionRotaryTrayLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.aboveVesselPositionRotaryTrayLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.aboveVesselPositionRotaryTrayLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.aboveVesselPositionRotaryTrayLabel.DecimalPlaces = -1;
      this.aboveVesselPositionRotaryTrayLabel.Exclusive = false;
      this.aboveVesselPositionRotaryTrayLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.aboveVesselPositionRotaryTrayLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.aboveVesselPositionRotaryTrayLabel, "aboveVesselPositionRotaryTrayLabel");
      this.aboveVesselPositionRotaryTrayLabel.Name = "aboveVesselPositionRotaryTrayLabel";
      this.aboveVesselPositionRotaryTrayLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.aboveVesselPositionRotaryTrayLabel.Offline = false;
      this.aboveVesselPositionRotaryTrayLabel.TabIndex = 0;
      this.aboveVesselPositionRotaryTrayLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.aboveVesselPositionRotaryTrayLabel.WordWrap = false;
      // 
      // aboveVesselPositionPictureBox
      // 
      this.aboveVesselPositionPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
      this.aboveVesselPositionPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("aboveVesselPositionPictureBox.Image")));
      resources.ApplyResources(this.aboveVesselPositionPictureBox, "aboveVesselPositionPictureBox");
      this.aboveVesselPositionPictureBox.Name = "aboveVesselPositionPictureBox";
      this.aboveVesselPositionPictureBox.TabIndex = 6;
      this.aboveVesselPositionPictureBox.TabStop = false;
      // 
      // okButton
      // 
      this.okButton.BackColor = System.Drawing.Color.GreenYellow;
      this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Visible;
      this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Up;
      this.okButton.Exclusive = false;
      this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.okButton.ForeColor = System.Drawing.Color.Black;
      this.okButton.HasError = false;
      this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.Name = "okButton";
      this.okButton.Offline = false;
      this.okButton.TabIndex = 4;
      this.okButton.ToolTip = "";
      this.okButton.UseVisualStyleBackColor = false;
      this.okButton.Click += new System.EventHandler(this.OkButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
      this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Visible;
      this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Up;
      this.cancelButton.Exclusive = false;
      this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cancelButton.ForeColor = System.Drawing.Color.Black;
      this.cancelButton.HasError = false;
      this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Offline = false;
      this.cancelButton.TabIndex = 5;
      this.cancelButton.ToolTip = "";
      this.cancelButton.UseVisualStyleBackColor = false;
      this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
      // 
      // platesGroupBox
      // 
      this.platesGroupBox.Controls.Add(this.referencingDropDown);
      this.platesGroupBox.Controls.Add(this.referencingLabel);
      this.platesGroupBox.Controls.Add(this.typeDropDown);
      this.platesGroupBox.Controls.Add(this.typeLabel);
      this.platesGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.platesGroupBox.ForeColor = System.Drawing.Color.SlateGray;
      resources.ApplyResources(this.platesGroupBox, "platesGroupBox");
      this.platesGroupBox.Name = "platesGroupBox";
      this.platesGroupBox.TabIndex = 0;
      this.platesGroupBox.TabStop = false;
      // 
      // referencingDropDown
      // 
      this.referencingDropDown.BackColor = System.Drawing.Color.White;
      this.referencingDropDown.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OnTableBackground;
      this.referencingDropDown.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.referencingDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.referencingDropDown.Exclusive = false;
      this.referencingDropDown.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.referencingDropDown.ForeColor = System.Drawing.Color.Navy;
      this.referencingDropDown.FormattingEnabled = true;
      this.referencingDropDown.HasError = false;
      this.referencingDropDown.Images = null;
      resources.ApplyResources(this.referencingDropDown, "referencingDropDown");
      this.referencingDropDown.MaxDropDownItems = 15;
      this.referencingDropDown.Name = "referencingDropDown";
      this.referencingDropDown.Offline = false;
      this.referencingDropDown.TabIndex = 3;
      this.referencingDropDown.ToolTip = "";
      // 
      // referencingLabel
      // 
      this.referencingLabel.AutoSize = true;
      this.referencingLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.referencingLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.referencingLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.referencingLabel.DecimalPlaces = -1;
      this.referencingLabel.Exclusive = false;
      this.referencingLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.referencingLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.referencingLabel, "referencingLabel");
      this.referencingLabel.Name = "referencingLabel";
      this.referencingLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.referencingLabel.Offline = false;
      this.referencingLabel.TabIndex = 2;
      this.referencingLabel.WordWrap = false;
      // 
      // typeDropDown
      // 
      this.typeDropDown.BackColor = System.Drawing.Color.White;
      this.typeDropDown.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OnTableBackground;
      this.typeDropDown.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.typeDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.typeDropDown.Exclusive = false;
      this.typeDropDown.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.typeDropDown.ForeColor = System.Drawing.Color.Navy;
      this.typeDropDown.FormattingEnabled = true;
      this.typeDropDown.HasError = false;
      this.typeDropDown.Images = null;
      resources.ApplyResources(this.typeDropDown, "typeDropDown");
      this.typeDropDown.MaxDropDownItems = 15;
      this.typeDropDown.Name = "typeDropDown";
      this.typeDropDown.Offline = false;
      this.typeDropDown.TabIndex = 1;
      this.typeDropDown.ToolTip = "";
      // 
      // typeLabel
      // 
      this.typeLabel.AutoSize = true;
      this.typeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.typeLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.typeLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.typeLabel.DecimalPlaces = -1;
      this.typeLabel.Exclusive = false;
      this.typeLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.typeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.typeLabel, "typeLabel");
      this.typeLabel.Name = "typeLabel";
      this.typeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.typeLabel.Offline = false;
      this.typeLabel.TabIndex = 0;
      this.typeLabel.WordWrap = false;
      // 
      // maximumFillTextBox
      // 
      this.maximumFillTextBox.BackColor = System.Drawing.Color.White;
      this.maximumFillTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.maximumFillTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OnTableBackground;
      this.maximumFillTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.maximumFillTextBox.DecimalPlaces = ((uint)(0u));
      this.maximumFillTextBox.Exclusive = false;
      this.maximumFillTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.maximumFillTextBox.ForeColor = System.Drawing.Color.Navy;
      this.maximumFillTextBox.HasError = false;
      this.maximumFillTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Text;
      this.maximumFillTextBox.InvariantText = "0";
      resources.ApplyResources(this.maximumFillTextBox, "maximumFillTextBox");
      this.maximumFillTextBox.Maximum = 10000F;
      this.maximumFillTextBox.Minimum = 1F;
      this.maximumFillTextBox.Name = "maximumFillTextBox";
      this.maximumFillTextBox.OffIsZero = false;
      this.maximumFillTextBox.Offline = false;
      this.maximumFillTextBox.TabIndex = 1;
      this.maximumFillTextBox.ToolTip = "";
      this.maximumFillTextBox.ValidationElement = null;
      this.maximumFillTextBox.ValidationSchema = null;
      this.maximumFillTextBox.ValidationXPath = null;
      this.maximumFillTextBox.Value = 0F;
      this.maximumFillTextBox.WordWrap = false;
      // 
      // helpButton
      // 
      this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
      this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Visible;
      this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Up;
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
      // vesselsGroupBox
      // 
      this.vesselsGroupBox.Controls.Add(this.maximumFillUnitsLabel);
      this.vesselsGroupBox.Controls.Add(this.maximumFillTextBox);
      this.vesselsGroupBox.Controls.Add(this.maximumFillLabel);
      this.vesselsGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.vesselsGroupBox.ForeColor = System.Drawing.Color.SlateGray;
      resources.ApplyResources(this.vesselsGroupBox, "vesselsGroupBox");
      this.vesselsGroupBox.Name = "vesselsGroupBox";
      this.vesselsGroupBox.TabIndex = 1;
      this.vesselsGroupBox.TabStop = false;
      // 
      // maximumFillUnitsLabel
      // 
      this.maximumFillUnitsLabel.AutoSize = true;
      this.maximumFillUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.maximumFillUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.maximumFillUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.maximumFillUnitsLabel.DecimalPlaces = -1;
      this.maximumFillUnitsLabel.Exclusive = false;
      this.maximumFillUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.maximumFillUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.maximumFillUnitsLabel, "maximumFillUnitsLabel");
      this.maximumFillUnitsLabel.Name = "maximumFillUnitsLabel";
      this.maximumFillUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.maximumFillUnitsLabel.Offline = false;
      this.maximumFillUnitsLabel.TabIndex = 2;
      this.maximumFillUnitsLabel.WordWrap = false;
      // 
      // maximumFillLabel
      // 
      this.maximumFillLabel.AutoSize = true;
      this.maximumFillLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.maximumFillLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.maximumFillLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.maximumFillLabel.DecimalPlaces = -1;
      this.maximumFillLabel.Exclusive = false;
      this.maximumFillLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.maximumFillLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.maximumFillLabel, "maximumFillLabel");
      this.maximumFillLabel.Name = "maximumFillLabel";
      this.maximumFillLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.maximumFillLabel.Offline = false;
      this.maximumFillLabel.TabIndex = 0;
      this.maximumFillLabel.WordWrap = false;
      // 
      // needleGroupBox
      // 
      this.needleGroupBox.Controls.Add(this.teachButton);
      this.needleGroupBox.Controls.Add(this.inVesselPositionDescriptionLabel);
      this.needleGroupBox.Controls.Add(this.inVesselPositionUnitsLabel);
      this.needleGroupBox.Controls.Add(this.inVesselPositionTextBox);
      this.needleGroupBox.Controls.Add(this.inVesselPositionLabel);
      this.needleGroupBox.Controls.Add(this.inVesselPositionPictureBox);
      this.needleGroupBox.Controls.Add(this.inVesselPositionRotaryTrayLabel);
      this.needleGroupBox.Controls.Add(this.aboveVesselPositionDescriptionLabel);
      this.needleGroupBox.Controls.Add(this.aboveVesselPositionUnitsLabel);
      this.needleGroupBox.Controls.Add(this.aboveVesselPositionTextBox);
      this.needleGroupBox.Controls.Add(this.aboveVesselPositionLabel);
      this.needleGroupBox.Controls.Add(this.aboveVesselPositionPictureBox);
      this.needleGroupBox.Controls.Add(this.aboveVesselPositionRotaryTrayLabel);
      this.needleGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.needleGroupBox.ForeColor = System.Drawing.Color.SlateGray;
      resources.ApplyResources(this.needleGroupBox, "needleGroupBox");
      this.needleGroupBox.Name = "needleGroupBox";
      this.needleGroupBox.TabIndex = 2;
      this.needleGroupBox.TabStop = false;
      // 
      // inVesselPositionDescriptionLabel
      // 
      this.inVesselPositionDescriptionLabel.AutoSize = true;
      this.inVesselPositionDescriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.inVesselPositionDescriptionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.inVesselPositionDescriptionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.inVesselPositionDescriptionLabel.DecimalPlaces = -1;
      this.inVesselPositionDescriptionLabel.Exclusive = false;
      this.inVesselPositionDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.inVesselPositionDescriptionLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.inVesselPositionDescriptionLabel, "inVesselPositionDescriptionLabel");
      this.inVesselPositionDescriptionLabel.Name = "inVesselPositionDescriptionLabel";
      this.inVesselPositionDescriptionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.inVesselPositionDescriptionLabel.Offline = false;
      this.inVesselPositionDescriptionLabel.TabIndex = 11;
      this.inVesselPositionDescriptionLabel.WordWrap = false;
      // 
      // inVesselPositionUnitsLabel
      // 
      this.inVesselPositionUnitsLabel.AutoSize = true;
      this.inVesselPositionUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.inVesselPositionUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.inVesselPositionUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.inVesselPositionUnitsLabel.DecimalPlaces = -1;
      this.inVesselPositionUnitsLabel.Exclusive = false;
      this.inVesselPositionUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.inVesselPositionUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.inVesselPositionUnitsLabel, "inVesselPositionUnitsLabel");
      this.inVesselPositionUnitsLabel.Name = "inVesselPositionUnitsLabel";
      this.inVesselPositionUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.inVesselPositionUnitsLabel.Offline = false;
      this.inVesselPositionUnitsLabel.TabIndex = 9;
      this.inVesselPositionUnitsLabel.WordWrap = false;
      // 
      // inVesselPositionTextBox
      // 
      this.inVesselPositionTextBox.BackColor = System.Drawing.Color.White;
      this.inVesselPositionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.inVesselPositionTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OnTableBackground;
      this.inVesselPositionTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.inVesselPositionTextBox.Enabled = false;
      this.inVesselPositionTextBox.Exclusive = false;
      this.inVesselPositionTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.inVesselPositionTextBox.ForeColor = System.Drawing.Color.Navy;
      this.inVesselPositionTextBox.HasError = false;
      this.inVesselPositionTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Text;
      this.inVesselPositionTextBox.InvariantText = "10.0";
      resources.ApplyResources(this.inVesselPositionTextBox, "inVesselPositionTextBox");
      this.inVesselPositionTextBox.Maximum = 1000F;
      this.inVesselPositionTextBox.Minimum = 0F;
      this.inVesselPositionTextBox.Name = "inVesselPositionTextBox";
      this.inVesselPositionTextBox.OffIsZero = false;
      this.inVesselPositionTextBox.Offline = false;
      this.inVesselPositionTextBox.TabIndex = 8;
      this.inVesselPositionTextBox.ToolTip = "";
      this.inVesselPositionTextBox.ValidationElement = null;
      this.inVesselPositionTextBox.ValidationSchema = null;
      this.inVesselPositionTextBox.ValidationXPath = null;
      this.inVesselPositionTextBox.Value = 10F;
      this.inVesselPositionTextBox.WordWrap = false;
      // 
      // inVesselPositionLabel
      // 
      this.inVesselPositionLabel.AutoSize = true;
      this.inVesselPositionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.inVesselPositionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.inVesselPositionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.inVesselPositionLabel.DecimalPlaces = -1;
      this.inVesselPositionLabel.Exclusive = false;
      this.inVesselPositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.inVesselPositionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.inVesselPositionLabel, "inVesselPositionLabel");
      this.inVesselPositionLabel.Name = "inVesselPositionLabel";
      this.inVesselPositionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.inVesselPositionLabel.Offline = false;
      this.inVesselPositionLabel.TabIndex = 7;
      this.inVesselPositionLabel.WordWrap = false;
      // 
      // inVesselPositionPictureBox
      // 
      this.inVesselPositionPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
      this.inVesselPositionPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("inVesselPositionPictureBox.Image")));
      resources.ApplyResources(this.inVesselPositionPictureBox, "inVesselPositionPictureBox");
      this.inVesselPositionPictureBox.Name = "inVesselPositionPictureBox";
      this.inVesselPositionPictureBox.TabIndex = 15;
      this.inVesselPositionPictureBox.TabStop = false;
      // 
      // inVesselPositionRotaryTrayLabel
      // 
      this.inVesselPositionRotaryTrayLabel.AutoSize = true;
      this.inVesselPositionRotaryTrayLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.inVesselPositionRotaryTrayLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.inVesselPositionRotaryTrayLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.inVesselPositionRotaryTrayLabel.DecimalPlaces = -1;
      this.inVesselPositionRotaryTrayLabel.Exclusive = false;
      this.inVesselPositionRotaryTrayLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.inVesselPositionRotaryTrayLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.inVesselPositionRotaryTrayLabel, "inVesselPositionRotaryTrayLabel");
      this.inVesselPositionRotaryTrayLabel.Name = "inVesselPositionRotaryTrayLabel";
      this.inVesselPositionRotaryTrayLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.inVesselPositionRotaryTrayLabel.Offline = false;
      this.inVesselPositionRotaryTrayLabel.TabIndex = 6;
      this.inVesselPositionRotaryTrayLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.inVesselPositionRotaryTrayLabel.WordWrap = false;
      // 
      // aboveVesselPositionDescriptionLabel
      // 
      this.aboveVesselPositionDescriptionLabel.AutoSize = true;
      this.aboveVesselPositionDescriptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.aboveVesselPositionDescriptionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.aboveVesselPositionDescriptionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.aboveVesselPositionDescriptionLabel.Cursor = System.Windows.Forms.Cursors.Default;
      this.aboveVesselPositionDescriptionLabel.DecimalPlaces = -1;
      this.aboveVesselPositionDescriptionLabel.Exclusive = false;
      this.aboveVesselPositionDescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.aboveVesselPositionDescriptionLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.aboveVesselPositionDescriptionLabel, "aboveVesselPositionDescriptionLabel");
      this.aboveVesselPositionDescriptionLabel.Name = "aboveVesselPositionDescriptionLabel";
      this.aboveVesselPositionDescriptionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.aboveVesselPositionDescriptionLabel.Offline = false;
      this.aboveVesselPositionDescriptionLabel.TabIndex = 5;
      this.aboveVesselPositionDescriptionLabel.WordWrap = false;
      // 
      // aboveVesselPositionUnitsLabel
      // 
      this.aboveVesselPositionUnitsLabel.AutoSize = true;
      this.aboveVesselPositionUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.aboveVesselPositionUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.aboveVesselPositionUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.aboveVesselPositionUnitsLabel.DecimalPlaces = -1;
      this.aboveVesselPositionUnitsLabel.Exclusive = false;
      this.aboveVesselPositionUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.aboveVesselPositionUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.aboveVesselPositionUnitsLabel, "aboveVesselPositionUnitsLabel");
      this.aboveVesselPositionUnitsLabel.Name = "aboveVesselPositionUnitsLabel";
      this.aboveVesselPositionUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.aboveVesselPositionUnitsLabel.Offline = false;
      this.aboveVesselPositionUnitsLabel.TabIndex = 3;
      this.aboveVesselPositionUnitsLabel.WordWrap = false;
      // 
      // aboveVesselPositionTextBox
      // 
      this.aboveVesselPositionTextBox.BackColor = System.Drawing.Color.White;
      this.aboveVesselPositionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.aboveVesselPositionTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OnTableBackground;
      this.aboveVesselPositionTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Primary;
      this.aboveVesselPositionTextBox.Enabled = false;
      this.aboveVesselPositionTextBox.Exclusive = false;
      this.aboveVesselPositionTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.aboveVesselPositionTextBox.ForeColor = System.Drawing.Color.Navy;
      this.aboveVesselPositionTextBox.HasError = false;
      this.aboveVesselPositionTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Text;
      this.aboveVesselPositionTextBox.InvariantText = "60.0";
      resources.ApplyResources(this.aboveVesselPositionTextBox, "aboveVesselPositionTextBox");
      this.aboveVesselPositionTextBox.Maximum = 1000F;
      this.aboveVesselPositionTextBox.Minimum = 0F;
      this.aboveVesselPositionTextBox.Name = "aboveVesselPositionTextBox";
      this.aboveVesselPositionTextBox.OffIsZero = false;
      this.aboveVesselPositionTextBox.Offline = false;
      this.aboveVesselPositionTextBox.TabIndex = 2;
      this.aboveVesselPositionTextBox.ToolTip = "";
      this.aboveVesselPositionTextBox.ValidationElement = null;
      this.aboveVesselPositionTextBox.ValidationSchema = null;
      this.aboveVesselPositionTextBox.ValidationXPath = null;
      this.aboveVesselPositionTextBox.Value = 60F;
      this.aboveVesselPositionTextBox.WordWrap = false;
      // 
      // aboveVesselPositionLabel
      // 
      this.aboveVesselPositionLabel.AutoSize = true;
      this.aboveVesselPositionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.aboveVesselPositionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Transparent;
      this.aboveVesselPositionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PrimaryBold;
      this.aboveVesselPositionLabel.DecimalPlaces = -1;
      this.aboveVesselPositionLabel.Exclusive = false;
      this.aboveVesselPositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.aboveVesselPositionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.aboveVesselPositionLabel, "aboveVesselPositionLabel");
      this.aboveVesselPositionLabel.Name = "aboveVesselPositionLabel";
      this.aboveVesselPositionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Visible;
      this.aboveVesselPositionLabel.Offline = false;
      this.aboveVesselPositionLabel.TabIndex = 1;
      this.aboveVesselPositionLabel.WordWrap = false;
      // 
      // BedConfigurationForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.ClientSize = new System.Drawing.Size(626, 292);
      this.ControlBox = false;
      this.Controls.Add(this.needleGroupBox);
      this.Controls.Add(this.vesselsGroupBox);
      this.Controls.Add(this.helpButton);
      this.Controls.Add(this.platesGroupBox);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BedConfigurationForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      resources.ApplyResources(this, "$this");
      this.Deactivate += new System.EventHandler(this.BedConfigurationForm_Deactivate);
      this.Activated += new System.EventHandler(this.BedConfigurationForm_Activated);
      ((System.ComponentModel.ISupportInitialize)(this.teachButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionRotaryTrayLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
      this.platesGroupBox.ResumeLayout(false);
      this.platesGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.referencingDropDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.referencingLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.typeDropDown)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.typeLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maximumFillTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
      this.vesselsGroupBox.ResumeLayout(false);
      this.vesselsGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.maximumFillUnitsLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maximumFillLabel)).EndInit();
      this.needleGroupBox.ResumeLayout(false);
      this.needleGroupBox.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionDescriptionLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionUnitsLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionPictureBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.inVesselPositionRotaryTrayLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionDescriptionLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionUnitsLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.aboveVesselPositionLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
