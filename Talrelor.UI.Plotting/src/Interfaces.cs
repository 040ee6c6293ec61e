/*
 * Declares the event signatures and contracts that plot parts implement. IPlotTransform converts
 * points between data and plot coordinates using one IRangeTransform per axis (TX, TY), and
 * tickmark generators produce Tickmark arrays for a data range and a length. INotifyListChanged is
 * the event surface that ObservableList exposes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    public delegate void DataPointsChangedEventHandler(object sender, DataPointsChangedEventArgs e);
    
    public delegate void NotifyListChangedEventHandler(object sender, NotifyListChangedEventArgs e);

    /// <summary>
    /// Receives the free area and the elements already placed, so an annotation can avoid
    /// overlapping them through ICollisionElement.IntersectsWith.
    /// </summary>
    public interface IAnnotationElement
    {
        void AddAnnotations(RangeArea availableArea, List<ICollisionElement> collisionElements);
    }

    public interface IBackgroundElement
    {
        void Draw(DrawingContext dc, Plot plot);
    }

    public interface ICollisionElement
    {
        bool IntersectsWith(Rect rect);
    }

    public interface INotifyListChanged
    {
        event NotifyListChangedEventHandler ListChanged;
    }

    public interface IPlotElement
    {
        void Init(Size plotSize, IPlotTransform T);
    }

    /// <summary>
    /// Init must supply both areas before DataToPlot or PlotToData give meaningful points; the
    /// per-axis range transforms are settable so each axis can be swapped independently.
    /// </summary>
    public interface IPlotTransform
    {
        void Init(RangeArea dataArea, RangeArea plotArea);

        RangeArea DataArea { get; }
        RangeArea PlotArea { get; }
        IRangeTransform TX { get; set; }
        IRangeTransform TY { get; set; }

        Point DataToPlot(Point ptData);
        Point PlotToData(Point ptPlot);
    }

    /// <summary>
    /// Init sets RangeFrom and RangeTo; Transform goes from the first range to the second, and
    /// BackTransform is meant to invert it.
    /// </summary>
    public interface IRangeTransform
    {
        void Init(DoubleRange from, DoubleRange to);
        DoubleRange RangeFrom { get; }
        DoubleRange RangeTo { get; }

        double Transform(double value);
        double BackTransform(double value);
    }

    /// <summary>
    /// Interval is read in the system given by IntervalSystem.
    /// </summary>
    public interface ITickmarksGenerator
    {
        Tickmark[] GetTickmarks(DoubleRange dataRange, double length);

        double Interval { get; set; }
        CoordinateSystem IntervalSystem { get; set; }

        double[] AcceptableDataIntervals { get; set; }
    }
}
