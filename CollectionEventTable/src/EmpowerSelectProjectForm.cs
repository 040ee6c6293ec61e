/*
 * Shows a modal dialog where the user picks one project from a tree built from backslash-separated
 * paths, and returns the chosen path. The constructor builds the tree and preselects a node.
 * Choosing a node enables OK, and OK, Return, Escape or the buttons close the dialog. The project
 * field is filled only on the OK path and backs the Project property, which returns it only when
 * DialogResult is OK. While the dialog is active its own help topic replaces the caller's, and
 * deactivation restores the pair saved at activation.
 */
namespace Talrelor.DALLENOR
{
    using Microsoft.Samples;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    [ComVisible(true)]
    public class EmpowerSelectProjectForm : ConsoleForm
    {
        private LocalizationFilter localizationFilter1;
        private IContainer components = null;
        private ConsoleLabel projectLabel;
        private TreeView projectTreeView;
        private ConsoleButton helpButton;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private string helpFileName = "";
        private string helpKeyword = "";
        // Kept at OK: under Mono the tree forgets its selection once the closed dialog's window goes.
        private string project = null;

        /// <summary>
        /// Each project is a backslash-separated path; the full path becomes the node key and the
        /// last segment the node text.
        /// </summary>
        public EmpowerSelectProjectForm(string[] projects, string selectedProject)
        {
            // Any failure here is logged and the dialog still opens, possibly with a partial tree.
            try
            {
                TraceLog.Initialize("DallenorConsoleLog.txt", true);
                ConsoleFontDef.Facade = ConsoleFacadeType.Ems2;

                DallenorResources.SetCulture();
                this.InitializeComponent();

                // Only the neutral name "en" matches. A UI culture such as "en-GB" leaves the
                // current culture unchanged.
                if (CultureInfo.CurrentUICulture.Name == "en")
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                }

                // Runs after InitializeComponent so the child controls exist to be recoloured.
                this.SetFormBackgroundColor(Color.FromKnownColor(KnownColor.Control));

                this.projectTreeView.Nodes.Clear();

                // A child attaches only to a parent node already added, so parents must come
                // earlier in the array; if the parent key matches no node or several, the child is
                // dropped.
                for (int i = 0; i < projects.Length; i++)
                {
                    // A path with no backslash gives one segment and becomes a root node, while
                    // "Lab\Sub\Proj" gives three segments and goes under the node keyed "Lab\Sub".
                    string[] nodes = projects[i].Split(new char[] { '\\' });

                    if (nodes.Length == 1)
                    {
                        this.projectTreeView.Nodes.Add(projects[i], projects[i]);
                    }
                    else
                    {
                        // Strips the last segment and its backslash, e.g. "Lab\Proj" gives "Lab".
                        string projectParentNode = projects[i].Remove(projects[i].LastIndexOf('\\'), nodes[nodes.Length - 1].Length + 1);
                        // Searching all levels by key finds a parent at any depth; for example,
                        // "Lab\Sub\Proj" finds "Lab\Sub", which sits under "Lab".
                        TreeNode[] projectNodes = this.projectTreeView.Nodes.Find(projectParentNode, true);
                        if (projectNodes.Length == 1) projectNodes[0].Nodes.Add(projects[i], nodes[nodes.Length - 1]);
                    }
                }

                // Find matches the full path key, not the displayed text. If nothing matches,
                // indexing [0] throws, the catch logs it, and the tree is left with no selection.
                if (!string.IsNullOrEmpty(selectedProject)) this.projectTreeView.SelectedNode = this.projectTreeView.Nodes.Find(selectedProject, true)[0];
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fixed properties are set first and ApplyResources runs after them, so any property the
        /// resource file holds, such as localized text or layout, overrides the value set before
        /// it. OK starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EmpowerSelectProjectForm));
            this.localizationFilter1 = new LocalizationFilter();
            this.projectLabel = new ConsoleLabel();
            this.helpButton = new ConsoleButton();
            this.okButton = new ConsoleButton();
            this.cancelButton = new ConsoleButton();
            this.projectTreeView = new TreeView();
            ((ISupportInitialize)(this.projectLabel)).BeginInit();
            ((ISupportInitialize)(this.helpButton)).BeginInit();
            ((ISupportInitialize)(this.okButton)).BeginInit();
            ((ISupportInitialize)(this.cancelButton)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            base.SuspendLayout();
            this.projectLabel.AutoSize = true;
            this.projectLabel.BackColor = SystemColors.Control;
            this.projectLabel.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.projectLabel.ConsoleFontStyle = FontStyleType.LessImportant;
            this.projectLabel.DecimalPlaces = -1;
            this.projectLabel.Exclusive = false;
            this.projectLabel.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.projectLabel.ForeColor = Color.Black;
            resources.ApplyResources(this.projectLabel, "projectLabel");
            this.projectLabel.Name = "projectLabel";
            this.projectLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.General;
            this.projectLabel.Offline = false;
            this.projectLabel.TabIndex = 0;
            this.projectLabel.WordWrap = false;
            this.helpButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.helpButton.BackColor = Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.helpButton.ConsoleFontStyle = FontStyleType.LessImportant;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = FlatStyle.System;
            this.helpButton.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.helpButton.ForeColor = Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 2;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.BackColor = Color.GreenYellow;
            this.okButton.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.okButton.ConsoleFontStyle = FontStyleType.LessImportant;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Exclusive = false;
            this.okButton.FlatStyle = FlatStyle.System;
            this.okButton.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.okButton.ForeColor = Color.Black;
            this.okButton.HasError = false;
            this.okButton.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Offline = false;
            this.okButton.TabIndex = 3;
            this.okButton.ToolTip = "";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OkButton_Click);
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.BackColor = Color.GreenYellow;
            this.cancelButton.ConsoleBackStyle = BackgroundStyleType.Panel;
            this.cancelButton.ConsoleFontStyle = FontStyleType.LessImportant;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Exclusive = false;
            this.cancelButton.FlatStyle = FlatStyle.System;
            this.cancelButton.Font = new Font("Microsoft Sans Serif", 8.25f);
            this.cancelButton.ForeColor = Color.Black;
            this.cancelButton.HasError = false;
            this.cancelButton.ImeMode = ImeMode.NoControl;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Offline = false;
            this.cancelButton.TabIndex = 4;
            this.cancelButton.ToolTip = "";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            this.projectTreeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.projectTreeView.HideSelection = false;
            resources.ApplyResources(this.projectTreeView, "projectTreeView");
            this.projectTreeView.Name = "projectTreeView";
            this.projectTreeView.TabIndex = 1;
            this.projectTreeView.AfterSelect += new TreeViewEventHandler(this.ProjectTreeView_AfterSelect);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(0x119, 0x103);
            base.Controls.Add(this.projectTreeView);
            base.Controls.Add(this.helpButton);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.projectLabel);
            base.MaximizeBox = false;
            this.MaximumSize = new Size(0x252, 0x252);
            base.MinimizeBox = false;
            this.MinimumSize = new Size(0x129, 0x129);
            base.Name = "EmpowerSelectProjectForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.EmpowerSelectProjectForm_Deactivate);
            this.Activated += new System.EventHandler(this.EmpowerSelectProjectForm_Activated);
            ((ISupportInitialize)(this.projectLabel)).EndInit();
            ((ISupportInitialize)(this.helpButton)).EndInit();
            ((ISupportInitialize)(this.okButton)).EndInit();
            ((ISupportInitialize)(this.cancelButton)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public string Project
        {
            get
            {
                // Returns the full path key rather than the displayed text, and null unless the
                // dialog closed with OK.
                return ((this.DialogResult == DialogResult.OK) ? this.project : null);
            }
        }

        private void EmpowerSelectProjectForm_Activated(object sender, EventArgs e)
        {
            // Saves the caller's help target before replacing it so Deactivate can restore it; the
            // Get must stay before the Set.
            F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
            F1HelpFilter.SetHelpID(this, "", "/prepare/fill_table_from_chromatogram.htm", "wfma.chm");
        }

        private void ProjectTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // After a selection SelectedNode is the chosen node, so the first pick by the user is
            // what turns OK on.
            this.okButton.Enabled = (this.projectTreeView.SelectedNode != null);
        }

