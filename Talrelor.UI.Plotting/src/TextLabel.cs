using System.Windows;
using System.Windows.Controls;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Provides a simple way to draw text labels on the plot.
    /// </summary>
    public class TextLabel : PlotLabel
    {
        public TextLabel()
            : base(new Point(0, 0))
        {
        }

        public TextLabel(string text)
            : base(new Point(0, 0))
        {
            Initialize(text);
        }

        public TextLabel(string text, Point anchorPoint)
            : base(anchorPoint)
        {
            Initialize(text);
        }

        void Initialize(string text)
        {
            // TextBlockRot is used as a TextBlock; if the child is not one, the TextBlock property
            // returns null.
            Child = new TextBlockRot();
            TextBlock.Text = text;
            // A new label is placed at its anchor point.
            Position = AnchorPoint;
        }

        public TextBlock TextBlock
        {
            get { return Child as TextBlock; }
        }

        /// <summary>
        /// Returns true when this object contains no TextBlock or the TextBlock.Text is not set.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                TextBlock childTextBlock = TextBlock;
                // A label without text counts as empty, whatever the base type says.
                if (childTextBlock == null || string.IsNullOrEmpty(childTextBlock.Text)) return true;
                return base.IsEmpty;
            }
        }

        /// <summary>
        /// When it becomes selected, it either creates a new textblock if the textblock does not exist, 
        /// or it sets the text to " - " when empty.
        /// </summary>
        public override bool IsSelected
        {
            get
            {
                return base.IsSelected;
            }
            set
            {
                base.IsSelected = value;
                if (IsSelected)
                {
                    // When a label is selected it always gets a text block, and empty text becomes
                    // " - " so the label stays visible to edit.
                    if (TextBlock == null) Child = new TextBlock();
                    if (string.IsNullOrEmpty(TextBlock.Text)) TextBlock.Text = " - ";
                }
            }
        }
    }
}
