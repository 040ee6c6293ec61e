/*
 * Holds the data model for collection windows on sampled channels, plus a list-view sorter. A
 * channel first derives a slope for each data point from neighbouring threshold values. It then
 * applies the triggers that name its description, walking each trigger's time window and setting
 * per-point collect flags, with on/off hysteresis for threshold and slope. Slopes must be
 * calculated before triggers are applied, because the trigger pass reads them. The sorter compares
 * list view items by one sub-item column, parsed as a date, a float or text.
 */
using System;

namespace Talrelor.DALLENOR
{
	//* This class is used to store the parameters of a collection data channel.
	public class CollectionDataChannel
	{
		//* Calculates the collection data point slopes.
		//* The number of data points used for the slope calculation is determined by
		//* the number of points per minute.
		public void CalculateSlopes()
		{
			// An empty list leaves the slopes, pointsPerMinute and slopeDataPointCountPlusMinus
			// unchanged.
			if (collectionDataPoints.Count == 0)
				return;

			//* Calculate the number of collection data points per minute.
			pointsPerMinute = collectionDataPoints.Count / (collectionDataPoints[collectionDataPoints.Count - 1].timeMin - collectionDataPoints[0].timeMin);

			//* Determine the number of collection data points used on to either side of the current collection data point
			//* to calculate the current collection data point slope.
			//* If the pointsPerMinute value is very low then just set the slopeDataPointCountPlusMinus value to 1.
			//* We can't use zero since two data points from the current collection data point is needed to do the calculation.
			if (pointsPerMinute < 600)
				slopeDataPointCountPlusMinus = 1;
			else
			{
				//* Calculate the number of points used on either side of the current collection data point.
				slopeDataPointCountPlusMinus = (int)(pointsPerMinute / 60 / 5 / 2 + 0.5);
				// The divisions turn points per minute into points per tenth of a second, rounded
				// to the nearest whole number. For example, 6000 points per minute gives
				// 6000/60/5/2 = 10, so ten points on each side span about 0.2 s in total. This
				// branch only runs at 600 or more points per minute, so the result is at least 1.
				if (slopeDataPointCountPlusMinus < 1)
					slopeDataPointCountPlusMinus = 1;
			}

			int i;

			//* Calculate the slope for each collection data point; points too close to either end of the list get a slope of zero.
			for (i = 0; i < collectionDataPoints.Count; ++i)
			{
				// The slope is a centred difference over the points k before and k after, where k
				// is slopeDataPointCountPlusMinus; the first k and last k points lack one side and
				// get zero. With k = 1 and five points, indices 0 and 4 get zero, and index 2 gets
				// (threshold[3] - threshold[1]) / (time[3] - time[1]).
				if ((i < slopeDataPointCountPlusMinus) || (i >= (collectionDataPoints.Count - slopeDataPointCountPlusMinus)))
					collectionDataPoints[i].slope = 0;
				else
					collectionDataPoints[i].slope = (collectionDataPoints[i + slopeDataPointCountPlusMinus].threshold - collectionDataPoints[i - slopeDataPointCountPlusMinus].threshold) / (collectionDataPoints[i + slopeDataPointCountPlusMinus].timeMin - collectionDataPoints[i - slopeDataPointCountPlusMinus].timeMin);
			}
		}

