using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// A styled label. Locked (Offline or Exclusive), it is greyed and ignores clicks.
  /// </summary>
  public class ConsoleLabel : Label, IConsoleControl, ISupportInitialize
  {
    /// <summary>
    /// How the label's number is formatted, as the designer chose it.
    /// </summary>
    public enum NumericFormatEnum
    {
      Invariant, SystemNeutral, English, F, Fixed, Format, Double, G, GeneralNumberFormat, Pad, None, Standard,
      String, Visible, Decimal, Default, General, ValueFormat
    }

    private readonly ConsoleLook look;
    private bool wordWrap = true;

    public ConsoleLabel()
    {
      look = new ConsoleLook(this);
      DecimalPlaces = -1;
    }

    public BackgroundStyleType ConsoleBackStyle { get { return look.BackStyle; } set { look.BackStyle = value; } }
    public FontStyleType ConsoleFontStyle { get { return look.FontStyle; } set { look.FontStyle = value; } }
    public bool Offline { get { return look.Offline; } set { look.Offline = value; } }
    public bool Exclusive { get { return look.Exclusive; } set { look.Exclusive = value; } }

    /// <summary>
    /// Decimal places of the number shown; -1 for text.
    /// </summary>
    public int DecimalPlaces { get; set; }

    public NumericFormatEnum NumericFormat { get; set; }

    /// <summary>
    /// False keeps the text on one line, cut with an ellipsis where it does not fit.
    /// </summary>
    public bool WordWrap
    {
      get { return wordWrap; }
      set { wordWrap = value; AutoEllipsis = !value; }
    }

    /// <summary>
    /// Shows value cut with "..." to the label's width; the whole text becomes the tool tip.
    /// </summary>
    public string TruncatedText
    {
      set
      {
        string text = value ?? "";
        if (TextRenderer.MeasureText(text, Font).Width > Width)
        {
          string cut = text;
          while (cut.Length > 0 && TextRenderer.MeasureText(cut + "...", Font).Width > Width)
          {
            cut = cut.Substring(0, cut.Length - 1);
          }
          Text = cut + "...";
          look.ToolTip = text;
        }
        else
        {
          Text = text;
          look.ToolTip = "";
        }
      }
    }

    protected override void OnClick(EventArgs e)
    {
      if (!look.Locked) base.OnClick(e);
    }

    public void BeginInit() { look.BeginInit(); }
    public void EndInit() { look.EndInit(); }
  }

  /// <summary>
  /// A group box of console controls (the forms recolour it and its children).
  /// </summary>
  public class ConsoleGroupBox : GroupBox
  {
  }

  /// <summary>
  /// A styled button. Locked, it is greyed and ignores clicks.
  /// </summary>
  public class ConsoleButton : Button, IConsoleControl, ISupportInitialize
  {
    private readonly ConsoleLook look;

    public ConsoleButton()
    {
      look = new ConsoleLook(this);
    }

    public BackgroundStyleType ConsoleBackStyle { get { return look.BackStyle; } set { look.BackStyle = value; } }
    public FontStyleType ConsoleFontStyle { get { return look.FontStyle; } set { look.FontStyle = value; } }
    public bool Offline { get { return look.Offline; } set { look.Offline = value; } }
    public bool Exclusive { get { return look.Exclusive; } set { look.Exclusive = value; } }
    public bool HasError { get; set; }
    public string ToolTip { get { return look.ToolTip; } set { look.ToolTip = value; } }

    protected override void OnClick(EventArgs e)
    {
      if (!look.Locked) base.OnClick(e);
    }

    public void BeginInit() { look.BeginInit(); }
    public void EndInit() { look.EndInit(); }
  }

  /// <summary>
  /// A styled check box. Locked, it is greyed and cannot be changed.
  /// </summary>
  public class ConsoleCheckBox : CheckBox, IConsoleControl, ISupportInitialize
  {
    private readonly ConsoleLook look;

    public ConsoleCheckBox()
    {
      look = new ConsoleLook(this);
    }

    public BackgroundStyleType ConsoleBackStyle { get { return look.BackStyle; } set { look.BackStyle = value; } }
    public FontStyleType ConsoleFontStyle { get { return look.FontStyle; } set { look.FontStyle = value; } }
    public bool Offline { get { return look.Offline; } set { look.Offline = value; } }
    public bool Exclusive { get { return look.Exclusive; } set { look.Exclusive = value; } }
    public bool HasError { get; set; }
    public string ToolTip { get { return look.ToolTip; } set { look.ToolTip = value; } }

    protected override void OnClick(EventArgs e)
    {
      if (!look.Locked) base.OnClick(e);
    }

    public void BeginInit() { look.BeginInit(); }
    public void EndInit() { look.EndInit(); }
  }

  /// <summary>
  /// A styled radio button. Locked, it is greyed and cannot be chosen.
  /// </summary>
  public class ConsoleRadioButton : RadioButton, IConsoleControl, ISupportInitialize
  {
    private readonly ConsoleLook look;

    public ConsoleRadioButton()
    {
      look = new ConsoleLook(this);
    }

    public BackgroundStyleType ConsoleBackStyle { get { return look.BackStyle; } set { look.BackStyle = value; } }
    public FontStyleType ConsoleFontStyle { get { return look.FontStyle; } set { look.FontStyle = value; } }
    public bool Offline { get { return look.Offline; } set { look.Offline = value; } }
    public bool Exclusive { get { return look.Exclusive; } set { look.Exclusive = value; } }
    public bool HasError { get; set; }
    public string ToolTip { get { return look.ToolTip; } set { look.ToolTip = value; } }

    protected override void OnClick(EventArgs e)
    {
      if (!look.Locked) base.OnClick(e);
    }

    public void BeginInit() { look.BeginInit(); }
    public void EndInit() { look.EndInit(); }
  }

  /// <summary>
  /// A styled panel, optionally with rounded corners; Offline and Exclusive pass on to the
  /// console controls inside it.
  /// </summary>
  public class ConsolePanel : Panel, IConsoleControl, ISupportInitialize
  {
    private readonly ConsoleLook look;
    private bool roundedCorners;

    public ConsolePanel()
    {
      look = new ConsoleLook(this);
    }

    public BackgroundStyleType ConsoleBackStyle { get { return look.BackStyle; } set { look.BackStyle = value; } }
    public FontStyleType ConsoleFontStyle { get { return look.FontStyle; } set { look.FontStyle = value; } }

    public bool Offline
    {
      get { return look.Offline; }
      set { look.Offline = value; ConsoleLook.SetChildren(this, look.Offline, look.Exclusive); }
    }

    public bool Exclusive
    {
      get { return look.Exclusive; }
      set { look.Exclusive = value; ConsoleLook.SetChildren(this, look.Offline, look.Exclusive); }
    }

    public bool RoundedCorners
    {
      get { return roundedCorners; }
      set { roundedCorners = value; if (value && Width > 0 && Height > 0) ConsoleStyles.MakeRoundedCorners(this); }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      if (roundedCorners && Width > 0 && Height > 0) ConsoleStyles.MakeRoundedCorners(this);
    }

    public void BeginInit() { look.BeginInit(); }
    public void EndInit() { look.EndInit(); }
  }

  /// <summary>
  /// A styled drop-down list, optionally with an image per item. Locked, it is disabled.
  /// </summary>
  public class ConsoleDropdown : ComboBox, IConsoleControl, ISupportInitialize
  {
    private readonly ConsoleLook look;
    private bool enabledBeforeLock = true;
    private ImageList images;

    public ConsoleDropdown()
    {
      look = new ConsoleLook(this);
    }

    public BackgroundStyleType ConsoleBackStyle { get { return look.BackStyle; } set { look.BackStyle = value; } }
    public FontStyleType ConsoleFontStyle { get { return look.FontStyle; } set { look.FontStyle = value; } }
    public bool Offline { get { return look.Offline; } set { SetLock(() => look.Offline = value); } }
    public bool Exclusive { get { return look.Exclusive; } set { SetLock(() => look.Exclusive = value); } }
    public bool HasError { get; set; }
    public string ToolTip { get { return look.ToolTip; } set { look.ToolTip = value; } }

    /// <summary>
    /// Images drawn before the items, by item index; null for text only.
    /// </summary>
    public ImageList Images
    {
      get { return images; }
      set
      {
        images = value;
        DrawMode = value == null ? DrawMode.Normal : DrawMode.OwnerDrawFixed;
      }
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      e.DrawBackground();
      if (e.Index >= 0)
      {
        int x = e.Bounds.X;
        if (images != null && e.Index < images.Images.Count)
        {
          e.Graphics.DrawImage(images.Images[e.Index], x, e.Bounds.Y);
          x += images.ImageSize.Width + 2;
        }
        TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, new Point(x, e.Bounds.Y), e.ForeColor);
      }
      e.DrawFocusRectangle();
      base.OnDrawItem(e);
    }

    private void SetLock(Action change)
    {
      bool wasLocked = look.Locked;
      change();
      if (!wasLocked && look.Locked)
      {
        enabledBeforeLock = Enabled;
        Enabled = false;
      }
      else if (wasLocked && !look.Locked)
      {
        Enabled = enabledBeforeLock;
      }
    }

    public void BeginInit() { look.BeginInit(); }
    public void EndInit() { look.EndInit(); }
  }
}
