using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Base of the mouse tools of a plot. A press of MainButton (with the modifier keys the tool
    /// needs) inside the plot area arms the tool; once the mouse has moved ActivationDistance the
    /// tool is active and follows the mouse from FirstPosition to SecondPosition; the release
    /// finishes it. Several tools can be attached to one plot; each sits on its OverlayPanel and
    /// draws there.
    /// </summary>
    public class PlotTool : FrameworkElement
    {
        /// <summary>
        /// Set while this tool holds the mouse capture of the plot, so that it releases only its own.
        /// </summary>
        private bool hasCapture;

        public PlotTool()
        {
            Initialize();
        }

        /// <summary>
        /// Creates the tool and attaches it to the plot.
        /// </summary>
        public PlotTool(Plot plot)
            : this()
        {
            AttachToPlot(plot);
        }

        protected virtual void Initialize()
        {
            MainButton = MouseButton.Left;
            Limit = 5.0;
            ActivationDistance = Limit;
            AllowedDirections = AllowedDirections.HorizontalAndVertical;
            TextDrawer = new TextDrawer();
            // The tool only draws; the mouse goes to the plot underneath.
            IsHitTestVisible = false;
        }

        #region Properties

        public Plot Plot { get; protected set; }

        public Point FirstPosition { get; set; }

        public Point SecondPosition { get; set; }

        public bool IsActive { get; private set; }

        public bool IsPreActive { get; protected set; }

        /// <summary>
        /// How far (in pixels) the mouse must move after the press before the tool becomes active.
        /// </summary>
        protected double ActivationDistance { get; set; }

        /// <summary>
        /// The smallest size (in pixels) a selection must have to count.
        /// </summary>
        protected double Limit { get; set; }

        /// <summary>
        /// A cursor file shown while the tool is active, looked up beside the program.
        /// </summary>
        protected string CursorPath { get; set; }

        public TextDrawer TextDrawer { get; set; }

        public MouseButton MainButton { get; set; }

        public bool NeedsCtrlDown { get; set; }

        public bool NeedsShiftDown { get; set; }

        public AllowedDirections AllowedDirections { get; set; }

        /// <summary>
        /// When set, it is called instead of InternalFinish when the tool finishes.
        /// </summary>
        public Action<PlotTool, ExitCode> Finished;

        #endregion

        #region Attaching

        /// <summary>
        /// Returns false when the plot is null or the tool is already attached.
        /// </summary>
        public virtual bool AttachToPlot(Plot plot)
        {
            if (plot == null || Plot != null) return false;

            OnAttachingToPlot(plot);
            Plot = plot;
            plot.MouseDown += PlotMouseDown;
            plot.MouseMove += PlotMouseMove;
            plot.MouseUp += PlotMouseUp;
            plot.OverlayPanel.Children.Add(this);
            return true;
        }

        /// <summary>
        /// Returns false when the tool is not attached.
        /// </summary>
        public virtual bool DetachFromPlot()
        {
            if (Plot == null) return false;

            OnDettachingFromPlot();
            Plot.MouseDown -= PlotMouseDown;
            Plot.MouseMove -= PlotMouseMove;
            Plot.MouseUp -= PlotMouseUp;
            Plot.OverlayPanel.Children.Remove(this);
            Plot = null;
            return true;
        }

        /// <summary>
        /// Called before the tool is attached; Plot is still unset.
        /// </summary>
        protected virtual void OnAttachingToPlot(Plot plot)
        {
        }

        /// <summary>
        /// Called before the tool is detached; Plot is still set.
        /// </summary>
        protected virtual void OnDettachingFromPlot()
        {
        }

        #endregion

        #region Mouse handling

        protected virtual void PlotMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MainButton || IsActive || IsPreActive || !CheckModifierKeys()) return;
            if (!GetAllowedRect().Contains(e.GetPosition(Plot))) return;

            FirstPosition = SecondPosition = GetSecondPosition();
            if (ActivationDistance > 0)
                IsPreActive = true;
            else
                Activate();
            hasCapture = Plot.CaptureMouse();
            e.Handled = true;
        }

        protected virtual void PlotMouseMove(object sender, MouseEventArgs e)
        {
            if (!IsActive && !IsPreActive) return;

            SecondPosition = GetSecondPosition();
            if (IsPreActive && (SecondPosition - FirstPosition).Length >= ActivationDistance)
                Activate();
            if (IsActive) InvalidateVisual();
        }

        /// <summary>
        /// Releasing MainButton finishes an active tool normally, and an armed one that never
        /// moved far enough as Aborted.
        /// </summary>
        protected virtual void PlotMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MainButton) return;

            if (IsActive)
            {
                Finish(ExitCode.Normal);
                e.Handled = true;
            }
            else if (IsPreActive)
                Finish(ExitCode.Aborted);
        }

        #endregion

        #region Activation and finishing

        protected void Activate()
        {
            IsPreActive = false;
            IsActive = true;
            if (!string.IsNullOrEmpty(CursorPath))
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CursorPath);
                if (File.Exists(path)) Plot.Cursor = new Cursor(path);
            }
            InvalidateVisual();
        }

        /// <summary>
        /// Ends the tool and hands the result on: to Finished when it is set, otherwise to
        /// InternalFinish.
        /// </summary>
        protected virtual void Finish(ExitCode exitCode)
        {
            IsActive = false;
            IsPreActive = false;
            if (hasCapture && Plot != null) Plot.ReleaseMouseCapture();
            hasCapture = false;
            InvalidateVisual();

            if (Finished != null)
                Finished(this, exitCode);
            else
                InternalFinish(exitCode);
        }

        /// <summary>
        /// What the tool does with its result; nothing here.
        /// </summary>
        public virtual void InternalFinish(ExitCode exitCode)
        {
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Holding Shift (when the tool does not need it to start) switches a dragging tool to its
        /// second mode.
        /// </summary>
        protected bool AlternateMode()
        {
            return !NeedsShiftDown && Helpers.IsShiftDown();
        }

        /// <summary>
        /// The tool acts inside the plot area only.
        /// </summary>
        protected Rect GetAllowedRect()
        {
            return Plot.PlotArea.Rect;
        }

        /// <summary>
        /// Ctrl must be down exactly when the tool needs it; Shift must be down when the tool needs
        /// it.
        /// </summary>
        protected bool CheckModifierKeys()
        {
            if (Helpers.IsCtrlDown() != NeedsCtrlDown) return false;
            return !NeedsShiftDown || Helpers.IsShiftDown();
        }

        /// <summary>
        /// The mouse position on the plot, kept inside the allowed rectangle and, unless both
        /// directions are allowed, on the line through FirstPosition.
        /// </summary>
        protected Point GetSecondPosition()
        {
            Point point = MathHelper.Clamp(Mouse.GetPosition(Plot), GetAllowedRect());
            if (AllowedDirections == AllowedDirections.Horizontal)
                point.Y = FirstPosition.Y;
            else if (AllowedDirections == AllowedDirections.Vertical)
                point.X = FirstPosition.X;
            return point;
        }

        #endregion
    }
}