	    private void HelpButton_Click(object sender, EventArgs e)
	    {
            F1HelpFilter.ShowContextHelp();
	    }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // An exception from any of these handlers is logged, and the key then goes on to the
            // base processing.
            try
            {
                // Return confirms only once a project is selected; otherwise the key falls through
                // to the base handling.
                if (keyData == Keys.Return && this.okButton.Enabled)
                {
                    OkButton_Click(this, new EventArgs());
                    return true;
                }
                else if (keyData == Keys.Escape)
                {
                    // Escape cancels whether or not a project is selected.
                    CancelButton_Click(this, new EventArgs());
                    return true;
                }
                else if (keyData == Keys.F1)
                {
                    // Same call as the Help button, so F1 and the button show the same topic.
                    F1HelpFilter.ShowContextHelp();
                    return true;
                }
            }
            catch (Exception e)
            {
                TraceLog.WriteException(e);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

	    private void OkButton_Click(object sender, EventArgs e)
	    {
		    // Name holds the full path key set in the constructor, such as "Lab\Proj", not the
		    // displayed text "Proj". Both callers reach this only while OK is enabled, which
		    // happens once a node has been selected.
		    this.project = this.projectTreeView.SelectedNode.Name;
		    this.DialogResult = DialogResult.OK;
		    this.Close();
	    }

	    private void CancelButton_Click(object sender, EventArgs e)
	    {
		    this.DialogResult = DialogResult.Cancel;
		    this.Close();
	    }

        private void SetFormBackgroundColor(Color color)
        {
            this.BackColor = color;
            foreach (Control control in this.Controls) SetControlBackgroundColor(control, color);
        }

        /// <summary>
        /// Controls without their own rule are walked recursively so nested controls are
        /// recoloured; DataGridView takes BackgroundColor instead.
        /// </summary>
        private void SetControlBackgroundColor(Control control, Color color)
        {
            // These controls are recoloured without recursion. A TreeView falls to the last
            // branch, which only walks its child controls, so the tree itself keeps its own
            // background.
            if (control is ConsoleButton || control is ConsoleCheckBox || control is ConsoleLabel || control is ConsoleRadioButton)
            {
                control.BackColor = color;
            }
            else if (control is ConsoleGroupBox)
            {
                control.BackColor = color;
                foreach (Control child in control.Controls) SetControlBackgroundColor(child, color);
            }
            else if (control is DataGridView)
            {
                ((DataGridView)control).BackgroundColor = color;
            }
            else
            {
                // Containers such as panels are not recoloured themselves; only the matching
                // controls inside them are.
                foreach (Control child in control.Controls) SetControlBackgroundColor(child, color);
            }
        }

        private void EmpowerSelectProjectForm_Deactivate(object sender, System.EventArgs e)
        {
            // Restores the file name and keyword captured in Activated. If this runs before any
            // activation, the empty strings from the field initializers are passed.
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
        }
    }
}
