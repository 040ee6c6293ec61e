using System.Collections.Generic;
using System.Windows;
using System;

namespace Talrelor.UI.Plotting
{
    public static class MathHelper
    {
        #region Data

        /// <summary>
        /// Returns the index of the value smaller or equal to x.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="data">The data needs to be sorted.</param>
        /// <returns>-1 when x is smaller than any of the elements in data or when data is empty or not sorted,
        /// the index of the largest element when x is bigger than any of the elements in data,
        /// but when x == data[i].X it must return i;</returns>
        public static int GetIndexLE(double x, DataPoints data)
        {
            // A single point needs no sort order, so it is checked before IsSorted.
            if (data == null || data.Count == 0) return -1;
            else if (data.Count == 1)
            {
                if (x < data[0].X) return -1;
                else return 0;
            }
            else if (!data.IsSorted) return -1;
            // For descending data left starts at the last index, so the search runs in X order
            // either way.
            int left = data.IsAscending ? 0 : data.Count - 1;
            int right = data.IsAscending ? data.Count - 1 : 0;

            if (x < data[left].X) return -1;
            // An exact match on the first element returns at once, before the general upper bound
            // check.
            if (x == data[left].X) return left;
            if (x >= data[right].X) return right;
            // Math.Abs is used because for descending data left is above right; the loop keeps
            // data[left].X at or below x and data[right].X above it.
            while (Math.Abs(right - left) > 1)
            {
                int middle = (left + right) >> 1;
                if (x < data[middle].X) right = middle;
                else left = middle;
            }
            // Left is the last element with X not above x, for example x = 2.5 on X values 1, 2, 3
            // gives the index of 2.
            return left;
        }

        /// <summary>
        /// Returns the index of the value larger or equal to x.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="data">The data needs to be sorted.</param>
        /// <returns>-1 when x is greater than the largest element in data or when data is empty or not sorted,
        /// the index of the smallest element when x is smaller than any of the elements in data.
        /// But when x == data[i].X it must return i.</returns>
        public static int GetIndexGE(double x, DataPoints data)
        {
            if (data == null || data.Count == 0) return -1;
            else if (data.Count == 1)
            {
                if (x > data[0].X) return -1;
                else return 0;
            }
            else if (!data.IsSorted) return -1;
            int left = data.IsAscending ? 0 : data.Count - 1;
            int right = data.IsAscending ? data.Count - 1 : 0;
            
            // Values past the largest X have no element at or above them.
            if (x > data[right].X) return -1;
            if (x == data[right].X) return right;
            if (x <= data[left].X) return left;
            while (Math.Abs(right - left) > 1)
            {
                int middle = (left + right) >> 1;
                if (x > data[middle].X) left = middle;
                else right = middle;
            }
            // Right is the first element with X not below x, for example x = 2.5 on X values 1, 2,
            // 3 gives the index of 3.
            return right;
        }

        /// <summary>
        /// Returns index of the value that is nearest to x.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="data">The data needs to be sorted.</param>
        /// <returns>-1 when data is empty or not sorted, otherwise the index of the nearest element;
        /// when x == data[i].X it must return i;</returns>
        public static int GetIndexNR(double x, DataPoints data)
        {
            if (data == null || data.Count == 0) return -1;
            else if (data.Count == 1) return 0;
            else if (!data.IsSorted) return -1;

            int left = GetIndexLE(x, data);

            // An x before the smallest X snaps to the smallest element.
            if (left < 0) return data.IsAscending ? 0 : data.Count - 1;

            // The neighbour after left in X order is one step further in index for ascending data
            // and one step back for descending data.
            int right = data.IsAscending ? left + 1 : left - 1;
            if (data.IsAscending && right >= data.Count) return left;
            if (!data.IsAscending && right < 0) return left;

            double leftDistance = Math.Abs(data[left].X - x);
            double rightDistance = Math.Abs(data[right].X - x);
            // On a tie the later point in X order wins, for example x = 2.5 between 2 and 3 gives
            // the index of 3.
            return leftDistance < rightDistance ? left : right;
        }

