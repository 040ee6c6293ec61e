using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Talrelor.DALLENOR;
using Xunit;
using static Talrelor.Tests.AddInTests;

namespace Talrelor.Tests
{
  /// <summary>
  /// The chromatography database as the event table reaches it: filling the table from a result's
  /// peaks on the database stand-in, and the simulation's rules that need no WPF.
  /// </summary>
  public class ChromatogramTests
  {
    // Mono's message box is a form of this type.
    private static readonly Type MessageBoxForm = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

    private static string Resource(string name)
    {
      return new ResourceManager("Talrelor.DALLENOR.Properties.Resources", typeof(FillFromChromatogramForm).Assembly).GetString(name);
    }

    private static KeyValuePair<Type, Action<Form>> Message(List<string> messages)
    {
      return new KeyValuePair<Type, Action<Form>>(MessageBoxForm, form =>
      {
        messages.Add((string)MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
        form.Close();
      });
    }

    private static KeyValuePair<Type, Action<Form>> Press<T>(string button) where T : Form
    {
      return Step<T>(form => form.BeginInvoke((Action)(() => Click(form, button))));
    }

    private static KeyValuePair<Type, Action<Form>> Login(string password)
    {
      return Step<EmpowerDatabaseLoginForm>(form =>
      {
        ((ComboBox)form.Controls.Find("databaseDropDown", true)[0]).SelectedItem = "PrepLab";
        form.Controls.Find("userNameTextBox", true)[0].Text = "analyst";
        form.Controls.Find("passwordTextBox", true)[0].Text = password;
        Click(form, "okButton");
      });
    }

    /// <summary>
    /// Runs act on the first tick of a timer of its own at which ready holds.
    /// </summary>
    private static void Once(Func<bool> ready, Action act)
    {
      System.Windows.Forms.Timer wait = new System.Windows.Forms.Timer();
      wait.Interval = 100;
      wait.Tick += delegate
      {
        if (!ready()) return;
        wait.Dispose();
        act();
      };
      wait.Start();
    }

    private static ListView List(Form form, string name)
    {
      return (ListView)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// From the event table: log in (a wrong password is refused), choose a project, a result of
    /// it and its peaks; more than 100 peaks are refused. Each chosen peak becomes a collect row.
    /// </summary>
    [Fact]
    public void ChosenPeaksOfAResultBecomeRows()
    {
      OnUiThread(() =>
      {
        ICollectionEventTableSimulationFMA addIn = new CollectionEventTableSimulationFMA();
        List<string> messages = new List<string>();
        List<string> results = null;
        List<string> peaks = null;
        List<ListViewItem> copies = new List<ListViewItem>();
        Form dialog = null;
        Drive(() => addIn.ShowCollectionEventTableSimulationForm(Method(), Channels),
          Press<CollectionEventTableSimulationForm>("fillFromChromatogramButton"),
          // What the window manager does as the dialog opens (Xvfb runs none): it reads the databases.
          Step<FillFromChromatogramForm>(form => ConsoleHost.Call(form, "OnActivated", EventArgs.Empty)),
          Press<FillFromChromatogramForm>("databaseLoginButton"),
          Login("wrong"),
          Message(messages),
          Press<FillFromChromatogramForm>("databaseLoginButton"),
          Login("collect"),
          Press<FillFromChromatogramForm>("projectSelectButton"),
          Step<EmpowerSelectProjectForm>(form =>
          {
            TreeView tree = (TreeView)form.Controls.Find("projectTreeView", true)[0];
            tree.SelectedNode = tree.Nodes.Find("Purification", false)[0];
            Click(form, "okButton");
          }),
          Step<FillFromChromatogramForm>(form =>
          {
            ListView list = List(form, "resultListView");
            results = list.Items.Cast<ListViewItem>().Select(item => item.SubItems[6].Text).OrderBy(id => id).ToList();
            ListViewItem result = list.Items.Cast<ListViewItem>().First(item => item.SubItems[6].Text == "3003");
            form.BeginInvoke((Action)(() => result.Selected = true));
          }),
          Step<FillFromChromatogramForm>(form =>
          {
            ListView list = List(form, "peaksListView");
            peaks = list.Items.Cast<ListViewItem>().Select(item => item.Text + " " + item.Checked).ToList();
            list.Items.Cast<ListViewItem>().First(item => item.Text == "").Checked = false;
            // No result of the data has more than 100 peaks: copies make 101 checked ones.
            for (int i = 0; i < 98; i++) copies.Add(list.Items.Add((ListViewItem)list.Items[1].Clone()));
            foreach (ListViewItem copy in copies) copy.Checked = true;
            form.BeginInvoke((Action)(() => Click(form, "okButton")));
          }),
          Message(messages),
          // The dialog stays open to take fewer peaks.
          Step<FillFromChromatogramForm>(form =>
          {
            foreach (ListViewItem copy in copies) List(form, "peaksListView").Items.Remove(copy);
            dialog = form;
            Click(form, "okButton");
          }),
          // The dialog's message loop may still run the timer once it has closed: wait for the rows.
          // The table leaves the dialog undisposed; under Mono its finalizer fails after its owner's.
          Step<CollectionEventTableSimulationForm>(form => Once(() => Grid(form).Rows.Count > 0, () =>
          {
            dialog.Dispose();
            Click(form, "okButton");
          })));

        Assert.Equal(new[] { Resource("DatabaseLoginFailure"), Resource("MaxNumPeaksExceeded") }, messages);
        Assert.Equal(new[] { "3001", "3002", "3003" }, results);
        Assert.Equal(new[] { " True", "Impurity A True", "Impurity B True", "Product True" }, peaks);
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(addIn.GetMethodParametersXml());
        Assert.Equal(new[] { "Collect 3.1 3.8 Impurity A", "Collect 10.75 11.75 Impurity B", "Collect 6.1 7.6 Product" },
          xml.SelectNodes("//CollectionEvent").Cast<XmlNode>().Select(row => string.Join(" ",
            new[] { "Action", "StartTime", "EndTime", "Description" }.Select(name => row[name].InnerText))));
      });
    }

    /// <summary>
    /// The simulation's channel list sorts dates as dates and injections as numbers, not as
    /// their text; a second click on the column turns the order round.
    /// </summary>
    [Fact]
    public void ChannelListSortsByTheKindOfValueInTheColumn()
    {
      ListViewItem earlier = new ListViewItem(new[] { "A", new DateTime(2023, 12, 31, 9, 41, 0).ToString(), "10" });
      ListViewItem later = new ListViewItem(new[] { "B", new DateTime(2024, 1, 1, 10, 2, 0).ToString(), "9" });
      ChannelsListViewColumnSorter sorter = new ChannelsListViewColumnSorter();
      sorter.Column = 1;
      sorter.DataType = ChannelsListViewColumnSorter.DataTypes.Date;
      Assert.True(sorter.Compare(earlier, later) < 0);
      sorter.Column = 2;
      sorter.DataType = ChannelsListViewColumnSorter.DataTypes.Float;
      Assert.True(sorter.Compare(earlier, later) > 0);
      sorter.SortOrder = SortOrder.Descending;
      Assert.True(sorter.Compare(earlier, later) < 0);
      sorter.Column = 0;
      sorter.DataType = ChannelsListViewColumnSorter.DataTypes.String;
      Assert.True(sorter.Compare(earlier, later) > 0);
    }
  }
}
