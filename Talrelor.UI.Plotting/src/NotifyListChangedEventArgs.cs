using System;
using System.Collections;
namespace Talrelor.UI.Plotting
{
    // Defines data for an event that is caused by changes to a list
    public class NotifyListChangedEventArgs : EventArgs
    {
        private NotifyListChangedAction action;
        /// <summary>
        /// Both lists stay null unless the three-argument constructor or the setters supply them,
        /// so handlers must check before reading.
        /// </summary>
        private IList addedItems;
        private IList removedItems;
		// Initializes a new instance of the NotifyListChangedEventArgs class
        public NotifyListChangedEventArgs(NotifyListChangedAction action) { Action = action; }

		// Initializes a new instance of the NotifyListChangedEventArgs class
        public NotifyListChangedEventArgs(NotifyListChangedAction action, IList addedItems, IList removedItems)
        {
            // The lists are stored as the references given, so later changes to them show through
            // here.
            Action = action;
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

		// Gets or sets the action associated with this instance
        public NotifyListChangedAction Action { get => action; set => action = value; }

		// Gets or sets the collection of items added to the list
        public IList AddedItems { get => addedItems; set => addedItems = value; }

        // Gets or sets the collection of items removed from the list
        public IList RemovedItems { get => removedItems; set => removedItems = value; }
    }
}
