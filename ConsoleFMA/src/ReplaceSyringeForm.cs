/*
 * Dialog that guides the user through replacing the syringe on the remote instrument. Start sends
 * ChangeFlushSyringe, shows the replacement instructions, marks the form as started and disables
 * itself so that it can run only once. Close then resets the instrument and returns OK if Start
 * ran. If Start never ran, Close returns Cancel and sends nothing to the instrument. The F1 help
 * target is switched to this dialog's page on Activated and restored on Deactivate.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Samples;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	#pragma warning disable 1591

	[System.Runtime.InteropServices.ComVisible(false)]
	public class ReplaceSyringeForm : ConsoleForm
	{

		#region Fields (11) 

		private IContainer components = null;
		private LocalizationFilter localizationFilter1;
		private IRemoteFMA iRemoteFMA = null;
		private ConsoleLabel warningLabel;
		private ConsoleLabel instructionLabel;
		private ConsoleButton helpButton;
		private ConsoleButton startButton;
		private ConsoleButton closeButton;
		/// <summary>
		/// Set by Start, and only when a remote interface exists; it decides whether Close resets
		/// the instrument and which DialogResult the caller gets.
		/// </summary>
		private bool started = false;
		private string helpFileName = "";
		private string helpKeyword = "";

		#endregion Fields 

		#region Constructors (2) 

		public ReplaceSyringeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setup errors are logged rather than thrown; if InitializeComponent fails, iRemoteFMA
		/// stays null, so Start does nothing and Close returns Cancel.
		/// </summary>
		public ReplaceSyringeForm(IRemoteFMA _iRemoteFMA)
		{
			try
			{
				InitializeComponent();

				iRemoteFMA = _iRemoteFMA;
			}
			catch (Exception e)
			{
				TraceLog.WriteException(e);
			}
		}

		#endregion Constructors 

		#region Methods (7) 

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceSyringeForm));
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.warningLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.instructionLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
			this.startButton = new Talrelor.DALLENOR.ConsoleButton();
			this.closeButton = new Talrelor.DALLENOR.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.warningLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// warningLabel
			// 
			this.warningLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.warningLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.BackgroundPlate;
			this.warningLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Alert;
			this.warningLabel.DecimalPlaces = -1;
			this.warningLabel.Exclusive = false;
			this.warningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.warningLabel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.warningLabel, "warningLabel");
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
			this.warningLabel.Offline = false;
			this.warningLabel.TabIndex = 1;
			this.warningLabel.WordWrap = false;
			// 
			// instructionLabel
			// 
			this.instructionLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.instructionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.BackgroundPlate;
			this.instructionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Subhead;
			this.instructionLabel.DecimalPlaces = -1;
			this.instructionLabel.Exclusive = false;
			this.instructionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.instructionLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.instructionLabel, "instructionLabel");
			this.instructionLabel.Name = "instructionLabel";
			this.instructionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
			this.instructionLabel.Offline = false;
			this.instructionLabel.TabIndex = 0;
			this.instructionLabel.WordWrap = false;
			// 
			// helpButton
			// 
			this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.None;
			this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Control;
			this.helpButton.Exclusive = false;
			this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.helpButton.ForeColor = System.Drawing.Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.TabIndex = 2;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
			// 
			// startButton
			// 
			this.startButton.BackColor = System.Drawing.Color.GreenYellow;
			this.startButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.None;
			this.startButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Control;
			this.startButton.Exclusive = false;
			this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.startButton.ForeColor = System.Drawing.Color.Black;
			this.startButton.HasError = false;
			this.startButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.startButton, "startButton");
			this.startButton.Name = "startButton";
			this.startButton.Offline = false;
			this.startButton.TabIndex = 3;
			this.startButton.ToolTip = "";
			this.startButton.UseVisualStyleBackColor = false;
			this.startButton.Click += new System.EventHandler(this.StartButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.BackColor = System.Drawing.Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.None;
			this.closeButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Control;
			this.closeButton.Exclusive = false;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.closeButton.ForeColor = System.Drawing.Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.TabIndex = 4;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ReplaceSyringeForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(314, 175);
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.instructionLabel);
			this.Controls.Add(this.warningLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ReplaceSyringeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.ReplaceSyringeForm_Deactivate);
			this.Activated += new System.EventHandler(this.ReplaceSyringeForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.warningLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ReplaceSyringeForm_Activated(object sender, EventArgs e)
		{
			// Saves the current help target before replacing it so that Deactivate can put it
			// back.
			F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
			F1HelpFilter.SetHelpID(this, "", "/maintain/replace_syringe.htm", Identity.Info().HelpSubFile + ".chm");
		}

		private void HelpButton_Click(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		private void StartButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (iRemoteFMA != null)
				{
					// started is set before the remote call, so if ChangeFlushSyringe throws,
					// Close still resets the instrument and returns OK, while the Start button
					// stays enabled.
					started = true;

					iRemoteFMA.ChangeFlushSyringe();

					instructionLabel.Text = Resources.GetString("ReplaceSyringeInstructions");

					// Disabling the button means the change command is sent at most once per
					// dialog.
					startButton.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			try
			{
				if (started == true)
				{
					if (iRemoteFMA != null)
						iRemoteFMA.ResetInstrument();

					// OK is set even when iRemoteFMA is null, because started can only become true
					// while iRemoteFMA is non-null.
					this.DialogResult = DialogResult.OK;
				}
				else
					this.DialogResult = DialogResult.Cancel;

				// If ResetInstrument throws, this call is skipped, so the dialog stays open and
				// the error is logged.
				this.Close();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void ReplaceSyringeForm_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
		}
		#endregion Methods 
	}
}
