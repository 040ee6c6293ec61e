// Stands in for the instrument-method editor (a host program these machines lack): it holds a
// method's collection parameters as XML, calls the method-editor add-in through
// ICollectionEventTableSimulationFMA with them and the data channels the method acquires, and
// shows the XML the add-in hands back.
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrelor.DALLENOR;

namespace MethodEditor
{
    public static class Program
    {
        private static readonly string[] Columns = { "Action", "StartTime", "EndTime", "VesselFillMode", "VesselFill",
            "DataChannel", "StartThreshold", "EndThreshold", "StartSlope", "EndSlope", "SlopeMinThreshold",
            "SlopeMaxThreshold", "ThresholdSlopeLogic", "DataChannelLogic", "MaxPeakWidth", "CollectWaste",
            "WasteVesselFillMode", "WasteVesselFill", "Flush", "Description" };

        private const string DataChannelsXml = "<DataChannels><DataChannel>PDA 220.0 nm</DataChannel>" +
            "<DataChannel>PDA 254.0 nm</DataChannel><DataChannel>PDA 280.0 nm</DataChannel></DataChannels>";

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string methodParametersXml = "<MethodParameters>";
            foreach (string column in Columns)
                methodParametersXml += "<" + column + "ColumnVisible>true</" + column + "ColumnVisible>";
            methodParametersXml += "<MinimumVesselsRequired>0</MinimumVesselsRequired><FlowRate>1</FlowRate></MethodParameters>";

            ICollectionEventTableSimulationFMA addIn = new CollectionEventTableSimulationFMA();
            Form form = new Form();
            form.Text = "Instrument Method Editor";
            form.ClientSize = new Size(640, 400);
            TextBox xmlTextBox = new TextBox();
            xmlTextBox.Multiline = true;
            xmlTextBox.ScrollBars = ScrollBars.Both;
            xmlTextBox.Text = methodParametersXml;
            xmlTextBox.SetBounds(12, 41, 616, 347);
            xmlTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Button layoutButton = new Button();
            layoutButton.Text = "Initial Layout...";
            layoutButton.SetBounds(12, 12, 120, 23);
            layoutButton.Click += delegate
            {
                if (addIn.ShowInitialCollectionEventTableLayoutForm(xmlTextBox.Text)) xmlTextBox.Text = addIn.GetMethodParametersXml();
            };
            Button tableButton = new Button();
            tableButton.Text = "Event Table...";
            tableButton.SetBounds(138, 12, 120, 23);
            tableButton.Click += delegate
            {
                if (addIn.ShowCollectionEventTableSimulationForm(xmlTextBox.Text, DataChannelsXml)) xmlTextBox.Text = addIn.GetMethodParametersXml();
            };
            form.Controls.AddRange(new Control[] { layoutButton, tableButton, xmlTextBox });
            Application.Run(form);
        }
    }
}
