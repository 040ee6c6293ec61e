using System.ComponentModel;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Base of every console form. Offline and Exclusive pass on to all its console controls,
  /// which grey out and lock.
  /// </summary>
  public class ConsoleForm : Form, ISupportInitialize
  {
    /// <summary>
    /// The kind of form a popup belongs to.
    /// </summary>
    public enum FormType
    {
      NoForm, Form, Dialog
    }

    private bool offline;
    private bool exclusive;

    public bool Offline
    {
      get { return offline; }
      set { offline = value; ConsoleLook.SetChildren(this, offline, exclusive); }
    }

    public bool Exclusive
    {
      get { return exclusive; }
      set { exclusive = value; ConsoleLook.SetChildren(this, offline, exclusive); }
    }

    public void BeginInit()
    {
      SuspendLayout();
    }

    public void EndInit()
    {
      ResumeLayout(false);
    }

    /// <summary>
    /// Keeps the client size the form was laid out for: Mono takes a caption off it when the
    /// window of a dialog without control box is made.
    /// </summary>
    protected override void CreateHandle()
    {
      System.Drawing.Size clientSize = ClientSize;
      base.CreateHandle();
      if (TopLevel && ClientSize != clientSize)
        ClientSize = clientSize;
    }
  }
}
