/*
 * Drives the method-editor add-in through its interface and its forms, then checks the XML it
 * writes back. Each test runs inside OnUiThread, and any modal call runs inside Drive, so the
 * timer's ticks come from the message loop of that same STA thread. Method builds a method XML
 * with every column flag true, plus the rows it is given. Flag reads one flag back, Get reaches
 * private fields by reflection, and Click, Grid and Set work the forms as a user would.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Xunit;

namespace Talrelor.Tests
{
  /// <summary>
  /// The method-editor add-in as the method editor calls it, and the rules of its event
  /// table. Forms run on a thread of their own; a timer drives each modal dialog as a user would.
  /// </summary>
  public class AddInTests
  {
    /// <summary>
    /// Twenty column names. Method writes one "&lt;name&gt;ColumnVisible" flag for each of them.
    /// The table's cell indices follow this order: cell 1 is StartTime, cell 5 is DataChannel and
    /// cell 19 is Description.
    /// </summary>
    private static readonly string[] Columns = { "Action", "StartTime", "EndTime", "VesselFillMode", "VesselFill",
      "DataChannel", "StartThreshold", "EndThreshold", "StartSlope", "EndSlope", "SlopeMinThreshold", "SlopeMaxThreshold",
      "ThresholdSlopeLogic", "DataChannelLogic", "MaxPeakWidth", "CollectWaste", "WasteVesselFillMode", "WasteVesselFill",
      "Flush", "Description" };

    /// <summary>
    /// Channel XML handed to every table form; rows that name a channel use one of these two.
    /// </summary>
    internal const string Channels = "<DataChannels><DataChannel>PDA 254.0 nm</DataChannel><DataChannel>PDA 280.0 nm</DataChannel></DataChannels>";

    /// <summary>
    /// rows is raw XML placed after FlowRate, so callers pass CollectionEvent elements. With no
    /// rows, Method() gives
    /// &lt;MethodParameters&gt;&lt;ActionColumnVisible&gt;true&lt;/ActionColumnVisible&gt;…&lt;FlowRate&gt;1&lt;/FlowRate&gt;&lt;/MethodParameters&gt;.
    /// </summary>
    internal static string Method(string rows = "")
    {
      string xml = "<MethodParameters>";
      foreach (string column in Columns) xml += "<" + column + "ColumnVisible>true</" + column + "ColumnVisible>";
      return xml + "<FlowRate>1</FlowRate>" + rows + "</MethodParameters>";
    }

    /// <summary>
    /// name is a relative XPath taken from the root, so only a direct child of MethodParameters is
    /// found. A missing element makes InnerText throw, which fails the test.
    /// </summary>
    private static string Flag(string xml, string name)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(xml);
      return doc.DocumentElement.SelectSingleNode(name).InnerText;
    }

    /// <summary>
    /// Finds a non-public instance field by its exact name on the runtime type. A wrong name gives
    /// a null FieldInfo and a NullReferenceException; a field of another type fails the cast.
    /// </summary>
    internal static T Get<T>(object form, string field)
    {
      return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// Windows Forms needs a single-threaded apartment, so the action runs on a new STA thread. Its
    /// exception is rethrown here as the inner exception, so assertion failures inside reach xUnit.
    /// </summary>
    internal static void OnUiThread(Action action)
    {
      Exception error = null;
      Thread thread = new Thread(() => { try { action(); } catch (Exception ex) { error = ex; } });
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      // error is read only after Join, so the thread's write to it is seen.
      thread.Join();
      if (error != null) throw new Exception("on the UI thread", error);
    }

    /// <summary>
    /// Runs call while a timer plays each step on the top form once it is of the step's type. A
    /// step opens a nested dialog through BeginInvoke, so that the timer goes on ticking.
    /// </summary>
    internal static void Drive(Action call, params KeyValuePair<Type, Action<Form>>[] steps)
    {
      // Steps run in the order given, and each runs once.
      Queue<KeyValuePair<Type, Action<Form>>> queue = new Queue<KeyValuePair<Type, Action<Form>>>(steps);
      Exception error = null;
      // A Windows Forms timer ticks on this thread's message loop. While call blocks in a modal
      // dialog, that dialog's loop keeps the ticks coming.
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
      timer.Interval = 100;
      // Past 30 seconds every open form is closed, so a stuck modal call returns and the test
      // fails with a TimeoutException.
      DateTime deadline = DateTime.Now.AddSeconds(30);
      timer.Tick += delegate
      {
        if (DateTime.Now > deadline)
        {
          error = new TimeoutException("a form stayed open");
          // The list is copied first, because closing a form removes it from OpenForms during the
          // loop.
          foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>())) open.Close();
        }
        if (queue.Count == 0 || Application.OpenForms.Count == 0) return;
        // The last form in OpenForms is taken as the one on top, the one opened most recently.
        Form form = Application.OpenForms[Application.OpenForms.Count - 1];
        // The type match is exact, so a subclass does not match. Hidden forms are skipped, so a
        // step waits until its dialog is actually shown.
        if (form.GetType() != queue.Peek().Key || !form.Visible) return;
        Action<Form> step = queue.Dequeue().Value;
        // A throwing step closes its form so that the modal call can return; the error is rethrown
        // after call returns.
        try { step(form); }
        catch (Exception ex) { error = ex; form.Close(); }
      };
      timer.Start();
      call();
      // Disposing the timer stops it ticking into the next Drive call made on this thread.
      timer.Dispose();
      if (error != null) throw new Exception("in a form", error);
      // Fails when an expected form never appeared, leaving its step unplayed.
      Assert.Empty(queue);
    }

    /// <summary>
    /// typeof(T) becomes the key that Drive compares with the top form's runtime type.
    /// </summary>
    internal static KeyValuePair<Type, Action<Form>> Step<T>(Action<T> step) where T : Form
    {
      return new KeyValuePair<Type, Action<Form>>(typeof(T), f => step((T)f));
    }

    /// <summary>
    /// Find searches nested controls too. It throws IndexOutOfRangeException when no button has
    /// that name.
    /// </summary>
    internal static void Click(Form form, string button)
    {
      ((Button)form.Controls.Find(button, true)[0]).PerformClick();
    }

    internal static DataGridView Grid(Form form)
    {
      return (DataGridView)form.Controls.Find("collectionEventTableDataGridView", true)[0];
    }

    /// <summary>
    /// A cell is named by its column plus "Column", for example StartTime gives StartTimeColumn.
    /// </summary>
    private static void Set(DataGridViewRow row, string column, object value)
    {
      row.Cells[column + "Column"].Value = value;
    }

    /// <summary>
    /// mode picks the controls to set. Only "time" checks the time radio button. The threshold box
    /// is checked unless mode is slope, and the slope box unless mode is threshold. For mode
    /// "threshold" this means threshold on and slope off, so StartThreshold is expected true and
    /// StartSlope and ThresholdSlopeLogic false.
    /// </summary>
    [Theory]
    [InlineData("time", "false", "false", "false")]
    [InlineData("threshold", "true", "false", "false")]
    [InlineData("slope", "false", "true", "false")]
    [InlineData("both", "true", "true", "true")]
    public void InitialLayoutWritesTheColumnFlags(string mode, string threshold, string slope, string logic)
    {
      OnUiThread(() =>
      {
        ICollectionEventTableSimulationFMA addIn = new CollectionEventTableSimulationFMA();
        bool ok = false;
        Drive(() => ok = addIn.ShowInitialCollectionEventTableLayoutForm(Method()), Step<InitialCollectionEventTableLayoutForm>(form =>
        {
          ((RadioButton)form.Controls.Find(mode == "time" ? "timeRadioButton" : "peakDetectionRadioButton", true)[0]).Checked = true;
          ((CheckBox)form.Controls.Find("thresholdCheckBox", true)[0]).Checked = mode != "slope";
          ((CheckBox)form.Controls.Find("slopeCheckBox", true)[0]).Checked = mode != "threshold";
          Click(form, "okButton");
        }));
        // Read after Drive returns, once the dialog has closed.
        string xml = addIn.GetMethodParametersXml();
        Assert.True(ok);
        Assert.Equal(threshold, Flag(xml, "StartThresholdColumnVisible"));
        Assert.Equal(slope, Flag(xml, "StartSlopeColumnVisible"));
        Assert.Equal(logic, Flag(xml, "ThresholdSlopeLogicColumnVisible"));
        // DataChannel is expected visible in the three peak-detection modes, and Description in
        // all four.
        Assert.Equal(mode == "time" ? "false" : "true", Flag(xml, "DataChannelColumnVisible"));
        Assert.Equal("true", Flag(xml, "DescriptionColumnVisible"));
      });
    }

    [Fact]
    public void RowsTypedInAreSavedAndLoadedAgain()
    {
      OnUiThread(() =>
      {
        ICollectionEventTableSimulationFMA addIn = new CollectionEventTableSimulationFMA();
        // OK after a row is added and filled in is expected to make the call return true.
        Drive(() => Assert.True(addIn.ShowCollectionEventTableSimulationForm(Method(), Channels)), Step<CollectionEventTableSimulationForm>(form =>
        {
          Get<ToolStripMenuItem>(form, "insertNewRowBelowToolStripMenuItem").PerformClick();
          DataGridViewRow row = Grid(form).Rows[0];
          Set(row, "StartTime", "1.5");
          Set(row, "EndTime", "3.25");
          // The cell is DataChannelsColumn, but the XML element it is written to is DataChannel.
          Set(row, "DataChannels", "PDA 280.0 nm");
          Set(row, "StartThreshold", "2");
          Set(row, "CollectWaste", true);
          Set(row, "Description", "Peak A");
          // This text box is saved as the MinimumVesselsRequired element.
          form.Controls.Find("minimumVesselsRequiredTextBox", true)[0].Text = "4";
          Click(form, "okButton");
        }));
        string xml = addIn.GetMethodParametersXml();
        Assert.Contains("<CollectionEvent><Action>Collect</Action><StartTime>1.5</StartTime><EndTime>3.25</EndTime>", xml);
        Assert.Contains("<DataChannel>PDA 280.0 nm</DataChannel><StartThreshold>2</StartThreshold>", xml);
        Assert.Contains("<CollectWaste>true</CollectWaste>", xml);
        Assert.Equal("4", Flag(xml, "MinimumVesselsRequired"));

        string[] loaded = null;
        // The saved XML is opened again. Cancel makes the call return false.
        Drive(() => Assert.False(addIn.ShowCollectionEventTableSimulationForm(xml, Channels)), Step<CollectionEventTableSimulationForm>(form =>
        {
          DataGridViewRow row = Grid(form).Rows[0];
          loaded = new[] { Grid(form).Rows.Count.ToString(), (string)row.Cells[1].Value, (string)row.Cells[5].Value, (string)row.Cells[19].Value };
          Click(form, "cancelButton");
        }));
        Assert.Equal(new[] { "1", "1.5", "PDA 280.0 nm", "Peak A" }, loaded);
        // Cancel leaves the add-in's XML exactly as the first OK saved it.
        Assert.Equal(xml, addIn.GetMethodParametersXml());
      });
    }

    [Fact]
    public void ShowHideColumnsChangesTheFlagsAndTheColumns()
    {
      OnUiThread(() =>
      {
        ICollectionEventTableSimulationFMA addIn = new CollectionEventTableSimulationFMA();
        bool descriptionShown = true;
        Drive(() => addIn.ShowCollectionEventTableSimulationForm(Method(), Channels),
          Step<CollectionEventTableSimulationForm>(form => form.BeginInvoke((Action)(() => Click(form, "showHideColumnsButton")))),
          Step<ShowHideColumnsForm>(form =>
          {
            CheckedListBox list = (CheckedListBox)form.Controls.Find("columnsCheckedListBox", true)[0];
            // The index is into the dialog's list, not into Columns; the test expects it to hide
            // the Description column.
            list.SetItemChecked(16, false);
            Click(form, "okButton");
          }),
          Step<CollectionEventTableSimulationForm>(form =>
          {
            descriptionShown = Grid(form).Columns["DescriptionColumn"].Visible;
            Click(form, "okButton");
          }));
        Assert.False(descriptionShown);
        Assert.Equal("false", Flag(addIn.GetMethodParametersXml(), "DescriptionColumnVisible"));
        // The other flags are expected to keep their value.
        Assert.Equal("true", Flag(addIn.GetMethodParametersXml(), "FlushColumnVisible"));
      });
    }

    /// <summary>
    /// Each row holds a one-letter description, so the joined text shows the row order. Empty cells
    /// add nothing.
    /// </summary>
    private static string Descriptions(DataGridView grid)
    {
      string text = "";
      foreach (DataGridViewRow row in grid.Rows) text += row.Cells["DescriptionColumn"].Value;
      return text;
    }

    /// <summary>
    /// Copy, cut, insert and delete act on the selection, so exactly one row is left selected.
    /// </summary>
    private static void Select(DataGridView grid, int row)
    {
      grid.ClearSelection();
      grid.Rows[row].Selected = true;
    }

    [Fact]
    public void RowsAreInsertedCutCopiedPastedAndDeleted()
    {
      OnUiThread(() =>
      {
        // The form is shown modeless, so no Drive is needed.
        CollectionEventTableSimulationForm form = new CollectionEventTableSimulationForm(Method(), Channels);
        form.Show();
        DataGridView grid = Grid(form);
        foreach (string description in new[] { "A", "B", "C" })
        {
          Get<ToolStripMenuItem>(form, "insertNewRowBelowToolStripMenuItem").PerformClick();
          Set(grid.Rows[grid.Rows.Count - 1], "Description", description);
          Select(grid, grid.Rows.Count - 1);
        }
        Assert.Equal("ABC", Descriptions(grid));
        // Trace: A is copied and pasted below C, giving ABCA. Cutting B gives ACA. Pasting B above
        // A gives BACA. Deleting the pasted A gives BAC.
        Select(grid, 0);
        Get<ToolStripMenuItem>(form, "copyRowsToolStripMenuItem").PerformClick();
        Select(grid, 2);
        Get<ToolStripMenuItem>(form, "insertRowsBelowToolStripMenuItem").PerformClick();
        Assert.Equal("ABCA", Descriptions(grid));
        Select(grid, 1);
        Get<ToolStripMenuItem>(form, "cutRowsToolStripMenuItem").PerformClick();
        Assert.Equal("ACA", Descriptions(grid));
        Select(grid, 0);
        Get<ToolStripMenuItem>(form, "insertRowsAboveToolStripMenuItem").PerformClick();
        Assert.Equal("BACA", Descriptions(grid));
        Select(grid, 3);
        Get<ToolStripMenuItem>(form, "deleteRowsToolStripMenuItem").PerformClick();
        Assert.Equal("BAC", Descriptions(grid));
        // Row 1 is the first A, which was added through the new-row item; its Action is expected
        // to be Collect.
        Assert.Equal("Collect", grid.Rows[1].Cells["ActionColumn"].Value);
        form.Close();
      });
    }

    /// <summary>
    /// OK keeps the form open and the XML as it was while an entry may not stand.
    /// </summary>
    [Theory]
    [InlineData("EndTime", "1", false)]            // end before start
    [InlineData("EndTime", "1.5", false)]          // end at start
    [InlineData("StartTime", "-1", false)]         // times, fills and widths are not negative
    [InlineData("VesselFill", "-0.5", false)]
    [InlineData("MaxPeakWidth", "-0.1", false)]
    [InlineData("StartThreshold", "abc", false)]   // numbers only
    [InlineData("EndSlope", "-0.5", true)]         // slopes and thresholds may be negative
    [InlineData("StartThreshold", "", true)]       // empty cells stand
    [InlineData("minimumVessels", "1001", false)]  // 0..1000 whole vessels
    [InlineData("minimumVessels", "2.5", false)]
    [InlineData("minimumVessels", "1000", true)]
    public void AnEntryThatMayNotStandIsRefused(string column, string text, bool accepted)
    {
      OnUiThread(() =>
      {
        // The one row runs from 1.5 to 3, so an end time of 1 or 1.5 is refused.
        string xml = Method("<CollectionEvent><Action>Collect</Action><StartTime>1.5</StartTime><EndTime>3</EndTime></CollectionEvent>");
        CollectionEventTableSimulationForm form = new CollectionEventTableSimulationForm(xml, Channels);
        form.Show();
        if (column == "minimumVessels") form.Controls.Find("minimumVesselsRequiredTextBox", true)[0].Text = text;
        else Set(Grid(form).Rows[0], column, text);
        Click(form, "okButton");
        // Only an accepted OK gives DialogResult.OK. A refusal also leaves MethodParametersXml
        // equal to the input.
        Assert.Equal(accepted, form.DialogResult == DialogResult.OK);
        Assert.Equal(accepted, form.MethodParametersXml != xml);
        // Close is called only when OK has not already disposed the form.
        if (!form.IsDisposed) form.Close();
      });
    }

    [Fact]
    public void NumbersAreWrittenInvariantAndShownInTheUsersCulture()
    {
      OnUiThread(() =>
      {
        // German culture uses a comma for decimals. The culture is set only on this test's own
        // thread.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
        CollectionEventTableSimulationForm form = new CollectionEventTableSimulationForm(
          Method("<CollectionEvent><Action>Collect</Action><StartTime>1.5</StartTime><EndTime>3</EndTime></CollectionEvent>"), Channels);
        form.Show();
        // The stored 1.5 is shown as "1,5".
        Assert.Equal("1,5", Grid(form).Rows[0].Cells["StartTimeColumn"].Value);
        Set(Grid(form).Rows[0], "EndTime", "2,75");
        Click(form, "okButton");
        // "2,75" typed in the German culture is expected written as 2.75.
        Assert.Contains("<StartTime>1.5</StartTime><EndTime>2.75</EndTime>", form.MethodParametersXml);
      });
    }

    [Fact]
    public void CollectRowsBecomeTheSimulationsTriggers()
    {
      OnUiThread(() =>
      {
        // Five rows: the Waste row makes no trigger, and the rest are expected sorted by start
        // time, giving 0.2, 1, 3, 3.
        string rows = "<CollectionEvent><Action>Collect</Action><StartTime>1</StartTime><EndTime>2</EndTime></CollectionEvent>" +
          "<CollectionEvent><Action>Waste</Action><StartTime>2</StartTime><EndTime>3</EndTime></CollectionEvent>" +
          "<CollectionEvent><Action>Collect</Action><StartTime>3</StartTime><EndTime>5</EndTime><DataChannel>PDA 254.0 nm</DataChannel>" +
          "<StartThreshold>2</StartThreshold><EndThreshold>1</EndThreshold><ThresholdSlopeLogic>AND</ThresholdSlopeLogic><DataChannelLogic>AND</DataChannelLogic></CollectionEvent>" +
          "<CollectionEvent><Action>Collect</Action><StartTime>3</StartTime><EndTime>5</EndTime><DataChannel>PDA 280.0 nm</DataChannel>" +
          "<StartSlope>0.5</StartSlope><EndSlope>-0.5</EndSlope><DataChannelLogic>OR</DataChannelLogic><CollectWaste>true</CollectWaste></CollectionEvent>" +
          // a row filled in last that comes first in time
          "<CollectionEvent><Action>Collect</Action><StartTime>0.2</StartTime><EndTime>0.8</EndTime></CollectionEvent>";
        CollectionEventTableSimulationForm form = new CollectionEventTableSimulationForm(Method(rows), Channels);
        // The private method is called by reflection on a form that is never shown; the form is
        // disposed at the end.
        List<CollectionTrigger> triggers = (List<CollectionTrigger>)typeof(CollectionEventTableSimulationForm)
          .GetMethod("GetCollectionTriggers", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        Assert.Equal(new[] { 0.2, 1.0, 3.0, 3.0 }, triggers.Select(trigger => trigger.startTime));
        Assert.False(triggers[1].hasDataChannel);
        // AND in ThresholdSlopeLogic is expected to give true, and AND in DataChannelLogic false.
        Assert.True(triggers[2].hasThreshold && !triggers[2].hasSlope && triggers[2].thresholdSlopeLogic && !triggers[2].dataChannelLogic);
        Assert.Equal(2.0, triggers[2].startThreshold);
        // DataChannelLogic OR is expected to give true here, and this row is expected to be marked
        // secondary.
        Assert.True(triggers[3].isSecondary && triggers[3].hasSlope && !triggers[3].hasThreshold && triggers[3].dataChannelLogic && triggers[3].collectWaste);
        Assert.Equal("PDA 280.0 nm", triggers[3].dataChannelDescription);
        form.Dispose();
      });
    }
  }
}
