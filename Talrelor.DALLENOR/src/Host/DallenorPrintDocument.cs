/*
 * Prints a title and text lines over pages: the constructor and AddText append lines, OnBeginPrint
 * rewinds to the first line, and each OnPrintPage call draws from nextLine as many lines as fit,
 * then asks for another page while lines remain.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// A printout: a bold title, a header, then the text added, over as many pages as it needs.
  /// </summary>
  public class DallenorPrintDocument : PrintDocument
  {
    private readonly string title;
    private readonly List<string> lines = new List<string>();
    private int nextLine;

    public DallenorPrintDocument(string title, string header)
    {
      this.title = title ?? "";
      DocumentName = this.title;
      AddText(header);
    }

    public void AddText(string text)
    {
      // Both CRLF and LF end a line; null text adds one empty line.
      lines.AddRange((text ?? "").Replace("\r\n", "\n").Split('\n'));
    }

    protected override void OnBeginPrint(PrintEventArgs e)
    {
      // Rewinding lets the same document print again, title included.
      nextLine = 0;
      base.OnBeginPrint(e);
    }

    protected override void OnPrintPage(PrintPageEventArgs e)
    {
      base.OnPrintPage(e);
      using (Font titleFont = new Font("Tahoma", 12F, FontStyle.Bold))
      using (Font font = new Font("Tahoma", 10F))
      {
        float y = e.MarginBounds.Top;
        // nextLine is 0 only on the first page, so only that page gets the title, followed by a
        // gap one title-line high.
        if (nextLine == 0)
        {
          e.Graphics.DrawString(title, titleFont, Brushes.Black, e.MarginBounds.Left, y);
          y += titleFont.GetHeight(e.Graphics) * 2;
        }
        float lineHeight = font.GetHeight(e.Graphics);
        // A line is drawn only when its full height fits above the bottom margin.
        while (nextLine < lines.Count && y + lineHeight <= e.MarginBounds.Bottom)
        {
          e.Graphics.DrawString(lines[nextLine++], font, Brushes.Black, e.MarginBounds.Left, y);
          y += lineHeight;
        }
        e.HasMorePages = nextLine < lines.Count;
      }
    }
  }
}
