/*
 * Shows a fixed-size modal warning dialog with one label and one OK button, whose text and
 * placement come from the form's resources. The dialog has no control box and uses OK as its
 * AcceptButton, so pressing Enter or clicking OK closes it with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Summary for CalibrationWarningForm.
    /// </summary>
    [ComVisible(false)]
    public class CalibrationWarningForm : ConsoleForm
    {
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        /// <summary>
        /// Its text and position are set from the resource key "questionLabel".
        /// </summary>
        private ConsoleLabel questionLabel;
        private ConsoleButton okButton;

        #region Constructors and destructor

        /// <summary>
        /// Builds all controls through InitializeComponent.
        /// </summary>
        public CalibrationWarningForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs after the components check so that base resources are released whether or not
            // components was set.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationWarningForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.questionLabel = new ConsoleLabel();
            this.okButton = new ConsoleButton();
            ((System.ComponentModel.ISupportInitialize)(this.questionLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.questionLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Standard;
            this.questionLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.OptionsControl;
            this.questionLabel.DecimalPlaces = -1;
            this.questionLabel.Exclusive = false;
            this.questionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.questionLabel.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.questionLabel, "questionLabel");
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Double;
            this.questionLabel.Offline = false;
            this.questionLabel.TabIndex = 0;
            this.questionLabel.WordWrap = false;
            // 
            // okButton
            // 
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Custom;
            this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Application4;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 1;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // CalibrationWarningForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(234)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(314, 132);
            this.ControlBox = false;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.questionLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationWarningForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.questionLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
