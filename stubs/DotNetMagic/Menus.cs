// Stand-in for Crownwood.DotNetMagic's menus (a third-party Windows Forms library that is not
// served): menu commands, a popup menu and a menu bar, made of plain Windows Forms menus.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Menus
{
  /// <summary>
  /// One menu entry: text ("-" is a separator), click handler, sub-commands; Update is raised
  /// just before the entry is shown, so its handler can set Enabled.
  /// </summary>
  public class MenuCommand
  {
    private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();

    public MenuCommand(string text)
    {
      Text = text;
      Enabled = true;
    }

    public MenuCommand(string text, EventHandler clickHandler)
      : this(text)
    {
      Click += clickHandler;
    }

    public event EventHandler Click;
    public event EventHandler Update;

    public string Text { get; set; }
    public bool Enabled { get; set; }

    public MenuCommandCollection MenuCommands
    {
      get { return menuCommands; }
    }

    /// <summary>
    /// A Windows Forms item for this command and its sub-commands, updated and enabled as now.
    /// </summary>
    internal ToolStripItem ToItem()
    {
      if (Text == "-")
      {
        return new ToolStripSeparator();
      }
      if (Update != null)
      {
        Update(this, EventArgs.Empty);
      }
      ToolStripMenuItem item = new ToolStripMenuItem(Text);
      item.Enabled = Enabled;
      if (menuCommands.Count > 0)
      {
        menuCommands.Fill(item.DropDownItems);
        item.DropDownOpening += delegate { item.DropDownItems.Clear(); menuCommands.Fill(item.DropDownItems); };
      }
      else
      {
        item.Click += delegate { if (Click != null) Click(this, EventArgs.Empty); };
      }
      return item;
    }
  }

  public class MenuCommandCollection : List<MenuCommand>
  {
    internal void Fill(ToolStripItemCollection items)
    {
      foreach (MenuCommand command in this)
      {
        items.Add(command.ToItem());
      }
    }
  }

  /// <summary>
  /// A context menu of MenuCommands, shown at a screen point.
  /// </summary>
  public class PopupMenu
  {
    private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();

    public MenuCommandCollection MenuCommands
    {
      get { return menuCommands; }
    }

    public void TrackPopup(Point screenPos)
    {
      ContextMenuStrip strip = new ContextMenuStrip();
      menuCommands.Fill(strip.Items);
      strip.Closed += delegate { strip.BeginInvoke(new MethodInvoker(strip.Dispose)); };
      strip.Show(screenPos);
    }
  }

  /// <summary>
  /// A menu bar of MenuCommands; each top command drops down its sub-commands.
  /// </summary>
  public class MenuControl : MenuStrip
  {
    private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();

    public MenuCommandCollection MenuCommands
    {
      get { return menuCommands; }
    }

    /// <summary>
    /// The bar shows the MenuCommands it holds when it is first shown.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      Items.Clear();
      menuCommands.Fill(Items);
    }
  }
}
