/*
 * Declares the enumerations shared by the plotting types, covering axis docking, selection,
 * tickmarks, label placement, marker symbols and synchronization. They hold no logic, and none
 * sets explicit values, so each member takes its position starting at zero.
 */
using System;

namespace Talrelor.UI.Plotting
{
    public enum AllowedDirections
    {
        HorizontalAndVertical,
        Horizontal,
        Vertical
    }

    public enum AnchorMode
    {
        None,
        Arrow,
        Circle,
        Diamond
    }

    public enum AreaSelectionMode
    {
        Rectangle,
        HorizontalLine,
        VerticalBar,
        VerticalLine,
        HorizontalBar
    }

    public enum AxisDisplayMode
    {
        AsIs,
        Line,
        LineAndTickmarks,
        LineTickmarksAndLabels
    }

    public enum CompareLayout
    {
        MirrorDiffOverlay,
        MirrorDiffStack,
        AllStack
    }

    public enum Coordinate
    {
        X, Y, Z
    }

    /// <summary>
    /// Used by ITickmarksGenerator.IntervalSystem to say which system its Interval is measured in.
    /// </summary>
    public enum CoordinateSystem 
    {
        PlotSystem,
        DataSystem 
    }

    public enum LabelPosition
    {
        TopCenter,
        TopRight,
        TopLeft,
        RightTopAligned,
        LeftTopAligned,
        Right,
        Left,
        RightHigh,
        LeftHigh,
        RightLow,
        LeftLow,
        RightBottomAligned,
        LeftBottomAligned,
        BottomCenter,
        BottomRight,
        BottomLeft,
        MidCenter
    }

    public enum SelectionMode
    {
        None,
        Single,
        Multiple
    }

    public enum SortOrder
    {
        Unknown,
        Alternating,
        Ascending,
        Descending
    }

    public enum Symbol 
    {
        Circle, Square, Diamond, 
        TriangleUp, TriangleRight, TriangleDown, TriangleLeft, 
        TriStar, QuadStar, PentaStar, HeptaStar,
        Cross, XCross, Snowflake,
        VerticalLine, HorizontalLine  
    }

    public enum SyncMode 
    { 
        Off, Absolute, Relative 
    }

    public enum TickmarksDirection
    {
        Left, Right, Across
    }

    /// <summary>
    /// ObservableList raises ItemsAdded when items are only appended at the end, and IndicesChanged
    /// when existing items shift, are removed or are replaced.
    /// </summary>
    public enum NotifyListChangedAction 
    {
        ItemsAdded, IndicesChanged
    }

    public enum XAxisDock 
    { 
        Bottom, Top, Floating 
    }

    public enum YAxisDock 
    { 
        Left, Right, Floating 
    }
}
