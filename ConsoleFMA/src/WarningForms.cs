using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Warns that the needle and tray are about to move; its "do not show again" choice holds
  /// for as long as the form is kept.
  /// </summary>
  public class MovementWarningForm : ConsoleForm
  {
    private readonly CheckBox doNotShowCheckBox = new CheckBox();

    public MovementWarningForm()
    {
      Text = Resources.GetString("FractionManagerAnalytical");
      WarningDialog.Build(this, Resources.GetString("MovementWarning"), MessageBoxButtons.OK);
      doNotShowCheckBox.Text = Resources.GetString("DoNotShowAgain");
      doNotShowCheckBox.SetBounds(12, ClientSize.Height - 64, 300, 22);
      Controls.Add(doNotShowCheckBox);
    }

    public bool DoNotShow
    {
      get { return doNotShowCheckBox.Checked; }
    }
  }

  /// <summary>
  /// Warns that the change resets the bed; Yes goes on, No keeps the settings as they were.
  /// </summary>
  public class BedResetWarningForm : ConsoleForm
  {
    public BedResetWarningForm()
    {
      Text = Resources.GetString("FractionManagerAnalytical");
      WarningDialog.Build(this, Resources.GetString("BedResetWarning"), MessageBoxButtons.YesNo);
    }
  }

  /// <summary>
  /// Tells the user that the needle positions must be taught again, for the reason set.
  /// </summary>
  public class NeedlePositionsWarningForm : ConsoleForm
  {
    private readonly Label warningLabel;

    public NeedlePositionsWarningForm()
    {
      Text = Resources.GetString("FractionManagerAnalytical");
      warningLabel = WarningDialog.Build(this, "", MessageBoxButtons.OK);
    }

    public void SetWarningText(string text)
    {
      warningLabel.Text = text;
    }
  }

  /// <summary>
  /// Lays out the console's warning dialogs: an icon, the text, and OK or Yes/No buttons.
  /// </summary>
  internal static class WarningDialog
  {
    public static Label Build(ConsoleForm form, string text, MessageBoxButtons buttons)
    {
      form.FormBorderStyle = FormBorderStyle.FixedDialog;
      form.MaximizeBox = false;
      form.MinimizeBox = false;
      form.ShowInTaskbar = false;
      form.StartPosition = FormStartPosition.CenterParent;
      form.ClientSize = new Size(380, 150);
      ConsoleStyles.ChangeBackground(form, BackgroundStyleType.ConsoleForm);
      form.Font = ConsoleStyles.GetFont(FontStyleType.Default);

      PictureBox icon = new PictureBox();
      icon.Image = SystemIcons.Warning.ToBitmap();
      icon.SetBounds(12, 12, 32, 32);
      Label label = new Label();
      label.Text = text;
      label.SetBounds(56, 12, 312, 70);
      form.Controls.AddRange(new Control[] { icon, label });

      if (buttons == MessageBoxButtons.YesNo)
      {
        AddButton(form, Resources.GetString("Yes"), DialogResult.Yes, 212);
        form.CancelButton = AddButton(form, Resources.GetString("No"), DialogResult.No, 293);
      }
      else
      {
        form.AcceptButton = AddButton(form, Resources.GetString("OK"), DialogResult.OK, 293);
      }
      return label;
    }

    private static Button AddButton(ConsoleForm form, string text, DialogResult result, int x)
    {
      Button button = new Button();
      button.Text = text;
      button.DialogResult = result;
      button.SetBounds(x, form.ClientSize.Height - 34, 75, 24);
      form.Controls.Add(button);
      return button;
    }
  }
}
