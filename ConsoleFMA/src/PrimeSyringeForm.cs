/*
 * Dialog that asks for a number of prime cycles and sends it to the remote instrument. The text
 * box starts at 1 and is limited to 1 through 1000. OK issues Prime and closes only when a remote
 * interface was supplied and the box reports no error; otherwise the dialog stays open. While the
 * dialog is active it switches the F1 help target to its own page, then restores the saved target
 * on deactivate.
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
	public class PrimeSyringeForm : ConsoleForm
	{

		#region Fields (10) 

		private ConsoleLabel primeCyclesLabel;
		private ConsoleTextBox primeCyclesTextBox;
		private IContainer components = null;
		private LocalizationFilter localizationFilter1;
		private IRemoteFMA iRemoteFMA = null;
		private ConsoleButton helpButton;
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		/// <summary>
		/// Together with helpKeyword, this holds the help target that was in effect before
		/// activation; Activated fills both and Deactivate restores them.
		/// </summary>
		private string helpFileName = "";
		private string helpKeyword = "";

		#endregion Fields 

		#region Constructors (2) 

		public PrimeSyringeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Setup errors are logged instead of thrown, so if InitializeComponent fails iRemoteFMA
		/// stays null and OK does nothing.
		/// </summary>
		public PrimeSyringeForm(IRemoteFMA _iRemoteFMA)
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

		private void PrimeSyringeForm_Activated(object sender, EventArgs e)
		{
			// The current target must be saved before SetHelpID replaces it, or Deactivate would
			// restore this dialog's own page.
			F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
			F1HelpFilter.SetHelpID(this, "", "/control/prime_syringe.htm", Identity.Info().HelpSubFile + ".chm");
		}

		private void HelpButton_Click(object sender, EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		private void OkButton_Click(object sender, EventArgs e)
		{
			try
			{
				if ((iRemoteFMA != null) && !primeCyclesTextBox.HasError)
				{
					// The cast to int drops any fraction of the float value, although
					// DecimalPlaces is 0 here; for example an entry of 25 is sent as 25.
					iRemoteFMA.Prime((int)primeCyclesTextBox.Value);

					// Close is reached only after Prime returns; if Prime throws, the error is
					// logged and the dialog stays open so the user can try again.
					this.Close();
				}
			}
			catch (Exception ex)
			{
				TraceLog.WriteException(ex);
			}
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void PrimeSyringeForm_Deactivate(object sender, EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrimeSyringeForm));
			this.primeCyclesLabel = new Talrelor.DALLENOR.ConsoleLabel();
			this.primeCyclesTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
			this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
			this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
			this.okButton = new Talrelor.DALLENOR.ConsoleButton();
			this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
			((System.ComponentModel.ISupportInitialize)(this.primeCyclesLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primeCyclesTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// primeCyclesLabel
			// 
			this.primeCyclesLabel.AutoSize = true;
			this.primeCyclesLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.primeCyclesLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.BackgroundPlate;
			this.primeCyclesLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Label;
			this.primeCyclesLabel.DecimalPlaces = -1;
			this.primeCyclesLabel.Exclusive = false;
			this.primeCyclesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.primeCyclesLabel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(95)), ((System.Byte)(110)));
			this.primeCyclesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.primeCyclesLabel, "primeCyclesLabel");
			this.primeCyclesLabel.Name = "primeCyclesLabel";
			this.primeCyclesLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.G;
			this.primeCyclesLabel.Offline = false;
			this.primeCyclesLabel.TabIndex = 0;
			this.primeCyclesLabel.WordWrap = false;
			// 
			// primeCyclesTextBox
			// 
			this.primeCyclesTextBox.BackColor = System.Drawing.Color.White;
			this.primeCyclesTextBox.BorderStyle = BorderStyle.FixedSingle;
			this.primeCyclesTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.BackgroundPanel;
			this.primeCyclesTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Text;
			this.primeCyclesTextBox.DecimalPlaces = 0;
			this.primeCyclesTextBox.Exclusive = false;
			this.primeCyclesTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.primeCyclesTextBox.ForeColor = System.Drawing.Color.Navy;
			this.primeCyclesTextBox.HasError = false;
			this.primeCyclesTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.InvariantText;
			this.primeCyclesTextBox.InvariantText = "1";
            resources.ApplyResources(this.primeCyclesTextBox, "primeCyclesTextBox");
			this.primeCyclesTextBox.Maximum = 1000F;
			this.primeCyclesTextBox.Minimum = 1F;
			this.primeCyclesTextBox.Name = "primeCyclesTextBox";
			this.primeCyclesTextBox.OffIsZero = false;
			this.primeCyclesTextBox.Offline = false;
			this.primeCyclesTextBox.TabIndex = 1;
			this.primeCyclesTextBox.ToolTip = "";
			this.primeCyclesTextBox.ValidationElement = null;
			this.primeCyclesTextBox.ValidationSchema = null;
			this.primeCyclesTextBox.ValidationXPath = null;
			this.primeCyclesTextBox.Value = 1F;
			this.primeCyclesTextBox.WordWrap = false;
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
			// okButton
			// 
			this.okButton.BackColor = System.Drawing.Color.GreenYellow;
			this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.None;
			this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Control;
			this.okButton.Exclusive = false;
			this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.okButton.ForeColor = System.Drawing.Color.Black;
			this.okButton.HasError = false;
			this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Offline = false;
			this.okButton.TabIndex = 3;
			this.okButton.ToolTip = "";
			this.okButton.UseVisualStyleBackColor = false;
			this.okButton.Click += new System.EventHandler(this.OkButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
			this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.None;
			this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Control;
			this.cancelButton.Exclusive = false;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.cancelButton.ForeColor = System.Drawing.Color.Black;
			this.cancelButton.HasError = false;
			this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Offline = false;
			this.cancelButton.TabIndex = 4;
			this.cancelButton.ToolTip = "";
			this.cancelButton.UseVisualStyleBackColor = false;
			this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// PrimeSyringeForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(226)), ((System.Byte)(234)), ((System.Byte)(243)));
			this.ClientSize = new System.Drawing.Size(314, 112);
			this.ControlBox = false;
			this.Controls.Add(this.helpButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.primeCyclesTextBox);
			this.Controls.Add(this.primeCyclesLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrimeSyringeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
			this.Deactivate += new System.EventHandler(this.PrimeSyringeForm_Deactivate);
			this.Activated += new System.EventHandler(this.PrimeSyringeForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.primeCyclesLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primeCyclesTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#endregion Methods 
	}
}
