using System.Collections.Generic;
using System.Windows;

namespace Talrelor.UI.Plotting
{
  /// <summary>
  /// The PlotLabelArranger attempts to place the label in a convenient place.
  /// Various positions may be tried.
  /// A position is found when:
  /// - This position does not throw a label off the available area.
  /// - A label does not collide with anything. A copy of the label is placed at the position and will then
  ///   be tested with all collide elements.
  /// This class may only be used by the PlotLabels class.
  /// </summary>
  public class PlotLabelArranger
  {
    private double width;
    private double height;
    private Point anchorPoint;
    private Point hawsehole;
    private Point position;
    private RangeArea availableArea;
    private RangeArea availableAreaAtConstructionTime;
    private List<ICollisionElement> collisionElements;
    private LabelPosition[] labelPositions;
    private LabelPosition usedPosition;
    private double distance;
    private bool allowDistanceChanges;

    /// <summary>
    /// Make the necessary defaults to be able to start placing the label (with default positions).
    /// </summary>
    /// <param name="availableArea">The available area.</param>
    /// <param name="collisionElements">The collision elements.</param>
    public PlotLabelArranger(RangeArea availableArea, List<ICollisionElement> collisionElements)
    {
      // Both areas start out the same; AvailableRangeX may later narrow AvailableArea, but
      // CheckPosition keeps using this construction-time snapshot.
      AvailableArea = AvailableAreaAtConstructionTime = availableArea;
      CollisionElements = collisionElements;
      // The defaults are the non-stick, Y-upward set; callers switch sets through
      // SetDefaultPositions.
      SetDefaultPositions(false, false);
      Distance = 10;
      AllowDistanceChanges = true;
    }

    /// <summary>
    /// Gets or sets the available area where the label may be drawn.
    /// </summary>
    public RangeArea AvailableArea
    {
      get { return availableArea; }
      set { availableArea = value; }
    }

    /// <summary>
    /// The range of the available area in X direction.
    /// </summary>
    public DoubleRange AvailableRangeX
    {
      // Replaces only the X range and keeps the current Y range. This changes the searched area,
      // not AvailableAreaAtConstructionTime.
      set { AvailableArea = new RangeArea(value, AvailableArea.RangeY); }
    }

    /// <summary>
    /// Gets the available area at construction time.
    /// </summary>
    public RangeArea AvailableAreaAtConstructionTime
    {
      get { return availableAreaAtConstructionTime; }
      private set { availableAreaAtConstructionTime = value; }
    }

    /// <summary>
    /// Gets the collision elements.
    /// </summary>
    /// <value>The collision elements.</value>
    public List<ICollisionElement> CollisionElements
    {
      get { return collisionElements; }
      private set { collisionElements = value; }
    }

    /// <summary>
    /// Gets or sets the label positions.
    /// </summary>
    public LabelPosition[] LabelPositions
    {
      get { return labelPositions; }
      set { labelPositions = value; }
    }

    /// <summary>
    /// Sets the default positions.
    /// </summary>
    /// <param name="usedForSticks">if set to <c>true</c> [used for sticks].</param>
    /// <param name="isUpsideDown">if set to <c>true</c> Y coordinates are increasing downwards.</param>
    public void SetDefaultPositions(bool usedForSticks, bool isUpsideDown)
    {
      if (usedForSticks)
      {
        if (isUpsideDown)
        {
          // The order of each array is the order of preference, because getPosition takes the
          // first entry that fits.
          LabelPositions = new LabelPosition[] { LabelPosition.BottomCenter, LabelPosition.BottomRight, 
            LabelPosition.BottomLeft, LabelPosition.Right, LabelPosition.Left, 
            LabelPosition.RightLow, LabelPosition.LeftLow };
        }
        else
        {
          LabelPositions = new LabelPosition[] {
            LabelPosition.TopCenter, LabelPosition.TopRight, LabelPosition.TopLeft, 
            LabelPosition.Right, LabelPosition.Left, LabelPosition.RightHigh, LabelPosition.LeftHigh };
        }
      }
      else
      {
        if (isUpsideDown)
        {
          LabelPositions = new LabelPosition[] {
            LabelPosition.BottomCenter, LabelPosition.BottomRight, LabelPosition.BottomLeft, 
            LabelPosition.Right, LabelPosition.Left,
            LabelPosition.RightBottomAligned, LabelPosition.LeftBottomAligned};
        }
        else
        {
          LabelPositions = new LabelPosition[] {
            LabelPosition.TopCenter, LabelPosition.TopRight, LabelPosition.TopLeft, 
            LabelPosition.Right, LabelPosition.Left,
            LabelPosition.RightTopAligned, LabelPosition.LeftTopAligned};
        }
      }
    }