		/// <summary>
		/// Rebuilds every point's collection flags from the given triggers. All flags are cleared
		/// first, so points outside every matching trigger window end with everything false. A
		/// later matching trigger overwrites flags set by an earlier one where their windows
		/// overlap. Reads the slopes, so CalculateSlopes must have run.
		/// </summary>
		public void ApplyCollectionTriggers(System.Collections.Generic.List<CollectionTrigger> collectionTriggers)
		{
			foreach(CollectionDataPoint collectionDataPoint in collectionDataPoints)
			{
				collectionDataPoint.collectionTriggerApplied = false;
				collectionDataPoint.collectOnThreshold = false;
				collectionDataPoint.collectOnThresholdChanged = false;
				collectionDataPoint.collectOnSlope = false;
				collectionDataPoint.collectOnSlopeChanged = false;
				collectionDataPoint.collect = false;
				collectionDataPoint.collectChanged = false;
			}

			foreach(CollectionTrigger collectionTrigger in collectionTriggers)
			{
				// Triggers without a data channel, or naming another channel's description, leave
				// this channel's points untouched.
				if(!(collectionTrigger.hasDataChannel && collectionTrigger.dataChannelDescription == description))
					continue;

				// Reset per trigger, so the first point inside each window gets its initial states
				// from absolute comparisons instead of from a previous point's state.
				bool firstPeak = true;

				for(int i = 0; i < collectionDataPoints.Count; ++i)
				{
					// Window start is inclusive and end is exclusive, so a point at exactly
					// endTime is not covered.
					if(collectionDataPoints[i].timeMin >= collectionTrigger.startTime && collectionDataPoints[i].timeMin < collectionTrigger.endTime)
					{
						if(!firstPeak)
						{
							if(collectionTrigger.hasThreshold)
							{
								// Threshold state has hysteresis: it carries over from the
								// previous point, turns on only while rising (slope above zero) at
								// or above startThreshold, and turns off only while falling at or
								// below endThreshold. With start 10 and end 4, a value of 6 stays
								// on if already on and stays off if off.
								collectionDataPoints[i].collectOnThreshold = collectionDataPoints[i - 1].collectOnThreshold;
								if(!collectionDataPoints[i - 1].collectOnThreshold)
								{
									if(collectionDataPoints[i].slope > 0 && collectionDataPoints[i].threshold >= collectionTrigger.startThreshold)
										collectionDataPoints[i].collectOnThreshold = true;
								}
								else
								{
									if(collectionDataPoints[i].slope < 0 && collectionDataPoints[i].threshold <= collectionTrigger.endThreshold)
										collectionDataPoints[i].collectOnThreshold = false;
								}
							}
							else
								collectionDataPoints[i].collectOnThreshold = false;

							if(collectionTrigger.hasSlope)
							{
								collectionDataPoints[i].collectOnSlope = collectionDataPoints[i - 1].collectOnSlope;
								// Outside the optional slopeMin/slopeMax value band, the slope
								// state is carried over unchanged rather than switched.
								if(!((collectionTrigger.hasSlopeMinThreshold && collectionDataPoints[i].threshold < collectionTrigger.slopeMinThreshold) || (collectionTrigger.hasSlopeMaxThreshold && collectionDataPoints[i].threshold > collectionTrigger.slopeMaxThreshold)))
								{
									if(!collectionDataPoints[i - 1].collectOnSlope)
									{
										// Turns on when the slope has increased from the previous
										// point and has reached startSlope.
										if(collectionDataPoints[i].slope > collectionDataPoints[i - 1].slope && collectionDataPoints[i].slope >= collectionTrigger.startSlope)
										{
											collectionDataPoints[i].collectOnSlope = true;
										}
									}
									else
									{
										// Turns off only at the point where an increasing slope
										// crosses endSlope upward: the previous slope is below
										// endSlope and this one is at or above it.
										if(collectionDataPoints[i].slope > collectionDataPoints[i - 1].slope && collectionDataPoints[i - 1].slope < collectionTrigger.endSlope && collectionDataPoints[i].slope >= collectionTrigger.endSlope)
										{
											collectionDataPoints[i].collectOnSlope = false;
										}
									}
								}
							}
							else
								collectionDataPoints[i].collectOnSlope = false;

							// With a disabled condition its flag is false, so AND never collects,
							// while OR follows the other condition alone.
							if(collectionTrigger.thresholdSlopeLogic)
							{
								collectionDataPoints[i].collect = collectionDataPoints[i].collectOnThreshold && collectionDataPoints[i].collectOnSlope;
							}
							else
							{
								collectionDataPoints[i].collect = collectionDataPoints[i].collectOnThreshold || collectionDataPoints[i].collectOnSlope;
							}

							//* These values are used to display the collection windows in the plot.
							collectionDataPoints[i].collectOnThresholdChanged = collectionDataPoints[i].collectOnThreshold != collectionDataPoints[i - 1].collectOnThreshold;
							collectionDataPoints[i].collectOnSlopeChanged = collectionDataPoints[i].collectOnSlope != collectionDataPoints[i - 1].collectOnSlope;
							collectionDataPoints[i].collectChanged = collectionDataPoints[i].collect != collectionDataPoints[i - 1].collect;
						}
						else
						{
							if(collectionTrigger.hasThreshold)
							{
								// On the first point only the level is checked, with no
								// requirement that it be rising.
								collectionDataPoints[i].collectOnThreshold = collectionDataPoints[i].threshold >= collectionTrigger.startThreshold;
							}
							else
								collectionDataPoints[i].collectOnThreshold = false;

							if(collectionTrigger.hasSlope)
							{
								// If the first point lies outside the slope value band, its slope
								// flag keeps the false set by the reset loop, or whatever an
								// earlier matching trigger left there.
								if(!((collectionTrigger.hasSlopeMinThreshold && collectionDataPoints[i].threshold < collectionTrigger.slopeMinThreshold) || (collectionTrigger.hasSlopeMaxThreshold && collectionDataPoints[i].threshold > collectionTrigger.slopeMaxThreshold)))
								{
									collectionDataPoints[i].collectOnSlope = collectionDataPoints[i].slope >= collectionTrigger.startSlope;
								}
							}
							else
								collectionDataPoints[i].collectOnSlope = false;

							if(collectionTrigger.thresholdSlopeLogic)
							{
								collectionDataPoints[i].collect = collectionDataPoints[i].collectOnThreshold && collectionDataPoints[i].collectOnSlope;
							}
							else
							{
								collectionDataPoints[i].collect = collectionDataPoints[i].collectOnThreshold || collectionDataPoints[i].collectOnSlope;
							}

							//* These values are used to display the collection windows in the plot.
							collectionDataPoints[i].collectOnThresholdChanged = collectionDataPoints[i].collectOnThreshold;
							// With no previous point, a condition that starts on counts as a
							// change, so a window that opens already collecting still shows an
							// edge.
							collectionDataPoints[i].collectOnSlopeChanged = collectionDataPoints[i].collectOnSlope;
							collectionDataPoints[i].collectChanged = collectionDataPoints[i].collectOnThresholdChanged || collectionDataPoints[i].collectOnSlopeChanged;

							firstPeak = false;
						}

						// Marks points covered by at least one matching trigger window.
						collectionDataPoints[i].collectionTriggerApplied = true;
					}
				}
			}
		}

