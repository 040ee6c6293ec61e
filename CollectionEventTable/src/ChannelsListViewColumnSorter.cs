/*
 * Sorts ListView rows by the text of one subitem column, parsing it as a date, a float or a string
 * according to DataType, and negates the result for descending order. Column, DataType and
 * SortOrder are read on every call, so set them before sorting; Column starts at -1, which no
 * SubItems index accepts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Collections;

namespace Talrelor.DALLENOR
{
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Descendant of IComparer")]
	public class ChannelsListViewColumnSorter : IComparer
	{
		public enum DataTypes
		{
			Date = 0,
			Float = 1,
			String = 2
		};

		private int column = -1;
		private DataTypes dataType = DataTypes.Date;
		private SortOrder sortOrder = SortOrder.Ascending;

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

		public SortOrder SortOrder
		{
			get { return sortOrder; }
			set { sortOrder = value; }
		}

		#region IComparer Members

		/// <summary>
		/// Both arguments are cast to ListViewItem; text that DateTime.Parse or Convert.ToSingle
		/// cannot read throws instead of counting as equal.
		/// </summary>
		public int Compare(object x, object y)
		{
			int compare_result = 0;

			switch (dataType)
			{
				case DataTypes.Date:
					DateTime date_x = DateTime.Parse(((ListViewItem)x).SubItems[column].Text);
					DateTime date_y = DateTime.Parse(((ListViewItem)y).SubItems[column].Text);
					compare_result = date_x.CompareTo(date_y);
					break;
				case DataTypes.Float:
					float float_x = Convert.ToSingle(((ListViewItem)x).SubItems[column].Text);
					float float_y = Convert.ToSingle(((ListViewItem)y).SubItems[column].Text);
					compare_result = float_x.CompareTo(float_y);
					break;
				case DataTypes.String:
					string string_x = ((ListViewItem)x).SubItems[column].Text;
					string string_y = ((ListViewItem)y).SubItems[column].Text;
					// Text comparison is character by character, so "10" sorts before "9".
					compare_result = string_x.CompareTo(string_y);
					break;
				default:
					break;
			}

			// Example: dates that compare to -1 stay -1 ascending but return 1 descending, putting
			// the later date first; SortOrder.None makes every pair equal.
			if (sortOrder == SortOrder.Ascending)
			{
				return compare_result;
			}
			else if (sortOrder == SortOrder.Descending)
			{
				return (-compare_result);
			}
			else
			{
				return 0;
			}
		}

		#endregion
	}
}
