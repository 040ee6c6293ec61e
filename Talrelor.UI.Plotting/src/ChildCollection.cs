using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Talrelor.UI.Plotting
{
	/// <summary>
	/// A collection specifically designed for storing graphical objects (children).
	/// </summary>
	public class ChildCollection : ObservableCollection<UIElement>
	{

		public ChildCollection()
		{
		}

		/// <summary>
		/// Items are copied at construction. Change notifications cover only later changes made
		/// through this collection.
		/// </summary>
		public ChildCollection(IEnumerable<UIElement> collection)
			: base(collection)
		{
		}

		/// <summary>
		/// The ObservableCollection constructor copies the list's items. Later changes to the list
		/// are not reflected here.
		/// </summary>
		public ChildCollection(List<UIElement> collection)
			: base(collection)
		{
		}
	}
}