        /// <summary>
        /// Returns the index range of the values that are (at least partially) in the x range.
        /// </summary>
        /// <param name="rangeX"></param>
        /// <param name="data">The data needs to be sorted.</param>
        /// <param name="iFirst"></param>
        /// <param name="iLast"></param>
        /// <param name="plusOne">When true it extends the range into both ends by one index</param>
        /// <returns>True if there is at least one index in the range, x is contained in the rangeX.</returns>
        public static bool GetIndices(DoubleRange rangeX, DataPoints data, out int iFirst, out int iLast, bool plusOne)
        {
            iFirst = iLast = -1;
            if (rangeX.IsEmpty || data == null || data.Count == 0) return false;
            // The first index is the first point at or after Min and the last index is the last
            // point at or before Max.
            iFirst = GetIndexGE(rangeX.Min, data);
            iLast = GetIndexLE(rangeX.Max, data);
            // A negative result means the range lies wholly beyond one end of the data.
            if (iFirst < 0 || iLast < 0) return false;
            
            if (plusOne)
            {
                if (data.IsAscending) 
                {
                    // Widening by one keeps the neighbours just outside the range, so a drawn line
                    // reaches the edges.
                    iFirst = iFirst - 1;
                    iLast = iLast + 1;
                }
                else 
                {
                    iFirst = iFirst + 1;
                    iLast = iLast - 1;
                }
            }

            // Clamping undoes a widening step that ran past either end.
            iFirst = MathUtils.Clamp(iFirst, 0, data.Count - 1);
            iLast = MathUtils.Clamp(iLast, 0, data.Count - 1);
            // This catches a range that falls between two points, where GE lands after LE and no
            // point lies inside.
            if (data[iFirst].X > rangeX.Max || data[iLast].X < rangeX.Min) return false;

            //ensure the correct order of iFirst and iLast
            if (iFirst > iLast) MathUtils.Swap(ref iFirst, ref iLast);

            return true;
        }

        /// <summary>
        /// Returns the range of the y-values in the horizontal range.
        /// </summary>
        /// <param name="rangeX"></param>
        /// <param name="data">The data needs to be sorted.</param>
        /// <returns>Returns DoubleRange.Empty if data is empty.</returns>
        public static DoubleRange GetYRange(DoubleRange rangeX, DataPoints data)
        {
            int iFirst, iLast;
            if (!GetIndices(rangeX, data, out iFirst, out iLast, false)) return DoubleRange.Empty;
            return GetYRange(data, iFirst, iLast);
        }

        /// <summary>
        /// Returns the range of the y-values in the index range.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="iFirst"></param>
        /// <param name="iLast"></param>
        /// <returns></returns>
        public static DoubleRange GetYRange(DataPoints data, int iFirst, int iLast)
        {
            // The caller must pass valid indices; data[iFirst] is read before the loop with no
            // checks.
            int iMin = iFirst;
            int iMax = iMin;
            double minY = data[iMin].Y;
            double maxY = minY;

            // The else branch skips the min test when a new max is found; this is harmless because
            // a value above the running max cannot be below the running min.
            for (int i = iFirst; i <= iLast; i++)
            {
                if (data[i].Y > maxY)
                {
                    maxY = data[i].Y;
                    iMax = i;
                }
                else if (data[i].Y < minY)
                {
                    minY = data[i].Y;
                    iMin = i;
                }
            }

            return new DoubleRange(minY, maxY);
        }

        /// <summary>
        /// Linearly interpolates the data to find the value of Y for the given X.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="data"></param>
        /// <returns>For specified x, NaN if data is not sorted.</returns>
        public static double Interpolate(double x, DataPoints data)
        {
            if (data == null || data.Count == 0) return double.NaN;
            else if (data.Count == 1) return data[0].Y;
            if (!data.IsSorted) return double.NaN;

            // For descending data GetIndexGE gives the lower index of the pair, so index i and i +
            // 1 bracket x either way.
            int i = data.IsAscending ? GetIndexLE(x, data) : GetIndexGE(x, data);
            // Clamping to Count - 2 keeps a pair of points, so an x outside the data extrapolates
            // from the outermost segment instead of failing.
            i = MathUtils.Clamp(i, 0, data.Count - 2);
            DataPoint left = data[i];
            DataPoint right = data[i + 1];
            LinearTransform linear = new LinearTransform();
            {
                linear.Init(left.X, right.X, left.Y, right.Y);
            }
            return linear.Transform(x);
        }

