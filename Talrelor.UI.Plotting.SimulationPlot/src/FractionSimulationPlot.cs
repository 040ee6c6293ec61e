/*
 * Hosts the WPF plot view inside a Windows Forms control and connects it to a simulation
 * controller. The constructor builds the view, binds five of its properties by path to the
 * controller, and makes the controller its data context. The public properties and
 * GenerateColorList only forward to that controller, so the plot shows whatever the controller
 * exposes.
 */
using System.Collections.Generic;
using Talrelor.UI.Plotting;
using System.Windows;

namespace Talrelor.UI.Plotting.SimulationPlot
{
    public class FractionSimulationPlot : System.Windows.Forms.Integration.ElementHost
    {
        SimulationController controller;
        PlotView view;

        public FractionSimulationPlot()
            : base()
        {
            view = new PlotView();
            this.Child = view;
            controller = new SimulationController();
            // These paths resolve against the DataContext, so they take effect once the controller
            // is assigned as the view's data context below.
            view.SetBinding(PlotView.HoverToolProperty, "HoverToolCalculator");
            view.SetBinding(PlotView.RangeElementProperty, "FractionRanges");
            view.SetBinding(PlotView.LineSeriesProperty, "DataSeries");
            view.SetBinding(PlotView.XAxisLabelProperty, "XAxisLabel");
            view.SetBinding(PlotView.YAxisLabelProperty, "YAxisLabel");
            view.DataContext = controller;

            // Assumes the controller already has a hover calculator and a text drawer as soon as
            // it is constructed.
            this.controller.HoverToolCalculator.TextDrawer.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            this.controller.HoverToolCalculator.TextDrawer.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);

        }

        public IPointPropertyCalculator PointPropertyCalculator
        {
            get { return this.controller.PointPropertyCalculator; }
            set { this.controller.PointPropertyCalculator = value; }
        }

        public SimulationModel DataModel
        {
            get { return this.controller.DataModel; }
            set { this.controller.DataModel = value; }
        }

        public List<System.Windows.Media.Color> ColorList
        {
            get { return this.controller.ColorList; }
            set { this.controller.ColorList = value; }
        }

        public void GenerateColorList(int colors)
        {
            controller.GenerateChannelColors(colors);
        }

    }


}
