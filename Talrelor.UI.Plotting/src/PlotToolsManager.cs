using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Talrelor.UI.Plotting
{
    /// <summary>
    /// Provides plot tool stuff.
    /// </summary>
    public class PlotToolsManager
    {
        /// <summary>
        /// The plot container.
        /// </summary>
        UIElement PlotParent;

        IEnumerable Plots;

        public PlotToolsManager(UIElement plotParent, IEnumerable plots)
        {
            Plots = plots;
            PlotParent = plotParent;
            plotTools = new List<PlotTool>();
            // The preview event fires before child elements handle the press, so a tool can be
            // picked first.
            PlotParent.PreviewMouseDown += PlotContainerPreviewMouseDown;
        }

        /// <summary>
        /// Returns an editable list of currently available plotting tools.
        /// </summary>
        public List<PlotTool> PlotTools
        {
            get { return plotTools; }
        }

        #region Plot mouse events
        /// <summary>
        /// Handles plot mouse down event - looks for the plot mouse down tool and
        /// activates it on the plot.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PlotContainerPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            Plot plot = FindPlot(e.GetPosition(PlotParent));
            if (plot == null) return;
            PlotTool mouseDownTool = FindTool(e.ChangedButton);
            if (mouseDownTool == null) return;

            // No tool is changed while any tool on this plot is active, so a measurement under way
            // is not broken off.
            if (OtherToolsAreActive(plot)) return;

            // Only one tool is attached at a time; the last one is detached first.
            if (currentTool != null) currentTool.DetachFromPlot();

            currentTool = mouseDownTool;
            currentTool.AttachToPlot(plot);
        }

        /// <summary>
        /// Checks whether there is a tool attach to the plot that is currently active.
        /// </summary>
        /// <param name="plot"></param>
        /// <returns></returns>
        bool OtherToolsAreActive(Plot plot)
        {
            foreach (UIElement child in plot.OverlayPanel.Children)
            {
                PlotTool toolCandidate = child as PlotTool;
                if (toolCandidate != null && toolCandidate.IsActive) return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the plot over which mouse currently resides over.
        /// Has to be the topmost plot in case of nested (overlaid) plots.
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        Plot FindPlot(Point position)
        {
            HitTestResult hit = VisualTreeHelper.HitTest(PlotParent, position);
            if (hit == null) return null;

            // Walking up from the hit visual finds the innermost plot first, so the topmost of
            // nested plots wins.
            for (DependencyObject dep = hit.VisualHit;
                 dep != null;
                 dep = VisualTreeHelper.GetParent(dep))
            {
                Plot plot = dep as Plot;
                if (plot != null && PlotsContains(plot)) return plot;
            }
            return null;
        }

        bool PlotsContains(Plot plot)
        {
            IEnumerator enumerator = Plots.GetEnumerator();
            // Reset is called before each scan, because the collection may hand back an enumerator
            // that was used before.
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current == plot) return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the plot tool that corresponds to the specified mouse button.
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        PlotTool FindTool(MouseButton button)
        {
            // The first tool in list order that matches wins, so the order of PlotTools sets
            // priority.
            bool isShiftDown = Helpers.IsShiftDown();
            bool isCtrlDown = Helpers.IsCtrlDown();
            foreach (PlotTool tool in plotTools)
            {
                // Shift and Ctrl must be held exactly as the tool needs them, so a plain tool does
                // not take a modified click and a modified tool does not take a plain one.
                if (isShiftDown != tool.NeedsShiftDown) continue;
                if (isCtrlDown != tool.NeedsCtrlDown) continue;
                if (button != tool.MainButton) continue;
                return tool;
            }
            return null;
        }
        #endregion

        #region private fields and methods
        List<PlotTool> plotTools;
        PlotTool currentTool;
        #endregion
    }
}
