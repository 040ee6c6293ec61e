/*
 * Shows a standard WinForms message box whose icon is picked from the message kind.
 */
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The console's message box: the kind of message picks its icon.
  /// </summary>
  public static class DallenorMessageBox
  {
    public enum MessageType
    {
      Information, Warning, Error, Question
    }

    public enum FormStyle
    {
      DefaultXP
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageType type)
    {
      return Show(FormStyle.DefaultXP, text, caption, buttons, type);
    }

    public static DialogResult Show(FormStyle style, string text, string caption, MessageBoxButtons buttons, MessageType type)
    {
      return MessageBox.Show(text, caption, buttons, IconOf(type));
    }

    /// <summary>
    /// Information is also returned for any value other than the three named cases.
    /// </summary>
    private static MessageBoxIcon IconOf(MessageType type)
    {
      switch (type)
      {
        case MessageType.Error: return MessageBoxIcon.Error;
        case MessageType.Warning: return MessageBoxIcon.Warning;
        case MessageType.Question: return MessageBoxIcon.Question;
        default: return MessageBoxIcon.Information;
      }
    }
  }
}