    /// <summary>
    /// The position that was used the last time.
    /// It serves as a clue for the next time: tests are done starting with this position.
    /// It may be defined by a user as a clue to place the first label.
    /// </summary>
    /// <value>The used position.</value>
    public LabelPosition UsedPosition
    {
      get { return usedPosition; }
      set { usedPosition = value; }
    }

    /// <summary>
    /// Gets or sets the distance between the anchor point and the label.
    /// </summary>
    public double Distance
    {
      get { return distance; }
      set { distance = value; }
    }

    /// <summary>
    /// Gets or sets a value if distance changes are allowed. Usually they are allowed.
    /// A situation with some sticks should be an exception. Sometimes with a
    /// small distance better results are achieved (highest sticks)
    /// </summary>
    public bool AllowDistanceChanges
    {
      get { return allowDistanceChanges; }
      set { allowDistanceChanges = value; }
    }

    /// <summary>
    /// Sets the position.
    /// Usually this routine will be used if the user knows better than this class.
    /// </summary>
    /// <param name="label">The label.</param>
    /// <param name="labelPosition">The label position.</param>
    public void SetPosition(PlotLabel label, LabelPosition labelPosition)
    {
      Init(label);
      GetHawseholeAndPosition(labelPosition);
      label.Hawsehole = hawsehole;
      label.Position = position;
      UsedPosition = labelPosition;
    }

    /// <summary>
    /// Gets the position.
    /// </summary>
    /// <param name="label">The label.</param>
    /// <returns>Does get the position work?</returns>
    public bool GetPosition(PlotLabel label)
    {
      // Up to three tries. Between tries the label is collapsed, and the search stops as soon as
      // it can no longer collapse.
      for (int i = 0; i < 3; i++)
      {
        if (getPosition(label)) return true;
        if (!label.Collapse()) return false;
      }
      return false;
    }

    private bool getPosition(PlotLabel label)
    {
      // Init measures the label and picks up its anchor and distance, so every try works with the
      // label's current size.
      Init(label);
      // If the label is wider than the area, no horizontal shift can make it fit, so the loop is
      // skipped.
      if (AvailableArea.Width < label.DesiredSize.Width) return false;
      int count = LabelPositions.Length;
      // Candidates are tried in array order from index 0; UsedPosition is written here but does
      // not set the starting index.
      for (int i = 0; i < count; i++)
      {
        GetHawseholeAndPosition(LabelPositions[i]);
        Rect desiredRect = new Rect(position, label.DesiredSize);
        // Only a horizontal shift is tried. A candidate that sticks out at the top or bottom is
        // still rejected by the check below.
        if (!AvailableArea.Rect.Contains(desiredRect))
        {
          if (desiredRect.Left < AvailableArea.Left)
          {
            double delta = AvailableArea.Left - desiredRect.Left;
            // Example: area left 0 and rect left -7 give delta 7, so the label moves right by 7.
            // The hawsehole is not moved.
            position.X += delta;
          }
          if (desiredRect.Right > AvailableArea.Right)
          {
            double delta = desiredRect.Right - AvailableArea.Right;
            position.X -= delta;
          }
          // The rectangle is rebuilt because Rect is a value built from the old position.
          desiredRect = new Rect(position, label.DesiredSize);
        }
        // Checked again because a label that was shifted horizontally may still fall outside
        // vertically.
        if (AvailableArea.Rect.Contains(desiredRect))
        {
          if (!IsCollisionFound(desiredRect))
          {
            label.Hawsehole = hawsehole;
            label.Position = position;
            UsedPosition = LabelPositions[i];
            return true;
          }
        }
      }
      return false;
    }

    private void Init(PlotLabel label)
    {
      label.Measure();
      width = label.DesiredSize.Width;
      height = label.DesiredSize.Height;
      anchorPoint = label.AnchorPoint;
      // A zero label distance keeps the arranger's current Distance. A nonzero one overwrites it
      // and stays for later labels that have no distance of their own.
      if (label.Distance != 0) Distance = label.Distance;
    }