        /// <summary>
        /// Linearly interpolates the data to find the value of Y for the given X
        /// as well as calculating the actual Point that contains it. Functionally,
        /// the returned Point contains both the position and the interpolated Y.
        /// </summary>
        /// <param name="x">
        /// Parameter Point to be included in the Data being passed to the call to 
        /// <see cref="Interpolate"/>, which is used to do the interpolation calculation.
        /// </param>
        /// <param name="points">
        /// Points within which to find the value of Y for the given X.
        /// </param>
        /// <returns>
        /// A <see cref="Point"/> for which X = parameter "x" and Y as calculated in
        /// the call to <see cref="Interpolate"/>.
        ///</returns>
        public static Point InterpolatedPoint(double x, DataPoints points)
        {
            return new Point(x, Interpolate(x, points));
        }

        /// <summary>
        /// Clamps the value to lie within the specified range.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        public static double Clamp(double x, DoubleRange range)
        {
            // Min is applied after Max, so if Min exceeds Max the result is Max.
            return Math.Min(Math.Max(x, range.Min), range.Max);
        }

        /// <summary>
        /// Clamps the point to lie within the specified rectangular area.
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        public static Point Clamp(Point pt, RangeArea area)
        {
            return new Point() { X = Clamp(pt.X, area.RangeX), Y = Clamp(pt.Y, area.RangeY) };
        }

        /// <summary>
        /// Clamps the point to lie within the specified rectangular area.
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static Point Clamp(Point pt, Rect rect)
        {
            // Top and Bottom become the Y range, so screen Y that grows downward still forms a
            // valid range.
            var area = new RangeArea(rect.Left, rect.Top, rect.Right, rect.Bottom);
            return Clamp(pt, area);
        }

