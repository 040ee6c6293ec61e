/*
 * Runs a modal dialog that guides the operator through replacing the needle via the remote
 * instrument interface. Start asks the instrument to change the needle, shows the instructions and
 * disables itself. Close resets the instrument and returns OK only if Start ran, otherwise Cancel.
 * While the dialog is active, F1 help points at the needle-replacement topic, and the previous
 * help target is restored when it deactivates.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ReplaceNeedleForm : ConsoleForm
	{
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Stays null when the parameterless constructor is used, so Start does nothing and Close
		/// always returns Cancel.
		/// </summary>
		private IRemoteFMA iRemoteFMA = null;

		/// <summary>
		/// Set only by Start; Close reads it to decide whether to reset the instrument and which
		/// dialog result to return.
		/// </summary>
		private bool started = false;
		private string helpFileName = "";
		private string helpKeyword = "";

		private Talrelor.DALLENOR.ConsoleLabel warningLabel;
		private Talrelor.DALLENOR.ConsoleLabel instructionLabel;
		private Talrelor.DALLENOR.ConsoleButton helpButton;
		private Talrelor.DALLENOR.ConsoleButton startButton;
		private Talrelor.DALLENOR.ConsoleButton closeButton;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	
		public ReplaceNeedleForm()
		{
			InitializeComponent();
		}

		public ReplaceNeedleForm(IRemoteFMA _iRemoteFMA)
		{
			try
			{
				InitializeComponent();
				iRemoteFMA = _iRemoteFMA;	// get a pointer to the instrument class
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}


		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceNeedleForm));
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
			
			// warningLabel
			this.warningLabel.BackColor = Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.warningLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Opaque;
			this.warningLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.IsBold|Talrelor.DALLENOR.FontStyleType.LocalName;
			this.warningLabel.DecimalPlaces = -1;
			this.warningLabel.Exclusive = false;
			this.warningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.warningLabel.ForeColor = Color.Red;
			resources.ApplyResources(this.warningLabel, "warningLabel");
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.NumericFormat = DALLENOR.ConsoleLabel.NumericFormatEnum.None;
			this.warningLabel.Offline = false;
			this.warningLabel.TabIndex = 1;
			this.warningLabel.WordWrap = false;
			
			// instructionLabel
			this.instructionLabel.BackColor = Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
			this.instructionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Opaque;
			this.instructionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.IsBold|Talrelor.DALLENOR.FontStyleType.DisplayName;
			this.instructionLabel.DecimalPlaces = -1;
			this.instructionLabel.Exclusive = false;
			this.instructionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.instructionLabel.ForeColor = Color.Navy;
			resources.ApplyResources(this.instructionLabel, "instructionLabel");
			this.instructionLabel.Name = "instructionLabel";
			this.instructionLabel.NumericFormat = DALLENOR.ConsoleLabel.NumericFormatEnum.None;
			this.instructionLabel.Offline = false;
			this.instructionLabel.TabIndex = 0;
			this.instructionLabel.WordWrap = false;
			
			// helpButton
			this.helpButton.BackColor = Color.GreenYellow;
			this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Auto;
			this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.IsBold|Talrelor.DALLENOR.FontStyleType.LocalName|Talrelor.DALLENOR.FontStyleType.Italic;
			this.helpButton.Exclusive = false;
			this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.helpButton.ForeColor = Color.Black;
			this.helpButton.HasError = false;
			this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.helpButton, "helpButton");
			this.helpButton.Name = "helpButton";
			this.helpButton.Offline = false;
			this.helpButton.TabIndex = 2;
			this.helpButton.ToolTip = "";
			this.helpButton.UseVisualStyleBackColor = false;
			this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
			
			// startButton
			this.startButton.BackColor = Color.GreenYellow;
			this.startButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Auto;
			this.startButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.IsBold|Talrelor.DALLENOR.FontStyleType.LocalName|Talrelor.DALLENOR.FontStyleType.Italic;
			this.startButton.Exclusive = false;
			this.startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.startButton.ForeColor = Color.Black;
			this.startButton.HasError = false;
			this.startButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.startButton, "startButton");
			this.startButton.Name = "startButton";
			this.startButton.Offline = false;
			this.startButton.TabIndex = 3;
			this.startButton.ToolTip = "";
			this.startButton.UseVisualStyleBackColor = false;
			this.startButton.Click += new System.EventHandler(this.StartButton_Click);
			
			// closeButton
			this.closeButton.BackColor = Color.GreenYellow;
			this.closeButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Auto;
			this.closeButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.IsBold|Talrelor.DALLENOR.FontStyleType.LocalName|Talrelor.DALLENOR.FontStyleType.Italic;
			this.closeButton.Exclusive = false;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.closeButton.ForeColor = Color.Black;
			this.closeButton.HasError = false;
			this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.Name = "closeButton";
			this.closeButton.Offline = false;
			this.closeButton.TabIndex = 4;
			this.closeButton.ToolTip = "";
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
			
			// ReplaceNeedleForm
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = Color.FromArgb(((byte)(226)), ((byte)(234)), ((byte)(243)));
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
			this.Name = "ReplaceNeedleForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.ReplaceNeedleForm_Deactivate);
			this.Activated += new System.EventHandler(this.ReplaceNeedleForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.warningLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.instructionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		private void ReplaceNeedleForm_Activated(object sender, System.EventArgs e)
		{
			// Reads the current help target before it is overwritten on the next line, so
			// Deactivate can restore it.
			F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
			F1HelpFilter.SetHelpID(this, "", "/maintain/replace_needle.htm", Identity.Info().HelpSubFile + ".chm");
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		private void StartButton_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if(iRemoteFMA != null)
				{
					// Set before ChangeNeedle runs, so if that call throws, Close still resets the
					// instrument and returns OK.
					started = true;
					iRemoteFMA.ChangeNeedle();
					instructionLabel.Text = Resources.GetString("ReplaceNeedleInstructions");
					startButton.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void CloseButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(started)
				{
					if(iRemoteFMA != null)
						iRemoteFMA.ResetInstrument();
					DialogResult = DialogResult.OK;
				}
				else
				{
					DialogResult = DialogResult.Cancel;
				}
				this.Close();
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void ReplaceNeedleForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
		}
	}
}
