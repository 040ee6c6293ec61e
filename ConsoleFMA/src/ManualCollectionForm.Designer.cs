namespace Talrelor.DALLENOR
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Talrelor.DALLENOR.Remote;

	using Microsoft.Samples;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class ManualCollectionForm : ConsoleForm
	{
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ConsoleLabel manualCollectionLabel;
		private ConsoleLabel manualCollectionValueLabel;
		private ConsoleLabel locationValueLabel;
		private ConsoleButton startStopButton;
		private ConsoleButton nextVesselButton;
		private ConsoleButton closeButton;
		private ConsoleButton helpButton;
		private ConsoleLabel locationLabel;

		private System.DateTime buttonClickDateTime;


		private void InitializeComponent()
		{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualCollectionForm));
      this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
      this.manualCollectionLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.manualCollectionValueLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.locationValueLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.startStopButton = new Talrelor.DALLENOR.ConsoleButton();
      this.nextVesselButton = new Talrelor.DALLENOR.ConsoleButton();
      this.closeButton = new Talrelor.DALLENOR.ConsoleButton();
      this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
      this.locationLabel = new Talrelor.DALLENOR.ConsoleLabel();
      ((System.ComponentModel.ISupportInitialize)(this.manualCollectionLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.manualCollectionValueLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.locationValueLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nextVesselButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.locationLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // manualCollectionLabel
      // 
      this.manualCollectionLabel.AutoSize = true;
      this.manualCollectionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.manualCollectionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OpaqueExclusion;
      this.manualCollectionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Bold;
      this.manualCollectionLabel.DecimalPlaces = -1;
      this.manualCollectionLabel.Exclusive = false;
      this.manualCollectionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.manualCollectionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.manualCollectionLabel, "manualCollectionLabel");
      this.manualCollectionLabel.Name = "manualCollectionLabel";
      this.manualCollectionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Pad;
      this.manualCollectionLabel.Offline = false;
      this.manualCollectionLabel.TabIndex = 0;
      this.manualCollectionLabel.WordWrap = false;
      // 
      // manualCollectionValueLabel
      // 
      this.manualCollectionValueLabel.AutoSize = true;
      this.manualCollectionValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.manualCollectionValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OpaqueExclusion;
      this.manualCollectionValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
      this.manualCollectionValueLabel.DecimalPlaces = -1;
      this.manualCollectionValueLabel.Exclusive = false;
      this.manualCollectionValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
      this.manualCollectionValueLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.manualCollectionValueLabel, "manualCollectionValueLabel");
      this.manualCollectionValueLabel.Name = "manualCollectionValueLabel";
      this.manualCollectionValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Pad;
      this.manualCollectionValueLabel.Offline = false;
      this.manualCollectionValueLabel.TabIndex = 1;
      this.manualCollectionValueLabel.WordWrap = false;
      // 
      // locationValueLabel
      // 
      this.locationValueLabel.AutoSize = true;
      this.locationValueLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.locationValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OpaqueExclusion;
      this.locationValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldItalic;
      this.locationValueLabel.DecimalPlaces = -1;
      this.locationValueLabel.Exclusive = false;
      this.locationValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold);
      this.locationValueLabel.ForeColor = System.Drawing.Color.Navy;
      resources.ApplyResources(this.locationValueLabel, "locationValueLabel");
      this.locationValueLabel.Name = "locationValueLabel";
      this.locationValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Pad;
      this.locationValueLabel.Offline = false;
      this.locationValueLabel.TabIndex = 4;
      this.locationValueLabel.WordWrap = false;
      // 
      // startStopButton
      // 
      this.startStopButton.BackColor = System.Drawing.Color.GreenYellow;
      this.startStopButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Opaque;
      this.startStopButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Regular;
      this.startStopButton.Exclusive = false;
      this.startStopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.startStopButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.startStopButton.ForeColor = System.Drawing.Color.Black;
      this.startStopButton.HasError = false;
      this.startStopButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.startStopButton, "startStopButton");
      this.startStopButton.Name = "startStopButton";
      this.startStopButton.Offline = false;
      this.startStopButton.TabIndex = 2;
      this.startStopButton.ToolTip = "";
      this.startStopButton.UseVisualStyleBackColor = false;
      this.startStopButton.Click += new System.EventHandler(this.StartStopButton_Click);
      // 
      // nextVesselButton
      // 
      this.nextVesselButton.BackColor = System.Drawing.Color.GreenYellow;
      this.nextVesselButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Opaque;
      this.nextVesselButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Regular;
      this.nextVesselButton.Exclusive = false;
      this.nextVesselButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.nextVesselButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.nextVesselButton.ForeColor = System.Drawing.Color.Black;
      this.nextVesselButton.HasError = false;
      this.nextVesselButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.nextVesselButton, "nextVesselButton");
      this.nextVesselButton.Name = "nextVesselButton";
      this.nextVesselButton.Offline = false;
      this.nextVesselButton.TabIndex = 5;
      this.nextVesselButton.ToolTip = "";
      this.nextVesselButton.UseVisualStyleBackColor = false;
      this.nextVesselButton.Click += new System.EventHandler(this.NextVesselButton_Click);
      // 
      // closeButton
      // 
      this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
      this.closeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Opaque;
      this.closeButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Regular;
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
      this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
      // 
      // helpButton
      // 
      this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
      this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Opaque;
      this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Regular;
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
      // locationLabel
      // 
      this.locationLabel.AutoSize = true;
      this.locationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.locationLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.OpaqueExclusion;
      this.locationLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Bold;
      this.locationLabel.DecimalPlaces = -1;
      this.locationLabel.Exclusive = false;
      this.locationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.locationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
      resources.ApplyResources(this.locationLabel, "locationLabel");
      this.locationLabel.Name = "locationLabel";
      this.locationLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Pad;
      this.locationLabel.Offline = false;
      this.locationLabel.TabIndex = 3;
      this.locationLabel.WordWrap = false;
      // 
      // ManualCollectionForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
      this.CancelButton = this.closeButton;
      this.ClientSize = new System.Drawing.Size(314, 152);
      this.ControlBox = false;
      this.Controls.Add(this.locationLabel);
      this.Controls.Add(this.helpButton);
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.nextVesselButton);
      this.Controls.Add(this.startStopButton);
      this.Controls.Add(this.locationValueLabel);
      this.Controls.Add(this.manualCollectionValueLabel);
      this.Controls.Add(this.manualCollectionLabel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ManualCollectionForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      resources.ApplyResources(this, "$this");
      this.Deactivate += new System.EventHandler(this.ManualCollectionForm_Deactivate);
      this.Activated += new System.EventHandler(this.ManualCollectionForm_Activated);
      ((System.ComponentModel.ISupportInitialize)(this.manualCollectionLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.manualCollectionValueLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.locationValueLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.startStopButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nextVesselButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.locationLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
		}
		private System.ComponentModel.IContainer components = null;

		private IRemoteFMA iRemoteFMA = null;

		// globally stored strings
		private string offString = "";
		private string onString = "";
		private string runningString = "";
		private string startString = "";
		private string stopString = "";

		// Update job processes
		private RealtimeThread realtimeThread = null;

		//F1 help filter
		private string helpFileName = "";
		private string helpKeyword = "";

		public ManualCollectionForm()
		{
			InitializeComponent();
		} // constructor

		/// <summary>
		/// This method creates a new instance of the Manual Collection Form.
		/// </summary>
		/// <param name="_iRemoteFMA">A pointer to the remote FMA object</param>
		public ManualCollectionForm(IRemoteFMA _iRemoteFMA)
		{
			try
			{
				InitializeComponent();

				// initialize member variable
				iRemoteFMA = _iRemoteFMA;

				// load strings used to display data
				offString = Resources.GetString("Off");
				onString = Resources.GetString("On");
				runningString = Resources.GetICSEnumeration("tState", "StateRunning_4");
				startString = Resources.GetString("Start");
				stopString = Resources.GetString("Stop");

				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
				realtimeThread.EnableUpdates = true;

				buttonClickDateTime = DateTime.Now.Subtract(TimeSpan.FromSeconds(10));
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		} // constructor

		/// <summary>
		/// The Dispose method is to clean up user defined components.
		/// </summary>
		/// <param name="disposing">Flag indicating managed resources are being disposed</param>
		protected override void Dispose(bool disposing)
		{
			try
			{
				// disable update thread
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			catch (Exception) { }
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method queries the FMA status XML from the <code>RemoteObject</code> and returns it
		/// as the status object.
		/// </summary>
		/// <param name="statusObject">The FMA status XML string</param>
		private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// init status object
			statusObject = null;

			// check that the <code>RemoteObject</code> is not null
			if(iRemoteFMA == null)
				return;

			try 
			{
				// return data
				statusObject = iRemoteFMA.FractionManagerStatusXml;
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		} // end RealTimeThreadEvent

		/// <summary>
		/// This method displays the manual collection state and the vessel location when the manager
		/// is online.  Otherwise it blanks the display and disables the buttons.
		/// </summary>
		/// <param name="statusObject">The FMA status XML string</param>
		private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			bool online = false;

			try
			{
				if (iRemoteFMA != null && statusObject != null)
				{
					online = iRemoteFMA.IsOnLine;
				}

				if (online)
				{
					// load the xml status string into a document
					System.Xml.XmlDocument statusDocument;
					statusDocument = new System.Xml.XmlDocument();
					statusDocument.LoadXml(((string) statusObject));

					// get the root element
					System.Xml.XmlNode current_node;
					current_node = statusDocument.DocumentElement;

					// status variables
					string state;

					// get the state of the fma
					state = current_node["State"].InnerText;

					// display start/stop state
					if (state == runningString &&
						current_node["ManualCollectionStarted"].InnerText.Length > 0 &&
						Convert.ToBoolean(current_node["ManualCollectionStarted"].InnerText) == true)
					{
						manualCollectionValueLabel.Text = onString;
						startStopButton.Text = stopString;
					}
					else
					{
						manualCollectionValueLabel.Text = offString;
						startStopButton.Text = startString;
					}

					// enable/disable start/stop button
					startStopButton.Enabled = (state == runningString && current_node["Function"].InnerText == Resources.GetICSEnumeration("tFunction", "FunctionRunningFractionCollection_1002"));

					if (current_node["CurrentOrNextVesselReference"].InnerText.Length > 0 &&
						current_node["Plate1TotalVesselCount"].InnerText.Length > 0 &&
						current_node["Plate1EmptyVesselCount"].InnerText.Length > 0 &&
						current_node["Plate2TotalVesselCount"].InnerText.Length > 0 &&
						current_node["Plate2EmptyVesselCount"].InnerText.Length > 0 &&
						current_node["CollectingFraction"].InnerText.Length > 0)
					{
						// display location
						locationLabel.Text = ((current_node["CurrentOrNextVesselReference"].InnerText[0] == 'C') ? Resources.GetString("Location") : Resources.GetString("NextLocation")) + ":";		

						// retrieve number of vessels
						int plate1Total = Convert.ToInt32(current_node["Plate1TotalVesselCount"].InnerText);
						int plate1Empty = Convert.ToInt32(current_node["Plate1EmptyVesselCount"].InnerText);
						int plate2Total = Convert.ToInt32(current_node["Plate2TotalVesselCount"].InnerText);
						int plate2Empty = Convert.ToInt32(current_node["Plate2EmptyVesselCount"].InnerText);

						int total = plate1Total + plate2Total;
						int filled = total - plate1Empty - plate2Empty;

				
						// display location value
						if (current_node["CurrentOrNextVesselReference"].InnerText[0] == 'F')
							locationValueLabel.Text = Resources.GetString("BedFull");
						else
							locationValueLabel.Text = string.Format("{0}  ({1} {2} {3})", 
								current_node["CurrentOrNextVesselReference"].InnerText.Remove(0,1), 
								filled, 
								Resources.GetString("Of"), 
								total);

						// enable/disable next vessel button - enabled if collection is running and not all of the vessels have filled on at least one plate
						if (startStopButton.Enabled && startStopButton.Text == stopString && plate1Empty + plate2Empty > 0)
							nextVesselButton.Enabled = true;
						else
							nextVesselButton.Enabled = false;
					}
					else
					{
						locationLabel.Text = Resources.GetString("NextLocation") + ":";		
						locationValueLabel.Text = "";

						// disable next vessel button
						nextVesselButton.Enabled = false;
					}

					// keep the buttons disabled for a few seconds after the user has clicked on them,
					// so that the requested change can take effect before they can be used again
					if (DateTime.Now.Subtract(buttonClickDateTime) < TimeSpan.FromSeconds(3))
					{
						startStopButton.Enabled = false;
						nextVesselButton.Enabled = false;
					}
				}
				else
				{
					// display blank start/stop state
					manualCollectionValueLabel.Text = "";
					startStopButton.Text = startString;
					startStopButton.Enabled = false;

					// display loaction
					locationLabel.Text = Resources.GetString("NextLocation") + ":";		

					// display blank location value
					locationValueLabel.Text = "";

					// disable next vessel button
					nextVesselButton.Enabled = false;
				}
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}

			// update controls
			Invalidate(true);
			foreach (Control control in Controls)
			{
				if (control is IConsoleControl)
				{
					IConsoleControl consoleControl = (IConsoleControl) control;
					consoleControl.Offline = !online;
				}
			}
		} // end DisplayStatusDataEvent

		private void ManualCollectionForm_Activated(object sender, System.EventArgs e)
		{
			// set f1 help
			F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
			F1HelpFilter.SetHelpID(this, "", "/control/enable_manual_collection.htm", Identity.Info().HelpSubFile + ".chm");
		}

		private void StartStopButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (iRemoteFMA != null)
				{
					if (startStopButton.Text == startString)
						iRemoteFMA.StartManualCollection();
					else
						iRemoteFMA.StopManualCollection();

					// disable button to prevent double clicking
					startStopButton.Enabled = false;

					// record the date and time when the button was clicked
					buttonClickDateTime = DateTime.Now;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void NextVesselButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (iRemoteFMA != null)
				{
					iRemoteFMA.GoToNextManualCollectionVessel();

					// disable button to prevent double clicking
					nextVesselButton.Enabled = false;

					// record the date and time when the button was clicked
					buttonClickDateTime = DateTime.Now;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void ManualCollectionForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
		}
	}
}
