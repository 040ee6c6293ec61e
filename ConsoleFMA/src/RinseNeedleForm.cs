using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Utilities;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Console Form to rinse needle and flush seat
	/// </summary>
	///<title>WFMA Console Form</title>

	[System.Runtime.InteropServices.ComVisible(false)]
	public class RinseNeedleForm : ConsoleForm
	{
		#region ControlsDeclaration
		private ConsoleLabel rinseCyclesLabel;
		private ConsoleTextBox rinseCyclesTextBox;
		private Microsoft.Samples.LocalizationFilter localizationFilter1;
		private ConsoleButton helpButton;
		private ConsoleButton okButton;
		private ConsoleButton cancelButton;
		#endregion ControlsDeclaration

		private Talrelor.DALLENOR.Remote.IRemoteFMA iRemoteFMA = null;
		private string helpFileName = "";
		private string helpKeyword = "";
		private System.ComponentModel.IContainer components = null;

		/// <summary>Constructor</summary>
		public RinseNeedleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>Constructor</summary>
		public RinseNeedleForm(Talrelor.DALLENOR.Remote.IRemoteFMA _iRemoteFMA)
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				iRemoteFMA = _iRemoteFMA;
			}
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
		}

		/// <summary>Form Activated Event</summary>
		private void RinseNeedleForm_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
			F1HelpFilter.SetHelpID(this, "", "/control/rinse_needle.htm", Talrelor.DALLENOR.Identity.Info().HelpSubFile + ".chm");
		}

		/// <summary>Action when clicking help button</summary>
		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			F1HelpFilter.ShowContextHelp();
		}

		/// <summary>Action when clicking OK button to close the form</summary>
		private void OkButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (iRemoteFMA != null && !rinseCyclesTextBox.HasError)
				{
					iRemoteFMA.Flush((int)rinseCyclesTextBox.Value);
					this.Close();
				}

			}
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}
		}

		/// <summary>Action when clicking Cancel button to close the form</summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>Form Deactivated Event</summary>
		private void RinseNeedleForm_Deactivate(object sender, System.EventArgs e)
		{
			F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
		}

		/// <summary>Dispose the Component</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>Control/Form Designer Function. DO NOT EDIT!</summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RinseNeedleForm));
            this.rinseCyclesLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.rinseCyclesTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
            this.okButton = new Talrelor.DALLENOR.ConsoleButton();
            this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.rinseCyclesLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rinseCyclesTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rinseCyclesLabel
            // 
            this.rinseCyclesLabel.AutoSize = true;
            this.rinseCyclesLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.rinseCyclesLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleBackgroundStyle_3DPanel;
            this.rinseCyclesLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ConsoleFontStyle_Bold;
            this.rinseCyclesLabel.DecimalPlaces = -1;
            this.rinseCyclesLabel.Exclusive = false;
            this.rinseCyclesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.rinseCyclesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(95)))), ((int)(((byte)(110)))));
            this.rinseCyclesLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.rinseCyclesLabel, "rinseCyclesLabel");
            this.rinseCyclesLabel.Name = "rinseCyclesLabel";
            this.rinseCyclesLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Standard;
            this.rinseCyclesLabel.Offline = false;
            this.rinseCyclesLabel.TabIndex = 0;
            this.rinseCyclesLabel.WordWrap = false;
            // 
            // rinseCyclesTextBox
            // 
            this.rinseCyclesTextBox.BackColor = System.Drawing.Color.White;
            this.rinseCyclesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rinseCyclesTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleBackgroundStyle_3DField;
            this.rinseCyclesTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ConsoleFontStyle_Normal;
            this.rinseCyclesTextBox.DecimalPlaces = 0;
            this.rinseCyclesTextBox.Exclusive = false;
            this.rinseCyclesTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.rinseCyclesTextBox.ForeColor = System.Drawing.Color.Navy;
            this.rinseCyclesTextBox.HasError = false;
            this.rinseCyclesTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.NoInitialization;
            this.rinseCyclesTextBox.InvariantText = "1";
            resources.ApplyResources(this.rinseCyclesTextBox, "rinseCyclesTextBox");
            this.rinseCyclesTextBox.Maximum = 1000F;
            this.rinseCyclesTextBox.Minimum = 1F;
            this.rinseCyclesTextBox.Name = "rinseCyclesTextBox";
            this.rinseCyclesTextBox.OffIsZero = false;
            this.rinseCyclesTextBox.Offline = false;
            this.rinseCyclesTextBox.TabIndex = 1;
            this.rinseCyclesTextBox.ToolTip = "";
            this.rinseCyclesTextBox.ValidationElement = null;
            this.rinseCyclesTextBox.ValidationSchema = null;
            this.rinseCyclesTextBox.ValidationXPath = null;
            this.rinseCyclesTextBox.Value = 1F;
            this.rinseCyclesTextBox.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleBackgroundStyle_Automatic;
            this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ConsoleFontStyle_Italic;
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
            this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleBackgroundStyle_Automatic;
            this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ConsoleFontStyle_Italic;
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
            this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleBackgroundStyle_Automatic;
            this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ConsoleFontStyle_Italic;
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
            // RinseNeedleForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(314, 112);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.rinseCyclesTextBox);
            this.Controls.Add(this.rinseCyclesLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RinseNeedleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.RinseNeedleForm_Deactivate);
            this.Activated += new System.EventHandler(this.RinseNeedleForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.rinseCyclesLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rinseCyclesTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion Windows Form Designer generated code
	}
}