    /// <summary>
    /// Gets the hawsehole and position.
    /// </summary>
    /// <param name="labelPosition">The label position.</param>
    protected void GetHawseholeAndPosition(LabelPosition labelPosition)
    {
      // The centre cases shrink Distance to 1 so the label sits close to the anchor. It is
      // restored right after the hawsehole is computed so later cases are unaffected.
      double savedDistance = Distance;
      switch (labelPosition)
      {
        case LabelPosition.TopCenter:
          // AllowDistanceChanges false keeps the full distance, which helps for some stick labels.
          if (AllowDistanceChanges) Distance = 1;
          GetHawsehole(0);
          Distance = savedDistance;
          position.X = hawsehole.X - width * 0.5;
          position.Y = hawsehole.Y - height;
          break;
        case LabelPosition.BottomCenter:
          if (AllowDistanceChanges) Distance = 1;
          GetHawsehole(180);
          Distance = savedDistance;
          position.X = hawsehole.X - width * 0.5;
          position.Y = hawsehole.Y;
          break;
        case LabelPosition.TopRight:
          GetHawsehole(0);
          // The hawsehole is moved towards the label by at most 4; the label's near edge sits on
          // the anchor's X.
          hawsehole.X += GetOffset(width);
          position.X = anchorPoint.X;
          position.Y = hawsehole.Y - height;
          break;
        case LabelPosition.BottomRight:
          GetHawsehole(180);
          hawsehole.X += GetOffset(width);
          position.X = anchorPoint.X;
          position.Y = hawsehole.Y;
          break;
        case LabelPosition.TopLeft:
          GetHawsehole(0);
          hawsehole.X -= GetOffset(width);
          position.X = anchorPoint.X - width;
          position.Y = hawsehole.Y - height;
          break;
        case LabelPosition.BottomLeft:
          GetHawsehole(180);
          hawsehole.X -= GetOffset(width);
          position.X = anchorPoint.X - width;
          position.Y = hawsehole.Y;
          break;
        case LabelPosition.RightTopAligned:
          GetHawsehole(90);
          // The top of the label is on the anchor's Y, and the hawsehole is moved down into the
          // label's height.
          hawsehole.Y += GetOffset(height);
          position.X = hawsehole.X;
          position.Y = anchorPoint.Y;
          break;
        case LabelPosition.LeftTopAligned:
          GetHawsehole(-90);
          hawsehole.Y += GetOffset(height);
          position.X = hawsehole.X - width;
          position.Y = anchorPoint.Y;
          break;
        case LabelPosition.Right:
          GetHawsehole(90);
          position.X = hawsehole.X;
          position.Y = hawsehole.Y - height * 0.5;
          break;
        case LabelPosition.Left:
          GetHawsehole(-90);
          position.X = hawsehole.X - width;
          position.Y = hawsehole.Y - height * 0.5;
          break;
        case LabelPosition.RightHigh:
          GetHawsehole(45);
          position.X = hawsehole.X;
          position.Y = hawsehole.Y - height;
          break;
        case LabelPosition.LeftHigh:
          GetHawsehole(-45);
          position.X = hawsehole.X - width;
          position.Y = hawsehole.Y - height;
          break;
        case LabelPosition.RightLow:
          GetHawsehole(135);
          position.X = hawsehole.X;
          position.Y = hawsehole.Y;
          break;
        case LabelPosition.LeftLow:
          GetHawsehole(-135);
          position.X = hawsehole.X - width;
          position.Y = hawsehole.Y;
          break;
        case LabelPosition.RightBottomAligned:
          GetHawsehole(90);
          hawsehole.Y -= GetOffset(height);
          position.X = hawsehole.X;
          position.Y = anchorPoint.Y - height;
          break;
        case LabelPosition.LeftBottomAligned:
          GetHawsehole(-90);
          hawsehole.Y -= GetOffset(height);
          position.X = hawsehole.X - width;
          position.Y = anchorPoint.Y - height;
          break;
      }
      // Everything is rounded to one decimal, e.g. 12.347 becomes 12.3, so nearby candidates give
      // the same coordinates.
      position.X = System.Math.Round(position.X, 1);
      position.Y = System.Math.Round(position.Y, 1);
      hawsehole.X = System.Math.Round(hawsehole.X, 1);
      hawsehole.Y = System.Math.Round(hawsehole.Y, 1);
    }

