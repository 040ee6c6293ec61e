/*
 * Shows a login dialog that collects a user name, a password and a database chosen from a list
 * passed in by the caller. The constructor starts a trace log, sets culture and font, builds the
 * controls, fills the dropdown and preselects the requested database. OK is enabled only while
 * both text boxes hold text. Enter, Escape and F1 are routed through ProcessCmdKey into the same
 * OK, Cancel and help paths as the buttons. The three properties give values only after the dialog
 * closed with OK, and null otherwise. Activated saves the current help file and keyword into
 * fields and installs this dialog's own, and Deactivate restores the saved pair, so Activated must
 * run before Deactivate for the restore to carry real values.
 */
namespace Talrelor.DALLENOR
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// User login for Empower Databases
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class EmpowerDatabaseLoginForm : ConsoleForm
    {
        #region Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public EmpowerDatabaseLoginForm(string userName, string password, string[] databases, string selectedDatabase)
        {
            // Any exception during setup is logged and swallowed, and the steps after it are
            // skipped. One example is an empty databases array, where setting SelectedIndex to 0
            // throws.
            try
            {
                // open a new trace for this run.
                TraceLog.Initialize("DallenorConsoleLog.txt", true);

                // set font for this console (new font doesn't go out of bounds)
                ConsoleFontDef.Facade = ConsoleFontDef.ConsoleFacadeType.Brillard;

                // Runs before InitializeComponent, whose ApplyResources calls read resources for
                // the current UI culture.
                DallenorResources.SetCulture();
                InitializeComponent();

                // Only a UI culture named exactly "en" swaps this thread's formatting culture to
                // en-US; other cultures leave CurrentCulture unchanged.
                if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en")
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                }

                // Change the background color of the console
                this.SetFormBackgroundColor(Color.FromKnownColor(KnownColor.Control));

                // Clears the list first so it holds exactly the caller's databases, in array
                // order.
                this.databaseDropDown.Items.Clear();
                for (int i = 0; i < databases.Length; i++)
                {
                    this.databaseDropDown.Items.Add(databases[i]);
                }

                this.userNameTextBox.Text = userName;
                this.passwordTextBox.Text = password;
                // Index 0 is the default; the loop then moves to the first exact, case-sensitive
                // match. For example, {"A","B","B"} with "B" selects index 1, and a missing or
                // null name keeps index 0.
                this.databaseDropDown.SelectedIndex = 0;
                for (int i = 0; i < databases.Length; ++i)
                {
                    if (databases[i] == selectedDatabase)
                    {
                        this.databaseDropDown.SelectedIndex = i;
                        break;
                    }
                }
            }
            // exception occured
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }
        #endregion

        #region Defining Properties

        /// <summary>Get user name</summary>
        public string UserName
        {
            get
            {
                string value = null;
                // Returning null unless the result is OK lets callers tell a cancelled dialog from
                // an empty entry.
                if (this.DialogResult == DialogResult.OK)
                {
                    value = this.userNameTextBox.Text;
                }
                return value;
            }
        }

        /// <summary>Get password</summary>
        public string Password
        {
            get
            {
                string value = null;
                if (this.DialogResult == DialogResult.OK)
                {
                    value = this.passwordTextBox.Text;
                }
                return value;
            }
        }

        /// <summary>Get database name</summary>
        public string Database
        {
            get
            {
                string value = null;
                // Also yields null when the dropdown has no selected item.
                if (this.DialogResult == DialogResult.OK && this.databaseDropDown.SelectedItem != null)
                {
                    value = this.databaseDropDown.SelectedItem.ToString();
                }
                return value;
            }
        }

        #endregion

        #region Form Event Handling Methods

        private void EmpowerDatabaseLoginForm_Activated(object sender, EventArgs e)
        {
            // Change the context help file to the current console's master
            F1HelpFilter.GetHelpID(ref this.helpFileName, ref this.helpKeyword);
            // Installs this dialog's help topic only after the previous pair is saved in the
            // fields, so Deactivate can put it back.
            F1HelpFilter.SetHelpID(this, "", "/prepare/fill_table_from_chromatogram.htm", "wfma.chm");
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Both boxes share this handler. For example, user "sa" with an empty password keeps
            // OK disabled until a password character is typed.
            this.okButton.Enabled = this.userNameTextBox.Text.Length > 0 && this.passwordTextBox.Text.Length > 0;
        }
        
        private void HelpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            try
            {
                // Enter acts only while OK is enabled; otherwise it falls through to base
                // processing. Returning true marks the key as handled.
                if (keyData == Keys.Return && this.okButton.Enabled)
                {
                    this.OkButton_Click(this, new EventArgs());
                    return true;
                }
                else if (keyData == Keys.Escape)
                {
                    this.CancelButton_Click(this, new EventArgs());
                    return true;
                }
                else if (keyData == Keys.F1)
                {
                    F1HelpFilter.ShowContextHelp();
                    return true;
                }
            }
            // exception occured
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
            // Keys not handled above, and keys whose handling threw, go to the default processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Handle OK button event.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // The OK result is what makes UserName, Password and Database return the entered
            // values.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handle Close button event.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            // With a Cancel result, all three properties return null.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Set the background color of this console
        /// </summary>
        /// <param name="color">The requested color</param>
        private void SetFormBackgroundColor(Color color)
        {
            this.BackColor = color;
            // Only direct children are visited here; SetControlBackgroundColor recurses further
            // where needed.
            foreach (Control childControl in this.Controls)
            {
                SetControlBackgroundColor(childControl, color);
            }
        }

        /// <summary>
        /// Set the background color of a specified control
        /// </summary>
        /// <param name="control">The control to change the color</param>
        /// <param name="color">The control's background color</param>
        private void SetControlBackgroundColor(Control control, Color color)
        {
            // Check this control's type
            if (control is ConsoleButton || control is ConsoleCheckBox || control is ConsoleLabel || control is ConsoleRadioButton)
            {
               // Buttons, check boxes, labels and radio buttons are colored but not descended
               // into. Text boxes and dropdowns fall to the else branch and keep their own color.
               control.BackColor = color;
            }
            else
            {
                // Container controls
                if (control is ConsoleGroupBox)
                {
                   // A group box is colored, and its children are then handled by the loop below.
                   control.BackColor = color;
                }
                // DataGrid special handling
                else  if (control is DataGridView)
                {
                   ((DataGridView)control).BackgroundColor = color;
                   // A DataGridView gets its BackgroundColor set, and the return keeps its child
                   // controls from being visited.
                   return;
                }
                // Handle the child controls
                foreach (Control childControl in control.Controls)
                {
                    SetControlBackgroundColor(childControl, color);
                }
            }
        }

        /// <summary>
        /// Restore the previous help string.
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">event argument</param>
        private void EmpowerDatabaseLoginForm_Deactivate(object sender, EventArgs e)
        {
            // Restore the help file (must be first)
            F1HelpFilter.SetPreviousHelpID(this.helpFileName, this.helpKeyword);
        }
        #endregion
    }
}