        /// <summary>
        /// Checks whether the line segment (specified by the two points) intersects the rectange.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="rect"></param>
        /// <returns>
        /// false if the line and the rectangle are not intersecting,
        /// if both points lie above the rect, and if both points lie below the rect
        /// </returns>
        public static bool LineIntersectsRect(Point p1, Point p2, Rect rect)
        {
            DoubleRange rangeX = new DoubleRange(p1.X, p2.X);
            // The segment is cut down to the part whose X lies inside the rect before its Y values
            // are tested.
            rangeX.Intersect(new DoubleRange(rect.Left, rect.Right));
            if (rangeX.IsEmpty) return false;
            LinearTransform tY = new LinearTransform();
            tY.Init(p1.X, p2.X, p1.Y, p2.Y);
            // These are the Y values at the ends of the cut part; despite the names, yMin is not
            // always below yMax.
            double yMin = tY.Transform(rangeX.From);
            double yMax = tY.Transform(rangeX.To);
            // With Top < Bottom, the cut part crosses the rect when one end lies inside the Y band
            // or the two ends straddle it.
            if (yMin <= rect.Bottom)
            {
                if (yMin >= rect.Top) return true;
                if (yMax >= rect.Top) return true;
            }
            else
            {
                if (yMax <= rect.Bottom) return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the maxima and minima in a range, using a certain threshold.
        /// </summary>
        /// <param name="data">The data to search in for maxima/minima.</param>
        /// <param name="startIndex">The start index of the data.</param>
        /// <param name="stopIndex">The end index of the data (inclusive).</param>
        /// <param name="threshold"></param>
        /// <param name="minima">The indices of the minima.</param>
        /// <param name="maxima">The indices of the maxima.</param>
        /// <returns></returns>
        public static bool GetLocalMinMaxes(IList<DataPoint> data, int startIndex, int stopIndex, double threshold,
            out List<int> minima, out List<int> maxima)
        {
            minima = maxima = null;
            // At least three points are needed to form a turn.
            if (data == null || data.Count < 3) return false;
            // The range must hold at least four points, so stopIndex - startIndex must be 3 or
            // more.
            if (!MathUtils.IsValidIndex(startIndex, data.Count) || !MathUtils.IsValidIndex(stopIndex, data.Count)
             || stopIndex - startIndex < 3) return false;

            minima = new List<int>(512);
            maxima = new List<int>(512);

            int iMin = startIndex;
            int iMax = startIndex;

            double min = data[iMin].Y;
            double max = data[iMax].Y;
            // The direction of the first step decides whether a peak or a valley is expected
            // first.
            bool lookingForMax = data[startIndex + 1].Y >= data[startIndex].Y;

            for (int i = startIndex + 1; i <= stopIndex; i++)
            {
                double y = data[i].Y;
                if (y > max)
                {
                    max = y;
                    iMax = i;
                }

                if (y < min)
                {
                    min = y;
                    iMin = i;
                }

                if (lookingForMax)
                {
                    // A peak counts only once Y falls more than threshold below it, so noise
                    // smaller than threshold makes no extra peaks.
                    if (y < max - threshold)
                    {
                        maxima.Add(iMax);
                        // Tracking the minimum restarts at the current point, so the next valley
                        // is searched only after this peak.
                        min = y;
                        iMin = i;
                        lookingForMax = false;
                    }
                }
                else
                {
                    if (y > min + threshold)
                    {
                        // A valley counts once Y rises more than threshold above it; the last
                        // extreme in the range is never recorded, because no later drop or rise
                        // confirms it.
                        minima.Add(iMin);
                        max = y;
                        iMax = i;
                        lookingForMax = true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks whether the two straight line segments intersect.
        /// </summary>
        /// <param name="start1">Start point of the first segment.</param>
        /// <param name="stop1">Stop point of the first segment.</param>
        /// <param name="start2">Start point of the second segment.</param>
        /// <param name="stop2">Stop point of the second segment.</param>
        /// <returns></returns>
        public static bool LineIntersectsLine(Point start1, Point stop1, Point start2, Point stop2)
        {
            /* 
			 * LineSegment1 = start1 + t * (stop1 - start1)
			 * LineSegment2 = start2 + u * (stop2 - start2)
			 * 0 <= t <= 1
			 * 0 <= u <= 1
			 */
            Vector dir1 = stop1 - start1;
            // A zero length segment has no direction, so it never counts as intersecting.
            if (MathUtils.AreClose(dir1.LengthSquared, 0.0)) return false;
            Vector dir2 = stop2 - start2;
            if (MathUtils.AreClose(dir2.LengthSquared, 0.0)) return false;

            double t = -1.0;
            double u = -1.0;

            //solve linear equations
            if (MathUtils.AreClose(dir1.X, 0.0))
            {
                //means: the first segment is vertical
                if (MathUtils.AreClose(dir2.X, 0.0))
                {
                    //means: the second segment is vertical too
                    // both lie on the same vertical line, so the line segments DO contact if y-ranges are not distinct
                    if (!MathUtils.AreClose(start1.X, start2.X)) return false;
                    // The segments are parallel and vertical, so they touch only on the same X
                    // with overlapping Y ranges.
                    return RangeIntersectsRange(start1.Y, stop1.Y, start2.Y, stop2.Y);
                }
                else
                {
                    // The first segment's X is fixed, which gives u directly from the second
                    // segment's X.
                    u = (start1.X - start2.X) / dir2.X;
                    t = (start2.Y - start1.Y + u * dir2.Y) / dir1.Y;
                }
            }
            else
            {
                if (MathUtils.AreClose(dir1.Y, 0.0))
                {
                    //means: the first segment is horizontal
                    if (MathUtils.AreClose(dir2.Y, 0.0))
                    {
                        //means: the second segment is horizontal too
                        // both lie on the same horizontal line, so the line segments DO contact if x-ranges are not distinct
                        if (!MathUtils.AreClose(start1.Y, start2.Y)) return false;
                        return RangeIntersectsRange(start1.X, stop1.X, start2.X, stop2.X);
                    }
                    u = (start1.Y - start2.Y) / dir2.Y;
                    t = (start2.X - start1.X + u * dir2.X) / dir1.X;
                }
                else
                {
                    // m is the slope of the first segment; a zero divisor means both segments have
                    // the same slope.
                    double m = dir1.Y / dir1.X;
                    double divisor = dir2.Y - dir2.X * m;
                    if (MathUtils.AreClose(divisor, 0.0))
                    {
                        //check to see if other start and stop points are co-linear and have overlapping segments
                        if (!RangeIntersectsRange(start1.X, stop1.X, start2.X, stop2.X)) return false;
                        // Parallel segments intersect only if they lie on one line: start1 is
                        // tested against the line through the second segment.
                        LinearTransform linear = new LinearTransform(
                            new DoubleRange(start2.X, stop2.X), new DoubleRange(start2.Y, stop2.Y));
                        return MathUtils.AreClose(linear.Transform(start1.X), start1.Y);
                    }
                    double dividend = start1.Y - start2.Y + (start2.X - start1.X) * m;
                    u = dividend / divisor;
                    t = (start2.X - start1.X + u * dir2.X) / dir1.X;
                }
            }

            // Both parameters must lie in [0, 1] for the crossing point to lie on both segments.
            DoubleRange range = new DoubleRange(0.0, 1.0);
            if (range.Contains(t) && range.Contains(u)) return true;
            return false;
        }

        /// <summary>
        /// Checks whether two ranges intersect.
        /// </summary>
        /// <param name="start1"></param>
        /// <param name="stop1"></param>
        /// <param name="start2"></param>
        /// <param name="stop2"></param>
        /// <returns></returns>
        public static bool RangeIntersectsRange(double start1, double stop1, double start2, double stop2)
        {
            DoubleRange r1 = new DoubleRange(start1, stop1);
            DoubleRange r2 = new DoubleRange(start2, stop2);
            return r1.IntersectsWith(r2);
        }

        /// <summary>
        /// Reduces the data. Should be faster for continuous data, but the drawn polyline will have 
        /// more vertices that (for example) same algorithm used for non-continuous data.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="rangeX"></param>
        /// <param name="numberOfColumns"></param>
        /// <returns></returns>
        public static List<PlotPoint> ReduceContinuousDataForDisplay(DataPoints data, DoubleRange rangeX, int numberOfColumns)
        {
            if (data == null || data.Count < 1 || numberOfColumns < 1) return null;

            // The capacity of 4 per column matches the most a bucket adds: first, min, max and
            // last.
            List<PlotPoint> result = new List<PlotPoint>(numberOfColumns * 4);
            int iFirst, iLast;
            // The range is widened by one point each side, so the polyline runs on past both edges
            // of the view.
            if (!data.GetIndices(rangeX, out iFirst, out iLast, true)) return null;
            double stepX = rangeX.Width / numberOfColumns;
            // This starting column is replaced when the first point opens its bucket.
            int column = (int)((data[iFirst].X - rangeX.From) / stepX);
            int iMin = 0;
            int iMax = 0;
            int iFirstInside = 0;
            bool isFirstInBucket = true;

            for (int i = iFirst; i <= iLast; i++)
            {
                if (isFirstInBucket)
                {
                    isFirstInBucket = false;
                    result.Add(new PlotPoint(data[i], i));
                    // Points in the same column, stepX wide, form one bucket; for example with a
                    // range width of 100 and 50 columns, X = 7 falls in column 3.
                    column = (int)((data[i].X - rangeX.Min) / stepX);
                    iMax = iMin = iFirstInside = i;
                    continue;
                }

                int currColumn = (int)((data[i].X - rangeX.Min) / stepX);
                // A change of column closes the current bucket.
                isFirstInBucket = currColumn != column;

                if (!isFirstInBucket)
                {
                    if (data[i].Y > data[iMax].Y) iMax = i;
                    if (data[i].Y < data[iMin].Y) iMin = i;
                    if (i < iLast) continue;
                }
                else i--; //close the bucket at its last point
                if (i == iFirstInside) continue; //the bucket holds only the point already added
                // The min or max is added only when it is neither the bucket's first nor last
                // point, because those are added anyway.
                bool hasMin = iMin != iFirstInside && iMin != i; //has local min in the bucket
                bool hasMax = iMax != iFirstInside && iMax != i; //has local max in the bucket
                if (hasMin && hasMax)
                {
                    // The extremes are added in X order, so the polyline does not go back on
                    // itself.
                    if (data[iMin].X < data[iMax].X)
                    {
                        result.Add(new PlotPoint(data[iMin], iMin));
                        result.Add(new PlotPoint(data[iMax], iMax));
                    }
                    else
                    {
                        result.Add(new PlotPoint(data[iMax], iMax));
                        result.Add(new PlotPoint(data[iMin], iMin));
                    }
                }
                else
                {
                    if (hasMin) result.Add(new PlotPoint(data[iMin], iMin));
                    if (hasMax) result.Add(new PlotPoint(data[iMax], iMax));
                }
                result.Add(new PlotPoint(data[i], i));
            }

            return result;
        }
        
        /// <summary>
        /// Reduces the data to a collection of indices which can be used for display.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="rangeX">The visible range.</param>
        /// <param name="numberOfColumns">Number of horizontal positions where to draw individual bars,
        /// corresponding to the data set. This information is used to reduce the number of bars that
        /// need to be drawn, based on its X position and the min and the max number of points, per X position.</param>
        /// <param name="baseValue">Values at or above it count towards the maximum of a column,
        /// values below it towards the minimum.</param>
        /// <param name="dataIndices">Only <paramref name="data"/>[<paramref name="dataIndices"/>[i]] need to be drawn
        /// for i in [0,dataIndices.Count[, because the this method has removed the redundant bars.</param>
        /// <param name="isHidingOthers">isHidingOthers[i] is true when the bar at dataIndices[i]
        /// hides further bars of the same column on the same side of the base value.
        /// </param>
        /// <returns></returns>
        public static bool ReduceNonContinuousDataForDisplay(DataPoints data, DoubleRange rangeX, 
            int numberOfColumns, double baseValue, out List<int> dataIndices, out List<bool> isHidingOthers)
        {
            dataIndices = null;
            isHidingOthers = null;
            if (data == null || data.Count < 1 || numberOfColumns < 1) return false;
            // The capacity allows one min and one max per column.
            dataIndices = new List<int>(2 * numberOfColumns);
            isHidingOthers = new List<bool>(2 * numberOfColumns);

            int iFirst, iLast;
            if (!data.GetIndices(rangeX, out iFirst, out iLast, false)) return false;
            double stepX = rangeX.Width / numberOfColumns;
            int column = (int)((data[iFirst].X - rangeX.From) / stepX);
            int iMax = -1;
            int iMin = -1;
            int minVolume = 1;
            int maxVolume = 1;

            for (int i = iFirst; i <= iLast; i++)
            {
                int currColumn = (int)((data[i].X - rangeX.From) / stepX);
                // A last point that falls exactly on the right edge is counted in the column
                // before it.
                if (i == iLast && currColumn == column + 1) currColumn = column; //prevents drawing line ending on edge
                if (currColumn == column)
                {
                    if (data[i].Y >= baseValue)
                    {
                        // The count grows only when a max already exists, so it counts the extra
                        // bars on that side of the column.
                        if (iMax >= 0) maxVolume++;
                    }
                    else
                    {
                        if (iMin >= 0) minVolume++;
                    }
                }
                else
                {
                    // The column is closed by adding its min and then its max, each marked as
                    // hiding others when the side held more than one bar.
                    if (iMin >= 0) 
                    { 
                        dataIndices.Add(iMin);
                        isHidingOthers.Add(minVolume > 1);
                        minVolume = 1;
                    }
                    if (iMax >= 0) 
                    { 
                        dataIndices.Add(iMax);
                        isHidingOthers.Add(maxVolume > 1);
                        maxVolume = 1;
                    }
                    iMax = iMin = -1;

                    column = currColumn;
                }
               
                // This runs for the point that opened the new column as well, so it becomes that
                // column's first candidate.
                if (data[i].Y >= baseValue)
                {
                    if (iMax < 0 || data[i].Y > data[iMax].Y) iMax = i;
                }
                else
                {
                    if (iMin < 0 || data[i].Y < data[iMin].Y) iMin = i;
                }
            }

            // The final column is never closed inside the loop, so it is added here.
            if (iMin >= 0)
            { 
                dataIndices.Add(iMin);
                isHidingOthers.Add(minVolume > 1);
            }
            if (iMax >= 0)
            { 
                dataIndices.Add(iMax);
                isHidingOthers.Add(maxVolume > 1);
            }

            return true;
        }
        #endregion
    }
}
