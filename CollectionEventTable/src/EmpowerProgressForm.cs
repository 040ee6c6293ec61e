using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// Small modeless window shown while the chromatography database is read on a worker thread:
    /// a line saying what is read and a bar the caller advances while it waits. The caller shows,
    /// places and closes it.
    /// </summary>
    public class EmpowerProgressForm : ConsoleForm
    {
        private ConsoleLabel progressLabel;
        private ProgressBar progressBar;

        public EmpowerProgressForm()
        {
            progressLabel = new ConsoleLabel();
            progressLabel.Location = new Point(12, 12);
            progressLabel.Size = new Size(276, 20);
            progressBar = new ProgressBar();
            progressBar.Location = new Point(12, 38);
            progressBar.Size = new Size(276, 18);
            progressBar.Maximum = 10;
            Controls.Add(progressLabel);
            Controls.Add(progressBar);
            ClientSize = new Size(300, 68);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        public void SetProgressLabelText(string text)
        {
            progressLabel.Text = text;
            Text = text;
        }

        /// <summary>
        /// Moves the bar one step; past the end it starts again, since the length of the read is
        /// not known.
        /// </summary>
        public void AdvanceProgressBar()
        {
            progressBar.Value = progressBar.Value < progressBar.Maximum ? progressBar.Value + 1 : 0;
            progressBar.Refresh();
        }

        /// <summary>
        /// Takes the window away. The dialogs that show it are modal, and Mono ignores the close
        /// of a modeless window while a modal dialog it is not a child of is active; disposing it
        /// takes it away there as well.
        /// </summary>
        public new void Close()
        {
            Dispose();
        }
    }
}
