/*
 * Checks, without any WPF, the plotting rules for ranges, rectangles, transforms, tickmark
 * generation, data-point search, interpolation, reduction and segment intersection. The two Points
 * helpers build DataPoints from parallel x and y arrays, and every test builds its own objects, so
 * no state is shared between tests. Each test exercises a small worked case whose numbers can be
 * traced by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Talrelor.UI.Plotting;
using Xunit;

namespace Talrelor.Tests
{
    /// <summary>
    /// The rules the simulation plot rests on that need no WPF: ranges, transforms, tickmarks,
    /// data-point search and reduction.
    /// </summary>
    public class PlottingTests
    {
        /// <summary>
        /// Pairs x[i] with y[i]. y must be at least as long as x, or the indexer inside the Select
        /// throws.
        /// </summary>
        private static DataPoints Points(double[] x, double[] y)
        {
            DataPoints points = new DataPoints();
            points.AddRange(x.Select((value, i) => new DataPoint(value, y[i])).ToList());
            return points;
        }

        /// <summary>
        /// Makes y ten times x, so Points(1, 2) gives (1, 10) and (2, 20). Tests using this
        /// overload look only at x or at indices.
        /// </summary>
        private static DataPoints Points(params double[] x)
        {
            return Points(x, x.Select(value => value * 10).ToArray());
        }

        // Ranges

        [Fact]
        public void RangeContainsBothBoundsInEitherDirection()
        {
            // A range built high-to-low, 10 to 0, must still contain both of its bounds, and a
            // reversed inner range 8 to 2 counts as inside 0 to 10.
            DoubleRange up = new DoubleRange(0, 10);
            DoubleRange down = new DoubleRange(10, 0);
            Assert.True(up.Contains(0) && up.Contains(10) && down.Contains(0) && down.Contains(10));
            Assert.False(up.Contains(10.5) || down.Contains(-0.5));
            Assert.True(up.Contains(new DoubleRange(8, 2)));
            Assert.False(up.Contains(new DoubleRange(5, 11)));
        }

        [Fact]
        public void RangeWithNaNBoundIsEmptyAndMeetsNothing()
        {
            // One NaN bound is enough to make a range empty, and an empty range neither contains a
            // value nor meets even a range as wide as -1e9 to 1e9.
            DoubleRange empty = new DoubleRange(double.NaN, double.NaN);
            Assert.True(empty.IsEmpty);
            Assert.True(new DoubleRange(1, double.NaN).IsEmpty);
            Assert.False(empty.Contains(0));
            Assert.False(new DoubleRange(-1e9, 1e9).IntersectsWith(empty));
        }

        [Fact]
        public void IntersectCutsACopyInPlaceAndKeepsItsDirection()
        {
            DoubleRange original = new DoubleRange(10, 0);
            // Intersect changes only the variable it is called on: original.To stays 0. The common
            // part of 10→0 and 5→20 is 5 to 10, and it comes back in the receiver's direction as
            // From 10, To 5.
            DoubleRange copy = original;
            copy.Intersect(new DoubleRange(5, 20));
            Assert.Equal(10, copy.From);
            Assert.Equal(5, copy.To);
            Assert.Equal(0, original.To);
        }

        [Fact]
        public void IntersectWithoutCommonPartGivesEmpty()
        {
            DoubleRange range = new DoubleRange(0, 1);
            range.Intersect(new DoubleRange(2, 3));
            Assert.True(range.IsEmpty);
            // Ranges that only touch at 1 still intersect, so bounds count as inclusive.
            Assert.True(new DoubleRange(0, 1).IntersectsWith(new DoubleRange(1, 2)));
        }

        [Fact]
        public void DataAreaWithReversedYStillContainsItsPoints()
        {
            // The expected Rect has width 10 and height 100, so the reversed y bounds still give a
            // positive height. The point at y 101 lies past the 0 to 100 span.
            RangeArea dataArea = new RangeArea(0, 100, 10, 0);
            Assert.True(dataArea.Contains(new Point(5, 50)));
            Assert.False(dataArea.Contains(new Point(5, 101)));
            Assert.Equal(new Rect(0, 0, 10, 100), dataArea.Rect);
        }

        // Transforms

        [Fact]
        public void LinearTransformMapsExtrapolatesAndInverts()
        {
            // 0..10 maps onto 100..200 with a slope of 10: 5 gives 150, and 20 extrapolates to
            // 300. Going back, (50 - 100) / 10 gives -5.
            LinearTransform t = new LinearTransform(new DoubleRange(0, 10), new DoubleRange(100, 200));
            Assert.Equal(150, t.Transform(5), 9);
            Assert.Equal(300, t.Transform(20), 9);
            Assert.Equal(-5, t.BackTransform(50), 9);
        }

        [Fact]
        public void LinearTransformOfZeroWidthRangeGoesToRangeStart()
        {
            // With a zero-width source 3..3, every value maps to the target start 40, and every
            // back-transform returns the source start 3 rather than dividing by zero.
            LinearTransform t = new LinearTransform(3, 3, 40, 80);
            Assert.Equal(40, t.Transform(7));
            Assert.Equal(3, t.BackTransform(60));
        }

        [Fact]
        public void ExponentialTransformMeetsBothEndsAndInverts()
        {
            // Both ends stay fixed at 0 and 1, while 0.5 falls to about 0.269, below the straight
            // line. Back-transforming recovers the input.
            ExponentialTransform t = new ExponentialTransform();
            Assert.Equal(0, t.Transform(0), 9);
            Assert.Equal(1, t.Transform(1), 9);
            Assert.Equal(0.269, t.Transform(0.5), 3);
            Assert.Equal(0.5, t.BackTransform(t.Transform(0.5)), 9);
        }

        [Fact]
        public void ExponentialTransformWithZeroExponentialityIsLinear()
        {
            // With zero exponentiality, both directions reduce to the identity.
            ExponentialTransform t = new ExponentialTransform(0.0);
            Assert.Equal(0.25, t.Transform(0.25), 9);
            Assert.Equal(0.75, t.BackTransform(0.75), 9);
        }

        // Tickmarks

        [Fact]
        public void TickmarksFallOnRoundValuesInEitherDirection()
        {
            // Over 0..100 with length 400 there are 21 ticks, one every 5, and a major tick every
            // 20. The reversed range gives the same ascending list.
            LinearTickmarksGenerator generator = new LinearTickmarksGenerator();
            foreach (DoubleRange range in new[] { new DoubleRange(0, 100), new DoubleRange(100, 0) })
            {
                Tickmark[] ticks = generator.GetTickmarks(range, 400);
                Assert.Equal(Enumerable.Range(0, 21).Select(i => i * 5.0), ticks.Select(t => t.Value));
                Assert.Equal(new double[] { 0, 20, 40, 60, 80, 100 }, ticks.Where(t => t.IsMajor).Select(t => t.Value));
            }
        }

        [Fact]
        public void NoTickmarksWithoutRangeOrLength()
        {
            LinearTickmarksGenerator generator = new LinearTickmarksGenerator();
            // An empty range, a zero-width range and a zero length each produce no ticks.
            Assert.Empty(generator.GetTickmarks(DoubleRange.Empty, 400));
            Assert.Empty(generator.GetTickmarks(new DoubleRange(5, 5), 400));
            Assert.Empty(generator.GetTickmarks(new DoubleRange(0, 1), 0));
        }

        [Fact]
        public void IRTickmarksAreLinearBelow2000()
        {
            // Below 2000 the IR generator must match the linear one tick for tick.
            DoubleRange range = new DoubleRange(400, 1800);
            Assert.Equal(new LinearTickmarksGenerator().GetTickmarks(range, 400),
                new IRTickmarksGenerator().GetTickmarks(range, 400));
        }

        [Fact]
        public void IRTickmarksAbove2000AreSpacedByCF()
        {
            // Over 1000..3000, the ticks run every 100 up to 1900, then six ticks from 2000 spaced
            // by 100 times IRTransform.CF. The majors are 1000, 1500, 2000 and 3000.
            Tickmark[] ticks = new IRTickmarksGenerator().GetTickmarks(new DoubleRange(1000, 3000), 400);
            double[] values = ticks.Select(t => t.Value).ToArray();
            Assert.Equal(Enumerable.Range(0, 10).Select(i => 1000 + 100.0 * i), values.Where(v => v < 2000));
            Assert.Equal(Enumerable.Range(0, 6).Select(i => 2000 + 100.0 * IRTransform.CF * i), values.Where(v => v >= 2000));
            Assert.Equal(new double[] { 1000, 1500, 2000, 3000 }, ticks.Where(t => t.IsMajor).Select(t => t.Value));
        }

        // Data-point search and reduction

        [Fact]
        public void IndexSearchFindsNeighboursInAscendingData()
        {
            // For 2.5 in 1, 2, 3, 4, LE gives index 1 (value 2) and GE gives index 2 (value 3). An
            // exact hit on 3 gives index 2 from both. Below the data LE gives -1, and above it GE
            // gives -1.
            DataPoints data = Points(1, 2, 3, 4);
            Assert.Equal(1, MathHelper.GetIndexLE(2.5, data));
            Assert.Equal(2, MathHelper.GetIndexGE(2.5, data));
            Assert.Equal(2, MathHelper.GetIndexLE(3, data));
            Assert.Equal(2, MathHelper.GetIndexGE(3, data));
            Assert.Equal(-1, MathHelper.GetIndexLE(0.5, data));
            Assert.Equal(-1, MathHelper.GetIndexGE(4.5, data));
        }

        [Fact]
        public void IndexSearchFindsNeighboursInDescendingData()
        {
            // In descending data the indices follow the values: for 2.5, LE gives index 2 (value
            // 2) and GE gives index 1 (value 3).
            DataPoints data = Points(4, 3, 2, 1);
            Assert.Equal(2, MathHelper.GetIndexLE(2.5, data));
            Assert.Equal(1, MathHelper.GetIndexGE(2.5, data));
        }

        [Fact]
        public void IndexSearchRefusesUnsortedData()
        {
            // The x values 1, 3, 2 are not monotonic, so LE and NR both return -1.
            DataPoints data = Points(1, 3, 2);
            Assert.Equal(-1, MathHelper.GetIndexLE(2.5, data));
            Assert.Equal(-1, MathHelper.GetIndexNR(2.5, data));
        }

        /// <summary>
        /// 2.4 snaps to index 1 (value 2), while the tie at 2.5 goes up to index 2 (value 3).
        /// Out-of-range inputs 0 and 9 clamp to the first and last index.
        /// </summary>
        [Theory]
        [InlineData(0.0, 0)]
        [InlineData(2.4, 1)]
        [InlineData(2.5, 2)]
        [InlineData(9.0, 3)]
        public void NearestIndexSnapsToTheClosestPoint(double x, int expected)
        {
            Assert.Equal(expected, MathHelper.GetIndexNR(x, Points(1, 2, 3, 4)));
        }

        [Fact]
        public void IndicesOfARangeWidenByOneAndClamp()
        {
            DataPoints data = Points(1, 2, 3, 4, 5);
            int first, last;
            // Without widening, 2.5..3.5 holds only x 3, so first and last are both 2. With
            // widening, 0..3.5 gives last 2 + 1 = 3, and first clamps at 0. The range 2.2..2.8
            // holds no point, so the call returns false.
            Assert.True(MathHelper.GetIndices(new DoubleRange(2.5, 3.5), data, out first, out last, false));
            Assert.Equal(new[] { 2, 2 }, new[] { first, last });
            Assert.True(MathHelper.GetIndices(new DoubleRange(0, 3.5), data, out first, out last, true));
            Assert.Equal(new[] { 0, 3 }, new[] { first, last });
            Assert.False(MathHelper.GetIndices(new DoubleRange(2.2, 2.8), data, out first, out last, false));
        }

        [Fact]
        public void YRangeCoversOnlyPointsInTheXRange()
        {
            // The x range 1.5..3 covers only the points at x 2 and 3, so the outer y values 50 and
            // -90 are left out.
            DataPoints data = Points(new double[] { 1, 2, 3, 4 }, new double[] { 50, -2, 7, -90 });
            DoubleRange range = MathHelper.GetYRange(new DoubleRange(1.5, 3), data);
            Assert.Equal(new[] { -2.0, 7.0 }, new[] { range.Min, range.Max });
        }

        [Fact]
        public void InterpolationFollowsTheSegmentsAndExtrapolates()
        {
            // 0.5 lies on the segment (0,0)-(1,10), giving 5. 1.5 lies on (1,10)-(2,30), giving
            // 20. 3 extends the last slope of 20 to 30 + 20 = 50.
            DataPoints data = Points(new double[] { 0, 1, 2 }, new double[] { 0, 10, 30 });
            Assert.Equal(5, MathHelper.Interpolate(0.5, data), 9);
            Assert.Equal(20, MathHelper.Interpolate(1.5, data), 9);
            Assert.Equal(50, MathHelper.Interpolate(3, data), 9);
        }

        [Fact]
        public void ReductionKeepsEndsAndEachColumnsExtremesInOrder()
        {
            // 100 samples of a sine with growing amplitude are reduced into 10 columns. The checks
            // allow 2 to 40 points and require the end indices, ascending order, and the indices
            // of the global maximum and minimum.
            double[] x = Enumerable.Range(0, 100).Select(i => (double)i).ToArray();
            double[] y = x.Select(v => Math.Sin(v * 0.7) * v).ToArray();
            List<PlotPoint> reduced = MathHelper.ReduceContinuousDataForDisplay(Points(x, y), new DoubleRange(0, 99), 10);

            int[] indices = reduced.Select(p => p.DataPointIndex).ToArray();
            Assert.InRange(reduced.Count, 2, 40);
            Assert.Equal(0, indices.First());
            Assert.Equal(99, indices.Last());
            Assert.Equal(indices.OrderBy(i => i), indices);
            Assert.Contains(Array.IndexOf(y, y.Max()), indices);
            Assert.Contains(Array.IndexOf(y, y.Min()), indices);
        }

        [Fact]
        public void SegmentsIntersectOnlyWhenTheyCross()
        {
            // The crossing diagonals intersect. The second pair misses: the lines would meet at
            // (1,1), but the second segment stops at x 0.9. A segment with both ends outside the
            // rectangle still intersects it by passing through.
            Assert.True(MathHelper.LineIntersectsLine(new Point(0, 0), new Point(2, 2), new Point(0, 2), new Point(2, 0)));
            Assert.False(MathHelper.LineIntersectsLine(new Point(0, 0), new Point(1, 1), new Point(0, 2), new Point(0.9, 1.1)));
            Assert.True(MathHelper.LineIntersectsRect(new Point(-5, 5), new Point(15, 5), new Rect(0, 0, 10, 10)));
        }
    }
}
