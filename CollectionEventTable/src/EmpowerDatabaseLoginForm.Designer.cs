namespace Talrelor.DALLENOR
{
    using Microsoft.Samples;
    using System;
using System.Windows.Forms;
    using System.Drawing;

    partial class EmpowerDatabaseLoginForm : ConsoleForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LocalizationFilter localizationFilter1;

        #region Private Members
        private ConsoleTextBox userNameTextBox;
        private ConsoleLabel userNameLabel;
        private ConsoleDropdown databaseDropDown;
        private ConsoleTextBox passwordTextBox;
        private ConsoleLabel passwordLabel;
        private ConsoleLabel databaseLabel;
        private ConsoleButton helpButton;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private string helpFileName = "";
        private string helpKeyword = "";
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpowerDatabaseLoginForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.userNameTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
            this.userNameLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.databaseDropDown = new Talrelor.DALLENOR.ConsoleDropdown();
            this.passwordTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
            this.passwordLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.databaseLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
            this.okButton = new Talrelor.DALLENOR.ConsoleButton();
            this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.BackColor = System.Drawing.Color.White;
            this.userNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userNameTextBox.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleProtected;
            this.userNameTextBox.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.userNameTextBox.DecimalPlaces = 0;
            this.userNameTextBox.Exclusive = false;
            this.userNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.userNameTextBox.ForeColor = System.Drawing.Color.Black;
            this.userNameTextBox.HasError = false;
            this.userNameTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Last;
            this.userNameTextBox.InvariantText = "";
            this.userNameTextBox.IsSimpleText = true;
            resources.ApplyResources(this.userNameTextBox, "userNameTextBox");
            this.userNameTextBox.Maximum = 0F;
            this.userNameTextBox.Minimum = 0F;
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.OffIsZero = false;
            this.userNameTextBox.Offline = false;
            this.userNameTextBox.TabIndex = 1;
            this.userNameTextBox.ToolTip = "";
            this.userNameTextBox.ValidationElement = null;
            this.userNameTextBox.ValidationSchema = null;
            this.userNameTextBox.ValidationXPath = null;
            this.userNameTextBox.Value = 0F;
            this.userNameTextBox.WordWrap = false;
            this.userNameTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.BackColor = System.Drawing.SystemColors.Control;
            this.userNameLabel.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleNormal;
            this.userNameLabel.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.userNameLabel.DecimalPlaces = -1;
            this.userNameLabel.Exclusive = false;
            this.userNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.userNameLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.userNameLabel, "userNameLabel");
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ValueFormat;
            this.userNameLabel.Offline = false;
            this.userNameLabel.TabIndex = 0;
            this.userNameLabel.WordWrap = false;
            // 
            // databaseDropDown
            // 
            this.databaseDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.databaseDropDown.BackColor = System.Drawing.Color.White;
            this.databaseDropDown.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleProtected;
            this.databaseDropDown.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.databaseDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.databaseDropDown.Exclusive = false;
            this.databaseDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.databaseDropDown.ForeColor = System.Drawing.Color.Black;
            this.databaseDropDown.FormattingEnabled = true;
            this.databaseDropDown.HasError = false;
            this.databaseDropDown.Images = null;
            resources.ApplyResources(this.databaseDropDown, "databaseDropDown");
            this.databaseDropDown.MaxDropDownItems = 15;
            this.databaseDropDown.Name = "databaseDropDown";
            this.databaseDropDown.Offline = false;
            this.databaseDropDown.TabIndex = 5;
            this.databaseDropDown.ToolTip = "";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.BackColor = System.Drawing.Color.White;
            this.passwordTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.passwordTextBox.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleProtected;
            this.passwordTextBox.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.passwordTextBox.DecimalPlaces = 0;
            this.passwordTextBox.Exclusive = false;
            this.passwordTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.passwordTextBox.ForeColor = System.Drawing.Color.Black;
            this.passwordTextBox.HasError = false;
            this.passwordTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Last;
            this.passwordTextBox.InvariantText = "";
            this.passwordTextBox.IsSimpleText = true;
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.Maximum = 0F;
            this.passwordTextBox.Minimum = 0F;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.OffIsZero = false;
            this.passwordTextBox.Offline = false;
            this.passwordTextBox.TabIndex = 3;
            this.passwordTextBox.ToolTip = "";
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.ValidationElement = null;
            this.passwordTextBox.ValidationSchema = null;
            this.passwordTextBox.ValidationXPath = null;
            this.passwordTextBox.Value = 0F;
            this.passwordTextBox.WordWrap = false;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.BackColor = System.Drawing.SystemColors.Control;
            this.passwordLabel.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleNormal;
            this.passwordLabel.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.passwordLabel.DecimalPlaces = -1;
            this.passwordLabel.Exclusive = false;
            this.passwordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.passwordLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ValueFormat;
            this.passwordLabel.Offline = false;
            this.passwordLabel.TabIndex = 2;
            this.passwordLabel.WordWrap = false;
            // 
            // databaseLabel
            // 
            this.databaseLabel.AutoSize = true;
            this.databaseLabel.BackColor = System.Drawing.SystemColors.Control;
            this.databaseLabel.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleNormal;
            this.databaseLabel.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.databaseLabel.DecimalPlaces = -1;
            this.databaseLabel.Exclusive = false;
            this.databaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.databaseLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.databaseLabel, "databaseLabel");
            this.databaseLabel.Name = "databaseLabel";
            this.databaseLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.ValueFormat;
            this.databaseLabel.Offline = false;
            this.databaseLabel.TabIndex = 4;
            this.databaseLabel.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleNormal;
            this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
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
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleNormal;
            this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 7;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.ConsoleDefs.BackgroundStyleType.ConsoleNormal;
            this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.ConsoleDefs.FontStyleType.ConsoleMediumBold;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 8;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // EmpowerDatabaseLoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(281, 216);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.databaseDropDown);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.databaseLabel);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameLabel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(594, 254);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(297, 254);
            this.Name = "EmpowerDatabaseLoginForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.EmpowerDatabaseLoginForm_Deactivate);
            this.Activated += new System.EventHandler(this.EmpowerDatabaseLoginForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.userNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userNameLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
