using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// A status light: off, on (green), a colour, or a colour flashing twice a second.
  /// </summary>
  public class LED : Control
  {
    public enum Mode
    {
      Off, On, Green, FlashingGreen, Red, FlashingRed, Yellow, FlashingYellow
    }

    private Mode mode = Mode.Off;
    private bool flashOn = true;
    private readonly Timer flashTimer = new Timer();

    public LED()
    {
      SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
        | ControlStyles.SupportsTransparentBackColor, true);
      Size = new Size(12, 12);
      flashTimer.Interval = 500;
      flashTimer.Tick += FlashTimer_Tick;
    }

    /// <summary>
    /// The light's mode (shown as Mode by the console's LEDs).
    /// </summary>
    protected Mode LedMode
    {
      get { return mode; }
      set
      {
        mode = value;
        flashOn = true;
        flashTimer.Enabled = IsFlashing(value);
        Invalidate();
      }
    }

    /// <summary>
    /// The mode named by an instrument's LED text, e.g. "Green", "Red Flashing", "Off";
    /// unknown text gives Off.
    /// </summary>
    public Mode StringToMode(string text)
    {
      string t = (text ?? "").ToLowerInvariant();
      bool flashing = t.Contains("flash");
      if (t.Contains("red")) return flashing ? Mode.FlashingRed : Mode.Red;
      if (t.Contains("yellow") || t.Contains("amber")) return flashing ? Mode.FlashingYellow : Mode.Yellow;
      if (t.Contains("green")) return flashing ? Mode.FlashingGreen : Mode.Green;
      if (t == "on") return Mode.On;
      return Mode.Off;
    }

    /// <summary>
    /// The light drawn for mode on a black ground, the size of the control.
    /// </summary>
    public Bitmap LEDBitmap(Mode ledMode)
    {
      Bitmap bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
      using (Graphics g = Graphics.FromImage(bitmap))
      {
        g.Clear(Color.Black);
        Draw(g, ColorOf(ledMode), bitmap.Width, bitmap.Height);
      }
      return bitmap;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
      Color color = (IsFlashing(mode) && !flashOn) ? ColorOf(Mode.Off) : ColorOf(mode);
      Draw(e.Graphics, color, Width, Height);
      base.OnPaint(e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing) flashTimer.Dispose();
      base.Dispose(disposing);
    }

    private void FlashTimer_Tick(object sender, EventArgs e)
    {
      flashOn = !flashOn;
      Invalidate();
    }

    private static bool IsFlashing(Mode m)
    {
      return m == Mode.FlashingGreen || m == Mode.FlashingRed || m == Mode.FlashingYellow;
    }

    private static Color ColorOf(Mode m)
    {
      switch (m)
      {
        case Mode.On:
        case Mode.Green:
        case Mode.FlashingGreen:
          return Color.Lime;
        case Mode.Red:
        case Mode.FlashingRed:
          return Color.Red;
        case Mode.Yellow:
        case Mode.FlashingYellow:
          return Color.Gold;
        default:
          return Color.DimGray;
      }
    }

    private static void Draw(Graphics g, Color color, int width, int height)
    {
      using (SolidBrush brush = new SolidBrush(color))
      {
        g.FillEllipse(brush, 0, 0, width - 1, height - 1);
      }
      g.DrawEllipse(Pens.Gray, 0, 0, width - 1, height - 1);
    }
  }

  /// <summary>
  /// The console's status light, as the designer places it.
  /// </summary>
  public class ConsoleStatusLED : LED, ISupportInitialize
  {
    [DefaultValue(LED.Mode.Off)]
    public new LED.Mode Mode
    {
      get { return LedMode; }
      set { LedMode = value; }
    }

    public void BeginInit() { SuspendLayout(); }
    public void EndInit() { ResumeLayout(); }
  }
}
