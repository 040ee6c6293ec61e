/*
 * Turns the base data-point tool into a hover inspector. Entering the plot inside the allowed area
 * starts the tool without a click. Moving keeps feeding the base tool while the pointer stays in
 * that area, and leaving the plot or the area cancels it. Point labels come from the supplied
 * controller.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Talrelor.UI.Plotting.Core;

namespace Talrelor.UI.Plotting.SimulationPlot
{
	/// <summary>
	/// Tool for inspecting data with hovering mouse
	/// </summary>
	public class HoverDataPointTool : DatapointTool
	{
		#region Fields

		/// <summary>
		/// Builds the label text for the highlighted point; both constructors set it.
		/// </summary>
		private IController pointPropertyCalculator;

		#endregion

		#region Constructors

		public HoverDataPointTool(IController pointPropertyCalculator)
		{
			this.pointPropertyCalculator = pointPropertyCalculator;
		}

		public HoverDataPointTool(Plot plot, IController pointPropertyCalculator) : base(plot)
		{
			this.pointPropertyCalculator = pointPropertyCalculator;
		}

		#endregion

		#region Protected methods

		protected override string GetHighlightedPointLabel(DataPoint dp, DataPoints dps, int index)
		{
			// The series is passed on as a Channel, so a series of any other type arrives as null.
			return pointPropertyCalculator.GeneratePointPropertyString(index, dps as Channel);
		}
		protected override void OnAttachingToPlot(Plot plot)
		{
			base.OnAttachingToPlot(plot);

			plot.MouseEnter += PlotMouseEnter;
			plot.MouseLeave += PlotMouseLeave;
		}

		protected override void OnDettachingFromPlot()
		{
			base.OnDettachingFromPlot();

			// Removes exactly the handlers added on attach, so a detached tool stops reacting to
			// the plot.
			Plot.MouseEnter -= PlotMouseEnter;
			Plot.MouseLeave -= PlotMouseLeave;
		}

		protected virtual void PlotMouseLeave(object sender, MouseEventArgs e)
		{
			IsPreActive = false;
			Finish(ExitCode.Cancelled);
			e.Handled = true;
		}


		protected virtual void PlotMouseEnter(object sender, MouseEventArgs e)
		{
			Point point = e.GetPosition(Plot);
			if (!GetAllowedRect().Contains(point))
				return;

			FirstPosition = SecondPosition = GetSecondPosition();

			// A positive activation distance waits in a pre-active state, while zero or less
			// activates at once.
			if (ActivationDistance > 0)
			{
				IsPreActive = true;
			}
			else
			{
				Activate();
			}

			InvalidateVisual();

			e.Handled = true;
		}

		protected override void PlotMouseMove(object sender, MouseEventArgs e)
		{
			Point point = e.GetPosition(Plot);
			if (GetAllowedRect().Contains(point))
			{
				base.PlotMouseMove(sender, e);
			}
			else
			{
				IsPreActive = false;
				Finish(ExitCode.Cancelled);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Overridden as empty so that clicks neither start nor finish the tool.
		/// </summary>
		protected override void PlotMouseDown(object sender, MouseButtonEventArgs e)
		{
			// Do nothing
		}

		protected override void PlotMouseUp(object sender, MouseButtonEventArgs e)
		{
			// Do nothing
		}

		#endregion
	}
}
