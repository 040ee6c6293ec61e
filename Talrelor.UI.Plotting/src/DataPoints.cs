using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Talrelor.UI.Plotting
{
	/// <summary>
	/// Event args for the DataPoints.ListChanged event. 
	/// </summary>
	public class DataPointsChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Indicates whether the indices of the data points have been changed. This
		/// is always true if a point is added/removed/inserted except at the end of the list
		/// but can be false if a point is added to the end of the list, as that does not disturb the
		/// indices of existing points.
		/// </summary>
		public bool IndicesChanged;

		public DataPointsChangedEventArgs(bool indicesChanged)
		{
			IndicesChanged = indicesChanged;
		}
	}

	/// <summary>
	/// Collection of data points used for plotting. It raises ListChanged when modified
	/// and keeps track of the indices of the X and Y extremes and of the sort order.
	/// </summary>
    public class DataPoints : List<DataPoint>
	{
		/// <summary>
		/// Fired off when the data points are changed. This allows the holder to know whether any
		/// scaling factors for the plotting surface that may use this object should change.
		/// </summary>
		private DataPointsChangedEventHandler listChanged;
		private SortOrder sortOrder;
		private string formatStringX;
		private string formatStringY;
		private int indexMinX;
		private int indexMaxX;
		private int indexMinY;
		private int indexMaxY;


		/// <summary>
		/// Constructor
		/// </summary>
		public DataPoints()
		{
			Initialize();		
		}

		public DataPoints (int capacity)
			: base(capacity)
		{
		}

		public DataPoints(IEnumerable<DataPoint> list)
			: base(list)
		{
			Initialize();
			GetStatistics();
		}

		protected virtual void Initialize()
		{
			SortOrder = SortOrder.Unknown;
			IndexMaxY = IndexMinY = IndexMaxX = IndexMinX = -1;
		}

		/// <summary>
		/// Handlers are added and removed under a lock on this instance, so concurrent subscribers
		/// do not lose each other.
		/// </summary>
		public event DataPointsChangedEventHandler ListChanged
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add { listChanged += value; }
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
      remove { listChanged -= value; }
		}

		public void FireListChanged()
		{
			FireListChanged(true);
		}

		public void FireListChanged(bool indicesChanged)
		{
			// Testing for null first means raising the event with no subscribers does nothing.
			if (!ReferenceEquals(listChanged, null))
				listChanged(this, new DataPointsChangedEventArgs(indicesChanged));
		}

		public new void Add(DataPoint point)
		{
			base.Add(point);

			// performance hack for uploads -- while loading < 3 data, we just recalculate simply.  once we have >= 3
			// points, we are guaranteed the stats will be correct starting with 3 points.

			if (Count < 3)
				GetStatistics();
			else
				UpdateStatistics(Count - 1);

			// Appending at the end leaves existing indices in place, so listeners are told that
			// indices did not change.
			FireListChanged(false);
		}

		public new void AddRange(IEnumerable<DataPoint> points)
		{
			base.AddRange(points);
			GetStatistics();
			FireListChanged(false);
		}

		public new void Insert(int index, DataPoint point)
		{
			// This is computed before the insert. Inserting at index == Count is an append and
			// keeps existing indices.
			bool indicesChanged = index < Count;
			base.Insert(index, point);

			// performance hack for uploads -- while loading < 3 data, we just recalculate simply.  once we have >= 3
			// points, we are guaranteed the stats will be correct starting with 3 points.

			if (Count < 3)
				GetStatistics();
			else
			{
				// Extremes at or after the insert position shift right by one. For example,
				// inserting at 2 when IndexMaxY is 2 moves it to 3 before the new point is
				// compared.
				if (index <= IndexMinX)
					++IndexMinX;
				if (index <= IndexMaxX)
					++IndexMaxX;
				if (index <= IndexMinY)
					++IndexMinY;
				if (index <= IndexMaxY)
					++IndexMaxY;

				UpdateStatistics(index);
			}

			FireListChanged(indicesChanged);
		}

		public new void InsertRange(int index, IEnumerable<DataPoint> points)
		{
			// This is captured before the insert, as in Insert.
			bool indicesChanged = index < Count;
			base.InsertRange(index, points);
			GetStatistics();
			FireListChanged(indicesChanged);
		}

		public new bool Remove(DataPoint point)
		{
			if (base.Remove(point))
			{
				// A removal may take away an extreme, so every index is recomputed instead of
				// being adjusted.
				GetStatistics();
				FireListChanged();
				return true;
			}
			else
				return false;
		}

		public new int RemoveAll(Predicate<DataPoint> match)
		{
			int count = base.RemoveAll(match);
			if (count > 0)
			{
				GetStatistics();
				FireListChanged();
			}
			return count;
		}

		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
			GetStatistics();
			FireListChanged();
		}

		public new void RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
			GetStatistics();
			FireListChanged();
		}

		public new void Clear()
		{
			base.Clear();
			// Resets every index to -1 and the order to Unknown. Min and Max then return NaN.
			Initialize();
			FireListChanged();
		}

		public virtual void GetStatistics()
		{
			// With an empty list the previous indices and order are kept. Callers that empty the
			// list use Clear, which resets them.
			if (Count == 0)
				return;

			// assume unsorted to start
			double minX = double.PositiveInfinity;
			double maxX = double.NegativeInfinity;
			// The -1 indices and the infinite seeds mean the first point always becomes every
			// extreme. Strict comparisons keep the earliest index on ties.
			IndexMinX = IndexMaxX = -1;
			double minY = double.PositiveInfinity;
			double maxY = double.NegativeInfinity;
			IndexMinY = IndexMaxY = -1;

			double dx = 0;
			SortOrder = SortOrder.Unknown;

			// The first step (points 0 to 1) sets the initial direction. The loop checks later
			// steps from i = 2. For example, X values 1, 3, 2 give Ascending and then Alternating.
			if (Count > 1)
			{
				double firstDx = this[1].X - this[0].X;
				dx = Math.Abs(firstDx);
				CheckSortOrder(firstDx);
			}

			for(int i=0; i<Count; ++i)
			{
				if (i > 1)
				{
					double thisDx = this[i].X - this[i - 1].X;
					dx = Math.Min(dx, Math.Abs(thisDx));
					CheckSortOrder(thisDx);
				}

				double x = this[i].X;
				double y = this[i].Y;

				if (x < minX)
				{
					minX = x;
					IndexMinX = i;
				}

				if (x > maxX)
				{
					maxX = x;
					IndexMaxX = i;
				}

				if (y < minY)
				{
					minY = y;
					IndexMinY = i;
				}

				if (y > maxY)
				{
					maxY = y;
					IndexMaxY = i;
				}
			}
		}

		/// <summary>
		/// Compares one point against the current extremes. A replaced extreme elsewhere is not
		/// detected, so this suits additions only.
		/// </summary>
		protected virtual void UpdateStatistics(int index)
		{
			if (this[index].X < MinX)
				IndexMinX = index;
			
			if (this[index].X > MaxX)
				IndexMaxX = index;
			
			if (this[index].Y < MinY)
				IndexMinY = index;
			
			if (this[index].Y > MaxY)
				IndexMaxY = index;

			if (Count < 2)
				SortOrder = SortOrder.Unknown;
			else
			{
				// The step is taken from the neighbour before index, or from the first pair when
				// index is 0. A point with a neighbour after it also has that step checked.
				double dx = (index == 0) ? this[1].X - this[0].X : this[index].X - this[index - 1].X;
				CheckSortOrder(dx);
				if (index > 0 && index < Count - 1)
					CheckSortOrder(this[index + 1].X - this[index].X);
			}
		}

		/// <summary>
		/// A zero step never changes the order. Once the order is Alternating, it stays Alternating
		/// until the statistics are rebuilt.
		/// </summary>
		private void CheckSortOrder(double dx)
		{
			if (SortOrder == SortOrder.Alternating)
				return;

			if (SortOrder == SortOrder.Unknown)
			{
				if (dx > 0)
					SortOrder = SortOrder.Ascending;
				else if (dx < 0)
					SortOrder = SortOrder.Descending;
			}
			else
			{
				if (SortOrder == SortOrder.Ascending)
				{
					if (dx < 0)
						SortOrder = SortOrder.Alternating;
				}
				else
				{
					if (dx > 0)
						SortOrder = SortOrder.Alternating;						
				}
			}	
		}

		public SortOrder SortOrder
		{
			get { return sortOrder; }
			protected set { sortOrder = value; }
		}
		
		/// <summary>
		/// This is just a wrapper for the sort order enumeration. Useful as an optimization
		/// on X window calcs.
		/// </summary>
		public bool IsSorted
		{
			get
			{
				// Unknown, which covers zero or one point and all-equal X values, counts as
				// unsorted.
				return (SortOrder == SortOrder.Ascending || SortOrder == SortOrder.Descending);
			}
		}

		/// <summary>
		/// This is just a wrapper for the sort order enumeration. Useful as an optimization
		/// on X window calcs.
		/// </summary>
		public bool IsAscending 
		{
			get
			{
				return (SortOrder == SortOrder.Ascending);
			}
		}


		public string FormatStringX
		{
			get { return formatStringX; }
			set { formatStringX = value; }
		}

		public string FormatStringY
		{
			get { return formatStringY; }
			set { formatStringY = value; }
		}

		/// <summary>
		/// Override as a hook to do fancier formatting. This is generally used for tooltips.
		/// </summary>
		public virtual string FormatX(double xValue)
		{
			// Blank or null format strings fall back to Helpers.Format.
			if (string.IsNullOrWhiteSpace(FormatStringX))
				return Helpers.Format(xValue);
			else
				return xValue.ToString(FormatStringX);
		}

		/// <summary>
		/// Override as a hook to do fancier formatting. This is generally used for tooltips.
		/// </summary>
		public virtual string FormatY(double yValue)
		{
			if (string.IsNullOrWhiteSpace(FormatStringY))
				return Helpers.Format(yValue);
			else
				return yValue.ToString(FormatStringY);
		}

		public int IndexMinX
		{
			get { return indexMinX; }
			protected set { indexMinX = value; }
		}

		public int IndexMaxX
		{
			get { return indexMaxX; }
			protected set { indexMaxX = value; }
		}

		public int IndexMinY
		{
			get { return indexMinY; }
			protected set { indexMinY = value; }
		}

		public int IndexMaxY
		{
			get { return indexMaxY; }
			protected set { indexMaxY = value; }
		}

		/// <summary>
		/// Returns the bounds of the set of data points
		/// </summary>
		public double MinX
		{
			get
			{
				// Returns NaN while the index is -1 or out of range, for example after Clear or on
				// an empty list.
				return GetX(IndexMinX);
			}
		}

		public double MaxX
		{
			get
			{
				return GetX(IndexMaxX);
			}
		}

		public double MinY
		{
			get
			{
				return GetY(IndexMinY);
			}
		}
		public double MaxY
		{
			get
			{
				return GetY(IndexMaxY);
			}
		}

		/// <summary>
		/// Returns the value for the X axis at the given input index.
		/// </summary>
		public double GetX(int index)
		{
			if (MathUtils.IsValidIndex(index, Count))
				return this[index].X;
			else
				return double.NaN;
		}

		/// <summary>
		/// Returns the value for the Y axis at the given input index.
		/// </summary>
		public double GetY(int index)
		{
			if (MathUtils.IsValidIndex(index, Count))
				return this[index].Y;
			else
				return double.NaN;
		}

		/// <summary>
		/// Returns a range object across the X representing the min and
		/// max values for X.
		/// </summary>
		public DoubleRange RangeX
		{
			get
			{
				return new DoubleRange(MinX, MaxX);
			}
		}


		/// <summary>
		/// Returns a range object across the Y representing the min and
		/// max values of Y.
		/// </summary>
		public DoubleRange RangeY
		{
			get
			{
				return new DoubleRange(MinY, MaxY);
			}
		}

		public bool GetIndices(DoubleRange rangeX, out int iFirst, out int iLast, bool addOne)
		{
			// Range lookup requires ordered X values. A single point is accepted whatever its
			// order.
			if (Count == 0 || (Count > 1 && !IsSorted))
			{
				iFirst = iLast = -1;
				return false;
			}
			else
				return MathHelper.GetIndices(rangeX, this, out iFirst, out iLast, addOne);
		}

		/// <summary>
		/// Sorts the data points by X.
		/// </summary>
		public void Sort(bool sortAscending)
		{
			// Sort is done by X only. Points with equal X may end up in any order.
			if (sortAscending)
				Sort((dp1, dp2) => dp1.X.CompareTo(dp2.X));
			else
				Sort((dp1, dp2) => dp2.X.CompareTo(dp1.X));
			// Sorting moves points, so every stored index and the sort order must be recomputed.
			GetStatistics();
		}
	}
}
