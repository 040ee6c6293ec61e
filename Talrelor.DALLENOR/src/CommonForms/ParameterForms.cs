/*
 * Builds the console's small modal setting dialogs on one base class. ParameterDialog lays out the
 * prompt and the OK, Cancel and Help buttons, and routes OK through the virtual Accept so a
 * subclass can keep the dialog open on bad input. ParameterForm checks a typed number against a
 * range, while RadioParameterForm and ListParameterForm pick from fixed options; callers read each
 * form's Setting after ShowDialog returns OK. ComponentInfo stands apart: a borderless note that
 * closes itself when clicked or, if asked, when it loses focus.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// The frame of the console's small setting dialogs: a prompt, the entry, OK, Cancel and
  /// Help (which opens the dialog's help topic).
  /// </summary>
  public class ParameterDialog : Form
  {
    private readonly string helpFile;
    private readonly string helpTopic;
    private readonly Label promptLabel = new Label();
    protected readonly Button okButton = new Button();

    /// <summary>
    /// entryHeight adds to a 70 px client height so taller entries push the button row down. The
    /// radio form passes 50 for its three rows; the buttons always sit 34 px above the bottom, e.g.
    /// y = 36 for an entryHeight of 0.
    /// </summary>
    protected ParameterDialog(string helpFile, string helpTopic, int entryHeight)
    {
      this.helpFile = helpFile;
      this.helpTopic = helpTopic;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Font = ConsoleStyles.GetFont(FontStyleType.Default);
      ClientSize = new Size(300, 70 + entryHeight);
      promptLabel.SetBounds(10, 12, 110, 20);
      Button cancelButton = new Button();
      Button helpButton = new Button();
      okButton.Text = "OK";
      cancelButton.Text = "Cancel";
      helpButton.Text = "Help";
      int y = ClientSize.Height - 34;
      okButton.SetBounds(54, y, 75, 24);
      cancelButton.SetBounds(135, y, 75, 24);
      helpButton.SetBounds(216, y, 75, 24);
      cancelButton.DialogResult = DialogResult.Cancel;
      // OK has no DialogResult of its own, so the dialog closes only when Accept returns true.
      // Pressing Enter reaches this same handler through AcceptButton.
      okButton.Click += delegate { if (Accept()) DialogResult = DialogResult.OK; };
      helpButton.Click += delegate
      {
        // Any error from opening help is logged and swallowed, so the dialog stays open and
        // usable.
        try { F1HelpFilter.ShowHelp(this, helpFile, helpTopic); }
        catch (Exception exception) { TraceLog.WriteException(exception); }
      };
      AcceptButton = okButton;
      CancelButton = cancelButton;
      Controls.AddRange(new Control[] { promptLabel, okButton, cancelButton, helpButton });
    }

    public string Prompt
    {
      get { return promptLabel.Text; }
      set { promptLabel.Text = value; }
    }

    /// <summary>
    /// Checks the entry when OK is pressed; false keeps the dialog open.
    /// </summary>
    protected virtual bool Accept()
    {
      return true;
    }
  }

  /// <summary>
  /// Asks for a number from Minimum to Maximum, in Units; with OffIsZero also 0 or "Off" (or
  /// the non-numeric text it was opened with), which turn the setting off. An entry outside
  /// these is refused with a message.
  /// </summary>
  public class ParameterForm : ParameterDialog
  {
    private readonly TextBox settingTextBox = new TextBox();
    private readonly Label unitsLabel = new Label();
    private string initialText = "";

    public ParameterForm(string helpFile, string helpTopic)
      : base(helpFile, helpTopic, 0)
    {
      settingTextBox.SetBounds(125, 10, 90, 20);
      unitsLabel.SetBounds(220, 12, 70, 20);
      Controls.AddRange(new Control[] { settingTextBox, unitsLabel });
      // These defaults let any number a float can hold pass the range check until the caller
      // narrows them.
      Maximum = float.MaxValue;
      Minimum = float.MinValue;
    }

    public float Maximum { get; set; }
    public float Minimum { get; set; }
    public bool OffIsZero { get; set; }

    public string Units
    {
      get { return unitsLabel.Text; }
      set { unitsLabel.Text = value; }
    }

    public string Setting
    {
      // Trimmed so surrounding spaces neither break parsing nor defeat the "Off" and initial-text
      // matches in Accept.
      get { return settingTextBox.Text.Trim(); }
      set
      {
        settingTextBox.Text = value ?? "";
        // Remembered for Accept. With OffIsZero, an unchanged non-numeric opening text is accepted
        // as an off value.
        initialText = settingTextBox.Text;
      }
    }

    public float SettingValue
    {
      // Formats with the same NumericFormat that Accept parses with, so a value set here
      // round-trips. It also becomes initialText.
      set { Setting = value.ToString(DallenorResources.NumericFormat); }
    }

    protected override bool Accept()
    {
      string text = Setting;
      float number;
      // A parsed number passes if it lies within [Minimum, Maximum], or if it is exactly 0 with
      // OffIsZero. For example, with Minimum 5 and Maximum 100, 50 passes, 3 is refused, and 0
      // passes only with OffIsZero. Text that does not parse passes only with OffIsZero, and only
      // if it is "Off" in any case or equals a non-numeric opening text.
      if (float.TryParse(text, NumberStyles.Float, DallenorResources.NumericFormat, out number))
      {
        if ((number >= Minimum && number <= Maximum) || (OffIsZero && number == 0f)) return true;
      }
      else if (OffIsZero && text.Length > 0 && (string.Equals(text, "Off", StringComparison.OrdinalIgnoreCase)
        || (string.Equals(text, initialText, StringComparison.OrdinalIgnoreCase)
            && !float.TryParse(initialText, NumberStyles.Float, DallenorResources.NumericFormat, out number))))
      {
        return true;
      }
      // The message gives the allowed range and units, e.g. "5 .. 100 ml". Trim drops the trailing
      // space when Units is empty.
      MessageBox.Show(this, string.Format(DallenorResources.NumericFormat, "{0} .. {1} {2}", Minimum, Maximum, Units).Trim(),
        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
      settingTextBox.Focus();
      return false;
    }
  }

  /// <summary>
  /// Asks for one of two or three options (Option3 only when set); Setting is the index chosen.
  /// </summary>
  public class RadioParameterForm : ParameterDialog
  {
    private readonly RadioButton[] options = new RadioButton[3];

    public RadioParameterForm(string helpFile, string helpTopic)
      : base(helpFile, helpTopic, 50)
    {
      for (int i = 0; i < options.Length; i++)
      {
        options[i] = new RadioButton();
        options[i].SetBounds(125, 10 + i * 24, 165, 22);
        // All three buttons share one parent, so they act as one radio group and checking one
        // clears the others. The third stays hidden until Option3 gets non-empty text.
        options[i].Visible = i < 2;
        Controls.Add(options[i]);
      }
      // Makes Setting start at 0 when the caller never sets it.
      options[0].Checked = true;
    }

    public string Option1 { get { return options[0].Text; } set { options[0].Text = value; } }
    public string Option2 { get { return options[1].Text; } set { options[1].Text = value; } }

    public string Option3
    {
      get { return options[2].Text; }
      set { options[2].Text = value; options[2].Visible = !string.IsNullOrEmpty(value); }
    }

    public int Setting
    {
      get
      {
        for (int i = 0; i < options.Length; i++)
        {
          if (options[i].Checked) return i;
        }
        // Falls back to the first option when no button is checked.
        return 0;
      }
      set
      {
        // Out-of-range indexes are ignored and leave the current choice unchanged.
        if (value >= 0 && value < options.Length) options[value].Checked = true;
      }
    }
  }

  /// <summary>
  /// Asks for one of a list of choices; Setting is the text chosen.
  /// </summary>
  public class ListParameterForm : ParameterDialog
  {
    private readonly ComboBox choices = new ComboBox();

    public ListParameterForm(string helpFile, string helpTopic)
      : base(helpFile, helpTopic, 0)
    {
      choices.DropDownStyle = ComboBoxStyle.DropDownList;
      choices.SetBounds(125, 10, 165, 20);
      Controls.Add(choices);
    }

    public void AddChoice(string choice)
    {
      choices.Items.Add(choice);
      // The first choice added becomes selected, so Setting is never empty once any choice exists.
      // Later additions keep the current selection.
      if (choices.SelectedIndex < 0) choices.SelectedIndex = 0;
    }

    public string Setting
    {
      // Returns "" when nothing is selected or the selected item is not a string.
      get { return choices.SelectedItem as string ?? ""; }
      // A value not in the list makes IndexOf return -1, which clears the selection; Setting then
      // returns "".
      set { choices.SelectedIndex = choices.Items.IndexOf(value); }
    }
  }

  /// <summary>
  /// A small borderless note about a component, shown at Location until clicked or left.
  /// </summary>
  public class ComponentInfo : Form
  {
    private readonly Label textLabel = new Label();

    public ComponentInfo(bool closeOnDeactivate, ConsoleForm.FormType formType)
    {
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      ControlBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      BackColor = SystemColors.Info;
      textLabel.Dock = DockStyle.Fill;
      textLabel.TextAlign = ContentAlignment.MiddleCenter;
      textLabel.Click += delegate { Close(); };
      Controls.Add(textLabel);
      // With closeOnDeactivate, clicking elsewhere closes the note. Otherwise only a click on its
      // text closes it.
      if (closeOnDeactivate) Deactivate += delegate { Close(); };
    }

    /// <summary>
    /// Lets callers pass the form type as a plain int, which is cast to ConsoleForm.FormType.
    /// </summary>
    public ComponentInfo(bool closeOnDeactivate, int formType)
      : this(closeOnDeactivate, (ConsoleForm.FormType)formType)
    {
    }

    public void SetText(string text)
    {
      textLabel.Text = text;
    }

    /// <summary>
    /// Shows the note; modal waits until it closes.
    /// </summary>
    public void Display(bool modal)
    {
      // ShowDialog blocks the caller until the note closes; Show returns at once.
      if (modal) ShowDialog();
      else Show();
    }
  }
}
