/*
 * Shows a dialog for editing the fraction collection settings held behind an IRemoteFMA: the
 * vessel fill order, the number of reserved vessels, and whether to leave an empty vessel between
 * injections. The constructor parses the configuration XML from the remote object into the
 * controls and stores the loaded fill order and reserved count in the controls' Tag properties.
 * The OK handler compares the current values with those Tags, asks for confirmation through a bed
 * reset warning if any of them differ, and then sends all three settings back through the remote
 * setters. The Activated and Deactivate handlers swap the F1 help topic in and back out, using the
 * two help fields.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Xml;

using Talrelor.DALLENOR.Remote;

#endregion

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// ComVisible(false) keeps this form out of the assembly's COM type exposure.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CollectionConfigurationForm : ConsoleForm
	{
		#region Private Variables

        /// <summary>
        /// Together with helpKeyword, this holds the help ID that was active before this form took
        /// focus. Activated fills both fields, and Deactivate hands them back to F1HelpFilter.
        /// </summary>
        private string helpFileName = "";
        private string helpKeyword = "";
      
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleRadioButton horizontalContinuousRadioButton;
        private ConsoleLabel horizontalContinuousLabel;
        private ConsoleCheckBox emptyVesselBetweenInjectionsCheckBox;
        private System.Windows.Forms.GroupBox vesselFillOrderGroupBox;
        private System.Windows.Forms.PictureBox horizontalContinuousPictureBox;
        private System.Windows.Forms.PictureBox verticalDiscontinuousPictureBox;
        private ConsoleRadioButton verticalDiscontinuousRadioButton;
        private ConsoleLabel verticalDiscontinuousLabel;
        private System.Windows.Forms.PictureBox horizontalDiscontinuousPictureBox;
        private ConsoleRadioButton horizontalDiscontinuousRadioButton;
        private ConsoleLabel horizontalDiscontinuousLabel;
        private System.Windows.Forms.PictureBox verticalContinuousPictureBox;
        private ConsoleRadioButton verticalContinuousRadioButton;
        private ConsoleLabel verticalContinuousLabel;
        private ConsoleLabel reservedVesselsLabel;
        private ConsoleTextBox reservedVesselsTextBox;
        private ConsoleButton helpButton;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;

        /// <summary>
        /// This object is the source of the configuration XML and the target of the three setters.
        /// While it is null, nothing is loaded, and OkButton_Click does nothing at all, so the form
        /// stays open.
        /// </summary>
        private IRemoteFMA iRemoteFMA = null;

        /// <summary>
        /// The designer container. Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		#endregion

		#region Constructor
		
        /// <summary>
        /// This overload never sets iRemoteFMA or calls LoadConfiguration, so the controls keep
        /// their designer defaults and stay enabled, and OK has no effect.
        /// </summary>
        public CollectionConfigurationForm()
        {
            InitializeComponent();          
        }

        public CollectionConfigurationForm(IRemoteFMA _iRemoteFMA)
        {
            try
            {
                InitializeComponent();
                // The field must be set before LoadConfiguration runs, because that method reads
                // from it. InitializeComponent must run first as well, because it creates the
                // controls that are filled.
                this.iRemoteFMA = _iRemoteFMA;
                LoadConfiguration(); 
            }
            catch (Exception ex)
            {                
                // A failure during construction is only logged. The form still opens, with its
                // inputs disabled by LoadConfiguration.
                TraceLog.WriteException(ex);                
            }          
        }

		#endregion

		#region Private Methods
				
		/// <summary>
		/// The method expects an XML document whose root element has VesselFillOrder,
		/// ReservedVessels and EmptyVesselBetweenInjections children. For example, the values
		/// VesselFillOrderVerticalDiscontinuous_3, 2 and true check the vertical discontinuous
		/// button, set the count to 2 and tick the checkbox.
		/// </summary>
		private void LoadConfiguration()
		{	
			bool loadConfiguration = false; 			

			try
			{
				if (iRemoteFMA != null)
				{
                    string fractionManagerConfigXml = iRemoteFMA.FractionManagerConfigXml;

					// A null or empty string skips parsing entirely, which leaves
					// loadConfiguration false and disables the form.
					if (!string.IsNullOrEmpty( fractionManagerConfigXml))
					{
						XmlDocument xmlDocument = new XmlDocument();
						// Malformed XML throws here, and the exception is handled by the catch
						// below.
						xmlDocument.LoadXml( fractionManagerConfigXml );
						XmlNode collectionParametersNode = xmlDocument.DocumentElement;
		
						string vesselFillOrderValue = collectionParametersNode["VesselFillOrder"].InnerText;
						// An unrecognised value leaves the designer default (horizontal
						// continuous) checked, and that default is what gets snapshotted as the
						// original.
						if (vesselFillOrderValue == "VesselFillOrderHorizontalContinuous_0")
							horizontalContinuousRadioButton.Checked = true; 
						else if (vesselFillOrderValue == "VesselFillOrderVerticalContinuous_1")
							verticalContinuousRadioButton.Checked = true; 
						else if (vesselFillOrderValue == "VesselFillOrderHorizontalDiscontinuous_2")
							horizontalDiscontinuousRadioButton.Checked = true; 
						else if (vesselFillOrderValue == "VesselFillOrderVerticalDiscontinuous_3")
							verticalDiscontinuousRadioButton.Checked = true; 				

						// A missing element throws here and is caught below. In that case
						// loadConfiguration stays false, even though a fill order button may
						// already have been checked.
						reservedVesselsTextBox.Value = Convert.ToInt32( collectionParametersNode["ReservedVessels"].InnerText );
						// Convert.ToBoolean accepts "true" or "false" in any letter case. A value
						// such as "1" throws a FormatException.
						emptyVesselBetweenInjectionsCheckBox.Checked = Convert.ToBoolean( collectionParametersNode["EmptyVesselBetweenInjections"].InnerText );

						loadConfiguration = true; 						

						// The Tags are assigned only on this success path. When loading fails, OK
						// is disabled, so the (bool) and (float) casts in OkButton_Click never
						// meet a null Tag.
						horizontalContinuousRadioButton.Tag = horizontalContinuousRadioButton.Checked;
						verticalContinuousRadioButton.Tag = verticalContinuousRadioButton.Checked;
						horizontalDiscontinuousRadioButton.Tag = horizontalDiscontinuousRadioButton.Checked;
						verticalDiscontinuousRadioButton.Tag = verticalDiscontinuousRadioButton.Checked;
						// These Tags are the baseline that OkButton_Click compares against to
						// decide whether to show the bed reset warning. The empty-vessel checkbox
						// has no snapshot, so toggling it never triggers the warning.
						reservedVesselsTextBox.Tag = reservedVesselsTextBox.Value;
					}					
				}
			}
			catch (Exception ex)
			{				
                // Logging does not stop the method, which continues to the disabling block below.
                TraceLog.WriteException(ex);			
			}
			// Without a parsed configuration, every input and OK are disabled, so Cancel is the
			// only way out.
			if (!loadConfiguration)
			{
				horizontalContinuousRadioButton.Enabled = false;
				verticalContinuousRadioButton.Enabled = false;
				horizontalDiscontinuousRadioButton.Enabled = false;
				verticalDiscontinuousRadioButton.Enabled = false;
				reservedVesselsTextBox.Enabled = false;
				emptyVesselBetweenInjectionsCheckBox.Enabled = false;
				okButton.Enabled = false;
			}			
		}

        private void CollectionConfigurationForm_Activated(object sender, EventArgs e)
        {
            // The current help ID is saved first so that Deactivate can restore it when focus
            // leaves this form.
            F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
            // The help file name is built from Identity.Info().HelpSubFile with ".chm" appended,
            // and the topic path selects this dialog's page.
            F1HelpFilter.SetHelpID(this, "", "/prepare/work_with_console/configure_vessel_fill_order.htm", Identity.Info().HelpSubFile + ".chm");
        }

		/// <summary>
		/// This layout change runs on Shown, after the constructor has already loaded the values.
		/// The hidden controls therefore keep their loaded values, and OK still sends those values
		/// back.
		/// </summary>
		private void CollectionConfigurationForm_Shown(object sender, EventArgs e)
		{
			if (Globals.MassLynxIsRunning())
			{
			
				reservedVesselsLabel.Visible = false;
				reservedVesselsTextBox.Visible = false;
				emptyVesselBetweenInjectionsCheckBox.Visible = false;

				// The buttons move left by the same 186 pixels the form shrinks, so they stay
				// inside the narrower dialog once the reserved vessel controls are hidden.
				helpButton.Location = new System.Drawing.Point( helpButton.Location.X - 186, helpButton.Location.Y );
                okButton.Location = new System.Drawing.Point( okButton.Location.X - 186, okButton.Location.Y );
                cancelButton.Location = new System.Drawing.Point( cancelButton.Location.X - 186, cancelButton.Location.Y );

				// For example, a button at X = 300 ends up at X = 114, and the form loses the same
				// 186 pixels of width.
				this.Width -= 186;
			}
		}		

		/// <summary>
		/// This handler is shared by every picture box and label, so clicking a picture or caption
		/// selects its radio button.
		/// </summary>
		private void VesselFillOrderPictureBoxOrLabel_Click(object sender, EventArgs e)
		{
			// Senders are compared by reference. A sender that matches none of the eight controls
			// changes nothing.
			if (sender == horizontalContinuousPictureBox || sender == horizontalContinuousLabel)
				horizontalContinuousRadioButton.Checked = true;
			else if (sender == verticalContinuousPictureBox || sender == verticalContinuousLabel)
				verticalContinuousRadioButton.Checked = true;
			else if (sender == horizontalDiscontinuousPictureBox || sender == horizontalDiscontinuousLabel)
				horizontalDiscontinuousRadioButton.Checked = true;
			else if (sender == verticalDiscontinuousPictureBox || sender == verticalDiscontinuousLabel)
				verticalDiscontinuousRadioButton.Checked = true;
		}

		private void HelpButton_Click(object sender, EventArgs e)
		{
            F1HelpFilter.ShowContextHelp();          
        }

		/// <summary>
		/// When reservedVesselsTextBox reports HasError, the whole block is skipped, so nothing is
		/// sent and the form stays open.
		/// </summary>
		private void OkButton_Click(object sender, EventArgs e)
		{
			try
			{
                // if user changes bed related configuration - display warning form
                if (iRemoteFMA != null && !reservedVesselsTextBox.HasError)
                {
                    // Worked case: the configuration loaded vertical continuous and the user picks
                    // horizontal discontinuous. The vertical continuous button is now false
                    // against a Tag of true, so the warning is shown. Changing the reserved count
                    // from 2 to 3 triggers it as well.
                    if ((
                            horizontalContinuousRadioButton.Checked != (bool)horizontalContinuousRadioButton.Tag ||
                            verticalContinuousRadioButton.Checked != (bool)verticalContinuousRadioButton.Tag ||
                            horizontalDiscontinuousRadioButton.Checked != (bool)horizontalDiscontinuousRadioButton.Tag ||
                            verticalDiscontinuousRadioButton.Checked != (bool)verticalDiscontinuousRadioButton.Tag ||
                            reservedVesselsTextBox.Value != (float)reservedVesselsTextBox.Tag
                        )
                    )
                    {
                        // Any answer other than Yes returns before a setter is called, which
                        // leaves the dialog open with the user's edits in place.
                        BedResetWarningForm bedResetWarningForm = new BedResetWarningForm();

                        // handle dialog result
                        if (bedResetWarningForm.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                            return;
                    }
                    
                    // The codes sent here match the numeric suffix of the strings read in
                    // LoadConfiguration. For example, "VesselFillOrderVerticalContinuous_1" loads
                    // as vertical continuous and is saved as 1.
                    if (horizontalContinuousRadioButton.Checked)
                        iRemoteFMA.SetVesselFillOrder((int)ServerLibEnum.PlateFillOrder.RMT_HorizContinuous);
                    else if (verticalContinuousRadioButton.Checked)
                        iRemoteFMA.SetVesselFillOrder((int)ServerLibEnum.PlateFillOrder.RMT_VerticalContinuous);
                    else if (horizontalDiscontinuousRadioButton.Checked)
                        iRemoteFMA.SetVesselFillOrder((int)ServerLibEnum.PlateFillOrder.RMT_HorizDiscontinuous);
                    else if (verticalDiscontinuousRadioButton.Checked)
                        iRemoteFMA.SetVesselFillOrder((int)ServerLibEnum.PlateFillOrder.RMT_VerticalDiscontinuous);

                    // The value comes from a float field limited to 0 to 10 with no decimals, so
                    // the conversion passes a whole number of vessels.
                    iRemoteFMA.SetReservedVessels(Convert.ToInt32(reservedVesselsTextBox.Value));
                    // The checkbox value is sent on every OK, even when it is unchanged.
                    iRemoteFMA.SetEmptyVesselBetweenInjections(emptyVesselBetweenInjectionsCheckBox.Checked);
                    // The form closes only after all three settings are sent. If any call throws,
                    // the exception is logged and the form stays open, and any settings already
                    // sent remain applied.
                    this.Close();
		        }
            }
            catch (Exception ex)
            {                
                // After this logged failure the form does not close, so the user can retry or
                // cancel.
                TraceLog.WriteException(ex);                
            }
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			// Closing here sends nothing, so the remote configuration keeps whatever it held
			// before the dialog opened.
			this.Close();
		}

        private void CollectionConfigurationForm_Deactivate(object sender, EventArgs e)
        {
            // This hands back the help ID captured in Activated, so F1 help falls back to the
            // previous topic once focus leaves this form.
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);   
        }        

		#endregion

		#region Enhanced Form

		#region Dispose

		/// <summary>
		/// Only the designer container is disposed here. The control fields are released by the
		/// base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// The designer code checks horizontalContinuousRadioButton by default, gives the reserved
		/// vessel box a range of 0 to 10 with 0 decimal places, and wires each picture box and
		/// label to the shared click handler. It also wires the buttons and the Activated, Shown
		/// and Deactivate events.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectionConfigurationForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.horizontalContinuousLabel = new ConsoleLabel();
            this.horizontalContinuousRadioButton = new ConsoleRadioButton();
            this.emptyVesselBetweenInjectionsCheckBox = new ConsoleCheckBox();
            this.vesselFillOrderGroupBox = new System.Windows.Forms.GroupBox();
            this.verticalDiscontinuousPictureBox = new System.Windows.Forms.PictureBox();
            this.verticalDiscontinuousRadioButton = new ConsoleRadioButton();
            this.verticalDiscontinuousLabel = new ConsoleLabel();
            this.horizontalDiscontinuousPictureBox = new System.Windows.Forms.PictureBox();
            this.horizontalDiscontinuousRadioButton = new ConsoleRadioButton();
            this.horizontalDiscontinuousLabel = new ConsoleLabel();
            this.verticalContinuousPictureBox = new System.Windows.Forms.PictureBox();
            this.verticalContinuousRadioButton = new ConsoleRadioButton();
            this.verticalContinuousLabel = new ConsoleLabel();
            this.horizontalContinuousPictureBox = new System.Windows.Forms.PictureBox();
            this.reservedVesselsLabel = new ConsoleLabel();
            this.reservedVesselsTextBox = new ConsoleTextBox();
            this.helpButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalContinuousLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalContinuousRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyVesselBetweenInjectionsCheckBox)).BeginInit();
            this.vesselFillOrderGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalDiscontinuousPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalDiscontinuousRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalDiscontinuousLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalDiscontinuousPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalDiscontinuousRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalDiscontinuousLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalContinuousPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalContinuousRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalContinuousLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalContinuousPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedVesselsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedVesselsTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // horizontalContinuousLabel
            // 
            this.horizontalContinuousLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.horizontalContinuousLabel.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.horizontalContinuousLabel.ConsoleFontStyle = FontStyleType.StandardText;
            this.horizontalContinuousLabel.DecimalPlaces = -1;
            this.horizontalContinuousLabel.Exclusive = false;
            this.horizontalContinuousLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.horizontalContinuousLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.horizontalContinuousLabel, "horizontalContinuousLabel");
            this.horizontalContinuousLabel.Name = "horizontalContinuousLabel";
            this.horizontalContinuousLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.horizontalContinuousLabel.Offline = false;
            this.horizontalContinuousLabel.TabIndex = 1;
            this.horizontalContinuousLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.horizontalContinuousLabel.WordWrap = true;
            this.horizontalContinuousLabel.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // horizontalContinuousRadioButton
            // 
            this.horizontalContinuousRadioButton.AutoSize = true;
            this.horizontalContinuousRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.horizontalContinuousRadioButton.Checked = true;
            this.horizontalContinuousRadioButton.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.horizontalContinuousRadioButton.ConsoleFontStyle = FontStyleType.StandardText;
            this.horizontalContinuousRadioButton.Exclusive = false;
            this.horizontalContinuousRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.horizontalContinuousRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.horizontalContinuousRadioButton.HasError = false;
            this.horizontalContinuousRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.horizontalContinuousRadioButton, "horizontalContinuousRadioButton");
            this.horizontalContinuousRadioButton.Name = "horizontalContinuousRadioButton";
            this.horizontalContinuousRadioButton.Offline = false;
            this.horizontalContinuousRadioButton.TabIndex = 0;
            this.horizontalContinuousRadioButton.TabStop = true;
            this.horizontalContinuousRadioButton.ToolTip = "";
            this.horizontalContinuousRadioButton.UseVisualStyleBackColor = false;
            // 
            // emptyVesselBetweenInjectionsCheckBox
            // 
            this.emptyVesselBetweenInjectionsCheckBox.AutoSize = true;
            this.emptyVesselBetweenInjectionsCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.emptyVesselBetweenInjectionsCheckBox.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.emptyVesselBetweenInjectionsCheckBox.ConsoleFontStyle = FontStyleType.StandardText;
            this.emptyVesselBetweenInjectionsCheckBox.Exclusive = false;
            this.emptyVesselBetweenInjectionsCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.emptyVesselBetweenInjectionsCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.emptyVesselBetweenInjectionsCheckBox.HasError = false;
            this.emptyVesselBetweenInjectionsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.emptyVesselBetweenInjectionsCheckBox, "emptyVesselBetweenInjectionsCheckBox");
            this.emptyVesselBetweenInjectionsCheckBox.Name = "emptyVesselBetweenInjectionsCheckBox";
            this.emptyVesselBetweenInjectionsCheckBox.Offline = false;
            this.emptyVesselBetweenInjectionsCheckBox.TabIndex = 3;
            this.emptyVesselBetweenInjectionsCheckBox.ToolTip = "";
            this.emptyVesselBetweenInjectionsCheckBox.UseVisualStyleBackColor = false;
            // 
            // vesselFillOrderGroupBox
            // 
            this.vesselFillOrderGroupBox.Controls.Add(this.verticalDiscontinuousPictureBox);
            this.vesselFillOrderGroupBox.Controls.Add(this.verticalDiscontinuousRadioButton);
            this.vesselFillOrderGroupBox.Controls.Add(this.verticalDiscontinuousLabel);
            this.vesselFillOrderGroupBox.Controls.Add(this.horizontalDiscontinuousPictureBox);
            this.vesselFillOrderGroupBox.Controls.Add(this.horizontalDiscontinuousRadioButton);
            this.vesselFillOrderGroupBox.Controls.Add(this.horizontalDiscontinuousLabel);
            this.vesselFillOrderGroupBox.Controls.Add(this.verticalContinuousPictureBox);
            this.vesselFillOrderGroupBox.Controls.Add(this.verticalContinuousRadioButton);
            this.vesselFillOrderGroupBox.Controls.Add(this.verticalContinuousLabel);
            this.vesselFillOrderGroupBox.Controls.Add(this.horizontalContinuousPictureBox);
            this.vesselFillOrderGroupBox.Controls.Add(this.horizontalContinuousRadioButton);
            this.vesselFillOrderGroupBox.Controls.Add(this.horizontalContinuousLabel);
            this.vesselFillOrderGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vesselFillOrderGroupBox.ForeColor = System.Drawing.Color.SlateGray;
            resources.ApplyResources(this.vesselFillOrderGroupBox, "vesselFillOrderGroupBox");
            this.vesselFillOrderGroupBox.Name = "vesselFillOrderGroupBox";
            this.vesselFillOrderGroupBox.TabIndex = 0;
            this.vesselFillOrderGroupBox.TabStop = false;
            // 
            // verticalDiscontinuousPictureBox
            // 
            this.verticalDiscontinuousPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.verticalDiscontinuousPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("verticalDiscontinuousPictureBox.Image")));
            resources.ApplyResources(this.verticalDiscontinuousPictureBox, "verticalDiscontinuousPictureBox");
            this.verticalDiscontinuousPictureBox.Name = "verticalDiscontinuousPictureBox";
            this.verticalDiscontinuousPictureBox.TabIndex = 16;
            this.verticalDiscontinuousPictureBox.TabStop = false;
            this.verticalDiscontinuousPictureBox.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // verticalDiscontinuousRadioButton
            // 
            this.verticalDiscontinuousRadioButton.AutoSize = true;
            this.verticalDiscontinuousRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.verticalDiscontinuousRadioButton.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.verticalDiscontinuousRadioButton.ConsoleFontStyle = FontStyleType.StandardText;
            this.verticalDiscontinuousRadioButton.Exclusive = false;
            this.verticalDiscontinuousRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.verticalDiscontinuousRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.verticalDiscontinuousRadioButton.HasError = false;
            this.verticalDiscontinuousRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.verticalDiscontinuousRadioButton, "verticalDiscontinuousRadioButton");
            this.verticalDiscontinuousRadioButton.Name = "verticalDiscontinuousRadioButton";
            this.verticalDiscontinuousRadioButton.Offline = false;
            this.verticalDiscontinuousRadioButton.TabIndex = 6;
            this.verticalDiscontinuousRadioButton.ToolTip = "";
            this.verticalDiscontinuousRadioButton.UseVisualStyleBackColor = false;
            // 
            // verticalDiscontinuousLabel
            // 
            this.verticalDiscontinuousLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.verticalDiscontinuousLabel.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.verticalDiscontinuousLabel.ConsoleFontStyle = FontStyleType.StandardText;
            this.verticalDiscontinuousLabel.DecimalPlaces = -1;
            this.verticalDiscontinuousLabel.Exclusive = false;
            this.verticalDiscontinuousLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.verticalDiscontinuousLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.verticalDiscontinuousLabel, "verticalDiscontinuousLabel");
            this.verticalDiscontinuousLabel.Name = "verticalDiscontinuousLabel";
            this.verticalDiscontinuousLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.verticalDiscontinuousLabel.Offline = false;
            this.verticalDiscontinuousLabel.TabIndex = 7;
            this.verticalDiscontinuousLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.verticalDiscontinuousLabel.WordWrap = true;
            this.verticalDiscontinuousLabel.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // horizontalDiscontinuousPictureBox
            // 
            this.horizontalDiscontinuousPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.horizontalDiscontinuousPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("horizontalDiscontinuousPictureBox.Image")));
            resources.ApplyResources(this.horizontalDiscontinuousPictureBox, "horizontalDiscontinuousPictureBox");
            this.horizontalDiscontinuousPictureBox.Name = "horizontalDiscontinuousPictureBox";
            this.horizontalDiscontinuousPictureBox.TabIndex = 13;
            this.horizontalDiscontinuousPictureBox.TabStop = false;
            this.horizontalDiscontinuousPictureBox.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // horizontalDiscontinuousRadioButton
            // 
            this.horizontalDiscontinuousRadioButton.AutoSize = true;
            this.horizontalDiscontinuousRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.horizontalDiscontinuousRadioButton.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.horizontalDiscontinuousRadioButton.ConsoleFontStyle = FontStyleType.StandardText;
            this.horizontalDiscontinuousRadioButton.Exclusive = false;
            this.horizontalDiscontinuousRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.horizontalDiscontinuousRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.horizontalDiscontinuousRadioButton.HasError = false;
            this.horizontalDiscontinuousRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.horizontalDiscontinuousRadioButton, "horizontalDiscontinuousRadioButton");
            this.horizontalDiscontinuousRadioButton.Name = "horizontalDiscontinuousRadioButton";
            this.horizontalDiscontinuousRadioButton.Offline = false;
            this.horizontalDiscontinuousRadioButton.TabIndex = 4;
            this.horizontalDiscontinuousRadioButton.ToolTip = "";
            this.horizontalDiscontinuousRadioButton.UseVisualStyleBackColor = false;
            // 
            // horizontalDiscontinuousLabel
            // 
            this.horizontalDiscontinuousLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.horizontalDiscontinuousLabel.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.horizontalDiscontinuousLabel.ConsoleFontStyle = FontStyleType.StandardText;
            this.horizontalDiscontinuousLabel.DecimalPlaces = -1;
            this.horizontalDiscontinuousLabel.Exclusive = false;
            this.horizontalDiscontinuousLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.horizontalDiscontinuousLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.horizontalDiscontinuousLabel, "horizontalDiscontinuousLabel");
            this.horizontalDiscontinuousLabel.Name = "horizontalDiscontinuousLabel";
            this.horizontalDiscontinuousLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.horizontalDiscontinuousLabel.Offline = false;
            this.horizontalDiscontinuousLabel.TabIndex = 5;
            this.horizontalDiscontinuousLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.horizontalDiscontinuousLabel.WordWrap = true;
            this.horizontalDiscontinuousLabel.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // verticalContinuousPictureBox
            // 
            this.verticalContinuousPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.verticalContinuousPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("verticalContinuousPictureBox.Image")));
            resources.ApplyResources(this.verticalContinuousPictureBox, "verticalContinuousPictureBox");
            this.verticalContinuousPictureBox.Name = "verticalContinuousPictureBox";
            this.verticalContinuousPictureBox.TabIndex = 10;
            this.verticalContinuousPictureBox.TabStop = false;
            this.verticalContinuousPictureBox.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // verticalContinuousRadioButton
            // 
            this.verticalContinuousRadioButton.AutoSize = true;
            this.verticalContinuousRadioButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.verticalContinuousRadioButton.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.verticalContinuousRadioButton.ConsoleFontStyle = FontStyleType.StandardText;
            this.verticalContinuousRadioButton.Exclusive = false;
            this.verticalContinuousRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.verticalContinuousRadioButton.ForeColor = System.Drawing.Color.Navy;
            this.verticalContinuousRadioButton.HasError = false;
            this.verticalContinuousRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.verticalContinuousRadioButton, "verticalContinuousRadioButton");
            this.verticalContinuousRadioButton.Name = "verticalContinuousRadioButton";
            this.verticalContinuousRadioButton.Offline = false;
            this.verticalContinuousRadioButton.TabIndex = 2;
            this.verticalContinuousRadioButton.ToolTip = "";
            this.verticalContinuousRadioButton.UseVisualStyleBackColor = false;
            // 
            // verticalContinuousLabel
            // 
            this.verticalContinuousLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.verticalContinuousLabel.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.verticalContinuousLabel.ConsoleFontStyle = FontStyleType.StandardText;
            this.verticalContinuousLabel.DecimalPlaces = -1;
            this.verticalContinuousLabel.Exclusive = false;
            this.verticalContinuousLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.verticalContinuousLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.verticalContinuousLabel, "verticalContinuousLabel");
            this.verticalContinuousLabel.Name = "verticalContinuousLabel";
            this.verticalContinuousLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.verticalContinuousLabel.Offline = false;
            this.verticalContinuousLabel.TabIndex = 3;
            this.verticalContinuousLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.verticalContinuousLabel.WordWrap = true;
            this.verticalContinuousLabel.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // horizontalContinuousPictureBox
            // 
            this.horizontalContinuousPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.horizontalContinuousPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("horizontalContinuousPictureBox.Image")));
            resources.ApplyResources(this.horizontalContinuousPictureBox, "horizontalContinuousPictureBox");
            this.horizontalContinuousPictureBox.Name = "horizontalContinuousPictureBox";
            this.horizontalContinuousPictureBox.TabIndex = 7;
            this.horizontalContinuousPictureBox.TabStop = false;
            this.horizontalContinuousPictureBox.Click += new System.EventHandler(this.VesselFillOrderPictureBoxOrLabel_Click);
            // 
            // reservedVesselsLabel
            // 
            this.reservedVesselsLabel.AutoSize = true;
            this.reservedVesselsLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.reservedVesselsLabel.ConsoleBackStyle = BackgroundStyleType.StandardSaddle;
            this.reservedVesselsLabel.ConsoleFontStyle = FontStyleType.SevereWarning;
            this.reservedVesselsLabel.DecimalPlaces = -1;
            this.reservedVesselsLabel.Exclusive = false;
            this.reservedVesselsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.reservedVesselsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            resources.ApplyResources(this.reservedVesselsLabel, "reservedVesselsLabel");
            this.reservedVesselsLabel.Name = "reservedVesselsLabel";
            this.reservedVesselsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.String;
            this.reservedVesselsLabel.Offline = false;
            this.reservedVesselsLabel.TabIndex = 1;
            this.reservedVesselsLabel.WordWrap = false;
            // 
            // reservedVesselsTextBox
            // 
            this.reservedVesselsTextBox.BackColor = System.Drawing.Color.White;
            this.reservedVesselsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reservedVesselsTextBox.ConsoleBackStyle = BackgroundStyleType.SaddleRequired;
            this.reservedVesselsTextBox.ConsoleFontStyle = FontStyleType.StandardText;
            this.reservedVesselsTextBox.DecimalPlaces = 0;
            this.reservedVesselsTextBox.Exclusive = false;
            this.reservedVesselsTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.reservedVesselsTextBox.ForeColor = System.Drawing.Color.Navy;
            this.reservedVesselsTextBox.HasError = false;
            this.reservedVesselsTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.Eager;
            this.reservedVesselsTextBox.InvariantText = "0";
            resources.ApplyResources(this.reservedVesselsTextBox, "reservedVesselsTextBox");
            this.reservedVesselsTextBox.Maximum = 10F;
            this.reservedVesselsTextBox.Minimum = 0F;
            this.reservedVesselsTextBox.Name = "reservedVesselsTextBox";
            this.reservedVesselsTextBox.OffIsZero = false;
            this.reservedVesselsTextBox.Offline = false;
            this.reservedVesselsTextBox.TabIndex = 2;
            this.reservedVesselsTextBox.ToolTip = "";
            this.reservedVesselsTextBox.ValidationElement = null;
            this.reservedVesselsTextBox.ValidationSchema = null;
            this.reservedVesselsTextBox.ValidationXPath = null;
            this.reservedVesselsTextBox.Value = 0F;
            this.reservedVesselsTextBox.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.helpButton.ConsoleFontStyle = FontStyleType.Link;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 4;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.okButton.ConsoleFontStyle = FontStyleType.Link;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 5;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.None;
            this.cancelButton.ConsoleFontStyle = FontStyleType.Link;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 6;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // CollectionConfigurationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(462, 287);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.reservedVesselsTextBox);
            this.Controls.Add(this.reservedVesselsLabel);
            this.Controls.Add(this.vesselFillOrderGroupBox);
            this.Controls.Add(this.emptyVesselBetweenInjectionsCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CollectionConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.CollectionConfigurationForm_Deactivate);
            this.Shown += new System.EventHandler(this.CollectionConfigurationForm_Shown);
            this.Activated += new System.EventHandler(this.CollectionConfigurationForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.horizontalContinuousLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalContinuousRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyVesselBetweenInjectionsCheckBox)).EndInit();
            this.vesselFillOrderGroupBox.ResumeLayout(false);
            this.vesselFillOrderGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.verticalDiscontinuousPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalDiscontinuousRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalDiscontinuousLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalDiscontinuousPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalDiscontinuousRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalDiscontinuousLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalContinuousPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalContinuousRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.verticalContinuousLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizontalContinuousPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedVesselsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reservedVesselsTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion	

		#endregion
	}
}
