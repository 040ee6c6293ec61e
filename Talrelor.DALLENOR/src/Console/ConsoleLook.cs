using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// What every console control has in common: its background and font styles, its tool tip,
  /// and its locked look while Offline or Exclusive. Styles set while the designer initialises
  /// the control are only stored, so the designer's own colours and fonts stand.
  /// </summary>
  internal sealed class ConsoleLook
  {
    private readonly Control control;
    private BackgroundStyleType backStyle;
    private FontStyleType fontStyle;
    private bool initializing;
    private bool offline;
    private bool exclusive;
    private bool hasSavedForeColor;
    private Color savedForeColor;
    private string toolTipText = "";
    private ToolTip toolTip;

    public ConsoleLook(Control control)
    {
      this.control = control;
    }

    public BackgroundStyleType BackStyle
    {
      get { return backStyle; }
      set
      {
        backStyle = value;
        if (!initializing) ConsoleStyles.ChangeBackground(control, value);
      }
    }

    public FontStyleType FontStyle
    {
      get { return fontStyle; }
      set
      {
        fontStyle = value;
        if (!initializing) ConsoleStyles.ChangeFont(control, value);
      }
    }

    public string ToolTip
    {
      get { return toolTipText; }
      set
      {
        toolTipText = value ?? "";
        if (toolTip == null && toolTipText.Length == 0) return;
        if (toolTip == null) toolTip = new ToolTip();
        toolTip.SetToolTip(control, toolTipText);
      }
    }

    public bool Offline
    {
      get { return offline; }
      set { offline = value; Apply(); }
    }

    public bool Exclusive
    {
      get { return exclusive; }
      set { exclusive = value; Apply(); }
    }

    /// <summary>
    /// True while the control must not act on input.
    /// </summary>
    public bool Locked
    {
      get { return offline || exclusive; }
    }

    public void BeginInit()
    {
      initializing = true;
    }

    public void EndInit()
    {
      initializing = false;
    }

    private void Apply()
    {
      if (Locked && !hasSavedForeColor)
      {
        savedForeColor = control.ForeColor;
        hasSavedForeColor = true;
        control.ForeColor = SystemColors.GrayText;
      }
      else if (!Locked && hasSavedForeColor)
      {
        control.ForeColor = savedForeColor;
        hasSavedForeColor = false;
      }
    }

    /// <summary>
    /// Sets Offline and Exclusive on every console control inside parent; a console control
    /// that holds others passes them on itself.
    /// </summary>
    public static void SetChildren(Control parent, bool offline, bool exclusive)
    {
      foreach (Control child in parent.Controls)
      {
        IConsoleControl consoleControl = child as IConsoleControl;
        if (consoleControl != null)
        {
          consoleControl.Offline = offline;
          consoleControl.Exclusive = exclusive;
        }
        else
        {
          SetChildren(child, offline, exclusive);
        }
      }
    }
  }
}
