using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Where an instrument's picture stands in the system's stack.
  /// </summary>
  public enum StackLocation
  {
    Top, Middle, Bottom
  }

  /// <summary>
  /// An instrument's picture in the system view, with its LEDs. The subclass sets the bitmaps,
  /// the picture box and the LED picture boxes and their places, then calls InitializeBase;
  /// the picture lights up under the mouse, and UpdateLedStates sets the LEDs from mode texts
  /// ("Off", "Green", "Red Flashing"...).
  /// </summary>
  public class InstrumentImage : UserControl
  {
    protected Bitmap bitmap;
    protected Bitmap bitmapHighLighted;
    protected PictureBox pictureBox;
    protected Point[] ledLocations;
    protected PictureBox[] leds;
    protected string ToolTipText;

    private readonly ToolTip toolTip = new ToolTip();
    private readonly Timer flashTimer = new Timer();
    private readonly LED painter = new LED();
    private LED.Mode[] ledModes = new LED.Mode[0];
    private bool flashOn = true;

    public InstrumentImage()
      : this(null, StackLocation.Top, 1)
    {
    }

    public InstrumentImage(string longModuleName, StackLocation stackLocation, int stackSlots)
    {
      LongModuleName = longModuleName;
      Stack = stackLocation;
      StackSlots = stackSlots;
      flashTimer.Interval = 500;
      flashTimer.Tick += FlashTimer_Tick;
    }

    public string LongModuleName { get; private set; }
    public StackLocation Stack { get; private set; }
    public int StackSlots { get; private set; }

    protected void InitializeBase(int ledCount)
    {
      ledModes = new LED.Mode[ledCount];
      for (int i = 0; i < ledCount; i++)
      {
        leds[i].Location = ledLocations[i];
        leds[i].BringToFront();
      }
      toolTip.SetToolTip(pictureBox, ToolTipText ?? LongModuleName);
      pictureBox.MouseEnter += delegate { if (bitmapHighLighted != null) pictureBox.Image = bitmapHighLighted; };
      pictureBox.MouseLeave += delegate { if (bitmap != null) pictureBox.Image = bitmap; };
      UpdateLedStates(new string[0]);
    }

    /// <summary>
    /// Sets LED i from modes[i]; LEDs beyond the texts given are off.
    /// </summary>
    public void UpdateLedStates(string[] modes)
    {
      bool flashing = false;
      for (int i = 0; i < ledModes.Length; i++)
      {
        ledModes[i] = painter.StringToMode(i < modes.Length ? modes[i] : "Off");
        flashing |= ledModes[i] == LED.Mode.FlashingGreen || ledModes[i] == LED.Mode.FlashingRed || ledModes[i] == LED.Mode.FlashingYellow;
      }
      flashTimer.Enabled = flashing;
      Draw();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        flashTimer.Dispose();
        toolTip.Dispose();
        painter.Dispose();
      }
      base.Dispose(disposing);
    }

    private void FlashTimer_Tick(object sender, EventArgs e)
    {
      flashOn = !flashOn;
      Draw();
    }

    private void Draw()
    {
      for (int i = 0; i < ledModes.Length; i++)
      {
        LED.Mode mode = ledModes[i];
        bool flashing = mode == LED.Mode.FlashingGreen || mode == LED.Mode.FlashingRed || mode == LED.Mode.FlashingYellow;
        painter.Size = leds[i].Size;
        Image old = leds[i].Image;
        leds[i].Image = painter.LEDBitmap(flashing && !flashOn ? LED.Mode.Off : mode);
        if (old != null && old != bitmap) old.Dispose();
      }
    }
  }
}
