/*
 * Shows a live schematic of the fraction manager's status and lets the operator change its valves,
 * lights and compartment temperature. The full constructor creates a RealtimeThread and subscribes
 * two handlers to it. The first handler fetches a status XML string from IRemoteFMA, and the
 * second parses that string and writes every LED, image and label. The Activated handler turns
 * thread updates on, and the Deactivate handler and Dispose turn them off. The click handlers read
 * the current state back from the label text or image that the status handler last wrote. They use
 * it to seed a dialog and then send the chosen value to the instrument. Exclusive interactive
 * control goes through Globals.s_IRemote.RemoteSystem: the toolbar button requests or releases it,
 * and leaving the form releases it and resets the instrument.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Menus;

using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Hidden from COM. The Exclusive and Offline properties this form sets in its status handler
	/// are not declared here, so they come from ConsoleForm.
	/// </summary>
	[ComVisible ( false )]
	public class FMAInteractiveDisplayForm : ConsoleForm
	{
		#region Designer controls
		/// <summary>
		/// Groups the power and run LEDs with their captions.
		/// </summary>
		private ConsolePanel ledPanel;
		/// <summary>
		/// Its mode is whatever StringToMode returns for the LedState element's text.
		/// </summary>
		private ConsoleStatusLED runStatusLed;
		/// <summary>
		/// Flashes green whenever the instrument reports itself online and is off otherwise; it is
		/// driven by no XML field.
		/// </summary>
		private ConsoleStatusLED powerStatusLed;
		private ConsoleLabel powerLabel;
		private ConsoleLabel runLabel;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.Windows.Forms.PictureBox backgroundPictureBox;
		/// <summary>
		/// Gets its image from fractionValveImageList by index, or null when the state is not
		/// recognised.
		/// </summary>
		private System.Windows.Forms.PictureBox fractionValvePictureBox;
		/// <summary>
		/// Gets its image from flushValveImageList by index, or null when the state is not
		/// recognised.
		/// </summary>
		private System.Windows.Forms.PictureBox flushValvePictureBox;
		private ConsoleLabel fractionValvePortDLabel;
		private ConsoleLabel fractionValvePortNLabel;
		private ConsoleLabel fractionValvePortWLabel;
		private ConsoleLabel fractionValvePortFLabel;
		private ConsoleLabel flushValvePort1Label;
		private ConsoleLabel flushValvePort2Label;
		private ConsoleLabel flushValvePort3Label;
		private ConsoleLabel flushSolventLabel;
		private ConsoleLabel wasteLabel;
		private ConsoleLabel detectionLabel;
		/// <summary>
		/// Its text is the instrument's own state string or empty. The fraction valve click handler
		/// compares it with the enumeration text to choose the dialog's starting option.
		/// </summary>
		private ConsoleLabel fractionValvePositionLabel;
		/// <summary>
		/// Holds the Fill, Bypass or Needle text, or empty. FlushValvePositionLabel_Click reads it
		/// back in the same way.
		/// </summary>
		private ConsoleLabel flushValvePositionLabel;
		private ConsoleLabel roomLabel;
		private ConsoleLabel compartmentLabel;
		/// <summary>
		/// Switches between the open and closed door bitmaps.
		/// </summary>
		private System.Windows.Forms.PictureBox doorPictureBox;
		/// <summary>
		/// Its image, tooltip and visibility all change with the leak configuration and state.
		/// </summary>
		private System.Windows.Forms.PictureBox leakDetectorPictureBox;
		private System.Windows.Forms.PictureBox powerSupplyPictureBox;
		private System.Windows.Forms.PictureBox overTemperatureSensorPictureBox;
		/// <summary>
		/// The light click handler compares this box's Image reference with lightOnBitmap to decide
		/// the current state.
		/// </summary>
		private System.Windows.Forms.PictureBox lightPictureBox;
		/// <summary>
		/// Flashes green only when FlushSyrHomeSensor is the exact text "true".
		/// </summary>
		private ConsoleStatusLED flushSyringeHomeSensorStatusLed;
		private ConsoleLabel homeLabel;
		/// <summary>
		/// Clicking it opens the popup that shows the cached 24 V reading.
		/// </summary>
		private System.Windows.Forms.PictureBox powerSupplyDetailPictureBox;
		private ConsoleLabel roomTemperatureLabel;
		private ConsoleLabel compartmentTemperatureLabel;
		/// <summary>
		/// Holds either offString or "value units". CompartmentTemperatureSetPointLabel_Click
		/// parses this text back into a number.
		/// </summary>
		private ConsoleLabel compartmentTemperatureSetPointLabel;
		private ConsoleLabel placeholderLabel;
		private ConsoleLabel heaterPowerUnitsLabel;
		/// <summary>
		/// Shows the heater percentage with one decimal place, followed by the percent sign
		/// resource.
		/// </summary>
		private ConsoleLabel heaterPowerValueLabel;
		/// <summary>
		/// Its image order decides what the status handler shows, because that handler indexes
		/// Images by number.
		/// </summary>
		private System.Windows.Forms.ImageList fractionValveImageList;
		/// <summary>
		/// Holds three images, indexed 0 to 2 by the status handler.
		/// </summary>
		private System.Windows.Forms.ImageList flushValveImageList;
		#endregion

		#region Private member variables
		/// <summary>
		/// Owns both ImageLists, which are created with it, and is disposed only on explicit
		/// disposal.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Returned by topForm.AddToolbar. The status handler enables its Interactive button and
		/// sets the button image, and Globals.ManageFlowButtons receives it on every update. It
		/// stays null after the parameterless constructor.
		/// </summary>
		private ConsoleToolBar toolBar = null;
		/// <summary>
		/// Both realtime handlers test this for null and treat null as offline. The click handlers
		/// call it directly to send commands.
		/// </summary>
		private IRemoteFMA iRemoteFMA = null;
		/// <summary>
		/// Created with this form as its argument. EnableUpdates is set true on activation, and
		/// false on deactivation and in Dispose.
		/// </summary>
		private RealtimeThread realtimeThread = null;

		/// <summary>
		/// Loaded once in the constructor and reused by reference, so an Image can be compared with
		/// it by identity instead of by pixels.
		/// </summary>
		private Bitmap lightOnBitmap = null;
		private Bitmap lightOffBitmap = null;
		/// <summary>
		/// Chosen by the IsDoorOpen flag; each update assigns one of the two shared instances.
		/// </summary>
		private Bitmap doorOpenBitmap = null;
		private Bitmap doorClosedBitmap = null;
		/// <summary>
		/// Shown while SampleOverTempSensor reads "true"; the plain sensor bitmap is shown
		/// otherwise.
		/// </summary>
		private Bitmap overTemperatureSensorErrorBitmap = null;
		private Bitmap overTemperatureSensorBitmap = null;
		/// <summary>
		/// The three leak images are read with GetManifestResourceStream, not through
		/// ResourceHelper like the other bitmaps.
		/// </summary>
		private Bitmap leakSensorLeakDetectedBitmap = null;
		private Bitmap leakSensorLeakNotDetectedBitmap = null;
		private Bitmap leakSensorDisabledBitmap = null;
		#endregion

		#region Status member variables
		/// <summary>
		/// Resource text used both for comparing against SampleTempState and for the set point
		/// label.
		/// </summary>
		private string offString = null;
		/// <summary>
		/// Formatted to two decimals at each status update and read only by the power supply detail
		/// popup.
		/// </summary>
		private string powerSupply24VoltReading = null;
		#endregion

		#region MANUALLY INSERTED
		/// <summary>
		/// Created in the full constructor. The static tips are set once, and the leak detector tip
		/// is replaced on each online status update.
		/// </summary>
		private ToolTip toolTip = null;
		#endregion

		#region Constructor
		/// <summary>
		/// This constructor creates no real-time thread, toolbar or instrument reference. It only
		/// lays out the controls.
		/// </summary>
		public FMAInteractiveDisplayForm(
		)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Registers this form's menu and toolbar with topForm, keeps the instrument interface, and
		/// wires the real-time thread. It then preloads the state bitmaps and tooltips. Polling
		/// does not start here: the Activated handler sets EnableUpdates.
		/// </summary>
		public FMAInteractiveDisplayForm(
			IRemoteFMA _iRemoteFMA,
			FMATopForm topForm,
			EventHandler parentFormShowSystemFunction
		)
		{
			#region try
			// All setup shares one try, so one failing step stops the steps after it but still
			// returns a constructed form.
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();


				// Force the background and font style for this form -- don't depend on the WinFormNaming.resx
				ConsoleStyles.ChangeBackground(this, BackgroundStyleType.Tan);

        // The menu control that topForm returns for this form gets the same tan background and the
        // menu font.
        MenuControl consoleMenu = topForm.AddMenu(this);
				ConsoleStyles.ChangeBackground(consoleMenu, BackgroundStyleType.Tan);
				ConsoleStyles.ChangeFont(consoleMenu, FontStyleType.Menu);

				// The toolbar keeps parentFormShowSystemFunction as a handler. The status handler
				// later enables or disables the toolbar's InteractiveMode button and changes its
				// image.
				this.toolBar = topForm.AddToolbar(this, parentFormShowSystemFunction);

				// This form gets initialized with a reference to the RemoteFMA object
				this.iRemoteFMA = _iRemoteFMA;

				//
				// Create the real-time thread. It displays the FMAInteractiveDisplay/Console data
				// when this form is the topmost — and only when this is the topmost form.
				//
				this.realtimeThread = new RealtimeThread(this);
				// The fetch handler and the display handler work as a pair. Dispose unsubscribes
				// both with matching delegates.
				this.realtimeThread.RealTimeThreadEvent += new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				// Receives the object produced by the fetch handler and does all the control
				// updates.
				this.realtimeThread.DisplayStatusDataEvent += new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);

				// Load the bitmaps for the lights state
				this.lightOnBitmap = ResourceHelper.LoadBitmap(
					"Talrelor.DALLENOR.CommonForms",
					"Talrelor.DALLENOR.Images.LightOn.gif",
					new Point(0,0)
				);

				// Each state bitmap is loaded from the Talrelor.DALLENOR.CommonForms resources
				// with the same Point(0,0) argument.
				this.lightOffBitmap = ResourceHelper.LoadBitmap(
					"Talrelor.DALLENOR.CommonForms",
					"Talrelor.DALLENOR.Images.LightOff.gif",
					new Point(0,0)
				);

				// Load the bitmaps for the door state
				this.doorOpenBitmap = ResourceHelper.LoadBitmap(
					"Talrelor.DALLENOR.CommonForms",
					"Talrelor.DALLENOR.Images.DoorOpen.gif",
					new Point(0,0)
				);

				this.doorClosedBitmap = ResourceHelper.LoadBitmap(
					"Talrelor.DALLENOR.CommonForms",
					"Talrelor.DALLENOR.Images.DoorClosed.gif",
					new Point(0,0)
				);

				// Load the bitmaps for the compartment state
				this.overTemperatureSensorErrorBitmap = ResourceHelper.LoadBitmap(
					"Talrelor.DALLENOR.CommonForms",
					"Talrelor.DALLENOR.Images.OverTempError.gif",
					new Point(0,0)
				);

				this.overTemperatureSensorBitmap = ResourceHelper.LoadBitmap(
					"Talrelor.DALLENOR.CommonForms",
					"Talrelor.DALLENOR.Images.OverTemp.gif",
					new Point(0,0)
				);

				// Load the bitmaps for the leak detector state
				this.leakSensorLeakDetectedBitmap = new Bitmap(GetType().Assembly.GetManifestResourceStream("Talrelor.DALLENOR.Images.LeakDetectorError.gif"));
				// GetType().Assembly is the assembly of the runtime type, so these GIFs must be
				// embedded there under these exact names.
				this.leakSensorLeakNotDetectedBitmap = new Bitmap(GetType().Assembly.GetManifestResourceStream("Talrelor.DALLENOR.Images.LeakDetector.gif"));
				this.leakSensorDisabledBitmap = new Bitmap(GetType().Assembly.GetManifestResourceStream("Talrelor.DALLENOR.Images.LeakDetectorDisabled.gif"));

				// For text comparisons
				this.offString = Resources.GetString("Off");

				// For displaying tool tips to let the user know the state
				this.toolTip = new ToolTip();
				// These tips never change. The leak detector tip is left unset here because it
				// depends on the reported leak state.
				this.toolTip.SetToolTip(this.fractionValvePictureBox, Resources.GetString("FractionValve"));
				this.toolTip.SetToolTip(this.flushValvePictureBox, Resources.GetString("FlushValve"));
				this.toolTip.SetToolTip(this.lightPictureBox, Resources.GetString("CompartmentLights"));
				this.toolTip.SetToolTip(this.doorPictureBox, Resources.GetString("CompartmentDoor"));
				this.toolTip.SetToolTip(this.overTemperatureSensorPictureBox, Resources.GetString("OverTemperatureSensor"));
				this.toolTip.SetToolTip(this.powerSupplyPictureBox, Resources.GetString("PowerSupply"));
			}
			#endregion

			#region catch
			catch(Exception x)
			{
				// A failure here is logged and the form is left partly initialised. Fields
				// assigned after the failing step stay null.
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion


		#region Dispose
		/// <summary>
		/// Detaches the form from the real-time thread before components and the base form are
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			#region try
			try
			{
				// realtimeThread is null if the form was built with the parameterless constructor,
				// or if the other constructor failed before creating it. The catch lets disposal
				// continue in both cases.
				this.realtimeThread.EnableUpdates = false;
				// A freshly constructed delegate removes the earlier subscription, because C#
				// delegate removal matches on the target and the method, not on the instance.
				this.realtimeThread.RealTimeThreadEvent -= new RealtimeThread.RealTimeThreadHandler(RealtimeThread_RealTimeThreadEvent);
				this.realtimeThread.DisplayStatusDataEvent -= new RealtimeThread.DisplayStatusDataHandler(RealtimeThread_DisplayStatusDataEvent);
			}
			#endregion

			#region catch
			catch(Exception)
			{
				// There is nothing to do.
				;
			}
			#endregion

			// Follows the standard dispose pattern: managed components are released only when
			// disposing is true, not from a finalizer.
			if(
				disposing &&
				(components != null)
			)
			{
				components.Dispose();
			}

			// Always runs, even when the thread detach above threw.
			base.Dispose(disposing);
		}
		#endregion


		#region RealtimeThread_RealTimeThreadEvent
		/// <summary>
		/// Supplies the raw status XML string that is later handed to
		/// RealtimeThread_DisplayStatusDataEvent.
		/// </summary>
		private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
		{
			// An out parameter must be assigned on every path, including the early return below.
			// Null is the value the display handler treats as offline.
			statusObject = null;

			#region if(iRemoteFMA == null)
			// Without an instrument interface there is nothing to poll, and the null status object
			// marks the display as offline.
			if(iRemoteFMA == null)
			{
				return;
			}
			#endregion

			#region try...get FractionManagerStatusXml
			try
			{
				// Stays null if reading the property throws. The display handler then takes its
				// offline branch.
				statusObject = iRemoteFMA.FractionManagerStatusXml;
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				// The exception is logged and not rethrown, so the thread still goes on to the
				// display step, which receives null.
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion

		#region RealtimeThread_DisplayStatusDataEvent
		/// <summary>
		/// Applies one status XML snapshot to every indicator. A null status object or a null
		/// interface resets the display to its offline state.
		/// </summary>
		private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
		{
			#region local data
			// Written to Offline after the try/catch, so it takes effect even when processing
			// stops partway. An exception before the online check leaves it false.
			bool isOffline = false;
			#endregion

			#region try
			try
			{
				#region if((iRemoteFMA != null) && (statusObject != null))
				// Both conditions are required; if either one fails, the else branch blanks every
				// indicator.
				if(
					(iRemoteFMA != null) &&
					(statusObject != null)
				)
				{
					// The instrument is offline when it doesn't report itself online
					isOffline = !iRemoteFMA.IsOnLine;

					#region Load the xml
					// A new document is built for each update, so nothing from the previous
					// snapshot carries over.
					XmlDocument statusXml = new XmlDocument();

					// statusObject is cast to string. Malformed text makes LoadXml throw, and the
					// catch then skips every indicator below, leaving them at their previous
					// values.
					statusXml.LoadXml(
						(string)statusObject
					);

					// Each field below is read as a named child of this root. If an element is
					// absent, the indexer returns null, so reading InnerText throws and ends the
					// update at that field.
					XmlNode rootNode = statusXml.DocumentElement;
					#endregion

					#region powerStatus, runStatus
					// The power LED reflects only the online flag, not any field in the XML.
					this.powerStatusLed.Mode =
						isOffline ?
						LED.Mode.Off :
						LED.Mode.FlashingGreen;
					// The LED mode comes straight from the text the instrument reports.
					// StringToMode performs the mapping.
					this.runStatusLed.Mode = this.runStatusLed.StringToMode(rootNode["LedState"].InnerText);
					#endregion

					#region Fraction valve icon/description
					// Fraction valve icon/description
					if(rootNode["FractionValveState"].InnerText == Resources.GetICSEnumeration("tFractionValveState","FractionValveStateWaste_1"))
					{
						// The ImageList indices follow the SetKeyName order in
						// InitializeComponent: Waste at 0 and Collect at 1. Reordering the images
						// changes what is shown.
						this.fractionValvePictureBox.Image = this.fractionValveImageList.Images[0];
						// The label takes the reported text, which equals the Waste enumeration
						// string here. A later click can then match it exactly.
						this.fractionValvePositionLabel.Text = rootNode["FractionValveState"].InnerText;
					}
					else if(rootNode["FractionValveState"].InnerText == Resources.GetICSEnumeration("tFractionValveState","FractionValveStateCollect_2"))
					{
						// Collect is ImageList index 1.
						this.fractionValvePictureBox.Image = this.fractionValveImageList.Images[1];
						this.fractionValvePositionLabel.Text = rootNode["FractionValveState"].InnerText;
					}
					else
					{
						// An unrecognised state clears both the icon and the text. The click
						// handlers then fall back to their default selection.
						this.fractionValvePictureBox.Image = null;
						this.fractionValvePositionLabel.Text = "";
					}
					#endregion

					#region Flush valve icon/description
					// Flush valve icon/descripion
					if(rootNode["FlushSyrValveState"].InnerText == Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateFill_1"))
					{
						// The flush ImageList order is Fill at 0, Bypass at 1 and Needle at 2.
						this.flushValvePictureBox.Image = this.flushValveImageList.Images[0];
						// Fill is image 0. The label keeps the reported text, so
						// FlushValvePositionLabel_Click can match it and select option 0.
						this.flushValvePositionLabel.Text = rootNode["FlushSyrValveState"].InnerText;
					}
					else if(rootNode["FlushSyrValveState"].InnerText == Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateBypass_2"))
					{
						// Bypass maps to image 1 and to dialog option 1.
						this.flushValvePictureBox.Image = this.flushValveImageList.Images[1];
						this.flushValvePositionLabel.Text = rootNode["FlushSyrValveState"].InnerText;
					}
					else if(rootNode["FlushSyrValveState"].InnerText == Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateNeedle_3"))
					{
						// Needle maps to image 2, which is also the dialog's fallback option.
						this.flushValvePictureBox.Image = this.flushValveImageList.Images[2];
						this.flushValvePositionLabel.Text = rootNode["FlushSyrValveState"].InnerText;
					}
					else
					{
						// An unknown flush state blanks the icon and text, so the click handler
						// then starts on Needle.
						this.flushValvePictureBox.Image = null;
						this.flushValvePositionLabel.Text = "";
					}
					#endregion

					// Flush syringe home LED
					this.flushSyringeHomeSensorStatusLed.Mode =
						(rootNode["FlushSyrHomeSensor"].InnerText == "true") ?
						LED.Mode.FlashingGreen :
						LED.Mode.Off;

					// Lights state icon
					// Light state
					this.lightPictureBox.Image =
						(rootNode["IsChamberLightOn"].InnerText == "true") ?
						this.lightOnBitmap :
						this.lightOffBitmap;

					// Door state
					this.doorPictureBox.Image =
						(rootNode["IsDoorOpen"].InnerText == "true") ?
						this.doorOpenBitmap :
						this.doorClosedBitmap;
  
					// OverTemp state
					this.overTemperatureSensorPictureBox.Image =
						(rootNode["SampleOverTempSensor"].InnerText == "true") ?
						this.overTemperatureSensorErrorBitmap :
						this.overTemperatureSensorBitmap;

					// Heater Power Percent
					this.heaterPowerValueLabel.Text =
						Convert.ToSingle(rootNode["SampleHeaterPercentPower"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat) + " " +
						Resources.GetString("PercentSign");

					#region Leak Detector
					// Leak Detector
					if(rootNode["LeakDetectConfig"].InnerText == Resources.GetICSEnumeration("tLeakDetectConfig","LeakDetectConfigDisabled_0"))
					{
						// A disabled configuration takes priority, and LeakDetectState is not read
						// in this case.
						this.leakDetectorPictureBox.Image = this.leakSensorDisabledBitmap;
						// Visibility is set back to true because an earlier unknown state may have
						// hidden the icon.
						this.leakDetectorPictureBox.Visible = true;
						this.toolTip.SetToolTip(this.leakDetectorPictureBox, Resources.GetString("LeakSensorDisabled"));
					}
					else
					{
						// Read only while detection is enabled.
						if(rootNode["LeakDetectState"].InnerText == Resources.GetICSEnumeration("tLeakDetectState","LeakDetectStateLeak_1"))
						{
							// The tooltip changes together with the icon, so hovering matches the
							// displayed state.
							this.leakDetectorPictureBox.Image = this.leakSensorLeakDetectedBitmap;
							this.leakDetectorPictureBox.Visible = true;
							this.toolTip.SetToolTip(this.leakDetectorPictureBox, Resources.GetString("LeakSensorDetectedLeak"));
						}
						else if(rootNode["LeakDetectState"].InnerText == Resources.GetICSEnumeration("tLeakDetectState","LeakDetectStateNoLeak_2"))
						{
							this.leakDetectorPictureBox.Image = this.leakSensorLeakNotDetectedBitmap;
							this.leakDetectorPictureBox.Visible = true;
							this.toolTip.SetToolTip(this.leakDetectorPictureBox, Resources.GetString("LeakSensorEnabled"));
						}
						else
						{
							// A leak state that is neither Leak nor NoLeak hides the icon rather
							// than guessing.
							this.leakDetectorPictureBox.Visible = false;
						}
					}
					#endregion

					// Room Temperature
					this.roomTemperatureLabel.Text =
						Convert.ToSingle(rootNode["AmbientTemperatureDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat) + " " +
						Resources.GetString("DegreesC");

					// Compartment Temperature
					this.compartmentTemperatureLabel.Text =
						Convert.ToSingle(rootNode["SampleTemperatureDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat) + " " +
						Resources.GetString("DegreesC");

					// Compartment set point
					if(rootNode["SampleTempState"].InnerText == this.offString)
					{
						// The off string is stored as-is, so the set point click handler can
						// recognise it.
						this.compartmentTemperatureSetPointLabel.Text = this.offString;
					}
					else
					{
						// Built as number, space, unit, which is the exact shape that the set
						// point click handler strips. For example, 25 formats with "F1" as "25.0",
						// followed by a space and the DegreesC text.
						this.compartmentTemperatureSetPointLabel.Text =
							Convert.ToSingle(rootNode["SampleTempSetPointDegC"].InnerText, CultureInfo.InvariantCulture).ToString("F1", DallenorResources.NumericFormat) + " " +
							Resources.GetString("DegreesC");
					}


					// 24V supply
					this.powerSupply24VoltReading =Convert.ToSingle(rootNode["PowerSupply24Volts"].InnerText, CultureInfo.InvariantCulture).ToString("F2",DallenorResources.NumericFormat);

					#region Exclusive access
					// Another client holds exclusive control. The Interactive button is disabled
					// so this client cannot compete for it.
					if(
						(Globals.s_IRemote.RemoteSystem.IsExclusive == true) &&
						(Globals.s_IRemote.RemoteSystem.IsInteractive == false)
					)
					{
						// Another client has exclusive control over the instrument,
						// disable the Interactive toolbar button
						this.toolBar.EnableButton(ConsoleToolBar.ToolButton.InteractiveMode,false);
					}
					else if(rootNode["IsExclusive"].InnerText == "true")
					{
						// This client has exclusive control over the instrument.
						// Set the exclusive flag so that the physical .NET form
						// cannot be closed
						this.Exclusive =!Globals.s_IRemote.RemoteSystem.IsExclusive;

						// Only enable the exclusive toolbar button if the
						// system isn't currently initializing or if the client has
						// exclusive access
						this.toolBar.EnableButton(
							ConsoleToolBar.ToolButton.InteractiveMode,
							(
								(rootNode["State"].InnerText != Resources.GetICSEnumeration("tState", "StateInitializing_0")) &&
								Globals.s_IRemote.RemoteSystem.IsExclusive
							)
						);
					}
					else
					{
						// The system isn't currently exclusive.
						// Set the exclusive flag so that the physical .NET form
						// can be closed
						this.Exclusive = true;

						// Only enable the exclusive toolbar button if the
						// system isn't currently initializing
						this.toolBar.EnableButton(
							ConsoleToolBar.ToolButton.InteractiveMode,
							(
								(rootNode["State"].InnerText != Resources.GetICSEnumeration("tState", "StateInitializing_0"))
							)
						);
					}

					// Set the button image depending on whether the instrument is exclusive or not.
					this.toolBar.SetButtonImage(
						ConsoleToolBar.ToolButton.InteractiveMode,
						Globals.s_IRemote.RemoteSystem.IsExclusive ? 1 : 0
					);
					#endregion
				}
				#endregion

				#region else
				else
				{
					// Without an interface or a status object the online
					// status of the instrument cannot be determined,
					// so it is treated as offline.
					// Declare the UI as potentially active and offline, as
					// in that state it can be used for setting
					// method parameters, printing other forms, etc
					isOffline = true;
					// With no status to read, the form is marked offline and every indicator is
					// blanked. This keeps the display from showing stale readings.
					this.Exclusive = false;

					// The offline branch gives every indicator that the online branch writes a
					// blank or off value.
					this.powerStatusLed.Mode=LED.Mode.Off;

					this.runStatusLed.Mode=LED.Mode.Off;

					// Fraction valve
					this.fractionValvePictureBox.Image = null;
					this.fractionValvePositionLabel.Text = "";

					// Flush valve
					this.flushValvePictureBox.Image = null;
					this.flushValvePositionLabel.Text = "";
					this.flushSyringeHomeSensorStatusLed.Mode=LED.Mode.Off;

					// Compartment
					this.lightPictureBox.Image = null;
					this.doorPictureBox.Image = null;
					this.overTemperatureSensorPictureBox.Image = null;
					this.heaterPowerValueLabel.Text = "";
					// The leak icon is cleared and hidden; the next online update sets Visible
					// back to true.
					this.leakDetectorPictureBox.Image = null;
					this.leakDetectorPictureBox.Visible = false;
					this.roomTemperatureLabel.Text = "";
					this.compartmentTemperatureLabel.Text = "";
					// The set point label is left empty, not set to offString, so it no longer
					// reads as either a temperature or off.
					this.compartmentTemperatureSetPointLabel.Text = "";
				}
				#endregion

        // Runs on both the online and offline branches so the flow buttons track every status
        // update.
        Globals.ManageFlowButtons(this, this.toolBar);
      }
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
        // Logged and swallowed so the thread keeps running; the Offline assignment below still
        // happens.
        TraceLog.WriteException(x);
      }
			#endregion

			// Cause the Offline property to be refreshed on the form
			this.Offline = isOffline;
		}
		#endregion

		#region FMAInteractiveDisplay_Activated
		/// <summary>
		/// Runs whenever this form becomes active. It resumes status polling and points F1 help at
		/// this form's page.
		/// </summary>
		private void FMAInteractiveDisplay_Activated(object sender, EventArgs e)
		{
			#region try...F1Help
			try
			{
				// Enable the updates on the thread
				this.realtimeThread.EnableUpdates = true;

				// The help file name is Identity.Info().HelpSubFile with ".chm" appended.
				F1HelpFilter.SetHelpID(
					this,
					"",
					@"/control/control_fma_interactive_display.htm",
					Identity.Info().HelpSubFile + ".chm"
				);
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				// If realtimeThread is null, as after the parameterless constructor, the exception
				// lands here and help is not registered.
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion

		#region ActivateSchematicToolbarButton_Click
		/// <summary>
		/// Public so the toolbar can call it. When another client holds exclusive control
		/// non-interactively, neither branch matches and the click does nothing.
		/// </summary>
		public void ActivateSchematicToolbarButton_Click(object sender, EventArgs e)
		{
			#region try
			try
			{
				#region if(Globals.s_IRemote.RemoteSystem.IsExclusive == false)
				// When nobody holds exclusive control, the button requests it. When this client
				// holds it interactively, the button releases it.
				if(Globals.s_IRemote.RemoteSystem.IsExclusive == false)
				{
					// The outcome shows through the status handler, which sets the button image
					// from IsExclusive on each update.
					Globals.s_IRemote.RemoteSystem.RequestInteractive();
				}
				#endregion

				#region else if(Globals.s_IRemote.RemoteSystem.IsInteractive == true)
				else if(Globals.s_IRemote.RemoteSystem.IsInteractive == true)
				{
					// The release comes before the reset, so the reset is issued after interactive
					// control has been given up.
					Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
					// Same release-then-reset sequence as in the Deactivate handler.
					this.iRemoteFMA.ResetInstrument();
					
					// Warn the user with a message box
					DallenorMessageBox.Show(
						Resources.GetString("ReturningToNonInteractiveMode"),
						Resources.GetString("FractionManagerAnalytical"),
						MessageBoxButtons.OK,
						DallenorMessageBox.MessageType.Information
					);
				}
				#endregion
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion

		#region FractionValvePositionLabel_Click
		/// <summary>
		/// Offers Waste or Collect in a radio dialog that starts on the current position. Choosing
		/// Collect needs a second confirmation, and the chosen position is then sent to the
		/// instrument.
		/// </summary>
		private void FractionValvePositionLabel_Click(object sender, EventArgs e)
		{
			#region local data
			RadioParameterForm rpf = null;
			#endregion

			#region try...Fraction Valve Position
			try
			{
				// display it properly
				rpf = new RadioParameterForm("wfma.chm::", "/control/control_fma_interactive_display.htm");
				rpf.Text = Resources.GetString("SetFractionValvePosition");	// Set valve position
				rpf.Prompt = Resources.GetString("Position") + ":";
				// The option order fixes the index: Waste is Setting 0 and Collect is Setting 1.
				rpf.Option1 = Resources.GetICSEnumeration("tFractionValveState","FractionValveStateWaste_1");
				rpf.Option2 = Resources.GetICSEnumeration("tFractionValveState","FractionValveStateCollect_2");
				// The dialog starts on Waste only when the label shows Waste. Any other text,
				// including the empty text shown when offline or in an unknown state, starts it on
				// Collect.
				if(this.fractionValvePositionLabel.Text == Resources.GetICSEnumeration("tFractionValveState","FractionValveStateWaste_1"))
				{
					rpf.Setting = 0;
				}
        else
        {
          rpf.Setting = 1;
        }
				
				// Cancelling the dialog sends nothing. After OK, a choice of Collect also has to
				// pass a Yes/No warning.
				if(rpf.ShowDialog()==DialogResult.OK)
				{
					//If Setting = 1 then user has selected "Collect" option
					if((rpf.Setting == 1)&&(DallenorMessageBox.Show(
										DallenorMessageBox.FormStyle.DefaultXP,
										Resources.GetString("FractionValvePositionWarning"),
										Resources.GetString("SetFractionValvePosition"),
										MessageBoxButtons.YesNo,
										DallenorMessageBox.MessageType.Error)
							!= DialogResult.Yes)
						)
					{
						// Any answer other than Yes leaves the valve where it is.
						return;
					}
					// Dialog index 0 and 1 become positions 1 and 2. These line up with the _1 and
					// _2 suffixes of the Waste and Collect enumeration names.
					this.iRemoteFMA.SetFractionValvePosition(rpf.Setting+1);
				}
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion

		#region FlushValvePositionLabel_Click
		/// <summary>
		/// Offers Fill, Bypass or Needle in a radio dialog seeded from the label. The choice is
		/// sent with no confirmation.
		/// </summary>
		private void FlushValvePositionLabel_Click(object sender, EventArgs e)
		{
			#region local data
			RadioParameterForm rpf = null;
			#endregion

			#region try...Flush Valve Position
			try
			{
				// display it properly
				rpf = new RadioParameterForm("wfma.chm::", "/control/control_fma_interactive_display.htm");
				rpf.Text = Resources.GetString("SetFlushValvePosition");	// Set valve position
				rpf.Prompt = Resources.GetString("Position") + ":";
				// The option order defines the index: Fill is 0, Bypass is 1 and Needle is 2.
				rpf.Option1 = Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateFill_1");
				rpf.Option2 = Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateBypass_2");
				rpf.Option3 = Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateNeedle_3");
				// The dialog starts on the current flush valve position. Empty or unrecognised
				// label text falls through to Needle.
				if(this.flushValvePositionLabel.Text == Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateFill_1"))
				{
					rpf.Setting = 0;
				}
				else if(this.flushValvePositionLabel.Text == Resources.GetICSEnumeration("tFlushSyrValveState","FlushSyrValveStateBypass_2"))
				{
					rpf.Setting = 1;
				}
				else
				{
					// Also taken when the label is empty, for example while offline.
					rpf.Setting = 2;
				}
				// As with the fraction valve, index 0 to 2 maps to positions 1 to 3, matching the
				// Fill, Bypass and Needle enumeration suffixes.
				if(rpf.ShowDialog()==DialogResult.OK)
					this.iRemoteFMA.SetFlushValvePosition(rpf.Setting+1);
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion

		#region LightPictureBox_Click
		/// <summary>
		/// Toggles the compartment lights through a two-option dialog. Example: when the box shows
		/// lightOnBitmap, the dialog opens on On (Setting 0); choosing OK with On sends true to
		/// both light calls.
		/// </summary>
		private void LightPictureBox_Click(object sender, EventArgs e)
		{
			#region local data
			RadioParameterForm rpf = null;
			#endregion

			#region try...LightPictureBox_Click
			try
			{
				// display it properly
				rpf = new RadioParameterForm("wfma.chm::", "/control/control_fma_interactive_display.htm");
				rpf.Text = Resources.GetString("SetCompartmentLightsState");
				rpf.Prompt = Resources.GetString("State") + ":";
				// On is listed first, so Setting 0 means on in the conversion below.
				rpf.Option1 = Resources.GetString("On");
				rpf.Option2 = Resources.GetString("Off");
				// This compares bitmap references, not pixels. Only the exact lightOnBitmap set by
				// the status handler counts as on, so a null image starts the dialog on Off.
				if(this.lightPictureBox.Image == this.lightOnBitmap)
					rpf.Setting = 0;
				else
					rpf.Setting = 1;
				if(rpf.ShowDialog()==DialogResult.OK)
				{
					// The chamber light and the spot light are always switched together from this
					// one setting.
					this.iRemoteFMA.SetChamberLight((rpf.Setting==0)?true:false);
					// Sent after the chamber light, with the same value.
					this.iRemoteFMA.SetSpotLight((rpf.Setting==0)?true:false);
				}
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
			#endregion
        
		}
		#endregion

		#region CompartmentTemperatureSetPointLabel_Click
		/// <summary>
		/// Lets the operator set the compartment temperature or turn it off. The dialog is seeded
		/// from the set point label, and the result is sent through SetSampleTemp.
		/// </summary>
		private void CompartmentTemperatureSetPointLabel_Click(object sender, EventArgs e)
		{
			#region local data
			ParameterForm pf = null;
			bool sampleTemperatureIsOn;
			float sampleTemperatureDegC;
			#endregion

			#region try...CompartmentTemperatureSetPointLabel_Click
			try
			{
				// Uses the set-compartment-temperature help page, unlike the other dialogs on this
				// form.
				pf = new ParameterForm("wfma.chm::", "/prepare/set_compartment_temperature.htm");

				// The set point is limited to 4 to 40 degrees C. OffIsZero lets the operator enter
				// 0 as another way of saying Off.
				pf.Maximum = 40f;
				pf.Minimum = 4f;
				pf.OffIsZero = true;
				pf.Prompt = Resources.GetString("Temperature") + ":";

				// The current label text seeds the dialog. It holds either the off string or a
				// formatted temperature written by the status handler.
				if(this.compartmentTemperatureSetPointLabel.Text == Resources.GetString("Off"))
					pf.Setting = this.compartmentTemperatureSetPointLabel.Text;
				else
				{
					// The label text was built as value + " " + units, so this strips the space
					// and the units to give back the number. For example, "25.0 °C" with a
					// two-character unit string is 7 long, and 7 - 1 - 2 = 4 leaves "25.0".
					pf.Setting = this.compartmentTemperatureSetPointLabel.Text.Substring(0,this.compartmentTemperatureSetPointLabel.Text.Length-1-Resources.GetString("DegreesC").Length);
				}
				// Title and units are set after the seed value, and the unit text matches what was
				// stripped from the label.
				pf.Text = Resources.GetString("SetCompartmentTemperature");
				pf.Units = Resources.GetString("DegreesC");

				// Cancelling sends nothing to the instrument.
				if(pf.ShowDialog()==DialogResult.OK)
				{
					// The typed off word may differ in case, so it is replaced with the exact
					// resource string. The equality tests that follow can then compare it
					// directly.
					if(pf.Setting.ToLower() == this.offString.ToLower())
						pf.Setting = this.offString;
					// Both "Off" and a typed 0 count as turning the compartment temperature
					// control off. This matches OffIsZero on the dialog.
					sampleTemperatureIsOn = ((pf.Setting == this.offString) || (Convert.ToSingle(pf.Setting,DallenorResources.NumericFormat) == 0f))?false:true;
					// When the control is off, 0 is sent as the temperature. Otherwise the typed
					// text is parsed with the same numeric format used to display it, so the
					// decimal separator matches.
					sampleTemperatureDegC = (pf.Setting == this.offString) ? 0f : Convert.ToSingle(pf.Setting,DallenorResources.NumericFormat);
					// Worked cases: "OFF" becomes offString and sends (false, 0). "0" sends
					// (false, 0). "30" sends (true, 30). Text that is neither the off word nor a
					// number makes Convert.ToSingle throw, and the catch logs it without sending
					// anything.
					this.iRemoteFMA.SetSampleTemp(sampleTemperatureIsOn, sampleTemperatureDegC);
				}
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
			#endregion
        
		}
		#endregion

		#region PowerSupplyDetailPictureBox_Click
		/// <summary>
		/// Shows a small popup near the cursor with the last cached +24 V reading.
		/// </summary>
		private void PowerSupplyDetailPictureBox_Click(object sender, EventArgs e)
		{
			#region local data
			ComponentInfo oInfo = null;
			#endregion

			#region try...display power supply details
			// The ComponentInfo is created with the arguments true and 0, and its location, text
			// and size are set before Display is called.
			try
			{
				// Create info box to display status of power supply;
				oInfo = new ComponentInfo(
					true,
					0);
				// Positions the info box slightly up and to the left of the cursor.
				oInfo.Location = new Point(
					MousePosition.X - 95,
					MousePosition.Y - 45);
				// Shows the reading cached by the last status update. It is null until the first
				// update succeeds.
				oInfo.SetText(Resources.GetString("Plus24Volts") + ": " + this.powerSupply24VoltReading + " " + Resources.GetString("Volts"));
				// A fixed 100 by 50 size, regardless of the text length.
				oInfo.Size = new Size(100, 50);
				oInfo.Display(true);
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion

		#region FMAInteractiveDisplay_Deactivate
		/// <summary>
		/// Stops status polling when the form loses focus. If this client holds exclusive
		/// interactive control, it also gives that control back, resets the instrument and tells
		/// the user.
		/// </summary>
		private void FMAInteractiveDisplay_Deactivate(object sender, EventArgs e)
		{
			#region try...return Instrument to non-interactive mode
			try
			{
				// Disable the updates on the thread
				this.realtimeThread.EnableUpdates = false;

				// Check to see if the instrument is in exclusive mode
				if(Globals.s_IRemote.RemoteSystem.IsExclusive == true)
				{
					// Check to see if we were acting in "Interactive" mode
					if(Globals.s_IRemote.RemoteSystem.IsInteractive == true)
					{
						// Leaving the form while holding interactive control releases that control
						// and resets the instrument.
						Globals.s_IRemote.RemoteSystem.ReleaseInteractive();
						// The reset is issued only after ReleaseInteractive, matching the
						// toolbar's release branch.
						this.iRemoteFMA.ResetInstrument();
						// Warn the user with a message box
						DallenorMessageBox.Show(
							Resources.GetString("ReturningToNonInteractiveMode"),
							Resources.GetString("FractionManagerAnalytical"),
							MessageBoxButtons.OK,
							DallenorMessageBox.MessageType.Information
							);
					}
				}
			}
			#endregion

			#region catch(Exception x)
			catch(Exception x)
			{
				// Logged only; the form deactivates regardless.
				TraceLog.WriteException(x);
			}
			#endregion
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FMAInteractiveDisplayForm));
			this.ledPanel = new ConsolePanel();
			this.runStatusLed = new ConsoleStatusLED();
			this.powerStatusLed = new ConsoleStatusLED();
			this.powerLabel = new ConsoleLabel();
			this.runLabel = new ConsoleLabel();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.backgroundPictureBox = new System.Windows.Forms.PictureBox();
			this.fractionValvePictureBox = new System.Windows.Forms.PictureBox();
			this.flushValvePictureBox = new System.Windows.Forms.PictureBox();
			this.fractionValvePortDLabel = new ConsoleLabel();
			this.fractionValvePortNLabel = new ConsoleLabel();
			this.fractionValvePortWLabel = new ConsoleLabel();
			this.fractionValvePortFLabel = new ConsoleLabel();
			this.flushValvePort1Label = new ConsoleLabel();
			this.flushValvePort2Label = new ConsoleLabel();
			this.flushValvePort3Label = new ConsoleLabel();
			this.flushSolventLabel = new ConsoleLabel();
			this.wasteLabel = new ConsoleLabel();
			this.detectionLabel = new ConsoleLabel();
			this.fractionValvePositionLabel = new ConsoleLabel();
			this.flushValvePositionLabel = new ConsoleLabel();
			this.roomLabel = new ConsoleLabel();
			this.compartmentLabel = new ConsoleLabel();
			this.doorPictureBox = new System.Windows.Forms.PictureBox();
			this.leakDetectorPictureBox = new System.Windows.Forms.PictureBox();
			this.powerSupplyPictureBox = new System.Windows.Forms.PictureBox();
			this.overTemperatureSensorPictureBox = new System.Windows.Forms.PictureBox();
			this.lightPictureBox = new System.Windows.Forms.PictureBox();
			this.flushSyringeHomeSensorStatusLed = new ConsoleStatusLED();
			this.homeLabel = new ConsoleLabel();
			this.powerSupplyDetailPictureBox = new System.Windows.Forms.PictureBox();
			this.roomTemperatureLabel = new ConsoleLabel();
			this.compartmentTemperatureLabel = new ConsoleLabel();
			this.compartmentTemperatureSetPointLabel = new ConsoleLabel();
			this.placeholderLabel = new ConsoleLabel();
			this.heaterPowerUnitsLabel = new ConsoleLabel();
			this.heaterPowerValueLabel = new ConsoleLabel();
			this.fractionValveImageList = new System.Windows.Forms.ImageList(this.components);
			this.flushValveImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).BeginInit();
			this.ledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.runStatusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerStatusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortDLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortNLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortWLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortFLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePort1Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePort2Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePort3Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flushSolventLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.detectionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePositionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.roomLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doorPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.overTemperatureSensorPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lightPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flushSyringeHomeSensorStatusLed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.homeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyDetailPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.roomTemperatureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTemperatureLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTemperatureSetPointLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.placeholderLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heaterPowerUnitsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.heaterPowerValueLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ledPanel
			// 
			this.ledPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ledPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ledPanel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.ledPanel.ConsoleFontStyle = FontStyleType.Normal;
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
			this.powerLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.powerLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.powerLabel.ConsoleFontStyle = FontStyleType.VerySmallTahomaBold;
			this.powerLabel.DecimalPlaces = -1;
			this.powerLabel.Exclusive = false;
			this.powerLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.powerLabel.ForeColor = System.Drawing.Color.Navy;
			this.powerLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.powerLabel, "powerLabel");
			this.powerLabel.Name = "powerLabel";
			this.powerLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.powerLabel.Offline = false;
			this.powerLabel.TabIndex = 1;
			this.powerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.powerLabel.WordWrap = false;
			// 
			// runLabel
			// 
			this.runLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.runLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.runLabel.ConsoleFontStyle = FontStyleType.VerySmallTahomaBold;
			this.runLabel.DecimalPlaces = -1;
			this.runLabel.Exclusive = false;
			this.runLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.runLabel.ForeColor = System.Drawing.Color.Navy;
			this.runLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.runLabel, "runLabel");
			this.runLabel.Name = "runLabel";
			this.runLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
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
			// fractionValvePictureBox
			// 
			this.fractionValvePictureBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.fractionValvePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("fractionValvePictureBox.Image")));
			resources.ApplyResources(this.fractionValvePictureBox, "fractionValvePictureBox");
			this.fractionValvePictureBox.Name = "fractionValvePictureBox";
			this.fractionValvePictureBox.TabIndex = 7;
			this.fractionValvePictureBox.TabStop = false;
			// 
			// flushValvePictureBox
			// 
			this.flushValvePictureBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.flushValvePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("flushValvePictureBox.Image")));
			resources.ApplyResources(this.flushValvePictureBox, "flushValvePictureBox");
			this.flushValvePictureBox.Name = "flushValvePictureBox";
			this.flushValvePictureBox.TabIndex = 8;
			this.flushValvePictureBox.TabStop = false;
			// 
			// fractionValvePortDLabel
			// 
			this.fractionValvePortDLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.fractionValvePortDLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.fractionValvePortDLabel.ConsoleFontStyle = FontStyleType.SmallTahomaBold;
			this.fractionValvePortDLabel.DecimalPlaces = -1;
			this.fractionValvePortDLabel.Exclusive = false;
			this.fractionValvePortDLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.fractionValvePortDLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.fractionValvePortDLabel, "fractionValvePortDLabel");
			this.fractionValvePortDLabel.Name = "fractionValvePortDLabel";
			this.fractionValvePortDLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.fractionValvePortDLabel.Offline = false;
			this.fractionValvePortDLabel.TabIndex = 2;
			this.fractionValvePortDLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.fractionValvePortDLabel.WordWrap = false;
			// 
			// fractionValvePortNLabel
			// 
			this.fractionValvePortNLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.fractionValvePortNLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.fractionValvePortNLabel.ConsoleFontStyle = FontStyleType.SmallTahomaBold;
			this.fractionValvePortNLabel.DecimalPlaces = -1;
			this.fractionValvePortNLabel.Exclusive = false;
			this.fractionValvePortNLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.fractionValvePortNLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.fractionValvePortNLabel, "fractionValvePortNLabel");
			this.fractionValvePortNLabel.Name = "fractionValvePortNLabel";
			this.fractionValvePortNLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.fractionValvePortNLabel.Offline = false;
			this.fractionValvePortNLabel.TabIndex = 5;
			this.fractionValvePortNLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.fractionValvePortNLabel.WordWrap = false;
			// 
			// fractionValvePortWLabel
			// 
			this.fractionValvePortWLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.fractionValvePortWLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.fractionValvePortWLabel.ConsoleFontStyle = FontStyleType.SmallTahomaBold;
			this.fractionValvePortWLabel.DecimalPlaces = -1;
			this.fractionValvePortWLabel.Exclusive = false;
			this.fractionValvePortWLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.fractionValvePortWLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.fractionValvePortWLabel, "fractionValvePortWLabel");
			this.fractionValvePortWLabel.Name = "fractionValvePortWLabel";
			this.fractionValvePortWLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.fractionValvePortWLabel.Offline = false;
			this.fractionValvePortWLabel.TabIndex = 3;
			this.fractionValvePortWLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.fractionValvePortWLabel.WordWrap = false;
			// 
			// fractionValvePortFLabel
			// 
			this.fractionValvePortFLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.fractionValvePortFLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.fractionValvePortFLabel.ConsoleFontStyle = FontStyleType.SmallTahomaBold;
			this.fractionValvePortFLabel.DecimalPlaces = -1;
			this.fractionValvePortFLabel.Exclusive = false;
			this.fractionValvePortFLabel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.fractionValvePortFLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.fractionValvePortFLabel, "fractionValvePortFLabel");
			this.fractionValvePortFLabel.Name = "fractionValvePortFLabel";
			this.fractionValvePortFLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.fractionValvePortFLabel.Offline = false;
			this.fractionValvePortFLabel.TabIndex = 6;
			this.fractionValvePortFLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.fractionValvePortFLabel.WordWrap = false;
			// 
			// flushValvePort1Label
			// 
			this.flushValvePort1Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flushValvePort1Label.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.flushValvePort1Label.ConsoleFontStyle = FontStyleType.SmallTahomaBold;
			this.flushValvePort1Label.DecimalPlaces = 0;
			this.flushValvePort1Label.Exclusive = false;
			this.flushValvePort1Label.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.flushValvePort1Label.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.flushValvePort1Label, "flushValvePort1Label");
			this.flushValvePort1Label.Name = "flushValvePort1Label";
			this.flushValvePort1Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.flushValvePort1Label.Offline = false;
			this.flushValvePort1Label.TabIndex = 7;
			this.flushValvePort1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.flushValvePort1Label.WordWrap = false;
			// 
			// flushValvePort2Label
			// 
			this.flushValvePort2Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flushValvePort2Label.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.flushValvePort2Label.ConsoleFontStyle = FontStyleType.SmallTahomaBold;
			this.flushValvePort2Label.DecimalPlaces = 0;
			this.flushValvePort2Label.Exclusive = false;
			this.flushValvePort2Label.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.flushValvePort2Label.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.flushValvePort2Label, "flushValvePort2Label");
			this.flushValvePort2Label.Name = "flushValvePort2Label";
			this.flushValvePort2Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.flushValvePort2Label.Offline = false;
			this.flushValvePort2Label.TabIndex = 8;
			this.flushValvePort2Label.WordWrap = false;
			// 
			// flushValvePort3Label
			// 
			this.flushValvePort3Label.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flushValvePort3Label.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.flushValvePort3Label.ConsoleFontStyle = FontStyleType.SmallTahomaBold;
			this.flushValvePort3Label.DecimalPlaces = 0;
			this.flushValvePort3Label.Exclusive = false;
			this.flushValvePort3Label.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold);
			this.flushValvePort3Label.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.flushValvePort3Label, "flushValvePort3Label");
			this.flushValvePort3Label.Name = "flushValvePort3Label";
			this.flushValvePort3Label.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.flushValvePort3Label.Offline = false;
			this.flushValvePort3Label.TabIndex = 10;
			this.flushValvePort3Label.WordWrap = false;
			// 
			// flushSolventLabel
			// 
			this.flushSolventLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.flushSolventLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.flushSolventLabel.ConsoleFontStyle = FontStyleType.SmellowAntique;
			this.flushSolventLabel.DecimalPlaces = -1;
			this.flushSolventLabel.Exclusive = false;
			this.flushSolventLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.flushSolventLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.flushSolventLabel, "flushSolventLabel");
			this.flushSolventLabel.Name = "flushSolventLabel";
			this.flushSolventLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.flushSolventLabel.Offline = false;
			this.flushSolventLabel.TabIndex = 22;
			this.flushSolventLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.flushSolventLabel.WordWrap = false;
			// 
			// wasteLabel
			// 
			this.wasteLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.wasteLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.wasteLabel.ConsoleFontStyle = FontStyleType.SmellowAntique;
			this.wasteLabel.DecimalPlaces = -1;
			this.wasteLabel.Exclusive = false;
			this.wasteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.wasteLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.wasteLabel, "wasteLabel");
			this.wasteLabel.Name = "wasteLabel";
			this.wasteLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.wasteLabel.Offline = false;
			this.wasteLabel.TabIndex = 23;
			this.wasteLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.wasteLabel.WordWrap = false;
			// 
			// detectionLabel
			// 
			this.detectionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.detectionLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.detectionLabel.ConsoleFontStyle = FontStyleType.SmellowAntique;
			this.detectionLabel.DecimalPlaces = -1;
			this.detectionLabel.Exclusive = false;
			this.detectionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.detectionLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.detectionLabel, "detectionLabel");
			this.detectionLabel.Name = "detectionLabel";
			this.detectionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.detectionLabel.Offline = false;
			this.detectionLabel.TabIndex = 1;
			this.detectionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.detectionLabel.WordWrap = false;
			// 
			// fractionValvePositionLabel
			// 
			this.fractionValvePositionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(206)));
			this.fractionValvePositionLabel.ConsoleBackStyle = BackgroundStyleType.TanDark;
			this.fractionValvePositionLabel.ConsoleFontStyle = FontStyleType.Small;
			this.fractionValvePositionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fractionValvePositionLabel.DecimalPlaces = -1;
			this.fractionValvePositionLabel.Exclusive = false;
			this.fractionValvePositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.fractionValvePositionLabel.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.fractionValvePositionLabel, "fractionValvePositionLabel");
			this.fractionValvePositionLabel.Name = "fractionValvePositionLabel";
			this.fractionValvePositionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.fractionValvePositionLabel.Offline = false;
			this.fractionValvePositionLabel.TabIndex = 4;
			this.fractionValvePositionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.fractionValvePositionLabel.WordWrap = false;
			this.fractionValvePositionLabel.Click += new System.EventHandler(this.FractionValvePositionLabel_Click);
			// 
			// flushValvePositionLabel
			// 
			this.flushValvePositionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(206)));
			this.flushValvePositionLabel.ConsoleBackStyle = BackgroundStyleType.TanDark;
			this.flushValvePositionLabel.ConsoleFontStyle = FontStyleType.Small;
			this.flushValvePositionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.flushValvePositionLabel.DecimalPlaces = -1;
			this.flushValvePositionLabel.Exclusive = false;
			this.flushValvePositionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.flushValvePositionLabel.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.flushValvePositionLabel, "flushValvePositionLabel");
			this.flushValvePositionLabel.Name = "flushValvePositionLabel";
			this.flushValvePositionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.flushValvePositionLabel.Offline = false;
			this.flushValvePositionLabel.TabIndex = 9;
			this.flushValvePositionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.flushValvePositionLabel.WordWrap = false;
			this.flushValvePositionLabel.Click += new System.EventHandler(this.FlushValvePositionLabel_Click);
			// 
			// roomLabel
			// 
			this.roomLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.roomLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.roomLabel.ConsoleFontStyle = FontStyleType.SmallMicrosoftSansSerifSmellowAntique;
			this.roomLabel.DecimalPlaces = -1;
			this.roomLabel.Exclusive = false;
			this.roomLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.roomLabel.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.roomLabel, "roomLabel");
			this.roomLabel.Name = "roomLabel";
			this.roomLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.roomLabel.Offline = false;
			this.roomLabel.TabIndex = 15;
			this.roomLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.roomLabel.WordWrap = false;
			// 
			// compartmentLabel
			// 
			this.compartmentLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.compartmentLabel.ConsoleBackStyle = BackgroundStyleType.Green;
			this.compartmentLabel.ConsoleFontStyle = FontStyleType.SmallMicrosoftSansSerifSmellowAntique;
			this.compartmentLabel.DecimalPlaces = -1;
			this.compartmentLabel.Exclusive = false;
			this.compartmentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.compartmentLabel.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.compartmentLabel, "compartmentLabel");
			this.compartmentLabel.Name = "compartmentLabel";
			this.compartmentLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.compartmentLabel.Offline = false;
			this.compartmentLabel.TabIndex = 13;
			this.compartmentLabel.WordWrap = false;
			// 
			// doorPictureBox
			// 
			this.doorPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.doorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("doorPictureBox.Image")));
			resources.ApplyResources(this.doorPictureBox, "doorPictureBox");
			this.doorPictureBox.Name = "doorPictureBox";
			this.doorPictureBox.TabIndex = 23;
			this.doorPictureBox.TabStop = false;
			// 
			// leakDetectorPictureBox
			// 
			this.leakDetectorPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.leakDetectorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("leakDetectorPictureBox.Image")));
			resources.ApplyResources(this.leakDetectorPictureBox, "leakDetectorPictureBox");
			this.leakDetectorPictureBox.Name = "leakDetectorPictureBox";
			this.leakDetectorPictureBox.TabIndex = 24;
			this.leakDetectorPictureBox.TabStop = false;
			// 
			// powerSupplyPictureBox
			// 
			this.powerSupplyPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.powerSupplyPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("powerSupplyPictureBox.Image")));
			resources.ApplyResources(this.powerSupplyPictureBox, "powerSupplyPictureBox");
			this.powerSupplyPictureBox.Name = "powerSupplyPictureBox";
			this.powerSupplyPictureBox.TabIndex = 25;
			this.powerSupplyPictureBox.TabStop = false;
			// 
			// overTemperatureSensorPictureBox
			// 
			this.overTemperatureSensorPictureBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.overTemperatureSensorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("overTemperatureSensorPictureBox.Image")));
			resources.ApplyResources(this.overTemperatureSensorPictureBox, "overTemperatureSensorPictureBox");
			this.overTemperatureSensorPictureBox.Name = "overTemperatureSensorPictureBox";
			this.overTemperatureSensorPictureBox.TabIndex = 26;
			this.overTemperatureSensorPictureBox.TabStop = false;
			// 
			// lightPictureBox
			// 
			this.lightPictureBox.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(186)), ((System.Byte)(202)), ((System.Byte)(222)));
			this.lightPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lightPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("lightPictureBox.Image")));
			resources.ApplyResources(this.lightPictureBox, "lightPictureBox");
			this.lightPictureBox.Name = "lightPictureBox";
			this.lightPictureBox.TabIndex = 27;
			this.lightPictureBox.TabStop = false;
			this.lightPictureBox.Click += new System.EventHandler(this.LightPictureBox_Click);
			// 
			// flushSyringeHomeSensorStatusLed
			// 
			resources.ApplyResources(this.flushSyringeHomeSensorStatusLed, "flushSyringeHomeSensorStatusLed");
			this.flushSyringeHomeSensorStatusLed.Mode = Talrelor.DALLENOR.LED.Mode.Off;
			this.flushSyringeHomeSensorStatusLed.Name = "flushSyringeHomeSensorStatusLed";
			this.flushSyringeHomeSensorStatusLed.TabIndex = 12;
			// 
			// homeLabel
			// 
			this.homeLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.homeLabel.ConsoleBackStyle = BackgroundStyleType.Tan;
			this.homeLabel.ConsoleFontStyle = FontStyleType.SmallMicrosoftSansSerifSmellowAntique;
			this.homeLabel.DecimalPlaces = -1;
			this.homeLabel.Exclusive = false;
			this.homeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.homeLabel.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.homeLabel, "homeLabel");
			this.homeLabel.Name = "homeLabel";
			this.homeLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.homeLabel.Offline = false;
			this.homeLabel.TabIndex = 11;
			this.homeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.homeLabel.WordWrap = false;
			// 
			// powerSupplyDetailPictureBox
			// 
			this.powerSupplyDetailPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.powerSupplyDetailPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("powerSupplyDetailPictureBox.Image")));
			resources.ApplyResources(this.powerSupplyDetailPictureBox, "powerSupplyDetailPictureBox");
			this.powerSupplyDetailPictureBox.Name = "powerSupplyDetailPictureBox";
			this.powerSupplyDetailPictureBox.TabIndex = 30;
			this.powerSupplyDetailPictureBox.TabStop = false;
			this.powerSupplyDetailPictureBox.Click += new System.EventHandler(this.PowerSupplyDetailPictureBox_Click);
			// 
			// roomTemperatureLabel
			// 
			this.roomTemperatureLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.roomTemperatureLabel.ConsoleBackStyle = BackgroundStyleType.Military;
			this.roomTemperatureLabel.ConsoleFontStyle = FontStyleType.SmallBoldNavy;
			this.roomTemperatureLabel.DecimalPlaces = 1;
			this.roomTemperatureLabel.Exclusive = false;
			this.roomTemperatureLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.roomTemperatureLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.roomTemperatureLabel, "roomTemperatureLabel");
			this.roomTemperatureLabel.Name = "roomTemperatureLabel";
			this.roomTemperatureLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.roomTemperatureLabel.Offline = false;
			this.roomTemperatureLabel.TabIndex = 18;
			this.roomTemperatureLabel.WordWrap = false;
			// 
			// compartmentTemperatureLabel
			// 
			this.compartmentTemperatureLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.compartmentTemperatureLabel.ConsoleBackStyle = BackgroundStyleType.Military;
			this.compartmentTemperatureLabel.ConsoleFontStyle = FontStyleType.SmallBoldNavy;
			this.compartmentTemperatureLabel.DecimalPlaces = 1;
			this.compartmentTemperatureLabel.Exclusive = false;
			this.compartmentTemperatureLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.compartmentTemperatureLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.compartmentTemperatureLabel, "compartmentTemperatureLabel");
			this.compartmentTemperatureLabel.Name = "compartmentTemperatureLabel";
			this.compartmentTemperatureLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.compartmentTemperatureLabel.Offline = false;
			this.compartmentTemperatureLabel.TabIndex = 20;
			this.compartmentTemperatureLabel.WordWrap = false;
			// 
			// compartmentTemperatureSetPointLabel
			// 
			this.compartmentTemperatureSetPointLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.compartmentTemperatureSetPointLabel.ConsoleBackStyle = BackgroundStyleType.Military;
			this.compartmentTemperatureSetPointLabel.ConsoleFontStyle = FontStyleType.Small;
			this.compartmentTemperatureSetPointLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.compartmentTemperatureSetPointLabel.DecimalPlaces = 1;
			this.compartmentTemperatureSetPointLabel.Exclusive = false;
			this.compartmentTemperatureSetPointLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.compartmentTemperatureSetPointLabel.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.compartmentTemperatureSetPointLabel, "compartmentTemperatureSetPointLabel");
			this.compartmentTemperatureSetPointLabel.Name = "compartmentTemperatureSetPointLabel";
			this.compartmentTemperatureSetPointLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.compartmentTemperatureSetPointLabel.Offline = false;
			this.compartmentTemperatureSetPointLabel.TabIndex = 21;
			this.compartmentTemperatureSetPointLabel.WordWrap = false;
			this.compartmentTemperatureSetPointLabel.Click += new System.EventHandler(this.CompartmentTemperatureSetPointLabel_Click);
			// 
			// placeholderLabel
			// 
			this.placeholderLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.placeholderLabel.ConsoleBackStyle = BackgroundStyleType.Military;
			this.placeholderLabel.ConsoleFontStyle = FontStyleType.SmallBoldNavy;
			this.placeholderLabel.DecimalPlaces = 1;
			this.placeholderLabel.Exclusive = false;
			this.placeholderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.placeholderLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.placeholderLabel, "placeholderLabel");
			this.placeholderLabel.Name = "placeholderLabel";
			this.placeholderLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.placeholderLabel.Offline = false;
			this.placeholderLabel.TabIndex = 19;
			this.placeholderLabel.WordWrap = false;
			// 
			// heaterPowerUnitsLabel
			// 
			this.heaterPowerUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.heaterPowerUnitsLabel.ConsoleBackStyle = BackgroundStyleType.Military;
			this.heaterPowerUnitsLabel.ConsoleFontStyle = FontStyleType.SmallBoldNavy;
			this.heaterPowerUnitsLabel.DecimalPlaces = 1;
			this.heaterPowerUnitsLabel.Exclusive = false;
			this.heaterPowerUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.heaterPowerUnitsLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.heaterPowerUnitsLabel, "heaterPowerUnitsLabel");
			this.heaterPowerUnitsLabel.Name = "heaterPowerUnitsLabel";
			this.heaterPowerUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.heaterPowerUnitsLabel.Offline = false;
			this.heaterPowerUnitsLabel.TabIndex = 17;
			this.heaterPowerUnitsLabel.WordWrap = false;
			// 
			// heaterPowerValueLabel
			// 
			this.heaterPowerValueLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(240)), ((System.Byte)(255)), ((System.Byte)(240)));
			this.heaterPowerValueLabel.ConsoleBackStyle = BackgroundStyleType.Military;
			this.heaterPowerValueLabel.ConsoleFontStyle = FontStyleType.SmallBoldNavy;
			this.heaterPowerValueLabel.DecimalPlaces = 1;
			this.heaterPowerValueLabel.Exclusive = false;
			this.heaterPowerValueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.heaterPowerValueLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.heaterPowerValueLabel, "heaterPowerValueLabel");
			this.heaterPowerValueLabel.Name = "heaterPowerValueLabel";
			this.heaterPowerValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.F;
			this.heaterPowerValueLabel.Offline = false;
			this.heaterPowerValueLabel.TabIndex = 16;
			this.heaterPowerValueLabel.WordWrap = false;
			// 
			// fractionValveImageList
			// 
			this.fractionValveImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("fractionValveImageList.ImageStream")));
			this.fractionValveImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.fractionValveImageList.Images.SetKeyName(0, "FractionValve_Waste.png");
			this.fractionValveImageList.Images.SetKeyName(1, "FractionValve_Collect.png");
			// 
			// flushValveImageList
			// 
			this.flushValveImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("flushValveImageList.ImageStream")));
			this.flushValveImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.flushValveImageList.Images.SetKeyName(0, "FlushValve_Fill.png");
			this.flushValveImageList.Images.SetKeyName(1, "FlushValve_Bypass.png");
			this.flushValveImageList.Images.SetKeyName(2, "FlushValve_Needle.png");
			// 
			// FMAInteractiveDisplayForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.ClientSize = new System.Drawing.Size(840, 480);
			this.ControlBox = false;
			this.Controls.Add(this.heaterPowerUnitsLabel);
			this.Controls.Add(this.heaterPowerValueLabel);
			this.Controls.Add(this.placeholderLabel);
			this.Controls.Add(this.compartmentTemperatureSetPointLabel);
			this.Controls.Add(this.compartmentTemperatureLabel);
			this.Controls.Add(this.roomTemperatureLabel);
			this.Controls.Add(this.powerSupplyDetailPictureBox);
			this.Controls.Add(this.homeLabel);
			this.Controls.Add(this.flushSyringeHomeSensorStatusLed);
			this.Controls.Add(this.lightPictureBox);
			this.Controls.Add(this.overTemperatureSensorPictureBox);
			this.Controls.Add(this.powerSupplyPictureBox);
			this.Controls.Add(this.leakDetectorPictureBox);
			this.Controls.Add(this.doorPictureBox);
			this.Controls.Add(this.compartmentLabel);
			this.Controls.Add(this.roomLabel);
			this.Controls.Add(this.flushValvePositionLabel);
			this.Controls.Add(this.fractionValvePositionLabel);
			this.Controls.Add(this.detectionLabel);
			this.Controls.Add(this.wasteLabel);
			this.Controls.Add(this.flushSolventLabel);
			this.Controls.Add(this.flushValvePort3Label);
			this.Controls.Add(this.flushValvePort2Label);
			this.Controls.Add(this.flushValvePort1Label);
			this.Controls.Add(this.fractionValvePortFLabel);
			this.Controls.Add(this.fractionValvePortWLabel);
			this.Controls.Add(this.fractionValvePortNLabel);
			this.Controls.Add(this.fractionValvePortDLabel);
			this.Controls.Add(this.flushValvePictureBox);
			this.Controls.Add(this.fractionValvePictureBox);
			this.Controls.Add(this.backgroundPictureBox);
			this.Controls.Add(this.ledPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FMAInteractiveDisplayForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Deactivate += new System.EventHandler(this.FMAInteractiveDisplay_Deactivate);
			this.Activated += new System.EventHandler(this.FMAInteractiveDisplay_Activated);
			((System.ComponentModel.ISupportInitialize)(this.ledPanel)).EndInit();
			this.ledPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.runStatusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerStatusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.backgroundPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortDLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortNLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortWLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePortFLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePort1Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePort2Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePort3Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flushSolventLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wasteLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.detectionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fractionValvePositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flushValvePositionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.roomLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doorPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leakDetectorPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overTemperatureSensorPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lightPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flushSyringeHomeSensorStatusLed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.homeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.powerSupplyDetailPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.roomTemperatureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTemperatureLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.compartmentTemperatureSetPointLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.placeholderLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heaterPowerUnitsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.heaterPowerValueLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		
	}
}
