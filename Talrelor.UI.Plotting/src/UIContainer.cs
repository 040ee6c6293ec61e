/*
 * Hosts at most one UIElement as the only entry of the base Children collection, sizes itself to
 * that element and raises PropertyChanged when the element is replaced.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Talrelor.UI.Plotting
{
    public class UIContainer : VisualHost, INotifyPropertyChanged
    {
        private UIElement child;

        public UIContainer()
        {
        }

        public UIElement Child
        {
            get
            {
                return this.child;
            }
            set
            {
                // Reassigning the same element does nothing and raises no event.
                if (this.child != value)
                {
                    this.child = value;
                    // Clearing first leaves Children holding only the new child, or nothing when
                    // it is null.
                    base.Children.Clear();
                    if (this.child != null)
                    {
                        base.Children.Add(this.child);
                    }
                    if (PropertyChanged != null)
                    {
                        this.PropertyChanged(this, new PropertyChangedEventArgs("Child"));
                    }
                }
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            if (this.child != null)
            {
                this.child.Measure(availableSize);
                return this.child.DesiredSize;
            }
            // With no child, the container asks for zero width and height.
            return new Size();
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
