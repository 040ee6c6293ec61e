namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// The wheel zoom of ZoomingTool without Ctrl: the plain wheel zooms about the mouse point,
    /// with Shift only Y and with Alt only X.
    /// </summary>
    public class WheelZoomingTool : ZoomingTool
    {
        public WheelZoomingTool()
        {
        }

        public WheelZoomingTool(Plot plot)
            : base(plot)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            NeedsCtrlDown = false;
        }
    }
}
