/*
 * A List<T> that raises ListChanged after every change made through its own members, passing the
 * items added and removed. Appends raise ItemsAdded; inserts that shift items, removals, clears
 * and index assignment raise IndicesChanged. Removed items are copied before the base list
 * changes, so handlers still get them. The members hide List<T> rather than override it, so
 * changes made through a List<T> or IList reference raise no event.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Talrelor.UI.Plotting
{
    public class ObservableList<T> : List<T>, INotifyListChanged
    {
        #region Construction
        
        public ObservableList() { }
        public ObservableList(int capacity) : base(capacity) { }
        public ObservableList(IEnumerable<T> collection) : base(collection) { }

        #endregion

        #region ListChanged Event and its Mechanics

        /// <summary>
        /// Backing delegate for ListChanged; both Fire methods check it for null, so raising with
        /// no subscribers does nothing.
        /// </summary>
        private NotifyListChangedEventHandler ListChangedDel;

        public event NotifyListChangedEventHandler ListChanged
        {
            add { ListChangedDel += value; }
            remove { ListChangedDel -= value; }
        }

        public void FireIndicesChanged() {
            FireIndicesChanged(null, null);
        }
        /// <summary>
        /// Parameters are removed then added, while the event-args constructor takes added before
        /// removed, so the order is swapped here on purpose.
        /// </summary>
        public void FireIndicesChanged(IList removedItems, IList addedItems) {
            if (ListChangedDel != null) {
                NotifyListChangedEventArgs args = new NotifyListChangedEventArgs(
                    NotifyListChangedAction.IndicesChanged, addedItems, removedItems);
                ListChangedDel(this, args);
            }
        }
        public void FireItemsAdded(IList addedItems) {
            if (ListChangedDel != null) {
                NotifyListChangedEventArgs args = new NotifyListChangedEventArgs(
                    NotifyListChangedAction.ItemsAdded, addedItems, null);
                ListChangedDel(this, args);
            }
        }

        #endregion

        #region Overriding methods that modify the list

        public virtual new void Add(T item) {
            base.Add(item); FireItemsAdded(new List<T> { item } );
        }

        /// <summary>
        /// Passes the whole collection as added items, reading it a second time after the base add.
        /// </summary>
        public virtual new void AddRange(IEnumerable<T> items) {
            base.AddRange(items); FireItemsAdded(new List<T>(items));
        }

        /// <summary>
        /// somethingMoves is decided before inserting: with Count 3, Insert(3, x) appends and
        /// raises ItemsAdded, while Insert(1, x) shifts two items and raises IndicesChanged.
        /// </summary>
        public virtual new void Insert(int index, T item) {
            bool somethingMoves = (index < this.Count);
            base.Insert(index, item);
            IList additems = new List<T> { item };
            if (somethingMoves) FireIndicesChanged(null, additems); else FireItemsAdded(additems);
        }

        public virtual new void InsertRange(int index, IEnumerable<T> items) {
            bool somethingMoves = (index < this.Count);
            base.InsertRange(index, items);
            IList additems = new List<T>(items);
            if (somethingMoves) FireIndicesChanged(null, additems); else FireItemsAdded(additems);
        }

        public virtual new bool Remove(T item) {
            bool result = base.Remove(item);
            if (result) FireIndicesChanged(new List<T> { item }, null);
            return result;
        }

        /// <summary>
        /// FindAll must run before RemoveAll, since afterwards the matching items are gone; no
        /// event fires when nothing matched.
        /// </summary>
        public virtual new int RemoveAll(Predicate<T> match) {
            IList removeditems = this.FindAll(match);
            int result = base.RemoveAll(match);
            if (result > 0) FireIndicesChanged(removeditems, null);
            return result;
        }

        /// <summary>
        /// Reads the item before removing it so the event can report it; a bad index throws before
        /// any event.
        /// </summary>
        public virtual new void RemoveAt(int index) {
            IList removeditems = new List<T> { this[index] };
            base.RemoveAt(index);
            FireIndicesChanged(removeditems, null);
        }

        /// <summary>
        /// Copies the count items starting at index before the base removal, for the event.
        /// </summary>
        public virtual new void RemoveRange(int index, int count) {
            List<T> removeditems = new List<T>(count);
            for (int i = 0; i < count; i++) removeditems.Add(this[index + i]);
            base.RemoveRange(index, count);
            FireIndicesChanged(removeditems, null);
        }

        /// <summary>
        /// Snapshots all items before clearing; the event fires even when the list was already
        /// empty, with an empty removed list.
        /// </summary>
        public virtual new void Clear() {
            List<T> removeditems = new List<T>(this);
            base.Clear(); FireIndicesChanged(removeditems, null);
        }

        /// <summary>
        /// Assigning an index reports the old value as removed and the new one as added in one
        /// IndicesChanged event.
        /// </summary>
        public new T this[int index] {
            get { return base[index]; }
            set {
                T oldvalue = base[index]; base[index] = value;
                FireIndicesChanged(new List<T> { oldvalue }, new List<T> { value });
            }
        }

        #endregion
    }
}
