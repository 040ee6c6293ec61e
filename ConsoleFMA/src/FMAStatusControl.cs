/*
 * Shows the live status of a fraction manager reached through IRemoteFMA, in one of two layouts
 * chosen once at construction by a global check: a vessel-location and collection-count view, or a
 * compartment and room temperature view. A RealtimeThread created in the constructor raises two
 * events. The first fetches the status XML string, and the second hands that object back to be
 * parsed and written into the labels. Both handlers share iRemoteFMA and the two localized strings
 * runningString and offString, which the constructor loads before creating the thread. Clicking
 * the setpoint label opens a dialog and sends a new compartment temperature to the instrument.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Globalization;
using System.Runtime.InteropServices;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
   /// <summary>
   /// Status control for the fraction manager.
   /// </summary>
   [ComVisible(false)]
   public class FMAStatusControl : StatusControl, IStatusControl
    {
		#region Variables
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ConsoleLabel      locationLabel;
		private ConsoleLabel      locationValueLabel;
		private ConsoleLabel      instrumentNameLabel;

		private ConsoleLabel      collectionsLabel;
		private ConsoleLabel      collectionsValueLabel;

		private ConsoleLabel      roomTempUnitsLabel;
		private ConsoleLabel      roomTempLabel;
		private ConsoleLabel      compartmentTempUnitsLabel;
		private ConsoleLabel      compartmentTempSetpointLabel;
		private ConsoleLabel      compartmentTempLabel;
		private ConsoleLabel      roomLabel;
		private ConsoleLabel      compartmentLabel;

        /// <summary>
        /// Stays null when the parameterless constructor is used; both realtime handlers check for
        /// null and then show the offline layout.
        /// </summary>
        IRemoteFMA                iRemoteFMA = null;
        /// <summary>
        /// Created only by the parameterized constructor; the empty catch in Dispose covers the
        /// case where it was never assigned.
        /// </summary>
        RealtimeThread            realtimeThread = null;
		/// <summary>
		/// Compared with the State element of the status XML; empty until the constructor loads the
		/// localized text.
		/// </summary>
		string					  runningString = "";
		/// <summary>
		/// Compared with SampleTempState and with the dialog input, and written as the setpoint
		/// text when heating is off.
		/// </summary>
		string					  offString = "";
		#endregion

		#region Construction and Destruction
		/// <summary>
		/// Constructor for a control used to display fraction manager status
		/// </summary>
		public FMAStatusControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Constructor for a control used to display fraction manager status
		/// </summary>
		public FMAStatusControl(IRemoteFMA _iRemoteFMA)
		{
			try
			{
				InitializeComponent();
				iRemoteFMA = _iRemoteFMA;

				// The designer starts with the temperature labels hidden and the location labels
				// shown; this swaps them, and the display handler repeats the same check to decide
				// which labels to fill, so the two must agree.
				if(Globals.MassLynxIsRunning()) 
				{
					locationLabel.Visible = false;
					locationValueLabel.Visible = false;
					collectionsLabel.Visible = false;
					collectionsValueLabel.Visible = false;

					compartmentLabel.Visible = true;
					compartmentTempLabel.Visible = true;
					compartmentTempUnitsLabel.Visible = true;
					compartmentTempSetpointLabel.Visible = true;
					roomLabel.Visible = true;
					roomTempLabel.Visible = true;
					roomTempUnitsLabel.Visible = true;
				}

				// Status values are matched against these exact localized strings, so they must
				// equal the text the instrument reports.
				runningString = Resources.GetICSEnumeration("tState",    "StateRunning_4");
				offString     = Resources.GetICSEnumeration("gBoolean",  "BooleanOff_0B");

				// Get the update thread running
				realtimeThread = new RealtimeThread(this);
				realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			catch(Exception ex)
			{
				// A failure here leaves the control only partly built, for example with
				// realtimeThread still null.
				TraceLog.WriteException(ex);
			}
		}

        // Use disposing to determine if called by the Dispose() or the finalizer
        //**************************************************************************
        protected override void Dispose(bool disposing)
        {
			try
			{
				// Updates are switched off before the handlers are removed; removing with a new
				// delegate works because delegates to the same method on the same instance compare
				// equal.
				realtimeThread.EnableUpdates = false;
				realtimeThread.RealTimeThreadEvent   -= new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				realtimeThread.DisplayStatusDataEvent   -= new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			catch(Exception) {}

			if(disposing && components != null) components.Dispose();

            // Call the base class to dispose
            base.Dispose(disposing);
        }
		#endregion

		#region Realtime functions
        //**************************************************************************
		// Read real-time values from the fraction manager
        //**************************************************************************
        void RealtimeThread_RealTimeThreadEvent(out object statusObject)
        {
            // A null result is what the display handler treats as no status and shows offline.
            statusObject = null;
            if(iRemoteFMA == null) return;

			try
			{
                // The display handler casts this object back to a string before parsing it as XML.
                statusObject = iRemoteFMA.FractionManagerStatusXml;
			}
			catch(Exception ex) 
            {
                TraceLog.WriteException(ex);
            }
        }

        //**************************************************************************
        // Thread has retrieved status information and requests that is be displayed
        //**************************************************************************
        void RealtimeThread_DisplayStatusDataEvent(object statusObject)
        {
			// Both flags are declared outside the try so the finally block can push them to every
			// console child, whatever path was taken.
			bool isOffline = false;
			bool isExclusive = false;

			try
			{
				// With no remote object or no status, the location text is reset, the collection
				// labels are hidden, and the temperature texts are cleared.
				if(iRemoteFMA == null || statusObject == null) 
				{
					isOffline   = true;
					isExclusive = false;

					locationLabel.Text = Resources.GetString("NextLocation") + ":";
					locationValueLabel.Text = "";

					collectionsLabel.Visible = false;
					collectionsValueLabel.Visible = false;
					collectionsValueLabel.Text = "";

					compartmentTempLabel.Text = "";
					compartmentTempSetpointLabel.Text = "";
					roomTempLabel.Text = "";

					return;
				}

				// Read live from the remote object, not from the XML.
				isOffline   = !iRemoteFMA.IsOnLine;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml((string)statusObject);
                XmlNode xNode = xmlDoc.DocumentElement;

				// The exclusive flag is read only when online; a missing element throws here, the
				// exception is logged, and the finally block still applies the flags.
				if(!isOffline) isExclusive = xNode["IsExclusive"].InnerText == "true";

                if(!Globals.MassLynxIsRunning())
				{
					// Display number and location of next vessel
					if(xNode["CurrentOrNextVesselReference"].InnerText.Length > 0 && 
						xNode["Plate1TotalVesselCount"].InnerText.Length > 0 && 
						xNode["Plate1EmptyVesselCount"].InnerText.Length > 0 &&
						xNode["Plate2TotalVesselCount"].InnerText.Length > 0 && 
						xNode["Plate2EmptyVesselCount"].InnerText.Length > 0)
					{
						// A reference starting with 'C' is labelled as the current location and
						// anything else as the next location. A reference starting with 'F' shows
						// the bed-full text instead of a position.
						locationLabel.Text = (xNode["CurrentOrNextVesselReference"].InnerText[0] == 'C' ? 
							Resources.GetString("Location") : 
							Resources.GetString("NextLocation")) + ":";

						if(xNode["CurrentOrNextVesselReference"].InnerText[0] == 'F')
							locationValueLabel.Text = Resources.GetString("BedFull");
						else
						{
							// Example: reference "C12" with plate 1 at 48 total and 10 empty, and
							// plate 2 at 48 total and 48 empty. Total is 96, used is 96-10-48 =
							// 38, and the label shows "12  (38 of 96)" with the localized word for
							// "of".
							int p1TotalCount = Convert.ToInt32(xNode["Plate1TotalVesselCount"].InnerText);
							int p1EmptyCount = Convert.ToInt32(xNode["Plate1EmptyVesselCount"].InnerText);
							int p2TotalCount = Convert.ToInt32(xNode["Plate2TotalVesselCount"].InnerText);
							int p2EmptyCount = Convert.ToInt32(xNode["Plate2EmptyVesselCount"].InnerText);

							int totalVesselCount = p1TotalCount + p2TotalCount;
							int usedVesselCount  = totalVesselCount - p1EmptyCount - p2EmptyCount;

							locationValueLabel.Text = string.Format("{0}  ({1} {2} {3})", xNode["CurrentOrNextVesselReference"].InnerText.Remove(0, 1),
								usedVesselCount, Resources.GetString("Of"), totalVesselCount);
						}
					}
					else
					{
						// If any of the five elements is empty, the location is shown as unknown
						// rather than partly filled.
						locationLabel.Text = Resources.GetString("NextLocation") + ":";
						locationValueLabel.Text = "";
					}

					// Display number of started fraction collection events
					if(xNode["State"].InnerText == runningString &&
						xNode["Function"].InnerText == Resources.GetICSEnumeration("tFunction", "FunctionRunningFractionCollection_1002"))
					{
						// The count is shown only while the state is running and the function is
						// fraction collection; otherwise both collection labels are hidden.
						collectionsLabel.Visible = true;
						collectionsValueLabel.Visible = true;

						if(xNode["StartedCollectionEventCount"].InnerText.Length > 0)
							collectionsValueLabel.Text = xNode["StartedCollectionEventCount"].InnerText;
						else
							collectionsValueLabel.Text = "";
					}
					else
					{
						collectionsLabel.Visible = false;
						collectionsValueLabel.Visible = false;
					}
				}
				else
				{
					// Values arrive in invariant format and are shown with one decimal in the
					// console's numeric format, so "21.46" displays as 21.5.
					compartmentTempLabel.Text = Convert.ToSingle(xNode["SampleTemperatureDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat);

					// When heating is off, the setpoint label shows the localized off text, which
					// the click handler later recognises.
					if(xNode["SampleTempState"].InnerText == offString) compartmentTempSetpointLabel.Text = offString;
					else
					{
						compartmentTempSetpointLabel.Text = Convert.ToSingle(xNode["SampleTempSetPointDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat);
					}

					roomTempLabel.Text = Convert.ToSingle(xNode["AmbientTemperatureDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat);
				}
			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
			finally
			{
				// This loop is reached after a normal parse, after an exception has been logged, or
				// when no status is available. The labels then take the offline and exclusive flags
				// even when the XML was incomplete.
				foreach(Control component in this.Controls)
				{
					// Only children implementing IConsoleControl take the flags.
					if(component is IConsoleControl)
					{
						IConsoleControl consoleControl = (IConsoleControl)component;
						consoleControl.Offline   = isOffline;
						consoleControl.Exclusive = isExclusive;
					}
				}
			}
        }
		#endregion

		#region Miscellaneous functions
		/// <summary>
		/// Called to display a maintenance alert
		/// </summary>
		public string MaintenanceThresholdExceededText
		{
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations"), 
            System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
            get 
            {
                // Always empty, so this control never reports a maintenance alert.
                return "";
            }
		}

		/// <summary>
		/// Defines the order in which the instrument should be controlled relative to other instruments
		/// </summary>
		public int SystemRank
		{
			get
			{
				// A fixed rank used to order this instrument among others.
				return 10;
			}
		}

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers"),
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), 
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void ShowInstDialog(string name, string inputXml, 
			out string outputXml)
		{
			// No dialog is shown; the output is always null.
			outputXml = null;
		}

		/// <summary>
		/// Force an immediate update of the fraction manager status.  This function can be called
		/// when the user has changed an instrument state.
		/// </summary>
		public void  UpdateControl()
		{
			// Force an immediate update
			realtimeThread.OneShotUpdate();
		}
		#endregion

		#region Event handlers
        //********************************************************************************************
        /// <summary>
        /// Set the compartment temperature
        /// </summary>
        //********************************************************************************************
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers"), 
        System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void CompartmentTempSetpointLabel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog is not offered when there is no remote object or the instrument is
				// offline.
				if(iRemoteFMA == null || !iRemoteFMA.IsOnLine) return;

				ParameterForm parameterForm = new ParameterForm("wfma.chm::", "/prepare/set_compartment_temperature.htm");

				// The dialog limits entries to 4–40 °C, and OffIsZero lets a zero or off entry
				// stand for switching heating off.
				parameterForm.Maximum  = 40.0f;
				parameterForm.Minimum  = 4.0f;

				parameterForm.OffIsZero = true;
				parameterForm.Prompt   = Resources.GetString("Temperature") + ":";
				// Prefilled with the current label text, which may be a number or the off text.
				parameterForm.Setting  = compartmentTempSetpointLabel.Text;
				parameterForm.Text     = Resources.GetString("SetCompartmentTemperature");
                parameterForm.Units    = Resources.GetString("DegreesC");

				if(parameterForm.ShowDialog() == DialogResult.OK) 
				{			
					// Any casing of the off text is normalised so the comparisons below match
					// exactly.
					if(parameterForm.Setting.ToLower() == offString.ToLower()) parameterForm.Setting = offString;

					// "Off" sends false with 0, "0" sends false with 0, and "25" sends true with
					// 25; text that cannot be parsed throws, is logged, and nothing is sent.
					bool   sampleTempOn = parameterForm.Setting != offString && Convert.ToSingle(parameterForm.Setting, DallenorResources.NumericFormat) != 0.0f;
					float  sampleTemp   = parameterForm.Setting != offString ? Convert.ToSingle(parameterForm.Setting, DallenorResources.NumericFormat) : 0.0f;

					iRemoteFMA.SetSampleTemp(sampleTempOn, sampleTemp);
				}

			}
			catch(Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}
		#endregion

		#region Form Designer generated code
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMAStatusControl));
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.locationLabel = new ConsoleLabel();
			this.locationValueLabel = new ConsoleLabel();
			this.instrumentNameLabel = new ConsoleLabel();
			this.collectionsLabel = new ConsoleLabel();
			this.collectionsValueLabel = new ConsoleLabel();
			this.roomTempUnitsLabel = new ConsoleLabel();
			this.roomTempLabel = new ConsoleLabel();
			this.compartmentTempUnitsLabel = new ConsoleLabel();
			this.compartmentTempSetpointLabel = new ConsoleLabel();
			this.compartmentTempLabel = new ConsoleLabel();
			this.roomLabel = new ConsoleLabel();
			this.compartmentLabel = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.locationLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationValueLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentNameLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsValueLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.roomTempUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.roomTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTempUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTempSetpointLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTempLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.roomLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// locationLabel
			// 
			this.locationLabel.AutoSize = true;
			this.locationLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.locationLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.locationLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Heading;
			this.locationLabel.DecimalPlaces = -1;
			this.locationLabel.Exclusive = false;
			this.locationLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.locationLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.locationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.locationLabel, "locationLabel");
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.locationLabel.Offline = false;
			this.locationLabel.TabIndex = 1;
			this.locationLabel.WordWrap = false;
			// 
			// locationValueLabel
			// 
			this.locationValueLabel.AutoSize = true;
			this.locationValueLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.locationValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.locationValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Normal;
			this.locationValueLabel.DecimalPlaces = -1;
			this.locationValueLabel.Exclusive = false;
			this.locationValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.locationValueLabel.ForeColor = System.Drawing.Color.Navy;
			this.locationValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.locationValueLabel, "locationValueLabel");
			this.locationValueLabel.Name = "locationValueLabel";
			this.locationValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.locationValueLabel.Offline = false;
			this.locationValueLabel.TabIndex = 2;
			this.locationValueLabel.WordWrap = false;
			// 
			// instrumentNameLabel
			// 
			this.instrumentNameLabel.AutoSize = true;
			this.instrumentNameLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.instrumentNameLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.instrumentNameLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.SmallHeading;
			this.instrumentNameLabel.DecimalPlaces = -1;
			this.instrumentNameLabel.Exclusive = false;
			this.instrumentNameLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.instrumentNameLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.instrumentNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.instrumentNameLabel, "instrumentNameLabel");
			this.instrumentNameLabel.Name = "instrumentNameLabel";
			this.instrumentNameLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.instrumentNameLabel.Offline = false;
			this.instrumentNameLabel.TabIndex = 0;
			this.instrumentNameLabel.WordWrap = false;
			// 
			// collectionsLabel
			// 
			this.collectionsLabel.AutoSize = true;
			this.collectionsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.collectionsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.collectionsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Heading;
			this.collectionsLabel.DecimalPlaces = -1;
			this.collectionsLabel.Exclusive = false;
			this.collectionsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.collectionsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.collectionsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.collectionsLabel, "collectionsLabel");
			this.collectionsLabel.Name = "collectionsLabel";
			this.collectionsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.collectionsLabel.Offline = false;
			this.collectionsLabel.TabIndex = 3;
			this.collectionsLabel.Visible = false;
			this.collectionsLabel.WordWrap = false;
			// 
			// collectionsValueLabel
			// 
			this.collectionsValueLabel.AutoSize = true;
			this.collectionsValueLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.collectionsValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.collectionsValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Normal;
			this.collectionsValueLabel.DecimalPlaces = 0;
			this.collectionsValueLabel.Exclusive = false;
			this.collectionsValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.collectionsValueLabel.ForeColor = System.Drawing.Color.Navy;
			this.collectionsValueLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.collectionsValueLabel, "collectionsValueLabel");
			this.collectionsValueLabel.Name = "collectionsValueLabel";
			this.collectionsValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.collectionsValueLabel.Offline = false;
			this.collectionsValueLabel.TabIndex = 4;
			this.collectionsValueLabel.Visible = false;
			this.collectionsValueLabel.WordWrap = false;
			// 
			// roomTempUnitsLabel
			// 
			this.roomTempUnitsLabel.AutoSize = true;
			this.roomTempUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.roomTempUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.roomTempUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Heading;
			this.roomTempUnitsLabel.DecimalPlaces = -1;
			this.roomTempUnitsLabel.Exclusive = false;
			this.roomTempUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.roomTempUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.roomTempUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.roomTempUnitsLabel, "roomTempUnitsLabel");
			this.roomTempUnitsLabel.Name = "roomTempUnitsLabel";
			this.roomTempUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.roomTempUnitsLabel.Offline = false;
			this.roomTempUnitsLabel.TabIndex = 11;
			this.roomTempUnitsLabel.Visible = false;
			this.roomTempUnitsLabel.WordWrap = false;
			// 
			// roomTempLabel
			// 
			this.roomTempLabel.AutoSize = true;
			this.roomTempLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.roomTempLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.roomTempLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Normal;
			this.roomTempLabel.DecimalPlaces = 1;
			this.roomTempLabel.Exclusive = false;
			this.roomTempLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.roomTempLabel.ForeColor = System.Drawing.Color.Navy;
			this.roomTempLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.roomTempLabel, "roomTempLabel");
			this.roomTempLabel.Name = "roomTempLabel";
			this.roomTempLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.roomTempLabel.Offline = false;
			this.roomTempLabel.TabIndex = 10;
			this.roomTempLabel.Visible = false;
			this.roomTempLabel.WordWrap = false;
			// 
			// compartmentTempUnitsLabel
			// 
			this.compartmentTempUnitsLabel.AutoSize = true;
			this.compartmentTempUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.compartmentTempUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.compartmentTempUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Heading;
			this.compartmentTempUnitsLabel.DecimalPlaces = -1;
			this.compartmentTempUnitsLabel.Exclusive = false;
			this.compartmentTempUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.compartmentTempUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.compartmentTempUnitsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.compartmentTempUnitsLabel, "compartmentTempUnitsLabel");
			this.compartmentTempUnitsLabel.Name = "compartmentTempUnitsLabel";
			this.compartmentTempUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.compartmentTempUnitsLabel.Offline = false;
			this.compartmentTempUnitsLabel.TabIndex = 7;
			this.compartmentTempUnitsLabel.Visible = false;
			this.compartmentTempUnitsLabel.WordWrap = false;
			// 
			// compartmentTempSetpointLabel
			// 
			this.compartmentTempSetpointLabel.AutoSize = true;
			this.compartmentTempSetpointLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.compartmentTempSetpointLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.compartmentTempSetpointLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PageBackLink;
			this.compartmentTempSetpointLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.compartmentTempSetpointLabel.DecimalPlaces = 1;
			this.compartmentTempSetpointLabel.Exclusive = false;
			this.compartmentTempSetpointLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F, System.Drawing.FontStyle.Underline);
			this.compartmentTempSetpointLabel.ForeColor = System.Drawing.Color.Blue;
			this.compartmentTempSetpointLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.compartmentTempSetpointLabel, "compartmentTempSetpointLabel");
			this.compartmentTempSetpointLabel.Name = "compartmentTempSetpointLabel";
			this.compartmentTempSetpointLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.compartmentTempSetpointLabel.Offline = false;
			this.compartmentTempSetpointLabel.TabIndex = 8;
			this.compartmentTempSetpointLabel.Visible = false;
			this.compartmentTempSetpointLabel.WordWrap = false;
			this.compartmentTempSetpointLabel.Click += new EventHandler(this.CompartmentTempSetpointLabel_Click);
			// 
			// compartmentTempLabel
			// 
			this.compartmentTempLabel.AutoSize = true;
			this.compartmentTempLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.compartmentTempLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.compartmentTempLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Normal;
			this.compartmentTempLabel.DecimalPlaces = 1;
			this.compartmentTempLabel.Exclusive = false;
			this.compartmentTempLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.compartmentTempLabel.ForeColor = System.Drawing.Color.Navy;
			this.compartmentTempLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.compartmentTempLabel, "compartmentTempLabel");
			this.compartmentTempLabel.Name = "compartmentTempLabel";
			this.compartmentTempLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.compartmentTempLabel.Offline = false;
			this.compartmentTempLabel.TabIndex = 6;
			this.compartmentTempLabel.Visible = false;
			this.compartmentTempLabel.WordWrap = false;
			// 
			// roomLabel
			// 
			this.roomLabel.AutoSize = true;
			this.roomLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.roomLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.roomLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Heading;
			this.roomLabel.DecimalPlaces = -1;
			this.roomLabel.Exclusive = false;
			this.roomLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.roomLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.roomLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.roomLabel, "roomLabel");
			this.roomLabel.Name = "roomLabel";
			this.roomLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.roomLabel.Offline = false;
			this.roomLabel.TabIndex = 9;
			this.roomLabel.Visible = false;
			this.roomLabel.WordWrap = false;
			// 
			// compartmentLabel
			// 
			this.compartmentLabel.AutoSize = true;
			this.compartmentLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.compartmentLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlPanelBackground;
			this.compartmentLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Heading;
			this.compartmentLabel.DecimalPlaces = -1;
			this.compartmentLabel.Exclusive = false;
			this.compartmentLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.compartmentLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.compartmentLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.compartmentLabel, "compartmentLabel");
			this.compartmentLabel.Name = "compartmentLabel";
			this.compartmentLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.SystemNeutral;
			this.compartmentLabel.Offline = false;
			this.compartmentLabel.TabIndex = 5;
			this.compartmentLabel.Visible = false;
			this.compartmentLabel.WordWrap = false;
			// 
			// FMAStatusControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.Controls.Add(this.roomTempUnitsLabel);
			this.Controls.Add(this.roomTempLabel);
			this.Controls.Add(this.compartmentTempUnitsLabel);
			this.Controls.Add(this.compartmentTempSetpointLabel);
			this.Controls.Add(this.compartmentTempLabel);
			this.Controls.Add(this.roomLabel);
			this.Controls.Add(this.compartmentLabel);
			this.Controls.Add(this.collectionsValueLabel);
			this.Controls.Add(this.collectionsLabel);
			this.Controls.Add(this.instrumentNameLabel);
			this.Controls.Add(this.locationLabel);
			this.Controls.Add(this.locationValueLabel);
			this.Name = "FMAStatusControl";
			resources.ApplyResources(this, "$this");
			((System.ComponentModel.ISupportInitialize)(this.locationLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationValueLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instrumentNameLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.collectionsValueLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.roomTempUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.roomTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTempUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTempSetpointLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTempLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.roomLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
