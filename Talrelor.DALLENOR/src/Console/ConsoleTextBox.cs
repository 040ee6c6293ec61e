using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// A styled numeric entry box. Its text must be a number from Minimum to Maximum with at most
  /// DecimalPlaces decimals (0 too, when OffIsZero); anything else sets HasError and shows the
  /// box in the error colour, and Value keeps the last valid number. Locked, it is read-only.
  /// </summary>
  public class ConsoleTextBox : TextBox, IConsoleControl, ISupportInitialize
  {
    /// <summary>
    /// Where the box takes its first text from, as the designer chose it.
    /// </summary>
    public enum InitializationTypeEnum
    {
      Default, Text, InvariantText, Numeric, Eager, NoInitialization, AutoResource, Last, None
    }

    private static readonly Color ErrorColor = Color.FromArgb(255, 200, 200);

    private readonly ConsoleLook look;
    private bool initializing;
    private bool hasError;
    private bool settingText;
    private Color normalBackColor;
    private float value;
    private float minimum;
    private float maximum = 100f;
    private uint decimalPlaces = 1;   // the designers write DecimalPlaces only when it is not 1
    private bool offIsZero;
    private bool isSimpleText;

    public ConsoleTextBox()
    {
      look = new ConsoleLook(this);
      normalBackColor = BackColor;
    }

    public BackgroundStyleType ConsoleBackStyle { get { return look.BackStyle; } set { look.BackStyle = value; } }
    public FontStyleType ConsoleFontStyle { get { return look.FontStyle; } set { look.FontStyle = value; } }
    public bool Offline { get { return look.Offline; } set { look.Offline = value; ReadOnly = look.Locked; } }
    public bool Exclusive { get { return look.Exclusive; } set { look.Exclusive = value; ReadOnly = look.Locked; } }
    public string ToolTip { get { return look.ToolTip; } set { look.ToolTip = value; } }
    public InitializationTypeEnum InitializationType { get; set; }
    public string ValidationElement { get; set; }
    public string ValidationSchema { get; set; }
    public string ValidationXPath { get; set; }

    public float Minimum
    {
      get { return minimum; }
      set { minimum = value; Validate(); }
    }

    public float Maximum
    {
      get { return maximum; }
      set { maximum = value; Validate(); }
    }

    public uint DecimalPlaces
    {
      get { return decimalPlaces; }
      set { decimalPlaces = value; Validate(); }
    }

    /// <summary>
    /// 0 is accepted as well as Minimum..Maximum (it means "off").
    /// </summary>
    public bool OffIsZero
    {
      get { return offIsZero; }
      set { offIsZero = value; Validate(); }
    }

    /// <summary>
    /// True for a box of plain text (a name, a password): any text is accepted.
    /// </summary>
    public bool IsSimpleText
    {
      get { return isSimpleText; }
      set { isSimpleText = value; Validate(); }
    }

    /// <summary>
    /// True while the text is not an acceptable number.
    /// </summary>
    public bool HasError
    {
      get { return hasError; }
      set { hasError = value; ShowError(); }
    }

    /// <summary>
    /// The number shown; setting it writes it with DecimalPlaces decimals.
    /// </summary>
    public float Value
    {
      get { return value; }
      set
      {
        this.value = value;
        if (isSimpleText) return;
        settingText = true;
        Text = value.ToString("F" + decimalPlaces, DallenorResources.NumericFormat);
        settingText = false;
        Validate();
      }
    }

    /// <summary>
    /// The text in invariant number format.
    /// </summary>
    public string InvariantText
    {
      get { return value.ToString(CultureInfo.InvariantCulture); }
      set
      {
        float number;
        if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) Value = number;
      }
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      if (!settingText) Validate();
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
      base.OnBackColorChanged(e);
      if (BackColor != ErrorColor) normalBackColor = BackColor;
    }

    /// <summary>
    /// Checks the text: a number in range becomes Value; anything else sets HasError.
    /// </summary>
    private void Validate()
    {
      if (initializing) return;
      if (isSimpleText)
      {
        HasError = false;
        return;
      }
      float number;
      bool ok = float.TryParse(Text, NumberStyles.Float, DallenorResources.NumericFormat, out number)
        && Math.Round((decimal)number, (int)decimalPlaces) == (decimal)number
        && ((number >= minimum && number <= maximum) || (offIsZero && number == 0f));
      if (ok) value = number;
      HasError = !ok;
    }

    private void ShowError()
    {
      BackColor = hasError ? ErrorColor : normalBackColor;
    }

    public void BeginInit()
    {
      initializing = true;
      look.BeginInit();
    }

    public void EndInit()
    {
      look.EndInit();
      initializing = false;
      Validate();
    }
  }
}