		/// <summary>
		/// Scans in list order and returns the point at or just before timeMin. With times 1.0, 1.5
		/// and 2.0, a query of 1.7 gives 1.5, 0.5 gives 1.0, 2.0 gives 2.0 and 2.5 gives null. An
		/// empty list also gives null.
		/// </summary>
		public CollectionDataPoint GetClosestCollectionDataPoint(double timeMin)
		{
			for (int i = 0; i < collectionDataPoints.Count; ++i)
			{
				if (collectionDataPoints[i].timeMin == timeMin)
					return collectionDataPoints[i];

				if (collectionDataPoints[i].timeMin > timeMin)
				{
					if (i > 0)
						return collectionDataPoints[i - 1];

					return collectionDataPoints[i];
				}
			}

			return null;
		}

		public MillenniumToolkit.Channel empowerToolkitChannel = null;
		public string name = "";
		public string description = "";
		public System.Collections.Generic.List<CollectionDataPoint> collectionDataPoints = new System.Collections.Generic.List<CollectionDataPoint>();
		/// <summary>
		/// Written by CalculateSlopes; stays zero until it runs on a non-empty list.
		/// </summary>
		public double pointsPerMinute = 0;
		public int slopeDataPointCountPlusMinus = 0;
		public Talrelor.UI.Plotting.SimulationPlot.Channel simulationPlotChannel = null;
		public System.Windows.Media.Color simulationPlotColor = System.Windows.Media.Colors.Black;
		public int simulationPlotHoverDataPointIndex = 0;
	}

	//* This class is used to store the parameters of a collection trigger.
	public class CollectionTrigger
	{
		/// <summary>
		/// Two triggers are equal only when every stored field matches, with doubles compared by
		/// exact == and strings by value.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;

			CollectionTrigger that = obj as CollectionTrigger;
			if (that == null)
				return false;

			if (this.startTime != that.startTime)
				return false;

			if (this.endTime != that.endTime)
				return false;

			if (this.hasDataChannel != that.hasDataChannel)
				return false;

			if (this.dataChannelDescription != that.dataChannelDescription)
				return false;

			if (this.isSecondary != that.isSecondary)
				return false;

			if (this.hasThreshold != that.hasThreshold)
				return false;

			if (this.startThreshold != that.startThreshold)
				return false;

			if (this.endThreshold != that.endThreshold)
				return false;

			if (this.hasSlope != that.hasSlope)
				return false;

			if (this.startSlope != that.startSlope)
				return false;

			if (this.endSlope != that.endSlope)
				return false;

			if (this.hasSlopeMinThreshold != that.hasSlopeMinThreshold)
				return false;

			if (this.slopeMinThreshold != that.slopeMinThreshold)
				return false;

			if (this.hasSlopeMaxThreshold != that.hasSlopeMaxThreshold)
				return false;

			if (this.slopeMaxThreshold != that.slopeMaxThreshold)
				return false;

