/*
 * Runs a two-stage needle-foot calibration on a remote instrument as a dialog built on
 * DiagDialogBaseClass, and fills that base class's overrides. The constructor hands the controls
 * and the instrument ID to the base. GetStatusAndData supplies status XML, and
 * AdditionalStatusUpdateRunningOrNot uses it to follow CurrentStage and update the labels and
 * Start button. Start sends the calibrate command. GetResults fetches the results XML, and
 * DisplayResults shows the offset from it. The fields stage and resultsXml carry state between
 * these calls, and Print can only format what DisplayResults has already stored.
 */
using System ;
using System.Collections ;
using System.ComponentModel ;
using System.Drawing ;
using System.Runtime.InteropServices ;
using System.Windows.Forms ;
using System.Xml ;
using System.Globalization ;
using Talrelor.DALLENOR.Remote ;

namespace Talrelor.DALLENOR
{
	[ComVisible(false)]
	public class CalibrateNeedleFootForm : DiagDialogBaseClass
	{
		private Microsoft.Samples.LocalizationFilter localizationFilter1 ;
		private ConsoleLabel warningLabel ;
		private ConsoleLabel instructionLabel ;
		private ConsoleButton startButton ;
		private ConsoleButton closeButton ;
		private ConsoleLabel stepLabel ;
		private ConsoleButton resultsButton ;
		private ConsolePanel resultsPanel ;
		private ConsoleLabel resultsLabel ;
		private ConsoleLabel offsetLabel ;
		private ConsoleLabel offsetValueLabel ;
		private ConsoleLabel offsetUnitsLabel ;
		private ConsoleButton printButton;
		private ConsoleButton helpButton;
		private ConsoleLabel stateLabel;

		/// <summary>
		/// Remote instrument interface. Every remote call checks it for null except the one in
		/// Start, where a null remote throws, is logged and returns false.
		/// </summary>
		private IRemoteFMA          iRemoteFMA = null ;
        /// <summary>
        /// Last stage seen by the status handler, compared with CurrentStage so that the labels are
        /// rewritten only when the stage changes.
        /// </summary>
        private Stages stage = Stages.Start ;

		/// <summary>
		/// Outer XML of the latest results, null until DisplayResults runs. ClearResults does not
		/// reset it, so Print can still use older results.
		/// </summary>
		private string resultsXml = null;

		/// <summary>
		/// Both help fields stay empty until the first Activated event fills them.
		/// </summary>
		private string helpFileName = "";
		private string helpKeyword = "";

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the controls only: iRemoteFMA stays null and none of the base properties are set,
		/// so every guarded remote call is skipped.
		/// </summary>
		public CalibrateNeedleFootForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Every step runs inside one try, so any failure leaves a constructed but partly wired
		/// form with the exception only logged.
		/// </summary>
		public CalibrateNeedleFootForm( IRemoteFMA _iRemoteFMA) : base ( DialogStyle.Button, 1, true )
		{
			try
			{
				InitializeComponent();

				// Change color of form
				ConsoleStyles.ChangeBackground( this, BackgroundStyleType.ConsoleForm );
				// Clips the panel to its size at construction. A later resize is not reflected in
				// the region.
				resultsPanel.Region = new Region( new Rectangle( 0, 0, resultsPanel.Size.Width, resultsPanel.Size.Height ) ); 

				// set the iRemoteFMA
				iRemoteFMA = _iRemoteFMA ;
				BottomControl = resultsPanel ;
				CloseButton = closeButton ;
				FunctionName = Resources.GetICSEnumeration( "tFunction", "FunctionCalibrateFoot_1026" ) ;
				FunctionNameToLog = Resources.GetString( "CalibrateNeedleFoot" ) ;
				FunctionStateLabel = stateLabel ;
				// A null remote throws here. The rest of the wiring (ResultsButton,
				// StartStopButton) is then skipped and only logged.
				InstrIdentifier = iRemoteFMA.FractionManagerConfigId;
				ResultsButton = resultsButton ;
				StartStopButton = startButton ;

				// Change background color of results panel back
				ConsoleStyles.ChangeBackground( resultsPanel, BackgroundStyleType.ConsoleDialogLightBlue );
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}


	
		private void CalibrateNeedleFootForm_Activated(object sender, System.EventArgs e)
		{
			#region ContextHelp
			// Saves the caller's help ID before replacing it with this page, so that Deactivate
			// can restore it. Both handlers must stay paired.
			F1HelpFilter.GetHelpID( ref helpFileName, ref helpKeyword );
			F1HelpFilter.SetHelpID(this, "", "/maintain/cal_needle_foot.htm", Identity.Info().HelpSubFile + ".chm");
			#endregion
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			#region ContextHelp
			F1HelpFilter.ShowContextHelp();
			#endregion
		}

		/// <summary>
		/// If XmlToText fails, for example on null or malformed XML, it returns an empty string and
		/// that empty text is printed.
		/// </summary>
		private void PrintButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				Print( XmlToText( resultsXml ));
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}
		
