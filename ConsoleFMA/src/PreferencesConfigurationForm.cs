using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Utilities;

namespace Talrelor.DALLENOR
{
	/// <summary>
	/// Console Preferences Form
	/// </summary>
	///<title>WFMA Console Form</title>

	[System.Runtime.InteropServices.ComVisible(false)]
	public class PreferencesConfigurationForm : ConsoleForm
	{
		#region ControlsDeclaration
		private ConsoleCheckBox allowPlateReplacementCheckBox;
		private ConsoleCheckBox turnOnLightsCheckBox;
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
		public PreferencesConfigurationForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>Constructor</summary>
		public PreferencesConfigurationForm(Talrelor.DALLENOR.Remote.IRemoteFMA _iRemoteFMA)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			iRemoteFMA = _iRemoteFMA;
			LoadConfiguration();	
		}

		/// <summary>Load Stored Configuartion values from the Application XML</summary>
		private void LoadConfiguration()
		{
			bool configLoadComplete = false;
			try
			{
				if(iRemoteFMA != null)
				{
					string configXml = iRemoteFMA.FractionManagerConfigXml;
					if(!string.IsNullOrEmpty(configXml))
					{
						XmlDocument document = new XmlDocument();
						document.LoadXml(configXml);
						XmlNode rootNode = document.DocumentElement;
						allowPlateReplacementCheckBox.Checked = Convert.ToBoolean(rootNode["PlateAccessDuringInjections"].InnerText);
						turnOnLightsCheckBox.Checked = Convert.ToBoolean(rootNode["LightsOnWhenDoorOpen"].InnerText);
						configLoadComplete = true;	// set flag to indicate config load is success						
					}
				}
			}
			catch(Exception x)
			{
				TraceLog.WriteException(x);
			}

			// Disable the OK button, checkbox if the configration loading is not successful
			if(!configLoadComplete)
			{
				allowPlateReplacementCheckBox.Enabled = false; 
				turnOnLightsCheckBox.Enabled = false;
				okButton.Enabled = false; 
			}
		}

		/// <summary>Form Activated Event</summary>
		private void PreferencesConfigurationForm_Activated(object sender, System.EventArgs e)
		{
			F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
			F1HelpFilter.SetHelpID(this, "", "/prepare/work_with_console/configure_preferences.htm", Identity.Info().HelpSubFile + ".chm");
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
				if(iRemoteFMA != null)
				{
					iRemoteFMA.SetPlateAccessDuringInjections(allowPlateReplacementCheckBox.Checked);			
					iRemoteFMA.SetLightsOnWhenDoorOpen(turnOnLightsCheckBox.Checked);		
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
		private void PreferencesConfigurationForm_Deactivate(object sender, System.EventArgs e)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreferencesConfigurationForm));
            this.allowPlateReplacementCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            this.turnOnLightsCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
            this.okButton = new Talrelor.DALLENOR.ConsoleButton();
            this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.allowPlateReplacementCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnOnLightsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // allowPlateReplacementCheckBox
            // 
            this.allowPlateReplacementCheckBox.AutoSize = true;
            this.allowPlateReplacementCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.allowPlateReplacementCheckBox.Checked = true;
            this.allowPlateReplacementCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allowPlateReplacementCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleBackgroundStyle_3DPanel;
            this.allowPlateReplacementCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ConsoleFontStyle_Normal;
            this.allowPlateReplacementCheckBox.Exclusive = false;
            this.allowPlateReplacementCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.allowPlateReplacementCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.allowPlateReplacementCheckBox.HasError = false;
            this.allowPlateReplacementCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.allowPlateReplacementCheckBox, "allowPlateReplacementCheckBox");
            this.allowPlateReplacementCheckBox.Name = "allowPlateReplacementCheckBox";
            this.allowPlateReplacementCheckBox.Offline = false;
            this.allowPlateReplacementCheckBox.TabIndex = 0;
            this.allowPlateReplacementCheckBox.ToolTip = "";
            this.allowPlateReplacementCheckBox.UseVisualStyleBackColor = false;
            // 
            // turnOnLightsCheckBox
            // 
            this.turnOnLightsCheckBox.AutoSize = true;
            this.turnOnLightsCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.turnOnLightsCheckBox.Checked = true;
            this.turnOnLightsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.turnOnLightsCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ConsoleBackgroundStyle_3DPanel;
            this.turnOnLightsCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.ConsoleFontStyle_Normal;
            this.turnOnLightsCheckBox.Exclusive = false;
            this.turnOnLightsCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.turnOnLightsCheckBox.ForeColor = System.Drawing.Color.Navy;
            this.turnOnLightsCheckBox.HasError = false;
            this.turnOnLightsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.turnOnLightsCheckBox, "turnOnLightsCheckBox");
            this.turnOnLightsCheckBox.Name = "turnOnLightsCheckBox";
            this.turnOnLightsCheckBox.Offline = false;
            this.turnOnLightsCheckBox.TabIndex = 1;
            this.turnOnLightsCheckBox.ToolTip = "";
            this.turnOnLightsCheckBox.UseVisualStyleBackColor = false;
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
            // PreferencesConfigurationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(314, 122);
            this.ControlBox = false;
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.turnOnLightsCheckBox);
            this.Controls.Add(this.allowPlateReplacementCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesConfigurationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.PreferencesConfigurationForm_Deactivate);
            this.Activated += new System.EventHandler(this.PreferencesConfigurationForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.allowPlateReplacementCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.turnOnLightsCheckBox)).EndInit();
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