			if (this.thresholdSlopeLogic != that.thresholdSlopeLogic)
				return false;

			if (this.dataChannelLogic != that.dataChannelLogic)
				return false;

			if (this.hasMaxPeakWidth != that.hasMaxPeakWidth)
				return false;

			if (this.maxPeakWidth != that.maxPeakWidth)
				return false;

			if (this.collectWaste != that.collectWaste)
				return false;

			return true;
		}

		public double startTime = 0;
		public double endTime = 0;
		public bool hasDataChannel = false;
		public string dataChannelDescription = "";
		public bool isSecondary = false;
		public bool hasThreshold = false;
		public double startThreshold = 0;
		public double endThreshold = 0;
		public bool hasSlope = false;
		public double startSlope = 0;
		public double endSlope = 0;
		public bool hasSlopeMinThreshold = false;
		public double slopeMinThreshold = 0;
		public bool hasSlopeMaxThreshold = false;
		public double slopeMaxThreshold = 0;
		public bool thresholdSlopeLogic = false; //* True = AND, False = OR.
		public bool dataChannelLogic = false; //* True = AND, False = OR.
		public bool hasMaxPeakWidth = false;
		public double maxPeakWidth = 0;
		public bool collectWaste = false;
	}

	//* This class is used to store a collection action and the time at which it occurs.
	public class CollectionAction
	{
		public enum Actions
		{
			NoAction = 0,
			StartTimeCollectionAction,
			EndTimeCollectionAction,
			StartPeakCollectionAction,
			EndPeakCollectionAction,
			StartWasteBetweenPeaksCollectionAction,
			EndWasteBetweenPeaksCollectionAction,
			StartWasteBetweenWindowsCollectionAction,
			EndWasteBetweenWindowsCollectionAction
		};
		/// <summary>
		/// Defaults to StartTimeCollectionAction, not NoAction.
		/// </summary>
		public Actions action = Actions.StartTimeCollectionAction;
		public double timeMin = 0;
	}

	//* This class is used to handle the sorting of the items in list views.
	public class ListViewColumnSorter : System.Collections.IComparer
	{
		public enum DataTypes { Date, Float, String}

		public int Column
		{
			get { return column; }
			set { column = value; }
		}

		public DataTypes DataType
		{
			get { return dataType; }
			set { dataType = value; }
		}

		public System.Windows.Forms.SortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; }
		}

		/// <summary>
		/// Compares the Column sub-item text of two ListViewItem arguments, parsed according to
		/// DataType, and negates the result for Descending; SortOrder.None makes every pair equal.
		/// Column must name an existing sub-item before sorting, which its default of -1 does not.
		/// </summary>
		public int Compare(object x, object y)
		{
			int compareResult = 0;

			if (dataType == DataTypes.Date)
			{
				// DateTime.Parse and Convert.ToSingle use the current culture and throw
				// FormatException on text they cannot parse.
				DateTime xDateTime = System.DateTime.Parse(((System.Windows.Forms.ListViewItem)x).SubItems[column].Text);
				DateTime yDateTime = System.DateTime.Parse(((System.Windows.Forms.ListViewItem)y).SubItems[column].Text);
				compareResult = xDateTime.CompareTo(yDateTime);
			}
			else if (dataType == DataTypes.Float)
			{
				float xFloat = System.Convert.ToSingle(((System.Windows.Forms.ListViewItem)x).SubItems[column].Text);
				float yFloat = System.Convert.ToSingle(((System.Windows.Forms.ListViewItem)y).SubItems[column].Text);
				compareResult = xFloat.CompareTo(yFloat);
			}
			else if (dataType == DataTypes.String)
			{
				string xString = ((System.Windows.Forms.ListViewItem)x).SubItems[column].Text;
				string yString = ((System.Windows.Forms.ListViewItem)y).SubItems[column].Text;
				// String.CompareTo is culture-sensitive, so the order follows the current
				// culture's rules rather than ordinal character codes.
				compareResult = xString.CompareTo(yString);
			}

			//* Calculate the correct return value based on object comparison.
			if (sortOrder == System.Windows.Forms.SortOrder.Ascending)
				return compareResult;
			else if (sortOrder == System.Windows.Forms.SortOrder.Descending)
				return (-compareResult);
			else
				return 0;
		}

		private int column = -1;
		private DataTypes dataType = DataTypes.Date;
		private System.Windows.Forms.SortOrder sortOrder = System.Windows.Forms.SortOrder.Ascending;
	}
}