		private void CalibrateNeedleFootForm_Deactivate(object sender, System.EventArgs e)
		{
			#region ContextHelp
			F1HelpFilter.SetPreviousHelpID( helpFileName, helpKeyword );
			#endregion
		}

		/// <summary>
		/// Runs for each status node. An error state disables the controls, and otherwise the
		/// labels are refreshed only on a stage change.
		/// </summary>
		protected override void AdditionalStatusUpdateRunningOrNot( XmlNode statusRoot )
		{
			try
			{
				if( statusRoot == null )
					return ;

				// The error state disables the controls and returns before the stage check, so the
				// stage is left unchanged until a non-error status arrives. A missing State
				// element throws and is only logged.
				if( statusRoot["State"].InnerText == Resources.GetICSEnumeration( "tState", "StateError_5" ))
				{
					instructionLabel.Enabled = false ;
					warningLabel.Enabled = false ;
					startButton.Enabled = false ;
					offsetValueLabel.Enabled = false ;
					printButton.Enabled = false;
					return ;
				}
				
				// Update stage if it has changed
				if ( stage != (Stages) CurrentStage ) 
				{
					stage = (Stages) CurrentStage ;
					// The stage's enum value is the step number and the total is fixed at 2,
					// giving "Step 1 Of 2:" for Start.
					stepLabel.Text = Resources.GetString("Step") + " " + ((int) stage) + " " +
						Resources.GetString("Of") + " " + 2 + ":";
					// A CurrentStage value outside the two defined stages still updates the step
					// label and re-enables both labels, but leaves the instruction text and Start
					// button as they were.
					switch ( stage )
					{
						case Stages.Start:
							instructionLabel.Text = Resources.GetString("CalibrateNeedleFootStage1Instructions");
							startButton.Enabled = true ;
							break;
						case Stages.Complete:
							instructionLabel.Text = Resources.GetString("CalibrateNeedleFootStage2Instructions");
							startButton.Enabled = false ;
							break;
					}
					instructionLabel.Enabled = true ;
					warningLabel.Enabled = true ;
				}

				switch ( stage )
				{
					case Stages.Complete:
						// Forces Start off on every status update in Complete, even if something
						// else re-enabled it after the stage changed.
						if( startButton.Enabled )
							startButton.Enabled = false ;
						break ;
				}
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}

		/// <summary>
		/// Empties only the displayed offset and disables Print; resultsXml is kept.
		/// </summary>
		protected override void ClearResults()
		{
			try
			{
				offsetValueLabel.Text = "";
				printButton.Enabled = false;
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}

		protected override void OnCloseClicked()
		{
			try
			{
				// Skips the reset only when the dialog is idle at the first stage with Start
				// available. A reset is sent if a run is in progress (Start disabled) or
				// calibration has completed.
				if( iRemoteFMA != null && !(startButton.Enabled == true && stage != Stages.Complete ))
					iRemoteFMA.ResetInstrument();
				
				// The warning dialog is modal and is shown after any reset, only when the
				// calibration reached Complete.
				if ( stage == Stages.Complete )
				{
					NeedlePositionsWarningForm dlg = new NeedlePositionsWarningForm();
					dlg.SetWarningText( Resources.GetString( "NeedlePositionsWarningAfterCalibrations" ) );
					dlg.ShowDialog();
				}

				
			}
			catch ( Exception e )
			{
				TraceLog.WriteException( e );
			}
		}

		protected override void DisplayResults( XmlNode resultsRoot )
		{
			try
			{
				// The XML is stored before parsing, so Print uses the same text. The print button
				// is enabled only if the offset parses, for example "1.5" showing as "1.50".
				resultsXml = resultsRoot.OuterXml;

				// Parsing uses the invariant culture, so the instrument's decimal point is read
				// the same under any console locale. A missing NeedleFootOffset element throws
				// before Print is enabled.
				offsetValueLabel.Text = Convert.ToSingle( resultsRoot["NeedleFootOffset"].InnerText, CultureInfo.InvariantCulture ).ToString( "F2", DallenorResources.NumericFormat );
				printButton.Enabled = true;
			}

			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}
			
		protected override void GetResults( out string resultsXml, out bool xmlResults )
		{
			// Assigned before the try so that both out values are defined on every path, including
			// a throw from the remote.
			resultsXml = "";
			xmlResults = false;
			try
			{
				if( iRemoteFMA != null )
				{
					// xmlResults becomes true only if the call returns without throwing. Otherwise
					// the caller gets an empty string.
					iRemoteFMA.GetCalibrateFootResults( out resultsXml );
					xmlResults = true;
				}
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}

		/// <summary>
		/// Each call queues at most one status string read from the remote.
		/// </summary>
		protected override Queue GetStatusAndData()
		{
			try
			{
				Queue xml = new Queue();

	
				// Returns an empty queue when there is no remote, and null only if building it
				// throws.
				if( iRemoteFMA != null ) xml.Enqueue( iRemoteFMA.FractionManagerStatusXml );
				
				return xml;
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
			return null;
		}
	
		/// <summary>
		/// Resets the instrument and re-enables the two labels that OnDiagStarted disabled.
		/// </summary>
		protected override void InstrumentAbort()
		{
			try
			{
				if( iRemoteFMA != null ) iRemoteFMA.ResetInstrument();

				instructionLabel.Enabled = true ;
				warningLabel.Enabled = true ;
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}
			
		protected override void OnDiagResultsAvailable()
		{
			try
			{
				// Opens the results panel automatically when results arrive and it is not already
				// shown.
				if( !bShowResults )
					resultsButton_Click(this, new EventArgs()); 
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}
			
		/// <summary>
		/// The labels stay disabled until InstrumentAbort, or a status update that changes the
		/// stage, enables them again.
		/// </summary>
		protected override void OnDiagStarted()
		{
			try
			{
				instructionLabel.Enabled = false ;
				warningLabel.Enabled = false ;
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}
		}

		/// <summary>
		/// stageNumber is cast to Stages, so 1 sends CalibrateFoot and returns true, while 2
		/// (Complete) returns false without sending anything.
		/// </summary>
		protected override bool Start( int stageNumber )
		{
			try
			{
				// Only the Start stage sends a command. Any other stage, or a failed call, returns
				// false.
				switch ( (Stages) stageNumber )
				{
					case Stages.Start:
						iRemoteFMA.CalibrateFoot();
						return true ;
				}
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}

			return false ;
		}

		/// <summary>
		/// Parse xml and format for console results
		/// </summary>
		public static string XmlToText( string xml )
		{
			// Static, so Print and any other caller can format a stored results string without a
			// form instance.
			try
			{
				XmlDocument rootDoc = new XmlDocument();
				// Invalid XML or a missing NeedleFootOffset element makes this return an empty
				// string rather than throw.
				rootDoc.LoadXml( xml );
				string text = "";

				// Heading line: the analytical label and the function name, ended with CRLF.
				text += Resources.GetString( "FractionManagerAnalytical" ) + ": " + Resources.GetString( "CalibrateNeedleFoot" ) + "\r\n";
				// Offset line indented by three spaces. For example, an offset of "0.125" reads as
				// 0.125 under the invariant culture and prints as 0.13 under F2 (assuming a dot
				// decimal separator), followed by the millimetre unit text.
				text += "   " + Resources.GetString( "Offset" ) + ": " + Convert.ToSingle( rootDoc.DocumentElement[ "NeedleFootOffset" ].InnerText, CultureInfo.InvariantCulture ).ToString( "F2", DallenorResources.NumericFormat ) + " " + Resources.GetString( "Mm" );

				return text;
			}
			catch ( Exception exception )
			{
				TraceLog.WriteException( exception );
			}

			return "";
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only when disposing is true, then always lets the
			// base class release its own resources.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrateNeedleFootForm));
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.warningLabel = new ConsoleLabel();
			this.instructionLabel = new ConsoleLabel();
			this.startButton = new ConsoleButton();
			this.closeButton = new ConsoleButton();
			this.stepLabel = new ConsoleLabel();
			this.resultsButton = new ConsoleButton();
			this.resultsPanel = new ConsolePanel();
			this.printButton = new ConsoleButton();
			this.offsetUnitsLabel = new ConsoleLabel();
			this.offsetValueLabel = new ConsoleLabel();
			this.offsetLabel = new ConsoleLabel();
			this.resultsLabel = new ConsoleLabel();
			this.helpButton = new ConsoleButton();
			this.stateLabel = new ConsoleLabel();
			((System.ComponentModel.ISupportInitialize)(this.warningLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startButton)).BeginInit();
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
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stateLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// warningLabel
			// 
			this.warningLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.warningLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleForm;
			this.warningLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldPrompt;
			this.warningLabel.DecimalPlaces = -1;
			this.warningLabel.Exclusive = false;
			this.warningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.warningLabel, "warningLabel");
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.warningLabel.Offline = false;
			this.warningLabel.TabIndex = 2;
			this.warningLabel.WordWrap = false;
			// 
			// instructionLabel
			// 
			this.instructionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.instructionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleForm;
			this.instructionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldPromptLarge;
			this.instructionLabel.DecimalPlaces = -1;
			this.instructionLabel.Exclusive = false;
			this.instructionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.instructionLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.instructionLabel, "instructionLabel");
			this.instructionLabel.Name = "instructionLabel";
			this.instructionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.instructionLabel.Offline = false;
			this.instructionLabel.TabIndex = 1;
			this.instructionLabel.WordWrap = false;
			// 
			// startButton
			// 
			this.startButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleButton;
			this.startButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldButton;
			this.startButton.Exclusive = false;
			this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.startButton.ForeColor = System.Drawing.Color.Black;
			this.startButton.HasError = false;
			this.startButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.startButton, "startButton");
			this.startButton.Name = "startButton";
			this.startButton.Offline = false;
			this.startButton.TabIndex = 6;
			this.startButton.ToolTip = "";
			this.startButton.UseVisualStyleBackColor = false;
			// 
			// closeButton
			// 
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleButton;
			this.closeButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldButton;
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
			this.stepLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.stepLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleForm;
			this.stepLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PromptLabel;
			this.stepLabel.DecimalPlaces = -1;
			this.stepLabel.Exclusive = false;
			this.stepLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.stepLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.stepLabel, "stepLabel");
			this.stepLabel.Name = "stepLabel";
			this.stepLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.stepLabel.Offline = false;
			this.stepLabel.TabIndex = 0;
			this.stepLabel.WordWrap = false;
			// 
			// resultsButton
			// 
			this.resultsButton.BackColor = System.Drawing.Color.GreenYellow;
			this.resultsButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleButton;
			this.resultsButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldButton;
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
			this.resultsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
			this.resultsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.resultsPanel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleDialogLightBlue;
			this.resultsPanel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.None;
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
			this.printButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleButton;
			this.printButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldButton;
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
			this.offsetUnitsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.offsetUnitsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleDialogLightBlue;
			this.offsetUnitsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PromptLabel;
			this.offsetUnitsLabel.DecimalPlaces = -1;
			this.offsetUnitsLabel.Exclusive = false;
			this.offsetUnitsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.offsetUnitsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.offsetUnitsLabel, "offsetUnitsLabel");
			this.offsetUnitsLabel.Name = "offsetUnitsLabel";
			this.offsetUnitsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.offsetUnitsLabel.Offline = false;
			this.offsetUnitsLabel.TabIndex = 3;
			this.offsetUnitsLabel.WordWrap = false;
			// 
			// offsetValueLabel
			// 
			this.offsetValueLabel.AutoSize = true;
			this.offsetValueLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.offsetValueLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleDialogLightBlue;
			this.offsetValueLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.FloatReadout;
			this.offsetValueLabel.DecimalPlaces = 2;
			this.offsetValueLabel.Exclusive = false;
			this.offsetValueLabel.Font = new System.Drawing.Font("Trebuchet MS", 12.75F);
			this.offsetValueLabel.ForeColor = System.Drawing.Color.Navy;
			resources.ApplyResources(this.offsetValueLabel, "offsetValueLabel");
			this.offsetValueLabel.Name = "offsetValueLabel";
			this.offsetValueLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.offsetValueLabel.Offline = false;
			this.offsetValueLabel.TabIndex = 2;
			this.offsetValueLabel.WordWrap = false;
			// 
			// offsetLabel
			// 
			this.offsetLabel.AutoSize = true;
			this.offsetLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.offsetLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleDialogLightBlue;
			this.offsetLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PromptLabel;
			this.offsetLabel.DecimalPlaces = -1;
			this.offsetLabel.Exclusive = false;
			this.offsetLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.offsetLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.offsetLabel, "offsetLabel");
			this.offsetLabel.Name = "offsetLabel";
			this.offsetLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.offsetLabel.Offline = false;
			this.offsetLabel.TabIndex = 1;
			this.offsetLabel.WordWrap = false;
			// 
			// resultsLabel
			// 
			this.resultsLabel.AutoSize = true;
			this.resultsLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(223)), ((System.Byte)(238)));
			this.resultsLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleDialogLightBlue;
			this.resultsLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.PromptLabel;
			this.resultsLabel.DecimalPlaces = -1;
			this.resultsLabel.Exclusive = false;
			this.resultsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.resultsLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			resources.ApplyResources(this.resultsLabel, "resultsLabel");
			this.resultsLabel.Name = "resultsLabel";
			this.resultsLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.resultsLabel.Offline = false;
			this.resultsLabel.TabIndex = 0;
			this.resultsLabel.WordWrap = false;
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleButton;
			this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.BoldButton;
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
			// stateLabel
			// 
			this.stateLabel.AutoSize = true;
			this.stateLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.stateLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleForm;
			this.stateLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.State;
			this.stateLabel.DecimalPlaces = -1;
			this.stateLabel.Exclusive = false;
			this.stateLabel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.stateLabel.ForeColor = System.Drawing.Color.Navy;
			this.stateLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.stateLabel, "stateLabel");
			this.stateLabel.Name = "stateLabel";
			this.stateLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.GeneralNumberFormat;
			this.stateLabel.Offline = false;
			this.stateLabel.TabIndex = 3;
			this.stateLabel.WordWrap = false;
			// 
			// CalibrateNeedleFootForm
			// 
			this.AcceptButton = this.startButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.CancelButton = this.closeButton;
			this.CausesValidation = true;
			this.ClientSize = new System.Drawing.Size(394, 211);
			this.Controls.Add(this.stateLabel);
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.resultsPanel);
			this.Controls.Add(this.resultsButton);
			this.Controls.Add(this.stepLabel);
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.instructionLabel);
			this.Controls.Add(this.warningLabel);
			this.Name = "CalibrateNeedleFootForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.CalibrateNeedleFootForm_Deactivate);
			this.Activated += new System.EventHandler(this.CalibrateNeedleFootForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.warningLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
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
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stateLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// The values double as the displayed step numbers and as the stage numbers passed to
        /// Start.
        /// </summary>
        private enum Stages { Start = 1, Complete = 2 } ;
	}
}
