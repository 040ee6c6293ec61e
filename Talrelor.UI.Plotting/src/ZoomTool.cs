namespace Talrelor.UI.Plotting
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// A tool for zooming.
    /// </summary>
    public class ZoomTool : AreaTool
    {
        /// <summary>
        /// Set once a line zoom has been chosen, so that switching to a rectangle then requires a
        /// larger drag; cleared when that larger drag happens.
        /// </summary>
        private bool highLimit;

        /// <summary>
        /// Creates a new <c>ZoomTool</c>.
        /// </summary>
        public ZoomTool()
        {
        }

        /// <summary>
        /// Creates a new <c>ZoomTool</c>.
        /// </summary>
        /// <param name="plot">The <see cref="Plot"/> on which the zoom is carried out.</param>
        public ZoomTool(Plot plot)
            : base(plot)
        {
        }

        /// <summary>
        /// Initializes the tool.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            this.AllowRectangleZoom = true;
            this.AllowHorizontalZoom = true;
            this.AllowVerticalZoom = true;
        }

        /// <summary>
        /// Gets or sets whether rectangle zoom is allowed.
        /// </summary>
        public bool AllowRectangleZoom { get; set; }

        /// <summary>
        /// Gets or sets whether horizontal zoom is allowed.
        /// </summary>
        public bool AllowHorizontalZoom { get; set; }

        /// <summary>
        /// Gets or sets whether vertical zoom is allowed.
        /// </summary>
        public bool AllowVerticalZoom { get; set; }

        /// <summary>
        /// The mouse move event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        protected override void PlotMouseMove(object sender, MouseEventArgs e)
        {
            // While KeepAspectRatio is set, the mode is left as it is and only the base handling
            // runs.
            if (this.IsActive && !this.KeepAspectRatio)
            {
                Point position = e.GetPosition(this.Plot);
                double changex = Math.Abs(position.X - FirstPosition.X);
                double changey = Math.Abs(position.Y - FirstPosition.Y);
                // Checked before the horizontal offset, so a drag that stays within Limit on both
                // axes counts as horizontal when that is allowed.
                if (changey < Limit)
                {
                    if (this.AllowHorizontalZoom)
                    {
                        highLimit = true;
                        this.AreaSelectionMode = AreaSelectionMode.HorizontalLine;
                    }
                }
                else if (changex < Limit)
                {
                    if (this.AllowVerticalZoom)
                    {
                        highLimit = true;
                        this.AreaSelectionMode = AreaSelectionMode.VerticalLine;
                    }
                }
                else
                {
                    if (this.AllowRectangleZoom)
                    {
                        bool change = !highLimit;
                        if (highLimit)
                        {
                            // Leaving a line zoom for a rectangle needs both offsets above four
                            // times Limit, a wider band than the Limit that picks a line zoom;
                            // this hysteresis stops the mode flickering near the boundary. With
                            // Limit 5, both offsets must exceed 20.
                            if (changex > 4 * Limit && changey > 4 * Limit)
                            {
                                change = true;
                                highLimit = false;
                            }
                        }

                        if (change)
                            this.AreaSelectionMode = AreaSelectionMode.Rectangle;
                    }
                    else if (this.AllowHorizontalZoom)
                        this.AreaSelectionMode = AreaSelectionMode.HorizontalLine;
                    else if (this.AllowVerticalZoom)
                        this.AreaSelectionMode = AreaSelectionMode.VerticalLine;
                }
            }

            // Runs even when the mode was not changed, so the base tool always handles the move.
            base.PlotMouseMove(sender, e);
        }
    }
}