    /// <summary>
    /// Returns half the value, capped at 4. Example: a width of 6 gives 3, a width of 30 gives 4.
    /// </summary>
    private double GetOffset(double value)
    {
      double maxOffset = 4.0;
      double halfValue = value * 0.5;
      if (halfValue < maxOffset)
      {
        return halfValue;
      }
      else
      {
        return maxOffset;
      }
    }

    /// <summary>
    /// Gets the hawsehole. 
    /// The hawsehole (= label part that is potentially attached via a 'string') is placed 
    /// just above a stick. Its position is independent of the actual position of the text box.
    /// </summary>
    /// <param name="angle">The angle.</param>
    protected void GetHawsehole(double angle)
    {
      // Angles are in degrees, measured clockwise from straight up with Y increasing downwards: 0
      // is up, 90 is right, 180 is down and -90 is left.
      angle = MathUtils.ToRadians(angle);
      // Example: angle 90 gives the vector (1, 0), so with Distance 10 the hawsehole is 10 to the
      // right of the anchor.
      Vector vect = new Vector(System.Math.Sin(angle), -System.Math.Cos(angle));
      hawsehole = anchorPoint + vect * Distance;
    }

    /// <summary>
    /// Determines whether [the colliding elements] intersects with the specified desired rect.
    /// </summary>
    /// <param name="desiredRect">The desired rect.</param>
    /// <returns>
    /// 	<c>true</c> if [the colliding elements] intersects with the specified desired rect; otherwise, <c>false</c>.
    /// </returns>
    private bool IsCollisionFound(Rect desiredRect)
    {
      // Stops at the first element that intersects; an empty list means no collision.
      foreach (ICollisionElement collisionElement in CollisionElements)
      {
        if (collisionElement.IntersectsWith(desiredRect)) return true;
      }
      return false;
    }

    /// <summary>
    /// Checks the position: sometimes a label position or its hawsehole should be slightly adjusted.
    /// </summary>
    /// <param name="label">The label.</param>
    public void CheckPosition(PlotLabel label)
    {
      // Uses the construction-time area, not a range narrowed later through AvailableRangeX.
      RangeArea newAvailableArea = AvailableAreaAtConstructionTime;
      double x = XYPanel.GetX(label);
      double delta;
      // At most one horizontal correction: left overflow wins, and a label wider than the area
      // ends up aligned to the left edge.
      if (x < newAvailableArea.Left)
      {
        delta = newAvailableArea.Left - x;
        XYPanel.SetX(label, newAvailableArea.Left);
        label.Hawsehole.Offset(delta, 0);
      }
      else if (x + label.DesiredSize.Width > newAvailableArea.Right)
      {
        delta = newAvailableArea.Right - x - label.DesiredSize.Width;
        XYPanel.SetX(label, newAvailableArea.Right - label.DesiredSize.Width);
        label.Hawsehole.Offset(delta, 0);
      }
      // y is read before the border adjustment below, so the vertical bounds checks use the
      // unadjusted value.
      double y = XYPanel.GetY(label);
      double deltaY;
      if (AllowDistanceChanges && label.BorderBrush != null)
      {
        if (UsedPosition == LabelPosition.TopCenter || UsedPosition == LabelPosition.BottomCenter)
        {
          // Example: a bottom border of 1 on a TopCenter label moves the label up by 2. A
          // BottomCenter label moves down by twice its top border.
          deltaY = UsedPosition == LabelPosition.TopCenter ? -label.BorderThickness.Bottom : label.BorderThickness.Top;
          XYPanel.SetY(label, y + 2 * deltaY);
        }
      }
      // Clamping into the area, which comes after the border step, takes precedence over the
      // border offset.
      if (y < newAvailableArea.Top)
      {
        delta = newAvailableArea.Top - y;
        XYPanel.SetY(label, newAvailableArea.Top);
        label.Hawsehole.Offset(0, delta);
      }
      else if (y + label.DesiredSize.Height > newAvailableArea.Bottom)
      {
        delta = newAvailableArea.Bottom - y - label.DesiredSize.Height;
        XYPanel.SetY(label, newAvailableArea.Bottom - label.DesiredSize.Height);
        label.Hawsehole.Offset(0, delta);
      }
    }
  }
}
