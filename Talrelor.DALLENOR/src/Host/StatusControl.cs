using System.ComponentModel;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// An instrument's entry in the console's status strip.
  /// </summary>
  public interface IStatusControl
  {
    string MaintenanceThresholdExceededText { get; }
    int SystemRank { get; }
    void ShowInstDialog(string dialogName, string inXml, out string outXml);
    void UpdateControl();
  }

  /// <summary>
  /// Base of the status strip's instrument controls.
  /// </summary>
  public class StatusControl : UserControl, ISupportInitialize
  {
    public void BeginInit()
    {
      SuspendLayout();
    }

    public void EndInit()
    {
      ResumeLayout(false);
    }
  }
}
