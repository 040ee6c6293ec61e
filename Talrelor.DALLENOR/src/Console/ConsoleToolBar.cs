using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// A form's tool bar: buttons by ToolButton, each with its click handler and, optionally,
  /// images to switch between (index 0 normal; another index also shows the button pressed).
  /// </summary>
  public class ConsoleToolBar : ToolStrip
  {
    public enum ToolButton
    {
      System, InteractiveMode
    }

    private readonly Dictionary<ToolButton, ToolStripButton> buttons = new Dictionary<ToolButton, ToolStripButton>();
    private readonly Dictionary<ToolButton, Image[]> images = new Dictionary<ToolButton, Image[]>();

    public void AddButton(ToolButton button, string text, Image[] buttonImages, EventHandler click)
    {
      ToolStripButton item = new ToolStripButton(text);
      item.Click += click;
      // With no images the button shows text only, and SetButtonImage can then only change its
      // pressed state.
      if (buttonImages != null && buttonImages.Length > 0)
      {
        item.Image = buttonImages[0];
        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
      }
      // Adding the same ToolButton again replaces both lookups, but the earlier item stays on the
      // strip.
      buttons[button] = item;
      images[button] = buttonImages;
      Items.Add(item);
    }

    public bool IsButtonEnabled(ToolButton button)
    {
      ToolStripButton item;
      return buttons.TryGetValue(button, out item) && item.Enabled;
    }

    public void EnableButton(ToolButton button, bool enable)
    {
      ToolStripButton item;
      if (buttons.TryGetValue(button, out item) && item.Enabled != enable) item.Enabled = enable;
    }

    public void SetButtonImage(ToolButton button, int imageIndex)
    {
      ToolStripButton item;
      if (!buttons.TryGetValue(button, out item)) return;
      Image[] list = images[button];
      if (list != null && imageIndex >= 0 && imageIndex < list.Length && item.Image != list[imageIndex])
      {
        item.Image = list[imageIndex];
      }
      // Checked follows the index even when it is out of range or there are no images. For
      // example, index 2 with two images keeps the old image but shows the button pressed.
      item.Checked = imageIndex != 0;
    }
  }
}
