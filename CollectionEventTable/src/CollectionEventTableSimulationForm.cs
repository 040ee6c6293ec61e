using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The CollectionEventTableSimulationForm 
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class CollectionEventTableSimulationForm : ConsoleForm
    {
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectionEventTableSimulationForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.rinseAtEndOfPeaksCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
            this.okButton = new Talrelor.DALLENOR.ConsoleButton();
            this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
            this.rinseAtEndOfWindowsCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            this.collectWasteBetweenWindowsCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            this.poolCheckBox = new Talrelor.DALLENOR.ConsoleCheckBox();
            this.fillFromChromatogramButton = new Talrelor.DALLENOR.ConsoleButton();
            this.showHideColumnsButton = new Talrelor.DALLENOR.ConsoleButton();
            this.minimumVesselsRequiredTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
            this.minimumVesselsRequiredLabel = new Talrelor.DALLENOR.ConsoleLabel();
            this.simulationButton = new Talrelor.DALLENOR.ConsoleButton();
            this.collectionEventTableDataGridView = new System.Windows.Forms.DataGridView();
            this.collectionEventTableRowHeaderContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertNewRowAboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertNewRowBelowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.cutRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertRowsAboveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertRowsBelowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ActionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.StartTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VesselFillModeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.VesselFillColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataChannelsColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.StartThresholdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndThresholdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartSlopeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndSlopeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SlopeMinThresholdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SlopeMaxThresholdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ThresholdSlopeLogicColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DataChannelLogicColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MaxPeakWidthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CollectWasteColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.WasteVesselFillModeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.WasteVesselFillColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FlushColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DescriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.rinseAtEndOfPeaksCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rinseAtEndOfWindowsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectWasteBetweenWindowsCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poolCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillFromChromatogramButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showHideColumnsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumVesselsRequiredTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumVesselsRequiredLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simulationButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionEventTableDataGridView)).BeginInit();
            this.collectionEventTableRowHeaderContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rinseAtEndOfPeaksCheckBox
            // 
            this.rinseAtEndOfPeaksCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rinseAtEndOfPeaksCheckBox.AutoSize = true;
            this.rinseAtEndOfPeaksCheckBox.BackColor = System.Drawing.Color.GreenYellow;
            this.rinseAtEndOfPeaksCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.rinseAtEndOfPeaksCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.rinseAtEndOfPeaksCheckBox.Exclusive = false;
            this.rinseAtEndOfPeaksCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rinseAtEndOfPeaksCheckBox.ForeColor = System.Drawing.Color.Black;
            this.rinseAtEndOfPeaksCheckBox.HasError = false;
            this.rinseAtEndOfPeaksCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.rinseAtEndOfPeaksCheckBox, "rinseAtEndOfPeaksCheckBox");
            this.rinseAtEndOfPeaksCheckBox.Name = "rinseAtEndOfPeaksCheckBox";
            this.rinseAtEndOfPeaksCheckBox.Offline = false;
            this.rinseAtEndOfPeaksCheckBox.TabIndex = 3;
            this.rinseAtEndOfPeaksCheckBox.ToolTip = "";
            this.rinseAtEndOfPeaksCheckBox.UseVisualStyleBackColor = false;
            // 
            // localizationFilter1
            // 
            resources.ApplyResources(this.localizationFilter1, "localizationFilter1");
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 10;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.BackColor = System.Drawing.Color.GreenYellow;
            this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.okButton.ForeColor = System.Drawing.Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 11;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cancelButton.ForeColor = System.Drawing.Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 12;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // rinseAtEndOfWindowsCheckBox
            // 
            this.rinseAtEndOfWindowsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rinseAtEndOfWindowsCheckBox.AutoSize = true;
            this.rinseAtEndOfWindowsCheckBox.BackColor = System.Drawing.Color.GreenYellow;
            this.rinseAtEndOfWindowsCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.rinseAtEndOfWindowsCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.rinseAtEndOfWindowsCheckBox.Exclusive = false;
            this.rinseAtEndOfWindowsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rinseAtEndOfWindowsCheckBox.ForeColor = System.Drawing.Color.Black;
            this.rinseAtEndOfWindowsCheckBox.HasError = false;
            this.rinseAtEndOfWindowsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.rinseAtEndOfWindowsCheckBox, "rinseAtEndOfWindowsCheckBox");
            this.rinseAtEndOfWindowsCheckBox.Name = "rinseAtEndOfWindowsCheckBox";
            this.rinseAtEndOfWindowsCheckBox.Offline = false;
            this.rinseAtEndOfWindowsCheckBox.TabIndex = 4;
            this.rinseAtEndOfWindowsCheckBox.ToolTip = "";
            this.rinseAtEndOfWindowsCheckBox.UseVisualStyleBackColor = false;
            // 
            // collectWasteBetweenWindowsCheckBox
            // 
            this.collectWasteBetweenWindowsCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.collectWasteBetweenWindowsCheckBox.AutoSize = true;
            this.collectWasteBetweenWindowsCheckBox.BackColor = System.Drawing.Color.GreenYellow;
            this.collectWasteBetweenWindowsCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.collectWasteBetweenWindowsCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.collectWasteBetweenWindowsCheckBox.Exclusive = false;
            this.collectWasteBetweenWindowsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.collectWasteBetweenWindowsCheckBox.ForeColor = System.Drawing.Color.Black;
            this.collectWasteBetweenWindowsCheckBox.HasError = false;
            this.collectWasteBetweenWindowsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.collectWasteBetweenWindowsCheckBox, "collectWasteBetweenWindowsCheckBox");
            this.collectWasteBetweenWindowsCheckBox.Name = "collectWasteBetweenWindowsCheckBox";
            this.collectWasteBetweenWindowsCheckBox.Offline = false;
            this.collectWasteBetweenWindowsCheckBox.TabIndex = 5;
            this.collectWasteBetweenWindowsCheckBox.ToolTip = "";
            this.collectWasteBetweenWindowsCheckBox.UseVisualStyleBackColor = false;
            this.collectWasteBetweenWindowsCheckBox.CheckedChanged += new System.EventHandler(this.CollectWasteBetweenWindowsCheckBox_CheckedChanged);
            // 
            // poolCheckBox
            // 
            this.poolCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.poolCheckBox.AutoSize = true;
            this.poolCheckBox.BackColor = System.Drawing.Color.GreenYellow;
            this.poolCheckBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.poolCheckBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.poolCheckBox.Exclusive = false;
            this.poolCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.poolCheckBox.ForeColor = System.Drawing.Color.Black;
            this.poolCheckBox.HasError = false;
            this.poolCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.poolCheckBox, "poolCheckBox");
            this.poolCheckBox.Name = "poolCheckBox";
            this.poolCheckBox.Offline = false;
            this.poolCheckBox.TabIndex = 6;
            this.poolCheckBox.ToolTip = "";
            this.poolCheckBox.UseVisualStyleBackColor = false;
            this.poolCheckBox.CheckedChanged += new System.EventHandler(this.PoolCheckBox_CheckedChanged);
            // 
            // fillFromChromatogramButton
            // 
            this.fillFromChromatogramButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fillFromChromatogramButton.BackColor = System.Drawing.Color.GreenYellow;
            this.fillFromChromatogramButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.fillFromChromatogramButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.fillFromChromatogramButton.Exclusive = false;
            this.fillFromChromatogramButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.fillFromChromatogramButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.fillFromChromatogramButton.ForeColor = System.Drawing.Color.Black;
            this.fillFromChromatogramButton.HasError = false;
            this.fillFromChromatogramButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.fillFromChromatogramButton, "fillFromChromatogramButton");
            this.fillFromChromatogramButton.Name = "fillFromChromatogramButton";
            this.fillFromChromatogramButton.Offline = false;
            this.fillFromChromatogramButton.TabIndex = 1;
            this.fillFromChromatogramButton.ToolTip = "";
            this.fillFromChromatogramButton.UseVisualStyleBackColor = false;
            this.fillFromChromatogramButton.Click += new System.EventHandler(this.FillFromChromatogramButton_Click);
            // 
            // showHideColumnsButton
            // 
            this.showHideColumnsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.showHideColumnsButton.BackColor = System.Drawing.Color.GreenYellow;
            this.showHideColumnsButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.showHideColumnsButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.showHideColumnsButton.Exclusive = false;
            this.showHideColumnsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.showHideColumnsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.showHideColumnsButton.ForeColor = System.Drawing.Color.Black;
            this.showHideColumnsButton.HasError = false;
            this.showHideColumnsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.showHideColumnsButton, "showHideColumnsButton");
            this.showHideColumnsButton.Name = "showHideColumnsButton";
            this.showHideColumnsButton.Offline = false;
            this.showHideColumnsButton.TabIndex = 2;
            this.showHideColumnsButton.ToolTip = "";
            this.showHideColumnsButton.UseVisualStyleBackColor = false;
            this.showHideColumnsButton.Click += new System.EventHandler(this.ShowHideColumnsButton_Click);
            // 
            // minimumVesselsRequiredTextBox
            // 
            this.minimumVesselsRequiredTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.minimumVesselsRequiredTextBox.BackColor = System.Drawing.Color.White;
            this.minimumVesselsRequiredTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.minimumVesselsRequiredTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Input;
            this.minimumVesselsRequiredTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.minimumVesselsRequiredTextBox.DecimalPlaces = 0;
            this.minimumVesselsRequiredTextBox.Exclusive = false;
            this.minimumVesselsRequiredTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.minimumVesselsRequiredTextBox.ForeColor = System.Drawing.Color.Black;
            this.minimumVesselsRequiredTextBox.HasError = false;
            this.minimumVesselsRequiredTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.AutoResource;
            this.minimumVesselsRequiredTextBox.InvariantText = "0";
            resources.ApplyResources(this.minimumVesselsRequiredTextBox, "minimumVesselsRequiredTextBox");
            this.minimumVesselsRequiredTextBox.Maximum = 1000F;
            this.minimumVesselsRequiredTextBox.Minimum = 0F;
            this.minimumVesselsRequiredTextBox.Name = "minimumVesselsRequiredTextBox";
            this.minimumVesselsRequiredTextBox.OffIsZero = false;
            this.minimumVesselsRequiredTextBox.Offline = false;
            this.minimumVesselsRequiredTextBox.TabIndex = 8;
            this.minimumVesselsRequiredTextBox.ToolTip = "";
            this.minimumVesselsRequiredTextBox.ValidationElement = null;
            this.minimumVesselsRequiredTextBox.ValidationSchema = null;
            this.minimumVesselsRequiredTextBox.ValidationXPath = null;
            this.minimumVesselsRequiredTextBox.Value = 0F;
            this.minimumVesselsRequiredTextBox.WordWrap = false;
            // 
            // minimumVesselsRequiredLabel
            // 
            this.minimumVesselsRequiredLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.minimumVesselsRequiredLabel.AutoSize = true;
            this.minimumVesselsRequiredLabel.BackColor = System.Drawing.SystemColors.Control;
            this.minimumVesselsRequiredLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.minimumVesselsRequiredLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.minimumVesselsRequiredLabel.DecimalPlaces = -1;
            this.minimumVesselsRequiredLabel.Exclusive = false;
            this.minimumVesselsRequiredLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.minimumVesselsRequiredLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.minimumVesselsRequiredLabel, "minimumVesselsRequiredLabel");
            this.minimumVesselsRequiredLabel.Name = "minimumVesselsRequiredLabel";
            this.minimumVesselsRequiredLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Decimal;
            this.minimumVesselsRequiredLabel.Offline = false;
            this.minimumVesselsRequiredLabel.TabIndex = 7;
            this.minimumVesselsRequiredLabel.WordWrap = false;
            // 
            // simulationButton
            // 
            this.simulationButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simulationButton.BackColor = System.Drawing.Color.GreenYellow;
            this.simulationButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.ControlDark;
            this.simulationButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.STDMenu;
            this.simulationButton.Exclusive = false;
            this.simulationButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.simulationButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.simulationButton.ForeColor = System.Drawing.Color.Black;
            this.simulationButton.HasError = false;
            this.simulationButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.simulationButton, "simulationButton");
            this.simulationButton.Name = "simulationButton";
            this.simulationButton.Offline = false;
            this.simulationButton.TabIndex = 9;
            this.simulationButton.ToolTip = "";
            this.simulationButton.UseVisualStyleBackColor = false;
            this.simulationButton.Click += new System.EventHandler(this.SimulationButton_Click);
            // 
            // collectionEventTableDataGridView
            // 
            this.collectionEventTableDataGridView.AllowUserToAddRows = false;
            this.collectionEventTableDataGridView.AllowUserToResizeRows = false;
            this.collectionEventTableDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.collectionEventTableDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.collectionEventTableDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.collectionEventTableDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.collectionEventTableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.collectionEventTableDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ActionColumn,
            this.StartTimeColumn,
            this.EndTimeColumn,
            this.VesselFillModeColumn,
            this.VesselFillColumn,
            this.DataChannelsColumn,
            this.StartThresholdColumn,
            this.EndThresholdColumn,
            this.StartSlopeColumn,
            this.EndSlopeColumn,
            this.SlopeMinThresholdColumn,
            this.SlopeMaxThresholdColumn,
            this.ThresholdSlopeLogicColumn,
            this.DataChannelLogicColumn,
            this.MaxPeakWidthColumn,
            this.CollectWasteColumn,
            this.WasteVesselFillModeColumn,
            this.WasteVesselFillColumn,
            this.FlushColumn,
            this.DescriptionColumn,
            this.LastColumn});
            this.collectionEventTableDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(this.collectionEventTableDataGridView, "collectionEventTableDataGridView");
            this.collectionEventTableDataGridView.Name = "collectionEventTableDataGridView";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(3);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.collectionEventTableDataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.collectionEventTableDataGridView.RowHeadersWidth = 45;
            this.collectionEventTableDataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.collectionEventTableDataGridView.ShowCellToolTips = false;
            this.collectionEventTableDataGridView.ShowEditingIcon = false;
            this.collectionEventTableDataGridView.TabIndex = 0;
            this.collectionEventTableDataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CollectionEventTableDataGridView_MouseDown);
            this.collectionEventTableDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.CollectionEventTableDataGridView_CellFormatting);
            this.collectionEventTableDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.CollectionEventTableDataGridView_CellValidating);
            this.collectionEventTableDataGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CollectionEventTableDataGridView_MouseUp);
            this.collectionEventTableDataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CollectionEventTableDataGridView_CellEndEdit);
            this.collectionEventTableDataGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.CollectionEventTableDataGridView_CellPainting);
            this.collectionEventTableDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.CollectionEventTableDataGridView_CellClick);
            this.collectionEventTableDataGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.CollectionEventTableDataGridView_EditingControlShowing);
            this.collectionEventTableDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.CollectionEventTableDataGridView_CurrentCellDirtyStateChanged);
            this.collectionEventTableDataGridView.SelectionChanged += new System.EventHandler(this.CollectionEventTableDataGridView_SelectionChanged);
            // 
            // collectionEventTableRowHeaderContextMenuStrip
            // 
            this.collectionEventTableRowHeaderContextMenuStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.collectionEventTableRowHeaderContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertNewRowAboveToolStripMenuItem,
            this.insertNewRowBelowToolStripMenuItem,
            this.toolStripSeparator,
            this.cutRowsToolStripMenuItem,
            this.copyRowsToolStripMenuItem,
            this.insertRowsAboveToolStripMenuItem,
            this.insertRowsBelowToolStripMenuItem,
            this.deleteRowsToolStripMenuItem});
            this.collectionEventTableRowHeaderContextMenuStrip.Name = "collectionEventTableRowHeaderContextMenuStrip";
            this.collectionEventTableRowHeaderContextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.collectionEventTableRowHeaderContextMenuStrip, "collectionEventTableRowHeaderContextMenuStrip");
            // 
            // insertNewRowAboveToolStripMenuItem
            // 
            this.insertNewRowAboveToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.insertNewRowAboveToolStripMenuItem.Name = "insertNewRowAboveToolStripMenuItem";
            resources.ApplyResources(this.insertNewRowAboveToolStripMenuItem, "insertNewRowAboveToolStripMenuItem");
            this.insertNewRowAboveToolStripMenuItem.Click += new System.EventHandler(this.InsertNewRowAboveToolStripMenuItem_Click);
            // 
            // insertNewRowBelowToolStripMenuItem
            // 
            this.insertNewRowBelowToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.insertNewRowBelowToolStripMenuItem.Name = "insertNewRowBelowToolStripMenuItem";
            resources.ApplyResources(this.insertNewRowBelowToolStripMenuItem, "insertNewRowBelowToolStripMenuItem");
            this.insertNewRowBelowToolStripMenuItem.Click += new System.EventHandler(this.InsertNewRowBelowToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // cutRowsToolStripMenuItem
            // 
            this.cutRowsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cutRowsToolStripMenuItem.Name = "cutRowsToolStripMenuItem";
            resources.ApplyResources(this.cutRowsToolStripMenuItem, "cutRowsToolStripMenuItem");
            this.cutRowsToolStripMenuItem.Click += new System.EventHandler(this.CutRowsToolStripMenuItem_Click);
            // 
            // copyRowsToolStripMenuItem
            // 
            this.copyRowsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyRowsToolStripMenuItem.Name = "copyRowsToolStripMenuItem";
            resources.ApplyResources(this.copyRowsToolStripMenuItem, "copyRowsToolStripMenuItem");
            this.copyRowsToolStripMenuItem.Click += new System.EventHandler(this.CopyRowsToolStripMenuItem_Click);
            // 
            // insertRowsAboveToolStripMenuItem
            // 
            this.insertRowsAboveToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.insertRowsAboveToolStripMenuItem.Name = "insertRowsAboveToolStripMenuItem";
            resources.ApplyResources(this.insertRowsAboveToolStripMenuItem, "insertRowsAboveToolStripMenuItem");
            this.insertRowsAboveToolStripMenuItem.Click += new System.EventHandler(this.InsertRowsAboveToolStripMenuItem_Click);
            // 
            // insertRowsBelowToolStripMenuItem
            // 
            this.insertRowsBelowToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.insertRowsBelowToolStripMenuItem.Name = "insertRowsBelowToolStripMenuItem";
            resources.ApplyResources(this.insertRowsBelowToolStripMenuItem, "insertRowsBelowToolStripMenuItem");
            this.insertRowsBelowToolStripMenuItem.Click += new System.EventHandler(this.InsertRowsBelowToolStripMenuItem_Click);
            // 
            // deleteRowsToolStripMenuItem
            // 
            this.deleteRowsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteRowsToolStripMenuItem.Name = "deleteRowsToolStripMenuItem";
            resources.ApplyResources(this.deleteRowsToolStripMenuItem, "deleteRowsToolStripMenuItem");
            this.deleteRowsToolStripMenuItem.Click += new System.EventHandler(this.DeleteRowsToolStripMenuItem_Click);
            // 
            // ActionColumn
            // 
            this.ActionColumn.HeaderText = "Action";
            this.ActionColumn.MaxDropDownItems = 2;
            this.ActionColumn.Name = "ActionColumn";
            this.ActionColumn.Width = 75;
            // 
            // StartTimeColumn
            // 
            this.StartTimeColumn.HeaderText = "Start Time (min)";
            this.StartTimeColumn.Name = "StartTimeColumn";
            this.StartTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartTimeColumn.Width = 65;
            // 
            // EndTimeColumn
            // 
            this.EndTimeColumn.HeaderText = "End Time (min)";
            this.EndTimeColumn.Name = "EndTimeColumn";
            this.EndTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndTimeColumn.Width = 65;
            // 
            // VesselFillModeColumn
            // 
            this.VesselFillModeColumn.HeaderText = "Vessel Fill Mode";
            this.VesselFillModeColumn.MaxDropDownItems = 6;
            this.VesselFillModeColumn.Name = "VesselFillModeColumn";
            this.VesselFillModeColumn.Width = 132;
            // 
            // VesselFillColumn
            // 
            this.VesselFillColumn.HeaderText = "Vessel Fill";
            this.VesselFillColumn.Name = "VesselFillColumn";
            this.VesselFillColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.VesselFillColumn.Width = 65;
            // 
            // DataChannelsColumn
            // 
            this.DataChannelsColumn.HeaderText = "Peak Detection Data Channels";
            this.DataChannelsColumn.MaxDropDownItems = COLLECTION_EVENT_TABLE_ROW_COUNT_MAXIMUM;
            this.DataChannelsColumn.Name = "DataChannelsColumn";
            this.DataChannelsColumn.Width = 320;
            // 
            // StartThresholdColumn
            // 
            this.StartThresholdColumn.HeaderText = "Start Threshold";
            this.StartThresholdColumn.Name = "StartThresholdColumn";
            this.StartThresholdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartThresholdColumn.Width = 65;
            // 
            // EndThresholdColumn
            // 
            this.EndThresholdColumn.HeaderText = "End Threshold";
            this.EndThresholdColumn.Name = "EndThresholdColumn";
            this.EndThresholdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndThresholdColumn.Width = 65;
            // 
            // StartSlopeColumn
            // 
            this.StartSlopeColumn.HeaderText = "Start Slope";
            this.StartSlopeColumn.Name = "StartSlopeColumn";
            this.StartSlopeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartSlopeColumn.Width = 65;
            // 
            // EndSlopeColumn
            // 
            this.EndSlopeColumn.HeaderText = "End Slope";
            this.EndSlopeColumn.Name = "EndSlopeColumn";
            this.EndSlopeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndSlopeColumn.Width = 65;
            // 
            // SlopeMinThresholdColumn
            // 
            this.SlopeMinThresholdColumn.HeaderText = "Lower Slope Threshold";
            this.SlopeMinThresholdColumn.Name = "SlopeMinThresholdColumn";
            this.SlopeMinThresholdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SlopeMinThresholdColumn.Width = 80;
            // 
            // SlopeMaxThresholdColumn
            // 
            this.SlopeMaxThresholdColumn.HeaderText = "Upper Slope Threshold";
            this.SlopeMaxThresholdColumn.Name = "SlopeMaxThresholdColumn";
            this.SlopeMaxThresholdColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SlopeMaxThresholdColumn.Width = 80;
            // 
            // ThresholdSlopeLogicColumn
            // 
            this.ThresholdSlopeLogicColumn.HeaderText = "Threshold/Slope Logic";
            this.ThresholdSlopeLogicColumn.MaxDropDownItems = 2;
            this.ThresholdSlopeLogicColumn.Name = "ThresholdSlopeLogicColumn";
            // 
            // DataChannelLogicColumn
            // 
            this.DataChannelLogicColumn.HeaderText = "Data Channel Logic";
            this.DataChannelLogicColumn.MaxDropDownItems = 2;
            this.DataChannelLogicColumn.Name = "DataChannelLogicColumn";
            // 
            // MaxPeakWidthColumn
            // 
            this.MaxPeakWidthColumn.HeaderText = "Max Peak Width (min)";
            this.MaxPeakWidthColumn.Name = "MaxPeakWidthColumn";
            this.MaxPeakWidthColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.MaxPeakWidthColumn.Width = 75;
            // 
            // CollectWasteColumn
            // 
            this.CollectWasteColumn.HeaderText = "Collect Waste";
            this.CollectWasteColumn.Name = "CollectWasteColumn";
            this.CollectWasteColumn.Width = 50;
            // 
            // WasteVesselFillModeColumn
            // 
            this.WasteVesselFillModeColumn.HeaderText = "Waste Vessel Fill Mode";
            this.WasteVesselFillModeColumn.MaxDropDownItems = 5;
            this.WasteVesselFillModeColumn.Name = "WasteVesselFillModeColumn";
            this.WasteVesselFillModeColumn.Width = 132;
            // 
            // WasteVesselFillColumn
            // 
            this.WasteVesselFillColumn.HeaderText = "Waste Vessel Fill";
            this.WasteVesselFillColumn.Name = "WasteVesselFillColumn";
            this.WasteVesselFillColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.WasteVesselFillColumn.Width = 85;
            // 
            // FlushColumn
            // 
            this.FlushColumn.HeaderText = "Flush";
            this.FlushColumn.MaxDropDownItems = 3;
            this.FlushColumn.Name = "FlushColumn";
            this.FlushColumn.Width = 145;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.HeaderText = "Description";
            this.DescriptionColumn.MaxInputLength = 32;
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DescriptionColumn.Width = 285;
            // 
            // LastColumn
            // 
            this.LastColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlLight;
            this.LastColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.LastColumn.HeaderText = "";
            this.LastColumn.Name = "LastColumn";
            this.LastColumn.ReadOnly = true;
            this.LastColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.LastColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CollectionEventTableSimulationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(584, 390);
            this.Controls.Add(this.collectionEventTableDataGridView);
            this.Controls.Add(this.simulationButton);
            this.Controls.Add(this.minimumVesselsRequiredTextBox);
            this.Controls.Add(this.minimumVesselsRequiredLabel);
            this.Controls.Add(this.showHideColumnsButton);
            this.Controls.Add(this.fillFromChromatogramButton);
            this.Controls.Add(this.poolCheckBox);
            this.Controls.Add(this.collectWasteBetweenWindowsCheckBox);
            this.Controls.Add(this.rinseAtEndOfWindowsCheckBox);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.rinseAtEndOfPeaksCheckBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 428);
            this.Name = "CollectionEventTableSimulationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.CollectionEventTableSimulationForm_Deactivate);
            this.Activated += new System.EventHandler(this.CollectionEventTableSimulationForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CollectionEventTableSimulationForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.rinseAtEndOfPeaksCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rinseAtEndOfWindowsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectWasteBetweenWindowsCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poolCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fillFromChromatogramButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showHideColumnsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumVesselsRequiredTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minimumVesselsRequiredLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simulationButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collectionEventTableDataGridView)).EndInit();
            this.collectionEventTableRowHeaderContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
