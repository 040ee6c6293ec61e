/*
 * Lets a user pick channels from a database project through the MillenniumToolkit objects, and
 * plots their data together with the fraction collection that a client's triggers would produce.
 * Activation starts a chain of dialogs: database login first, then project choice. After that,
 * FetchChannelsThread loads the channel rows on a worker thread while the UI thread keeps pumping
 * messages. Checking rows brings collectionDataChannels in line with the checks, loads their
 * points on a second worker thread, and builds plot channels and copy menu items.
 * UpdateFractionSimulationPlot turns the triggers into a sorted list of start/end action pairs
 * (time, then peak, then waste) and draws them as colored ranges. SetCollectionTriggers may be
 * called before or while the form is shown, and redraws only as much as has changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Talrelor.UI.Plotting;
using SortOrder = System.Windows.Forms.SortOrder;
using Talrelor.UI.Plotting.SimulationPlot;
using Microsoft.Samples;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The attribute exposes the form to COM. As IPointPropertyCalculator it supplies the text for
    /// a plotted point through GeneratePointPropertyString, and the constructor points the plot at
    /// this instance.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SimulationForm : ConsoleForm, IPointPropertyCalculator
    {
        /// <summary>
        /// Upper limit on checked rows in the channel list. ChannelsListView_ItemChecked counts the
        /// checked rows and undoes any check that brings the count to 9 or more.
        /// </summary>
        private const int SelectedChannelCountMaximum = 8;
        /// <summary>
        /// Shortest gap that CreatePeakDetectionCollectionActions keeps between a start and the
        /// action after it: 1/120 min, i.e. 0.5 s. A pair whose second action comes sooner is
        /// removed.
        /// </summary>
        private const double MinimumPeakWidthMin = 0.008333333333333333;
        /// <summary>
        /// Shortest waste segment, 0.03 min (1.8 s). CreateWasteCollectionActions compares gaps
        /// against it, using &gt; before a peak start and &gt;= at window ends and between windows.
        /// </summary>
        private const double ShortestCollectionDurationMin = 0.030000000000000002;

        /// <summary>
        /// True until the first Activated event. While true, SetCollectionTriggers only stores its
        /// arguments; the first activation clears it and opens the login dialog.
        /// </summary>
        private bool firstActivation = true;
        /// <summary>
        /// Names offered in the login dialog, filled by GetDatabases; stays null when that fetch
        /// fails.
        /// </summary>
        private string[] databases = null;
        /// <summary>
        /// The user name, password, database and project make up the session. LoginToDatabase reads
        /// these fields for every login, including the ones each worker thread opens, so they must
        /// stay set while channels or data are fetched.
        /// </summary>
        private string userName = "";
        private string password = "";
        private string database = "";
        /// <summary>
        /// Project names from GetProjects. The project field stays empty between a database login
        /// and the project choice, and is passed to Login in that state.
        /// </summary>
        private string[] projects = null;
        private string project = "";
        /// <summary>
        /// Field names requested from the toolkit and read back from each channel. The constructor
        /// replaces these English defaults for some UI languages, so fetch and row code must read
        /// these members rather than literal names.
        /// </summary>
        private string channelFieldName = "Channel";
        private string channelDescriptionFieldName = "ChannelDescription";
        private string channelIdFieldName = "ChannelId";
        private string channelTypeFieldName = "ChannelType";
        private string dataEndFieldName = "DataEnd";
        private string dataStartFieldName = "DataStart";
        private string dateAcquiredFieldName = "DateAcquired";
        private string injectionFieldName = "Injection";
        private string sampleNameFieldName = "SampleName";
        private string vialFieldName = "Vial";
        /// <summary>
        /// Channels of the chosen project whose type is channel or trigger. FetchChannelsThread
        /// writes this list on a worker thread; the UI thread reads it only after that thread has
        /// ended.
        /// </summary>
        private List<MillenniumToolkit.Channel> empowerToolkitChannels = new List<MillenniumToolkit.Channel>();
        /// <summary>
        /// Master list of every row built for the project. The list view shows a filtered subset of
        /// these same objects, so a row's Checked state survives filtering and full redraws.
        /// </summary>
        private List<ListViewItem> channelsListViewItems = new List<ListViewItem>();
        /// <summary>
        /// Sorter shared with the list view. ChannelsListView_ColumnClick changes its column, data
        /// type and order before calling Sort.
        /// </summary>
        private ChannelsListViewColumnSorter channelsListViewColumnSorter = null;
        /// <summary>
        /// One entry per checked channel, holding its data points, plot color, plot channel and
        /// hover index. UpdateUIOnChannelSelection keeps it in step with the checks; plot channels
        /// and menu items are matched to entries by description.
        /// </summary>
        private List<CollectionDataChannel> collectionDataChannels = new List<CollectionDataChannel>();
        /// <summary>
        /// Trigger list held by reference exactly as passed to SetCollectionTriggers. Together with
        /// the waste flag and flow rate it drives the action calculation.
        /// </summary>
        private List<CollectionTrigger> collectionTriggers = new List<CollectionTrigger>();
        private bool collectWasteBetweenWindows = false;
        private double collectionFlowRateMlMin = 0.0;
        /// <summary>
        /// Flat list of action pairs: each even index holds a start and the next index its end.
        /// SortCollectionActions orders pairs by start time, and every reader steps through the
        /// list by two.
        /// </summary>
        private List<CollectionAction> collectionActions = new List<CollectionAction>();
        /// <summary>
        /// Time of the point the plot last asked about. GeneratePointPropertyString sets it and the
        /// Copy time menu item copies it.
        /// </summary>
        private double simulationPlotHoverTimeMin = 0.0;
        /// <summary>
        /// Help context that was in force before this form was activated. It is saved on Activated
        /// and restored on Deactivate.
        /// </summary>
        private string helpFileName = "";
        private string helpKeyword = "";

        /// <summary>
        /// Creates a SimulationForm object.
        /// </summary>
        public SimulationForm()
        {
            // Any exception is logged and swallowed, so a failure part way through leaves the form
            // set up only as far as the failing step.
            try
            {
                // Logging is started first so that the catch below can record a failure in any
                // later step.
                TraceLog.Initialize("DallenorConsoleLog.txt", true);
                ConsoleFontDef.Facade = ConsoleFacadeType.Wfma;

                DallenorResources.SetCulture();

                InitializeComponent();

                // A neutral "en" UI culture is widened to en-US for formatting and parsing, such
                // as the acquisition dates in the channel list. Other cultures are left unchanged.
                if (System.Globalization.CultureInfo.CurrentUICulture.Name == "en") System.Threading.Thread.CurrentThread.CurrentCulture =
                    new System.Globalization.CultureInfo("en-US");

                // Recolors the form and, recursively, the console controls inside it.
                // SetControlBackgroundColor decides which kinds of control are touched.
                SetFormBackgroundColor(Color.FromKnownColor(KnownColor.Control));

                // create the ListView column sorter and associate it with the list
                channelsListViewColumnSorter = new ChannelsListViewColumnSorter();
                // The list starts sorted by acquisition date, newest first.
                channelsListViewColumnSorter.Column = (int)ChannelsListViewColumns.DateAcquiredColumn;
                channelsListViewColumnSorter.DataType = ChannelsListViewColumnSorter.DataTypes.Date;
                channelsListViewColumnSorter.SortOrder = SortOrder.Descending;
                channelsListView.ListViewItemSorter = channelsListViewColumnSorter;

                fractionSimulationPlot.ContextMenu = new ContextMenu();// controls what menu item(s) appear on the display window's context menu = right-click menu
                // The designer code leaves DataModel null, so the plot gets a fresh model here.
                // Every later method reaches plot channels and fraction ranges through this model.
                fractionSimulationPlot.DataModel = new SimulationModel();
                // The plot calls back into this form's GeneratePointPropertyString to get the text
                // for a point.
                fractionSimulationPlot.PointPropertyCalculator = this;

                // Languages not listed keep the English field names from the field initializers.
                // FetchChannelsThread requests fields by these names, so each value has to match
                // the name the data source uses for that language.
                switch (DallenorResources.Language)
                {
                    case DallenorResources.LocalLanguage.Chinese:
                        channelFieldName = "通道";
                        channelDescriptionFieldName = "通道说明";
                        channelIdFieldName = "通道ID";
                        channelTypeFieldName = "通道类型";
                        dataEndFieldName = "数据结束";
                        dataStartFieldName = "数据开始";
                        dateAcquiredFieldName = "采集日期";
                        injectionFieldName = "进样";
                        sampleNameFieldName = "样品名称";
                        vialFieldName = "样品瓶";
                        break;
                    case DallenorResources.LocalLanguage.Japanese:
                        channelFieldName = "チャンネル";
                        channelDescriptionFieldName = "チャンネルの説明";
                        channelIdFieldName = "チャンネルID";
                        channelTypeFieldName = "チャンネルの種類";
                        dataEndFieldName = "データ終了";
                        dataStartFieldName = "データ開始";
                        dateAcquiredFieldName = "分析日";
                        injectionFieldName = "注入＃";
                        sampleNameFieldName = "サンプル名";
                        vialFieldName = "バイアル";
                        break;
                    case DallenorResources.LocalLanguage.Korean:
                        channelFieldName = "채널";
                        channelDescriptionFieldName = "채널설명";
                        channelIdFieldName = "채널ID";
                        channelTypeFieldName = "채널타입";
                        dataEndFieldName = "데이터끝";
                        dataStartFieldName = "데이터시작";
                        dateAcquiredFieldName = "수집날짜";
                        injectionFieldName = "주입";
                        sampleNameFieldName = "샘플이름";
                        vialFieldName = "바이알";
                        break;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Sets the current collection triggers.
        /// This function can be called by a client application before the simulation form is shown
        /// to initialize the simulation from a method, or it can be called by a client application
        /// while the simulation form is shown to update the simulation as a method changes.
        /// </summary>
        public void SetCollectionTriggers(List<CollectionTrigger> _collectionTriggers, bool _collectWasteBetweenWindows,
            double _collectionFlowRateMlMin)
        {
            try
            {
                // There are two levels of change. A different set of trigger channel names needs a
                // new channel set and fresh data; any other change to triggers, the waste flag or
                // the flow rate only needs the plot redrawn.
                bool collectionParametersChanged = false;
                bool collectionTriggersChanged = false;

                // Change detection runs only once a project's channels are loaded, which is when
                // the list view is enabled. Before that both flags stay false and the new values
                // are simply stored.
                if (!firstActivation && channelsListView.Enabled)
                {
                    // Compares the non-empty channel descriptions as multisets: counts first, then
                    // the sorted lists item by item. Example: old {B, A} and new {A, B} sort to
                    // the same list, so no channel change is found.
                    List<string> oldNames = new List<string>();
                    for (int i = 0; i < collectionTriggers.Count; i++)
                        if (collectionTriggers[i].dataChannelDescription.Length > 0) oldNames.Add(collectionTriggers[i].dataChannelDescription);// add the non-empty ones' description

                    List<string> newNames = new List<string>();
                    for (int i = 0; i < _collectionTriggers.Count; i++)
                        if (_collectionTriggers[i].dataChannelDescription.Length > 0) newNames.Add(_collectionTriggers[i].dataChannelDescription);//add the non-empty ones' description

                    if (oldNames.Count != newNames.Count)
                        collectionParametersChanged = true;
                    else
                    {
                        oldNames.Sort();// put them alphabetically
                        newNames.Sort();
                        for (int i = 0; i < oldNames.Count; i++)
                            if (oldNames[i] != newNames[i]) // if an old trigger name is not equal to a new trigger name:
                            {
                                collectionParametersChanged = true;
                                break;
                            }
                    }

                    // Triggers are compared position by position with CollectionTrigger's !=
                    // operator, so a reordered list counts as changed.
                    if (collectionTriggers.Count != _collectionTriggers.Count)
                        collectionTriggersChanged = true;// then yes, the triggers were changed
                    else
                    {
                        for (int i = 0; i < collectionTriggers.Count; i++)
                            if (collectionTriggers[i] != _collectionTriggers[i])// if a trigger was altered,
                            {
                                collectionTriggersChanged = true;
                                break;
                            }
                    }

                    if (collectWasteBetweenWindows != _collectWasteBetweenWindows // flag is changed, OR 
                        || collectionFlowRateMlMin != _collectionFlowRateMlMin)// flow rate is different
                    {
                        collectionTriggersChanged = true;
                    }
                }

                // The client's list is kept by reference, not copied.
                collectionTriggers = _collectionTriggers;
                collectWasteBetweenWindows = _collectWasteBetweenWindows;
                collectionFlowRateMlMin = _collectionFlowRateMlMin;

                // UpdateUIOnChannelSelection redraws the plot as well, so the plot-only branch is
                // needed only when the channel set is unchanged. Before the first activation
                // nothing is redrawn, because the login flow builds everything later.
                if (!firstActivation)
                {
                    if (collectionParametersChanged) // if there was any datachannel change:
                        UpdateUIOnChannelSelection();// reselect datachannels
                    else if (collectionTriggersChanged) UpdateFractionSimulationPlot();
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void SimulationForm_Activated(object sender, System.EventArgs e)
        {
            try
            {
                // The help context in force before activation is saved first, so
                // SimulationForm_Deactivate can restore it. Then this form's own topic is set.
                F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
                F1HelpFilter.SetHelpID(this, "", "/prepare/simulate_fraction_collection.htm", "wfma.chm");

                // The flag is cleared before the login chain starts, so later activations never
                // open it again.
                if (firstActivation)
                {
                    firstActivation = false;
                    DatabaseLoginButton_Click(this, new EventArgs());
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void DatabaseLoginButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Fills databases. If that fails, the dialog receives null.
                GetDatabases();

                EmpowerDatabaseLoginForm databaseLoginForm = new EmpowerDatabaseLoginForm(userName, password, databases, database);
                // Cancel leaves the credentials, project and UI as they were.
                if (databaseLoginForm.ShowDialog() == DialogResult.OK)
                {
                    userName = databaseLoginForm.UserName;
                    password = databaseLoginForm.Password;
                    database = databaseLoginForm.Database;
                    // Any earlier project is dropped, so the test login below uses the database
                    // alone.
                    project = "";

                    MillenniumToolkit.Project empowerToolkit = new MillenniumToolkit.Project();
                    // A successful test login resets the UI to the database-only state and opens
                    // the project dialog straight away. A failure, already reported by
                    // LoginToDatabase, resets the UI to the logged-out state.
                    if (LoginToDatabase(ref empowerToolkit)) // if the login works:
                    {
                        UpdateUIOnDatabaseLogin();
                        ProjectSelectButton_Click(this, new EventArgs());// continue with loading the project(s)
                    }
                    else UpdateUIOnDatabaseLogout();
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void ProjectSelectButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // GetProjects logs in with the current settings. The first time after a database
                // login, project is still empty.
                GetProjects();

                EmpowerSelectProjectForm selectProjectForm = new EmpowerSelectProjectForm(projects, project);
                if (selectProjectForm.ShowDialog() == DialogResult.OK)
                {
                    project = selectProjectForm.Project;

                    MillenniumToolkit.Project empowerToolkit = new MillenniumToolkit.Project();
                    // Logging in with the chosen project checks that it works. On failure the
                    // project is cleared and the database login retried, so the UI falls back to
                    // the database-only state, or to logged out if that also fails. Each failed
                    // attempt shows its own message.
                    if (LoginToDatabase(ref empowerToolkit))
                    {
                        UpdateUIOnProjectSelection();
                    }
                    else
                    {
                        project = "";
                        if (LoginToDatabase(ref empowerToolkit)) UpdateUIOnDatabaseLogin();
                        else UpdateUIOnDatabaseLogout();
                    }
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void ChannelsListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // Clicking the already sorted column again flips the order. Clicking another
                // column sorts it ascending, with a comparison type suited to its content.
                if (e.Column == channelsListViewColumnSorter.Column)// If you clicked on the column header that is currently sorted again:
                {
                    if (channelsListViewColumnSorter.SortOrder == SortOrder.Ascending)// reverse the sort order:
                        channelsListViewColumnSorter.SortOrder = SortOrder.Descending;

                    else channelsListViewColumnSorter.SortOrder = SortOrder.Ascending;
                }
                else
                {
                    channelsListViewColumnSorter.Column = e.Column;// If you clicked on the other column header, switch from your sorting-by method to this one
                    // Sample name, vial, channel and description compare as strings; injection and
                    // channel id compare as numbers; the acquisition date compares as a date.
                    if (e.Column == (int)ChannelsListViewColumns.SampleNameColumn)
                        channelsListViewColumnSorter.DataType =
                            ChannelsListViewColumnSorter.DataTypes.String;

                    else if (e.Column == (int)ChannelsListViewColumns.VialColumn)
                        channelsListViewColumnSorter.DataType =
                            ChannelsListViewColumnSorter.DataTypes.String;

                    else if (e.Column == (int)ChannelsListViewColumns.InjectionColumn)
                        channelsListViewColumnSorter.DataType =
                            ChannelsListViewColumnSorter.DataTypes.Float;

                    else if (e.Column == (int)ChannelsListViewColumns.DateAcquiredColumn)
                        channelsListViewColumnSorter.DataType =
                            ChannelsListViewColumnSorter.DataTypes.Date;

                    else if (e.Column == (int)ChannelsListViewColumns.ChannelColumn)
                        channelsListViewColumnSorter.DataType =
                            ChannelsListViewColumnSorter.DataTypes.String;

                    else if (e.Column == (int)ChannelsListViewColumns.ChannelDescriptionColumn)
                        channelsListViewColumnSorter.DataType =
                            ChannelsListViewColumnSorter.DataTypes.String;

                    else if (e.Column == (int)ChannelsListViewColumns.ChannelIdColumn)
                        channelsListViewColumnSorter.DataType =
                            ChannelsListViewColumnSorter.DataTypes.Float;

                    channelsListViewColumnSorter.SortOrder = SortOrder.Ascending;
                }

                // Sort re-applies the sorter to the rows currently in the list view.
                channelsListView.Sort();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void ChannelsListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // Only a new check is limited; an uncheck goes straight on to the channel update.
                if (e.Item.Checked)
                {
                    // Counts the checked rows among those currently shown in the list view.
                    int numChecked = 0;
                    for (int i = 0; i < channelsListView.Items.Count; i++)
                        if (channelsListView.Items[i].Checked) numChecked++;
                    if (numChecked > SelectedChannelCountMaximum)
                    {
                        MessageBox.Show(string.Format(Talrelor.DALLENOR.Properties.Resources.OnlyXChannelsMayBeSelectedAtOnce, SelectedChannelCountMaximum),
                            Talrelor.DALLENOR.Properties.Resources.Simulation,
                            MessageBoxButtons.OK);
                        // Undoing the check can raise ItemChecked again with the item unchecked,
                        // which runs the channel update for the restored selection. This call then
                        // returns without a second update.
                        e.Item.Checked = false;
                        return;
                    }

                    // Keeps one checked row per channel description: the first other checked row
                    // in the master list with the same description text is unchecked. The SubItem
                    // reference test skips the row just checked. Example: checking a second row
                    // described X unchecks the earlier X row, even if that row is filtered out of
                    // view.
                    for (int i = 0; i < channelsListViewItems.Count; i++)
                        if (channelsListViewItems[i].Checked && channelsListViewItems[i].SubItems[(int)ChannelsListViewColumns.ChannelDescriptionColumn].Text ==
                            e.Item.SubItems[(int)ChannelsListViewColumns.ChannelDescriptionColumn].Text &&
                            channelsListViewItems[i].SubItems[(int)ChannelsListViewColumns.ChannelDescriptionColumn] !=
                            e.Item.SubItems[(int)ChannelsListViewColumns.ChannelDescriptionColumn])
                        {
                            channelsListViewItems[i].Checked = false;
                            break;
                        }
                }

                // Runs after every check or uncheck and reloads the plotted channels.
                UpdateUIOnChannelSelection();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void ChannelsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Nothing is plotted, so there is nothing to highlight.
                if (fractionSimulationPlot.DataModel.Channels.Count == 0) return;

                // Each plot channel first gets its own color back, matched by description, so at
                // most one channel ends up highlighted.
                for (int i = 0; i < fractionSimulationPlot.DataModel.Channels.Count; i++)
                    for (int j = 0; j < collectionDataChannels.Count; j++)
                        if (fractionSimulationPlot.DataModel.Channels[i].Description == collectionDataChannels[j].description)
                        {
                            fractionSimulationPlot.DataModel.Channels[i].Color = collectionDataChannels[j].simulationPlotColor;
                            break;
                        }

                // The selected row's channel is drawn in black if it is plotted. Black is also
                // GetUnusedPlotColor's fallback.
                if (channelsListView.SelectedItems.Count > 0)
                {
                    string channelDescription = channelsListView.SelectedItems[0].SubItems[(int)ChannelsListViewColumns.ChannelDescriptionColumn].Text;
                    for (int i = 0; i < fractionSimulationPlot.DataModel.Channels.Count; i++)
                        if (fractionSimulationPlot.DataModel.Channels[i].Description == channelDescription)
                        {
                            fractionSimulationPlot.DataModel.Channels[i].Color = System.Windows.Media.Colors.Black;
                            break;
                        }
                }

                // Takes the first channel out and puts it back at index 0, leaving content and
                // order unchanged before the plot is refreshed.
                Channel channel = fractionSimulationPlot.DataModel.Channels[0];
                fractionSimulationPlot.DataModel.Channels.RemoveAt(0);
                fractionSimulationPlot.DataModel.Channels.Insert(0, channel);

                fractionSimulationPlot.Update();
                fractionSimulationPlot.Invalidate();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void ShowAllChannelsRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // CheckedChanged also fires on the button being unchecked; only the newly checked
                // button rebuilds the list.
                if (showAllChannelsRadioButton.Checked) UpdateChannelsListView(true);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void ShowSelectedChannelsRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (showSelectedChannelsRadioButton.Checked) UpdateChannelsListView(true);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void ShowMatchingChannelsRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // With an empty filter the list is left as it is. A later Update shows all rows,
                // because the filter applies only to non-empty text.
                if (showMatchingChannelsRadioButton.Checked && showMatchingChannelsTextBox.Text.Length > 0) UpdateChannelsListView(true);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void UpdateButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Re-applies the current filter mode and text. Pressing Enter in the filter box
                // also reaches this through ProcessCmdKey.
                UpdateChannelsListView(true);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void CopyTimeMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the last hovered time to three decimals, formatted with
                // DallenorResources.NumericFormat. The result is 0.000 before any hover or after a
                // hover off the data.
                Clipboard.SetText(simulationPlotHoverTimeMin.ToString("F3", DallenorResources.NumericFormat));
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void CopyThresholdMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Each threshold item carries its channel's description in Tag, set in
                // UpdateUIOnChannelSelection. The first entry with that description is used.
                MenuItem menuItem = sender as MenuItem;
                if (menuItem == null || menuItem.Tag == null) return;
                foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)
                    if (collectionDataChannel.description == (string)menuItem.Tag)
                    {
                        float threshold = 0.0f;
                        // The hover index is set by GeneratePointPropertyString. If it is out of
                        // range for this entry's points, 0.000 is copied.
                        if (collectionDataChannel.simulationPlotHoverDataPointIndex >= 0 &&
                            collectionDataChannel.simulationPlotHoverDataPointIndex < collectionDataChannel.collectionDataPoints.Count)
                        {
                            threshold = (float)collectionDataChannel.collectionDataPoints[collectionDataChannel.simulationPlotHoverDataPointIndex].threshold;
                        }
                        Clipboard.SetText(threshold.ToString("F3", DallenorResources.NumericFormat));
                        return;
                    }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void CopySlopeMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same lookup as CopyThresholdMenuItem_Click, but copies the slope at the hover
                // index.
                MenuItem menuItem = sender as MenuItem;
                if (menuItem == null || menuItem.Tag == null) return;
                foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)
                    if (collectionDataChannel.description == (string)menuItem.Tag)
                    {
                        float slope = 0.0f;
                        if (collectionDataChannel.simulationPlotHoverDataPointIndex >= 0 &&
                            collectionDataChannel.simulationPlotHoverDataPointIndex < collectionDataChannel.collectionDataPoints.Count)
                        {
                            slope = (float)collectionDataChannel.collectionDataPoints[collectionDataChannel.simulationPlotHoverDataPointIndex].slope;
                        }
                        Clipboard.SetText(slope.ToString("F3", DallenorResources.NumericFormat));
                        return;
                    }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void HelpButton_Click(object sender, System.EventArgs e)
        {
            // Shows the help topic set in SimulationForm_Activated.
            F1HelpFilter.ShowContextHelp();
        }

        private void HideButton_Click(object sender, System.EventArgs e)
        {
            // Hides rather than closes, so the form and its loaded state remain for the next Show
            // and for later SetCollectionTriggers calls.
            Hide();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Enter in the filter box runs the Update button's action. Returning true consumes
                // the key.
                if (keyData == Keys.Return && showMatchingChannelsTextBox.Focused)
                {
                    UpdateButton_Click(this, new EventArgs());
                    return true;
                }
                // F1 opens context help wherever the focus is in the form.
                if (keyData == Keys.F1)
                {
                    F1HelpFilter.ShowContextHelp();
                    return true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }

            // Other keys, and any key after an exception, go on to the base handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SimulationForm_Deactivate(object sender, System.EventArgs e)
        {
            // Puts back the help context saved on activation.
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
        }

        /// <summary>
        /// Connects to the Empower database "server" and fetches a list of databases
        /// to which the user may log in.
        /// </summary>
        /// <returns>True if the database list was fetched;
        /// false if an exception was caught when fetching the database list.
        /// </returns>
        private bool GetDatabases()
        {
            try
            {
                // The list is cleared first, so on failure it is null rather than stale.
                databases = null;

                MillenniumToolkit.Project millenniumToolkitProject = new MillenniumToolkit.Project();
                // Reads the Services property of a fresh Project object as a string array, before
                // any login is made.
                databases = (string[])millenniumToolkitProject.Services;

                return true;
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }

            return false;
        }

        /// <summary>
        /// Logs in to the an Empower database and project.
        /// </summary>
        /// <param name="empowerToolkit">An Empower ToolKit object.</param>
        /// <returns>True if the user logged in; false otherwise.</returns>
        private bool LoginToDatabase(ref MillenniumToolkit.Project empowerToolkit)
        {
            // Each login uses the four session fields, not arguments; the object passed by ref is
            // the one that gets logged in. A failure is shown to the user in a message box, the
            // exception is dropped, and false is returned.
            try
            {
                empowerToolkit.Login(database, project, userName, password);

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(Talrelor.DALLENOR.Properties.Resources.DatabaseLoginFailure,
                    Talrelor.DALLENOR.Properties.Resources.Simulation,
                    MessageBoxButtons.OK);
            }

            return false;
        }

        /// <summary>
        /// Fetches the list of projects for an Empower database;
        /// before calling this function the "application" portion of
        /// "server" should have been set to the database (of any name).
        /// </summary>
        /// <returns>True if the project list was fetched;
        /// false if an exception was caught when fetching the project list.
        /// </returns>
        private bool GetProjects()
        {
            try
            {
                // Cleared first, so on failure projects is null.
                projects = null;

                MillenniumToolkit.Project millenniumToolkitProject = new MillenniumToolkit.Project();
                // The Names of a Project logged in with the current database and project fields
                // give the list. A failed login returns false after LoginToDatabase has shown its
                // message.
                if (LoginToDatabase(ref millenniumToolkitProject))
                {
                    projects = (string[])millenniumToolkitProject.Names;
                    return true;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }

            return false;
        }

        private void FetchChannelsThread()
        {
            try
            {
                // Runs on a worker thread started by UpdateUIOnProjectSelection, which waits for
                // it to end. It logs in on its own Project object.
                empowerToolkitChannels.Clear();

                MillenniumToolkit.Project empowerToolkit = new MillenniumToolkit.Project();
                if (!LoginToDatabase(ref empowerToolkit)) return;

                // Fields are requested by name using the members the constructor may have
                // localized. All fields later read from each channel are listed here.
                MillenniumToolkit.Fields fields = new MillenniumToolkit.Fields();
                fields.Type = MillenniumToolkit.mtkFieldType.mtkFieldTypeName;
                fields.Add(channelFieldName);
                fields.Add(channelDescriptionFieldName);
                fields.Add(channelIdFieldName);
                fields.Add(channelTypeFieldName);
                fields.Add(dataEndFieldName);
                fields.Add(dataStartFieldName);
                fields.Add(dateAcquiredFieldName);
                fields.Add(injectionFieldName);
                fields.Add(sampleNameFieldName);
                fields.Add(vialFieldName);

                MillenniumToolkit.ChannelViewer channelViewer = new MillenniumToolkit.ChannelViewer();
                // With no criteria, every channel of the project is fetched unformatted and then
                // filtered by type below.
                channelViewer.Criteria = MillenniumToolkit.mtkCriteria.mtkCriteriaNone;
                channelViewer.Fields = fields;
                channelViewer.FormatData = false;
                MillenniumToolkit.Channels channels = channelViewer.Fetch();

                if (channels != null)
                    for (int i = 0; i < channels.Count; i++)
                    {
                        MillenniumToolkit.Channel channel = (MillenniumToolkit.Channel)channels.Item(i);
                        MillenniumToolkit.mtkChannelType channelType = (MillenniumToolkit.mtkChannelType)channel.Get(channelTypeFieldName);
                        // Only the channel and trigger types are kept.
                        if (channelType == MillenniumToolkit.mtkChannelType.mtkChannelTypeChannel
                            || channelType == MillenniumToolkit.mtkChannelType.mtkChannelTypeTrigger)
                        {
                            empowerToolkitChannels.Add(channel);
                        }
                    }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
                // On any failure the list is emptied, so the project shows no channels rather than
                // a partial list.
                empowerToolkitChannels.Clear();
            }
        }

        private void FetchChannelsDataThread()
        {
            try
            {
                // Runs on a worker thread started by UpdateUIOnChannelSelection. It reloads every
                // entry in collectionDataChannels, including entries loaded earlier.
                MillenniumToolkit.Project empowerToolkit = new MillenniumToolkit.Project();
                if (!LoginToDatabase(ref empowerToolkit)) return;

                foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)
                {
                    // Points are cleared first, so an entry whose fetch fails stays empty. An
                    // exception ends the whole loop, and later entries keep the points they had.
                    collectionDataChannel.collectionDataPoints.Clear();

                    MillenniumToolkit.Chrom empowerToolkitChrom = new MillenniumToolkit.Chrom();
                    empowerToolkitChrom.Ids.Add(collectionDataChannel.empowerToolkitChannel.ID);
                    // Called with -1, -1. The result is an object array whose first element holds
                    // the x values and second the y values, both as float arrays.
                    Object empowerToolkitGetChromReturnValue = empowerToolkitChrom.GetChrom(-1, -1);
                    float[] xArray = (float[])(((Object[])empowerToolkitGetChromReturnValue)[0]);
                    float[] yArray = (float[])(((Object[])empowerToolkitGetChromReturnValue)[1]);
                    // Each x becomes a point's time in minutes and each y its threshold. The loop
                    // runs over xArray's length, so yArray must be at least that long.
                    for (int i = 0; i < xArray.GetLength(0); i++)
                    {
                        CollectionDataPoint collectionDataPoint = new CollectionDataPoint();
                        collectionDataPoint.timeMin = xArray[i];
                        collectionDataPoint.threshold = yArray[i];
                        collectionDataChannel.collectionDataPoints.Add(collectionDataPoint);
                    }

                    // Slopes are computed from the complete point list, so this runs only after
                    // every point is added.
                    collectionDataChannel.CalculateSlopes();
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void SetFormBackgroundColor(Color color)
        {
            BackColor = color;
            // Only direct children are passed here; SetControlBackgroundColor goes deeper.
            foreach (Control control in Controls)
                SetControlBackgroundColor(control, color);
        }

        private void SetControlBackgroundColor(Control control, Color color)
        {
            // Console buttons, check boxes, labels and radio buttons take the color, and their
            // children are not visited. Group boxes take it and are searched. A DataGridView gets
            // BackgroundColor and is not searched. Any other container keeps its own color, but
            // its children are visited.
            if (control is ConsoleButton || control is ConsoleCheckBox ||
                control is ConsoleLabel || control is ConsoleRadioButton) control.BackColor = color;
            else
            {
                if (control is ConsoleGroupBox) control.BackColor = color;
                else if (control is DataGridView)
                {
                    ((DataGridView)control).BackgroundColor = color;
                    return;
                }

                foreach (Control subControl in control.Controls)
                    SetControlBackgroundColor(subControl, color);
            }
        }

        private void UpdateUIOnDatabaseLogout()
        {
            try
            {
                // Logged-out state: only the login and Hide buttons work. Every channel, data and
                // action list is emptied before the list and plot are redrawn empty.
                databaseTextBox.Text = "";
                databaseLoginButton.Enabled = true;
                projectTextBox.Text = "";
                projectSelectButton.Enabled = false;
                channelsListView.Items.Clear();
                channelsListView.Enabled = false;
                // Setting Checked can raise CheckedChanged, which rebuilds the list; it is rebuilt
                // again below in any case.
                showAllChannelsRadioButton.Checked = true;
                showAllChannelsRadioButton.Enabled = false;
                showSelectedChannelsRadioButton.Checked = false;
                showSelectedChannelsRadioButton.Enabled = false;
                showMatchingChannelsRadioButton.Checked = false;
                showMatchingChannelsRadioButton.Enabled = false;
                showMatchingChannelsTextBox.Enabled = false;
                fractionSimulationPlot.DataModel.Channels.Clear();
                fractionSimulationPlot.ContextMenu.MenuItems.Clear();
                hideButton.Enabled = true;
                empowerToolkitChannels.Clear();
                channelsListViewItems.Clear();
                collectionDataChannels.Clear();
                collectionActions.Clear();
                UpdateChannelsListView(true);
                UpdateFractionSimulationPlot();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void UpdateUIOnDatabaseLogin()
        {
            try
            {
                // Same reset as logout, except that the database name is shown and project
                // selection is enabled.
                databaseTextBox.Text = database;
                databaseLoginButton.Enabled = true;
                projectTextBox.Text = "";
                projectSelectButton.Enabled = true;
                channelsListView.Items.Clear();
                channelsListView.Enabled = false;
                showAllChannelsRadioButton.Checked = true;
                showAllChannelsRadioButton.Enabled = false;
                showSelectedChannelsRadioButton.Checked = false;
                showSelectedChannelsRadioButton.Enabled = false;
                showMatchingChannelsRadioButton.Checked = false;
                showMatchingChannelsRadioButton.Enabled = false;
                showMatchingChannelsTextBox.Enabled = false;
                fractionSimulationPlot.DataModel.Channels.Clear();
                fractionSimulationPlot.ContextMenu.MenuItems.Clear();
                hideButton.Enabled = true;
                empowerToolkitChannels.Clear();
                channelsListViewItems.Clear();
                collectionDataChannels.Clear();
                collectionActions.Clear();
                UpdateChannelsListView(true);
                UpdateFractionSimulationPlot();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void UpdateUIOnProjectSelection()
        {
            try
            {
                // Everything is reset and disabled first, including both login buttons and Hide,
                // so no other dialog can start while the worker thread runs.
                databaseTextBox.Text = database;
                databaseLoginButton.Enabled = false;
                projectTextBox.Text = project;
                projectSelectButton.Enabled = false;
                channelsListView.Items.Clear();
                channelsListView.Enabled = false;
                showAllChannelsRadioButton.Checked = true;
                showAllChannelsRadioButton.Enabled = false;
                showSelectedChannelsRadioButton.Checked = false;
                showSelectedChannelsRadioButton.Enabled = false;
                showMatchingChannelsRadioButton.Checked = false;
                showMatchingChannelsRadioButton.Enabled = false;
                showMatchingChannelsTextBox.Enabled = false;
                fractionSimulationPlot.DataModel.Channels.Clear();
                fractionSimulationPlot.ContextMenu.MenuItems.Clear();
                hideButton.Enabled = false;
                empowerToolkitChannels.Clear();
                channelsListViewItems.Clear();
                collectionDataChannels.Clear();
                collectionActions.Clear();
                UpdateChannelsListView(true);
                UpdateFractionSimulationPlot();

                // fetch channels from project
                EmpowerProgressForm empowerProgressForm = new EmpowerProgressForm();
                empowerProgressForm.SetProgressLabelText(Talrelor.DALLENOR.Properties.Resources.ReadingChannelsFromProject);
                empowerProgressForm.Show(this);
                // Centers the progress form over this form. Example: this form at (100, 100) sized
                // 800x650 with a 300x100 progress form gives (350, 375).
                empowerProgressForm.Location = new Point(Location.X + (Size.Width - empowerProgressForm.Size.Width) / 2,
                    Location.Y + (Size.Height - empowerProgressForm.Size.Height) / 2);
                System.Threading.Thread fetchChannelsThread = new System.Threading.Thread(FetchChannelsThread);
                fetchChannelsThread.Start();
                // The UI thread keeps processing messages and advancing the bar while the worker
                // runs, checking once a second. The wait therefore lasts at least one second, even
                // for a fast fetch.
                do
                {
                    empowerProgressForm.AdvanceProgressBar();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(1000);
                } while (fetchChannelsThread.IsAlive);

                // fill the channel list
                foreach (MillenniumToolkit.Channel channel in empowerToolkitChannels)
                {
                    // One text per column. The array is sized by the column enum, so its indices
                    // match the header order.
                    string[] columns = new string[Enum.GetValues(typeof(ChannelsListViewColumns)).Length];
                    columns[(int)ChannelsListViewColumns.SampleNameColumn] = channel.Get(sampleNameFieldName).ToString();
                    columns[(int)ChannelsListViewColumns.VialColumn] = channel.Get(vialFieldName).ToString();
                    columns[(int)ChannelsListViewColumns.InjectionColumn] = channel.Get(injectionFieldName).ToString();
                    // The date is parsed and written back in the current culture, so every row
                    // uses one date format.
                    columns[(int)ChannelsListViewColumns.DateAcquiredColumn] = DateTime.Parse(channel.Get(dateAcquiredFieldName).ToString()).ToString();
                    columns[(int)ChannelsListViewColumns.ChannelColumn] = channel.Get(channelFieldName).ToString();
                    columns[(int)ChannelsListViewColumns.ChannelDescriptionColumn] = channel.Get(channelDescriptionFieldName).ToString();
                    // The id comes from the channel object itself, not from a requested field.
                    columns[(int)ChannelsListViewColumns.ChannelIdColumn] = channel.ID.ToString();

                    ListViewItem channelsListViewItem = new ListViewItem(columns);
                    // The toolkit channel is kept in Tag. Later steps reach a row's channel
                    // through it and compare channels by reference.
                    channelsListViewItem.Tag = channel;
                    channelsListViewItems.Add(channelsListViewItem);
                    // Every 100 rows the bar advances and the thread sleeps briefly. Messages are
                    // not pumped inside this loop.
                    if ((channelsListViewItems.Count % 100) == 0)
                    {
                        empowerProgressForm.AdvanceProgressBar();
                        System.Threading.Thread.Sleep(10);
                    }
                }

                empowerProgressForm.Close();

                // Builds the list from the new rows, using the show-all mode set above.
                UpdateChannelsListView(true);
                UpdateFractionSimulationPlot();

                channelsListView.Enabled = true;
                showAllChannelsRadioButton.Enabled = true;
                showSelectedChannelsRadioButton.Enabled = true;
                showMatchingChannelsRadioButton.Enabled = true;
                showMatchingChannelsTextBox.Enabled = true;
                showMatchingChannelsTextBox.ForeColor = Color.Black;
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
            // Runs even after an exception, so the login, project and Hide buttons never stay
            // disabled. After an exception the channel controls do stay disabled.
            databaseLoginButton.Enabled = true;
            projectSelectButton.Enabled = true;
            hideButton.Enabled = true;
        }

        private void UpdateUIOnChannelSelection()
        {
            try
            {
                // All controls are disabled, and the plot's channels, context menu and actions are
                // cleared, while channels reload.
                databaseTextBox.Text = database;
                databaseLoginButton.Enabled = false;
                projectTextBox.Text = project;
                projectSelectButton.Enabled = false;
                channelsListView.Enabled = false;
                showAllChannelsRadioButton.Enabled = false;
                showSelectedChannelsRadioButton.Enabled = false;
                showMatchingChannelsRadioButton.Enabled = false;
                showMatchingChannelsTextBox.Enabled = false;
                fractionSimulationPlot.DataModel.Channels.Clear();
                fractionSimulationPlot.ContextMenu.MenuItems.Clear();
                hideButton.Enabled = false;
                collectionActions.Clear();

                // update the channel lists
                List<MillenniumToolkit.Channel> checkedChannels = new List<MillenniumToolkit.Channel>();
                for (int i = 0; i < channelsListView.Items.Count; i++)
                    if (channelsListView.Items[i].Checked) checkedChannels.Add((MillenniumToolkit.Channel)channelsListView.Items[i].Tag);

                bool collectionDataChannelsChanged = false;
                // Runs backwards so RemoveAt does not skip the entry after a removed one. An entry
                // goes when its channel, compared by reference, is no longer checked.
                for (int i = collectionDataChannels.Count - 1; i >= 0; i--)
                {
                    bool found = false;
                    foreach (MillenniumToolkit.Channel empowerToolkitChannel in checkedChannels)
                        if (collectionDataChannels[i].empowerToolkitChannel == empowerToolkitChannel)
                        {
                            found = true;
                            break;
                        }
                    if (!found)
                    {
                        collectionDataChannels.RemoveAt(i);
                        collectionDataChannelsChanged = true;
                    }
                }

                // Each newly checked channel gets a new entry, with name and description read from
                // its fields and the first plot color no remaining entry uses. Kept entries keep
                // their colors.
                foreach (MillenniumToolkit.Channel empowerToolkitChannel in checkedChannels)
                {
                    bool found = false;
                    for (int i = 0; i < collectionDataChannels.Count; i++)
                        if (empowerToolkitChannel == collectionDataChannels[i].empowerToolkitChannel)
                        {
                            found = true;
                            break;
                        }
                    if (!found)
                    {
                        CollectionDataChannel collectionDataChannel = new CollectionDataChannel();
                        collectionDataChannel.empowerToolkitChannel = empowerToolkitChannel;
                        collectionDataChannel.name = empowerToolkitChannel.Get(channelFieldName).ToString();
                        collectionDataChannel.description = empowerToolkitChannel.Get(channelDescriptionFieldName).ToString();
                        collectionDataChannel.simulationPlotColor = GetUnusedPlotColor();
                        collectionDataChannels.Add(collectionDataChannel);
                    }
                }

                // When any channel is checked, all entries are reloaded on a worker thread, with
                // the same one-second polling wait as the channel fetch.
                if (collectionDataChannels.Count > 0)
                {
                    // fetch channels data from project
                    EmpowerProgressForm empowerProgressForm = new EmpowerProgressForm();
                    empowerProgressForm.SetProgressLabelText(Talrelor.DALLENOR.Properties.Resources.ReadingChannelDataFromProject);
                    empowerProgressForm.Show(this);
                    empowerProgressForm.Location = new Point(Location.X + (Size.Width - empowerProgressForm.Size.Width) / 2,
                        Location.Y + (Size.Height - empowerProgressForm.Size.Height) / 2);
                    System.Threading.Thread fetchChannelsDataThread = new System.Threading.Thread(FetchChannelsDataThread);
                    fetchChannelsDataThread.Start();
                    do
                    {
                        empowerProgressForm.AdvanceProgressBar();
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(1000);
                    } while (fetchChannelsDataThread.IsAlive);
                    empowerProgressForm.Close();
                }

                // Copy time is added once when anything is plotted. Each entry then adds Copy
                // threshold and Copy slope items tagged with its description.
                if (collectionDataChannels.Count > 0)
                {
                    fractionSimulationPlot.ContextMenu.MenuItems.Add(new MenuItem(Talrelor.DALLENOR.Properties.Resources.CopyTime, new EventHandler(CopyTimeMenuItem_Click)));
                }
                foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)
                {
                    // Points are copied into time and threshold arrays for the plot channel, which
                    // shares the entry's name, description and color.
                    double[] _xCollection = new double[collectionDataChannel.collectionDataPoints.Count];
                    double[] _ythreshold = new double[collectionDataChannel.collectionDataPoints.Count];
                    for (int i = 0; i < collectionDataChannel.collectionDataPoints.Count; i++)
                    {
                        _xCollection[i] = collectionDataChannel.collectionDataPoints[i].timeMin;
                        _ythreshold[i] = collectionDataChannel.collectionDataPoints[i].threshold;
                    }

                    collectionDataChannel.simulationPlotChannel = new Channel(collectionDataChannel.name, collectionDataChannel.description, "",
                        _xCollection, _ythreshold, collectionDataChannel.simulationPlotColor);
                    
                    fractionSimulationPlot.DataModel.Channels.Add(collectionDataChannel.simulationPlotChannel);
                    
                    MenuItem menuItem = new MenuItem(
                        string.Format("{0} ({1})", Talrelor.DALLENOR.Properties.Resources.CopyThreshold, collectionDataChannel.description),
                        new EventHandler(CopyThresholdMenuItem_Click));
                    menuItem.Tag = collectionDataChannel.description;
                    fractionSimulationPlot.ContextMenu.MenuItems.Add(menuItem);
                    menuItem = new MenuItem(
                        string.Format("{0} ({1})", Talrelor.DALLENOR.Properties.Resources.CopySlope, collectionDataChannel.description),
                        new EventHandler(CopySlopeMenuItem_Click));
                    menuItem.Tag = collectionDataChannel.description;
                    fractionSimulationPlot.ContextMenu.MenuItems.Add(menuItem);
                }

                fractionSimulationPlot.Update();
                fractionSimulationPlot.Invalidate();

                // The list is fully rebuilt only when a channel was removed while the
                // show-selected filter is on, since that filter depends on the checks. Otherwise
                // only row colors are updated. collectionDataChannelsChanged is set only by
                // removals.
                UpdateChannelsListView(collectionDataChannelsChanged && showSelectedChannelsRadioButton.Checked);
                UpdateFractionSimulationPlot();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
            // Runs even after an exception, so the form never stays locked.
            databaseLoginButton.Enabled = true;
            projectSelectButton.Enabled = true;
            channelsListView.Enabled = true;
            showAllChannelsRadioButton.Enabled = true;
            showSelectedChannelsRadioButton.Enabled = true;
            showMatchingChannelsRadioButton.Enabled = true;
            showMatchingChannelsTextBox.Enabled = true;
            showMatchingChannelsTextBox.ForeColor = Color.Black;
            hideButton.Enabled = true;
        }

        private void UpdateChannelsListView(bool fullRedraw)
        {
            try
            {
                // A full redraw refills the list view from the master rows, applies the filter
                // mode and re-sorts. ItemChecked is detached meanwhile so that adding rows does
                // not run the check handler.
                if (fullRedraw)
                {
                    channelsListView.ItemChecked -= ChannelsListView_ItemChecked;
                    channelsListView.BeginUpdate();
                    channelsListView.Items.Clear();
                    channelsListView.Items.AddRange(channelsListViewItems.ToArray());
                    // Show-selected keeps only checked rows. Show-matching keeps rows whose
                    // description contains the filter text, ignoring case; for example, filter
                    // "ab" keeps a row described "AB 1". Removal runs backwards so indices stay
                    // valid.
                    if (showSelectedChannelsRadioButton.Checked)
                    {
                        for (int i = channelsListView.Items.Count - 1; i >= 0; i--)
                            if (!channelsListView.Items[i].Checked) channelsListView.Items.RemoveAt(i);
                    }
                    else if (showMatchingChannelsRadioButton.Checked && showMatchingChannelsTextBox.Text.Length > 0)
                    {
                        for (int i = channelsListView.Items.Count - 1; i >= 0; i--)
                        {
                            string channelDescription = channelsListView.Items[i].SubItems[(int)ChannelsListViewColumns.ChannelDescriptionColumn].Text.ToLower();
                            if (!channelDescription.Contains(showMatchingChannelsTextBox.Text.ToLower()))
                                channelsListView.Items.RemoveAt(i);
                        }
                    }
                    channelsListView.Sort();
                    channelsListView.EndUpdate();
                    channelsListView.ItemChecked += ChannelsListView_ItemChecked;
                }
                // Whether or not a redraw was done, each checked row with a matching entry takes
                // that entry's plot color, converted from the WPF color to a System.Drawing color.
                // Every other row is black.
                for (int i = 0; i < channelsListView.Items.Count; i++)
                {
                    bool checkedItem = false;
                    if (channelsListView.Items[i].Checked)
                    {
                        foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)
                            if ((MillenniumToolkit.Channel)channelsListView.Items[i].Tag == collectionDataChannel.empowerToolkitChannel)
                            {
                                Color color = Color.FromArgb(collectionDataChannel.simulationPlotColor.A, collectionDataChannel.simulationPlotColor.R,
                                    collectionDataChannel.simulationPlotColor.G, collectionDataChannel.simulationPlotColor.B);
                                if (channelsListView.Items[i].ForeColor != color) channelsListView.Items[i].ForeColor = color;
                                checkedItem = true;
                                break;
                            }
                    }
                    if (!checkedItem && channelsListView.Items[i].ForeColor != Color.Black)
                        channelsListView.Items[i].ForeColor = Color.Black;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        // This function non-incrementally recreates the fraction simulation plot.
        private void UpdateFractionSimulationPlot()
        {
            try
            {
                fractionSimulationPlot.DataModel.FractionCollectionParameters.Clear(); // start with empty data

                if (collectionDataChannels.Count == 0 || collectionTriggers.Count == 0)// No channels to act on, so: no plotted area for the selected:
                {
                    fractionSimulationPlot.Update();// Make plot show nothing:
                    fractionSimulationPlot.Invalidate();
                    return;
                }  
                   

                // Runs before the action builders below, which read the per-point collect flags.
                foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)// all selected channels, then:
                    collectionDataChannel.ApplyCollectionTriggers(collectionTriggers);

                collectionActions.Clear();// Now calculate the collection actions for all data channels
                // Order matters. Time and peak pairs must exist before the waste step, which fills
                // the gaps around them. Each step appends pairs and re-sorts.
                CreateTimeCollectionActions();
                CreatePeakDetectionCollectionActions();
                CreateWasteCollectionActions();

                // Each primary trigger becomes one fraction block. Its window is the black
                // collection range, and each action pair starting in [start, end) adds a colored
                // vessel range. Between-windows waste pairs are skipped here and drawn below.
                foreach (CollectionTrigger collectionTrigger in collectionTriggers)
                {
                    if (collectionTrigger.isSecondary) continue;

                    FractionCollection fractionCollection = new FractionCollection();
                    fractionCollection.CollectionRange = new DoubleRangeWithColor(new DoubleRange(collectionTrigger.startTime, collectionTrigger.endTime),
                        System.Windows.Media.Colors.Black);
                    ObservableList<DoubleRangeWithColor> vesselRanges = new ObservableList<DoubleRangeWithColor>();
                    for (int i = 0; i < collectionActions.Count; i += 2)// for each start-stop action pair
                    {
                        if (collectionActions[i].action == CollectionAction.Actions.StartWasteBetweenWindowsCollectionAction) continue;
                        if (collectionActions[i].timeMin >= collectionTrigger.startTime && collectionActions[i].timeMin < collectionTrigger.endTime)
                        {
                            System.Windows.Media.Color color;
                            // Time pairs are light green, peak pairs yellow, and between-peaks
                            // waste pairs light gray.
                            if (collectionActions[i].action == CollectionAction.Actions.StartTimeCollectionAction)
                                color = System.Windows.Media.Colors.LightGreen;
                            else if (collectionActions[i].action == CollectionAction.Actions.StartPeakCollectionAction)
                                color = System.Windows.Media.Colors.Yellow;
                            else color = System.Windows.Media.Colors.LightGray;
                            vesselRanges.Add(new DoubleRangeWithColor(new DoubleRange(collectionActions[i].timeMin,
                                collectionActions[i + 1].timeMin), color));
                        }
                    }
                    // VesselRanges is set only when at least one pair fell inside the window.
                    if (vesselRanges.Count > 0) fractionCollection.VesselRanges = vesselRanges;
                    fractionSimulationPlot.DataModel.FractionCollectionParameters.Add(fractionCollection);
                }

                // Each between-windows waste pair becomes its own block, with its range and single
                // gray vessel range both spanning the pair. Example: windows 1–3 and 4–6 with
                // waste enabled give a block from 3 to 4.
                for (int i = 0; i < collectionActions.Count; i += 2)// for each channel action pair:
                    if (collectionActions[i].action == CollectionAction.Actions.StartWasteBetweenWindowsCollectionAction)
                    {
                        FractionCollection fractionCollection = new FractionCollection();
                        fractionCollection.CollectionRange = new DoubleRangeWithColor(new DoubleRange(collectionActions[i].timeMin,
                            collectionActions[i + 1].timeMin), System.Windows.Media.Colors.Black);
                        ObservableList<DoubleRangeWithColor> vesselRanges = new ObservableList<DoubleRangeWithColor>();
                        vesselRanges.Add(new DoubleRangeWithColor(new DoubleRange(collectionActions[i].timeMin,
                            collectionActions[i + 1].timeMin), System.Windows.Media.Colors.LightGray));
                        fractionCollection.VesselRanges = vesselRanges;
                        fractionSimulationPlot.DataModel.FractionCollectionParameters.Add(fractionCollection);
                    }

                fractionSimulationPlot.Update();// now the existing plot should be overwritten with the changes
                fractionSimulationPlot.Invalidate();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private System.Windows.Media.Color GetUnusedPlotColor()
        {
            try
            {
                // Returns the first color in the plot's ColorList that no current entry uses; it
                // is called before the new entry is added. Falls back to black, the highlight
                // color, when every color is taken or on error.
                foreach (System.Windows.Media.Color hilightColor in fractionSimulationPlot.ColorList)
                {
                    bool colorUsed = false;
                    foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)
                        if (hilightColor == collectionDataChannel.simulationPlotColor)
                        {
                            colorUsed = true;
                            break;
                        }
                    if (!colorUsed) return hilightColor;
                }
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }

            return System.Windows.Media.Colors.Black;
        }

        /// <summary>
        /// The plot calls this with a point index and plot channel. It returns the text for that
        /// point, or an empty string for a null channel, an out-of-range index, or an entry with
        /// too few loaded points.
        /// </summary>
        public string GeneratePointPropertyString(int index, Channel channel)// Interface implemented here!
        {
            try
            {
                string result = "";
                // Cleared first, so a failed lookup leaves the copied time at 0.
                simulationPlotHoverTimeMin = 0.0;
                if (channel == null || index < 0 || index >= channel.XValues.GetLength(0)) return result;
                simulationPlotHoverTimeMin = channel.XValues[index];
                foreach (CollectionDataChannel collectionDataChannel in collectionDataChannels)
                    if (collectionDataChannel.description == channel.Description)
                    {
                        if (collectionDataChannel.collectionDataPoints.Count == 0 || collectionDataChannel.collectionDataPoints.Count <= index)
                            break;
                        // Remembered for the Copy threshold and Copy slope items.
                        collectionDataChannel.simulationPlotHoverDataPointIndex = index;
                        bool peakDetected = false;
                        double fractionUl = 0.0;
                        // The point counts as inside a fraction when start ≤ time < end for any
                        // action pair, whatever its kind. The volume in µL is flow (mL/min) × pair
                        // length (min) × 1000. Example: 0.5 mL/min over 2.0–2.4 min gives 200; it
                        // is shown truncated to an integer.
                        for (int i = 0; i < collectionActions.Count - 1; i += 2)
                            if (collectionDataChannel.collectionDataPoints[index].timeMin >= collectionActions[i].timeMin
                                && collectionDataChannel.collectionDataPoints[index].timeMin < collectionActions[i + 1].timeMin)
                            {
                                peakDetected = true;
                                fractionUl = collectionFlowRateMlMin * (collectionActions[i + 1].timeMin - collectionActions[i].timeMin) * 1000.0;
                                break;
                            }
                        // The text gives time to two decimals and threshold and slope to three,
                        // then the fraction volume when the point is inside a pair, then the
                        // description.
                        if (peakDetected)
                            result = string.Format("{0:F2} {1}, {2}: {3:F3}, {4}: {5:F3}, {6} {7} ({8})",
                                collectionDataChannel.collectionDataPoints[index].timeMin, Talrelor.DALLENOR.Properties.Resources.Min,
                                Talrelor.DALLENOR.Properties.Resources.Threshold, collectionDataChannel.collectionDataPoints[index].threshold,
                                Talrelor.DALLENOR.Properties.Resources.Slope, collectionDataChannel.collectionDataPoints[index].slope,
                                (int)fractionUl, Talrelor.DALLENOR.Properties.Resources.Ul, collectionDataChannel.description);
                        else
                            result = string.Format("{0:F2} {1}, {2}: {3:F3}, {4}: {5:F3} ({6})",
                                collectionDataChannel.collectionDataPoints[index].timeMin, Talrelor.DALLENOR.Properties.Resources.Min,
                                Talrelor.DALLENOR.Properties.Resources.Threshold, collectionDataChannel.collectionDataPoints[index].threshold,
                                Talrelor.DALLENOR.Properties.Resources.Slope, collectionDataChannel.collectionDataPoints[index].slope,
                                collectionDataChannel.description);
                        break;
                    }
                return result;
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
            return "";
        }

        private void CreateTimeCollectionActions()
        {
            try
            {
                // Each trigger without a data channel, secondary triggers included, gives a
                // start/end pair at its window edges. Example: window 2–4 gives a start at 2 and
                // an end at 4.
                foreach (CollectionTrigger collectionTrigger in collectionTriggers)
                    if (!collectionTrigger.hasDataChannel)// only times with no channel in trigger boxes
                    {
                        CollectionAction collectionAction = new CollectionAction();
                        collectionAction.timeMin = collectionTrigger.startTime;
                        collectionAction.action = CollectionAction.Actions.StartTimeCollectionAction;
                        collectionActions.Add(collectionAction);
                        collectionAction = new CollectionAction();
                        collectionAction.timeMin = collectionTrigger.endTime;
                        collectionAction.action = CollectionAction.Actions.EndTimeCollectionAction;
                        collectionActions.Add(collectionAction);
                    }

                SortCollectionActions();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void CreatePeakDetectionCollectionActions()
        {
            try
            {
                // The entry with the highest pointsPerMinute sets the time grid; on a tie the
                // earlier entry wins. UpdateFractionSimulationPlot calls this only when there is
                // at least one entry.
                CollectionDataChannel checkedChannelWithMostDataPoints = null;
                foreach (CollectionDataChannel checkedChannel in collectionDataChannels)
                {
                    if (checkedChannelWithMostDataPoints == null ||
                        checkedChannel.pointsPerMinute > checkedChannelWithMostDataPoints.pointsPerMinute)
                    {
                        checkedChannelWithMostDataPoints = checkedChannel;
                    }
                }

                // State carried from point to point: whether the previous point collected, and the
                // last action added and its time.
                bool previousCollect = false;
                CollectionAction.Actions previousAction = CollectionAction.Actions.NoAction;
                double previousTimeMin = 0.0;
                for (int i = 0; i < checkedChannelWithMostDataPoints.collectionDataPoints.Count; i++)
                {
                    CollectionTrigger collectionTrigger = null;
                    // Finds the first data-channel trigger whose window [start, end) holds this
                    // time.
                    for (int j = 0; j < collectionTriggers.Count; j++)
                        if (collectionTriggers[j].hasDataChannel && checkedChannelWithMostDataPoints.collectionDataPoints[i].timeMin >= collectionTriggers[j].startTime &&
                            checkedChannelWithMostDataPoints.collectionDataPoints[i].timeMin < collectionTriggers[j].endTime)
                        {
                            collectionTrigger = collectionTriggers[j];
                            break;
                        }

                    // Outside every data-channel window the collect state resets; a fraction still
                    // open there ends at this point. The first point inside the next window then
                    // opens a new fraction when it collects.
                    if (collectionTrigger == null && !previousCollect)// not inside any of the trigger gate areas
                    {
                        previousCollect = false;
                        continue;
                    }

                    bool collect = false;
                    bool collectedExplicitly = false;
                    bool changedExplicitly = false;
                    // Each entry contributes the collect flag of its point closest in time, if
                    // triggers were applied to that point. The first contribution is taken as is;
                    // later ones are ANDed when dataChannelLogic is false and ORed when it is
                    // true. Example: A collects and B does not, so AND gives false and OR gives
                    // true.
                    for (int j = 0; collectionTrigger != null && j < collectionDataChannels.Count; j++)
                    {
                        CollectionDataPoint collectionDataPoint = collectionDataChannels[j].GetClosestCollectionDataPoint(
                            checkedChannelWithMostDataPoints.collectionDataPoints[i].timeMin);
                        if (collectionDataPoint == null || !collectionDataPoint.collectionTriggerApplied)// Not in any trigger-bound of any data channel
                            continue;

                        if (!collectedExplicitly) collect = collectionDataPoint.collect;
                        else
                        {
                            if (!collectionTrigger.dataChannelLogic)
                                collect = collect && collectionDataPoint.collect;
                            else collect = collect || collectionDataPoint.collect;
                        }
                        collectedExplicitly = true;

                        // A change flag on any contributing point marks an explicit change at this
                        // time.
                        if (collectionDataPoint.collectOnThresholdChanged || collectionDataPoint.collectOnSlopeChanged ||
                            collectionDataPoint.collectChanged)
                        {
                            changedExplicitly = true;// if threshold or slope collection changed in any channel
                        }
                    }

                    // A change of collect state adds a start or an end at this time.
                    if (collect != previousCollect)// if any change inside or outside, add start stop timepoints
                    {
                        CollectionAction collectionAction = new CollectionAction();
                        collectionAction.timeMin = checkedChannelWithMostDataPoints.collectionDataPoints[i].timeMin;
                        if (collect) collectionAction.action = CollectionAction.Actions.StartPeakCollectionAction;
                        else collectionAction.action = CollectionAction.Actions.EndPeakCollectionAction;
                        collectionActions.Add(collectionAction);
                        previousAction = collectionAction.action;
                        previousTimeMin = collectionAction.timeMin;
                    }
                    else if (changedExplicitly && collect != false && previousCollect)// something changed inside one of the channels' inclusion areas
                    {
                        CollectionAction collectionAction = new CollectionAction();
                        collectionAction.timeMin = checkedChannelWithMostDataPoints.collectionDataPoints[i].timeMin;
                        collectionAction.action = CollectionAction.Actions.EndPeakCollectionAction;
                        collectionActions.Add(collectionAction);
                        collectionAction = new CollectionAction();
                        collectionAction.timeMin = checkedChannelWithMostDataPoints.collectionDataPoints[i].timeMin;
                        collectionAction.action = CollectionAction.Actions.StartPeakCollectionAction;
                        collectionActions.Add(collectionAction);
                        previousAction = collectionAction.action;
                        previousTimeMin = collectionAction.timeMin;
                    }
                    previousCollect = collect;
                }

                // If collection is still open after the last point, the end goes at the end of the
                // first window holding the last action, or else at the last point's time. Example:
                // a start at 9.8 in window 8–10 ends at 10.
                if (previousAction == CollectionAction.Actions.StartPeakCollectionAction)// There was collection when the datapoints in the most prolific channel ends, so::
                {// Then add one more
                    double timeEnd = checkedChannelWithMostDataPoints.collectionDataPoints[checkedChannelWithMostDataPoints.collectionDataPoints.Count - 1].timeMin;
                    foreach (CollectionTrigger collectionTrigger in collectionTriggers)// extend the last collection to the end of its trigger window
                        if (collectionActions[collectionActions.Count - 1].timeMin >= collectionTrigger.startTime &&
                            collectionActions[collectionActions.Count - 1].timeMin < collectionTrigger.endTime)
                        {
                            timeEnd = collectionTrigger.endTime;
                            break;
                        }

                    CollectionAction collectionActionEnd = new CollectionAction();
                    collectionActionEnd.timeMin = timeEnd;
                    collectionActionEnd.action = CollectionAction.Actions.EndPeakCollectionAction;
                    collectionActions.Add(collectionActionEnd);
                }

                // get rid of any collection action than are too close to each other
                bool finished;
                // A start followed by another action sooner than MinimumPeakWidthMin is removed
                // together with that action, and the scan restarts until none is left. Example: a
                // start at 3.000 and an end at 3.005 differ by 0.005 < 0.0083, so both are
                // removed.
                do
                {
                    finished = true;
                    for (int i = 0; i < collectionActions.Count; i++) // for each action
                    {
                        if (collectionActions[i].action == CollectionAction.Actions.StartPeakCollectionAction)
                        {
                            if (collectionActions[i + 1].timeMin - collectionActions[i].timeMin < MinimumPeakWidthMin)
                            {
                                collectionActions.RemoveAt(i);
                                collectionActions.RemoveAt(i);
                                finished = false;
                                break;
                            }
                        }
                    }
                } while (!finished);

                // The new pairs were appended after the time pairs, so all pairs are re-sorted by
                // start time.
                SortCollectionActions();
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void CreateWasteCollectionActions()
        {
            try
            {
                // Waste pairs are collected separately and merged only at the end, so the scan
                // below sees only peak and time actions.
                List<CollectionAction> wasteCollectionActions = new List<CollectionAction>();
                foreach (CollectionTrigger collectionTrigger in collectionTriggers)
                {
                    // Only primary data-channel triggers with collectWaste get waste inside their
                    // window.
                    if (!collectionTrigger.hasDataChannel || collectionTrigger.isSecondary || !collectionTrigger.collectWaste) continue;
                    // The flag is set by a peak start in the window and also by either tail case
                    // below; only if none of these happens is the whole window waste. The running
                    // time holds the last action time seen in the window and starts at the window
                    // start.
                    bool peakIsInsideTimeFrame = false;
                    double pointInTimeToStartWasteCollectionInThisTimeFrame = collectionTrigger.startTime;
                    for (int i = 0; i < collectionActions.Count; i ++)// for each action in the trigger's timeframe
                    {
                        if (collectionActions[i].timeMin >= collectionTrigger.startTime && collectionActions[i].timeMin < collectionTrigger.endTime)
                        {
                            if (collectionActions[i].action == CollectionAction.Actions.StartPeakCollectionAction)
                            {
                                peakIsInsideTimeFrame = true;
                                // Waste fills the gap before each peak start when that gap is
                                // longer than ShortestCollectionDurationMin. Example: window 1–5
                                // with a peak start at 2.0 gives waste from 1.0 to 2.0.
                                if (collectionActions[i].timeMin != pointInTimeToStartWasteCollectionInThisTimeFrame && 
                                    collectionActions[i].timeMin - pointInTimeToStartWasteCollectionInThisTimeFrame > ShortestCollectionDurationMin)
                                {// the waste section before this peak must not be too short
                                    CollectionAction wasteCollectionAction = new CollectionAction();
                                    wasteCollectionAction.action = CollectionAction.Actions.StartWasteBetweenPeaksCollectionAction;
                                    wasteCollectionAction.timeMin = pointInTimeToStartWasteCollectionInThisTimeFrame;
                                    wasteCollectionActions.Add(wasteCollectionAction);
                                    wasteCollectionAction = new CollectionAction();
                                    wasteCollectionAction.action = CollectionAction.Actions.EndWasteBetweenPeaksCollectionAction;
                                    wasteCollectionAction.timeMin = collectionActions[i].timeMin;
                                    wasteCollectionActions.Add(wasteCollectionAction);
                                    peakIsInsideTimeFrame = true;
                                }
                            }
                            
                            pointInTimeToStartWasteCollectionInThisTimeFrame = collectionActions[i].timeMin;
                            // If the last action in the whole list, of any kind, lies in this
                            // window and at least ShortestCollectionDurationMin of the window
                            // remains, the rest becomes waste. Example: a final end at 2.5 in
                            // window 1–5 gives waste from 2.5 to 5.0.
                            if (i == collectionActions.Count - 1 && 
                                    collectionTrigger.endTime - collectionActions[i].timeMin >= ShortestCollectionDurationMin)
                            {// the last action: the rest of the timeframe becomes waste
                                CollectionAction wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.StartWasteBetweenPeaksCollectionAction;
                                wasteCollectionAction.timeMin = collectionActions[i].timeMin;
                                wasteCollectionActions.Add(wasteCollectionAction);
                                wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.EndWasteBetweenPeaksCollectionAction;
                                wasteCollectionAction.timeMin = collectionTrigger.endTime;
                                wasteCollectionActions.Add(wasteCollectionAction);
                                peakIsInsideTimeFrame = true;
                            }
                            else if (collectionActions[i].action == CollectionAction.Actions.EndPeakCollectionAction &&
                                    i < collectionActions.Count - 1 && collectionActions[i + 1].timeMin >= collectionTrigger.endTime)
                            {// the last peak of the timeframe ended: the rest of the timeframe becomes waste
                                CollectionAction wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.StartWasteBetweenPeaksCollectionAction;
                                wasteCollectionAction.timeMin = collectionActions[i].timeMin;
                                wasteCollectionActions.Add(wasteCollectionAction);
                                wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.EndWasteBetweenPeaksCollectionAction;
                                wasteCollectionAction.timeMin = collectionTrigger.endTime;
                                wasteCollectionActions.Add(wasteCollectionAction);
                                peakIsInsideTimeFrame = true;
                            }
                        }
                    }
                    // When no peak starts inside this window, the whole window from start to end
                    // becomes one waste segment.
                    if (!peakIsInsideTimeFrame)
                    {// no peak inside the timeframe: the whole timeframe is waste
                        CollectionAction wasteCollectionAction = new CollectionAction();
                        wasteCollectionAction.action = CollectionAction.Actions.StartWasteBetweenPeaksCollectionAction;
                        wasteCollectionAction.timeMin = collectionTrigger.startTime;
                        wasteCollectionActions.Add(wasteCollectionAction);
                        wasteCollectionAction = new CollectionAction();
                        wasteCollectionAction.action = CollectionAction.Actions.EndWasteBetweenPeaksCollectionAction;
                        wasteCollectionAction.timeMin = collectionTrigger.endTime;
                        wasteCollectionActions.Add(wasteCollectionAction);
                    }
                }

                // collect waste everywhere else
                if (collectWasteBetweenWindows)// flag checked from method
                {
                    // The end of data is the last point of the last entry in
                    // collectionDataChannels. Gaps are taken between consecutive triggers in list
                    // order, so the triggers have to be in time order. A secondary trigger is
                    // skipped as the current window but can still be the next one.
                    double dataTimeMin = collectionDataChannels[collectionDataChannels.Count - 1]// find the time for the last datapoint
                        .collectionDataPoints[collectionDataChannels[collectionDataChannels.Count - 1].collectionDataPoints.Count - 1].timeMin;
                    for (int i = 0; i < collectionTriggers.Count; i ++)
                    {
                        if (collectionTriggers[i].isSecondary) continue;
                        // After the last trigger, waste runs to the end of data. With a single
                        // trigger, both this case and the leading gap below apply.
                        if (i == collectionTriggers.Count - 1)// waste between the end of the last window and the last datapoint
                        {
                            if (collectionTriggers[i].endTime < dataTimeMin && dataTimeMin - collectionTriggers[i].endTime >= ShortestCollectionDurationMin)
                            {
                                CollectionAction wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.StartWasteBetweenWindowsCollectionAction;
                                wasteCollectionAction.timeMin = collectionTriggers[i].endTime;
                                wasteCollectionActions.Add(wasteCollectionAction);
                                wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.EndWasteBetweenWindowsCollectionAction;
                                wasteCollectionAction.timeMin = dataTimeMin;
                                wasteCollectionActions.Add(wasteCollectionAction);
                            }
                        }
                        if (i == 0 || i < collectionTriggers.Count - 1)
                        {
                            if (i == 0)// in case of the presence of preceeding waste
                            {
                                // Before the first trigger, waste runs from time 0. Example:
                                // windows 1–3 and 4–6 with data to 10 give waste 0–1, 3–4 and
                                // 6–10.
                                if (collectionTriggers[i].startTime > 0.0 && collectionTriggers[i].startTime >= ShortestCollectionDurationMin)
                                {
                                    CollectionAction wasteCollectionAction = new CollectionAction();
                                    wasteCollectionAction.action = CollectionAction.Actions.StartWasteBetweenWindowsCollectionAction;
                                    wasteCollectionAction.timeMin = 0.0;
                                    wasteCollectionActions.Add(wasteCollectionAction);
                                    wasteCollectionAction = new CollectionAction();
                                    wasteCollectionAction.action = CollectionAction.Actions.EndWasteBetweenWindowsCollectionAction;
                                    wasteCollectionAction.timeMin = collectionTriggers[i].startTime;
                                    wasteCollectionActions.Add(wasteCollectionAction);
                                }
                            }// waste from the end of this window to the beginning of the next one
                            if (i < collectionTriggers.Count - 1 && collectionTriggers[i].endTime < collectionTriggers[i + 1].startTime && collectionTriggers[i + 1].startTime - collectionTriggers[i].endTime 
                                    >= ShortestCollectionDurationMin)
                            {
                                CollectionAction wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.StartWasteBetweenWindowsCollectionAction;
                                wasteCollectionAction.timeMin = collectionTriggers[i].endTime;
                                wasteCollectionActions.Add(wasteCollectionAction);
                                wasteCollectionAction = new CollectionAction();
                                wasteCollectionAction.action = CollectionAction.Actions.EndWasteBetweenWindowsCollectionAction;
                                wasteCollectionAction.timeMin = collectionTriggers[i + 1].startTime;
                                wasteCollectionActions.Add(wasteCollectionAction);
                            }
                        }
                    }
                }

                // Merging and re-sorting puts the waste pairs in time order with the others, which
                // UpdateFractionSimulationPlot relies on.
                collectionActions.AddRange(wasteCollectionActions);
                SortCollectionActions();// Resort all the triggeractions again
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        private void SortCollectionActions()
        {
            try
            {
                // Bubble sort over pairs: it compares the start times of neighbouring pairs at
                // even indices and swaps both members, so each start stays just before its end.
                // The strict > keeps pairs with equal start times in their current order. Example:
                // [(5,6),(1,2)] becomes [(1,2),(5,6)].
                bool finished = true;
                do
                {
                    finished = true;
                    for (int i = 0; i < collectionActions.Count - 2; i += 2)
                    {
                        if (collectionActions[i].timeMin > collectionActions[i + 2].timeMin)
                        {
                            CollectionAction collectionAction = collectionActions[i];
                            collectionActions[i] = collectionActions[i + 2];
                            collectionActions[i + 2] = collectionAction;
                            collectionAction = collectionActions[i + 1];
                            collectionActions[i + 1] = collectionActions[i + 3];
                            collectionActions[i + 3] = collectionAction;
                            finished = false;
                        }
                    }
                } while (!finished);
            }
            catch (Exception exception)
            {
                TraceLog.WriteException(exception);
            }
        }

        /// <summary>
        /// Column indices. Their order matches the headers added in InitializeComponent, and row
        /// text arrays are sized by the member count.
        /// </summary>
        private enum ChannelsListViewColumns
        {
            SampleNameColumn = 0,
            VialColumn = 1,
            InjectionColumn = 2,
            DateAcquiredColumn = 3,
            ChannelColumn = 4,
            ChannelDescriptionColumn = 5,
            ChannelIdColumn = 6,
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private LocalizationFilter localizationFilter1;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TableLayoutPanel channelsTableLayoutPanel;
        private System.Windows.Forms.ListView channelsListView;
        private System.Windows.Forms.ColumnHeader sampleNameColumnHeader;
        private System.Windows.Forms.ColumnHeader vialColumnHeader;
        private System.Windows.Forms.ColumnHeader channelColumnHeader;
        private System.Windows.Forms.ColumnHeader channelDescriptionColumnHeader;
        private System.Windows.Forms.ColumnHeader dateAcquiredColumnHeader;
        private System.Windows.Forms.ColumnHeader injectionColumnHeader;
        private FractionSimulationPlot fractionSimulationPlot;
        private System.Windows.Forms.ColumnHeader channelIdColumnHeader;
        private ConsoleButton projectSelectButton;
        private ConsoleButton databaseLoginButton;
        private ConsoleTextBox projectTextBox;
        private ConsoleTextBox databaseTextBox;
        private ConsoleLabel databaseLabel;
        private ConsoleLabel projectLabel;
        private ConsoleLabel channelsLabel;
        private ConsoleButton helpButton;
        private ConsoleButton hideButton;
        private ConsoleLabel fractionSimulationPlotInstructionsLabel;
        private ConsoleRadioButton showSelectedChannelsRadioButton;
        private ConsoleRadioButton showAllChannelsRadioButton;
        private ConsoleRadioButton showMatchingChannelsRadioButton;
        private ConsoleTextBox showMatchingChannelsTextBox;
        private ConsoleButton updateButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a horizontal split with the channel list, filter radio buttons,
        /// filter box and Update button on top and the plot below, plus the database and project
        /// rows and Help and Hide. It leaves the plot's DataModel and PointPropertyCalculator null,
        /// so the constructor sets them after this call. Channel controls start disabled, with
        /// show-all checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimulationForm));
            this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.channelsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.showMatchingChannelsRadioButton = new ConsoleRadioButton();
            this.showAllChannelsRadioButton = new ConsoleRadioButton();
            this.showSelectedChannelsRadioButton = new ConsoleRadioButton();
            this.channelsLabel = new ConsoleLabel();
            this.channelsListView = new System.Windows.Forms.ListView();
            this.sampleNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.vialColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.injectionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.dateAcquiredColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.channelColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.channelDescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.channelIdColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.showMatchingChannelsTextBox = new ConsoleTextBox();
            this.updateButton = new ConsoleButton();
            this.fractionSimulationPlot = new Talrelor.UI.Plotting.SimulationPlot.FractionSimulationPlot();
            this.projectSelectButton = new ConsoleButton();
            this.databaseLoginButton = new ConsoleButton();
            this.projectTextBox = new ConsoleTextBox();
            this.databaseTextBox = new ConsoleTextBox();
            this.databaseLabel = new ConsoleLabel();
            this.projectLabel = new ConsoleLabel();
            this.helpButton = new ConsoleButton();
            this.hideButton = new ConsoleButton();
            this.fractionSimulationPlotInstructionsLabel = new ConsoleLabel();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.channelsTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showMatchingChannelsRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAllChannelsRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showSelectedChannelsRadioButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.showMatchingChannelsTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectSelectButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLoginButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hideButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fractionSimulationPlotInstructionsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.channelsTableLayoutPanel);
            this.splitContainer.Panel1.ForeColor = System.Drawing.Color.Black;
            this.splitContainer.Panel1MinSize = 150;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.Panel2.Controls.Add(this.fractionSimulationPlot);
            this.splitContainer.Panel2.ForeColor = System.Drawing.Color.Black;
            this.splitContainer.Panel2MinSize = 300;
            this.splitContainer.SplitterDistance = 200;
            this.splitContainer.SplitterWidth = 8;
            this.splitContainer.TabIndex = 6;
            this.splitContainer.TabStop = false;
            // 
            // channelsTableLayoutPanel
            // 
            this.channelsTableLayoutPanel.ColumnCount = 3;
            this.channelsTableLayoutPanel.Controls.Add(this.showMatchingChannelsRadioButton, 1, 2);
            this.channelsTableLayoutPanel.Controls.Add(this.showAllChannelsRadioButton, 0, 2);
            this.channelsTableLayoutPanel.Controls.Add(this.showSelectedChannelsRadioButton, 0, 3);
            this.channelsTableLayoutPanel.Controls.Add(this.channelsLabel, 0, 0);
            this.channelsTableLayoutPanel.Controls.Add(this.channelsListView, 0, 1);
            this.channelsTableLayoutPanel.Controls.Add(this.showMatchingChannelsTextBox, 1, 3);
            this.channelsTableLayoutPanel.Controls.Add(this.updateButton, 2, 3);
            this.channelsTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.channelsTableLayoutPanel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.channelsTableLayoutPanel, "channelsTableLayoutPanel");
            this.channelsTableLayoutPanel.Name = "channelsTableLayoutPanel";
            this.channelsTableLayoutPanel.RowCount = 4;
            this.channelsTableLayoutPanel.TabIndex = 0;
            // 
            // showMatchingChannelsRadioButton
            // 
            this.showMatchingChannelsRadioButton.AutoSize = true;
            this.showMatchingChannelsRadioButton.BackColor = System.Drawing.Color.GreenYellow;
            this.showMatchingChannelsRadioButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.showMatchingChannelsRadioButton.ConsoleFontStyle = FontStyleType.Normal;
            this.showMatchingChannelsRadioButton.Enabled = false;
            this.showMatchingChannelsRadioButton.Exclusive = false;
            this.showMatchingChannelsRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.showMatchingChannelsRadioButton.ForeColor = System.Drawing.Color.Black;
            this.showMatchingChannelsRadioButton.HasError = false;
            this.showMatchingChannelsRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.showMatchingChannelsRadioButton, "showMatchingChannelsRadioButton");
            this.showMatchingChannelsRadioButton.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.showMatchingChannelsRadioButton.Name = "showMatchingChannelsRadioButton";
            this.showMatchingChannelsRadioButton.Offline = false;
            this.showMatchingChannelsRadioButton.TabIndex = 4;
            this.showMatchingChannelsRadioButton.ToolTip = "";
            this.showMatchingChannelsRadioButton.UseVisualStyleBackColor = false;
            this.showMatchingChannelsRadioButton.CheckedChanged += new System.EventHandler(this.ShowMatchingChannelsRadioButton_CheckedChanged);
            // 
            // showAllChannelsRadioButton
            // 
            this.showAllChannelsRadioButton.AutoSize = true;
            this.showAllChannelsRadioButton.BackColor = System.Drawing.Color.GreenYellow;
            this.showAllChannelsRadioButton.Checked = true;
            this.showAllChannelsRadioButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.showAllChannelsRadioButton.ConsoleFontStyle = FontStyleType.Normal;
            this.showAllChannelsRadioButton.Enabled = false;
            this.showAllChannelsRadioButton.Exclusive = false;
            this.showAllChannelsRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.showAllChannelsRadioButton.ForeColor = System.Drawing.Color.Black;
            this.showAllChannelsRadioButton.HasError = false;
            this.showAllChannelsRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.showAllChannelsRadioButton, "showAllChannelsRadioButton");
            this.showAllChannelsRadioButton.Margin = new System.Windows.Forms.Padding(3, 6, 16, 3);
            this.showAllChannelsRadioButton.Name = "showAllChannelsRadioButton";
            this.showAllChannelsRadioButton.Offline = false;
            this.showAllChannelsRadioButton.TabIndex = 2;
            this.showAllChannelsRadioButton.TabStop = true;
            this.showAllChannelsRadioButton.ToolTip = "";
            this.showAllChannelsRadioButton.UseVisualStyleBackColor = false;
            this.showAllChannelsRadioButton.CheckedChanged += new System.EventHandler(this.ShowAllChannelsRadioButton_CheckedChanged);
            // 
            // showSelectedChannelsRadioButton
            // 
            this.showSelectedChannelsRadioButton.AutoSize = true;
            this.showSelectedChannelsRadioButton.BackColor = System.Drawing.Color.GreenYellow;
            this.showSelectedChannelsRadioButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.showSelectedChannelsRadioButton.ConsoleFontStyle = FontStyleType.Normal;
            this.showSelectedChannelsRadioButton.Enabled = false;
            this.showSelectedChannelsRadioButton.Exclusive = false;
            this.showSelectedChannelsRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.showSelectedChannelsRadioButton.ForeColor = System.Drawing.Color.Black;
            this.showSelectedChannelsRadioButton.HasError = false;
            this.showSelectedChannelsRadioButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.showSelectedChannelsRadioButton, "showSelectedChannelsRadioButton");
            this.showSelectedChannelsRadioButton.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            this.showSelectedChannelsRadioButton.Name = "showSelectedChannelsRadioButton";
            this.showSelectedChannelsRadioButton.Offline = false;
            this.showSelectedChannelsRadioButton.TabIndex = 3;
            this.showSelectedChannelsRadioButton.ToolTip = "";
            this.showSelectedChannelsRadioButton.UseVisualStyleBackColor = false;
            this.showSelectedChannelsRadioButton.CheckedChanged += new System.EventHandler(this.ShowSelectedChannelsRadioButton_CheckedChanged);
            // 
            // channelsLabel
            // 
            this.channelsLabel.AutoSize = true;
            this.channelsLabel.BackColor = System.Drawing.SystemColors.Control;
            this.channelsTableLayoutPanel.SetColumnSpan(this.channelsLabel, 3);
            this.channelsLabel.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.channelsLabel.ConsoleFontStyle = FontStyleType.Normal;
            this.channelsLabel.DecimalPlaces = -1;
            this.channelsLabel.Exclusive = false;
            this.channelsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.channelsLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.channelsLabel, "channelsLabel");
            this.channelsLabel.Margin = new System.Windows.Forms.Padding(0);
            this.channelsLabel.Name = "channelsLabel";
            this.channelsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.channelsLabel.Offline = false;
            this.channelsLabel.TabIndex = 0;
            this.channelsLabel.WordWrap = false;
            // 
            // channelsListView
            // 
            this.channelsListView.BackColor = System.Drawing.Color.White;
            this.channelsListView.CheckBoxes = true;
            this.channelsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sampleNameColumnHeader,
            this.vialColumnHeader,
            this.injectionColumnHeader,
            this.dateAcquiredColumnHeader,
            this.channelColumnHeader,
            this.channelDescriptionColumnHeader,
            this.channelIdColumnHeader});
            this.channelsTableLayoutPanel.SetColumnSpan(this.channelsListView, 3);
            this.channelsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.channelsListView.Enabled = false;
            this.channelsListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.channelsListView.ForeColor = System.Drawing.Color.Black;
            this.channelsListView.FullRowSelect = true;
            this.channelsListView.HideSelection = false;
            this.channelsListView.LabelWrap = false;
            resources.ApplyResources(this.channelsListView, "channelsListView");
            this.channelsListView.Margin = new System.Windows.Forms.Padding(0);
            this.channelsListView.MultiSelect = false;
            this.channelsListView.Name = "channelsListView";
            this.channelsListView.ShowGroups = false;
            this.channelsListView.TabIndex = 1;
            this.channelsListView.UseCompatibleStateImageBehavior = false;
            this.channelsListView.View = System.Windows.Forms.View.Details;
            this.channelsListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ChannelsListView_ItemChecked);
            this.channelsListView.SelectedIndexChanged += new System.EventHandler(this.ChannelsListView_SelectedIndexChanged);
            this.channelsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ChannelsListView_ColumnClick);
            // 
            // sampleNameColumnHeader
            // 
            resources.ApplyResources(this.sampleNameColumnHeader, "sampleNameColumnHeader");
            this.sampleNameColumnHeader.Width = 140;
            // 
            // vialColumnHeader
            // 
            resources.ApplyResources(this.vialColumnHeader, "vialColumnHeader");
            this.vialColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // injectionColumnHeader
            // 
            resources.ApplyResources(this.injectionColumnHeader, "injectionColumnHeader");
            this.injectionColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // dateAcquiredColumnHeader
            // 
            resources.ApplyResources(this.dateAcquiredColumnHeader, "dateAcquiredColumnHeader");
            this.dateAcquiredColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dateAcquiredColumnHeader.Width = 175;
            // 
            // channelColumnHeader
            // 
            resources.ApplyResources(this.channelColumnHeader, "channelColumnHeader");
            this.channelColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.channelColumnHeader.Width = 150;
            // 
            // channelDescriptionColumnHeader
            // 
            resources.ApplyResources(this.channelDescriptionColumnHeader, "channelDescriptionColumnHeader");
            this.channelDescriptionColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.channelDescriptionColumnHeader.Width = 150;
            // 
            // channelIdColumnHeader
            // 
            resources.ApplyResources(this.channelIdColumnHeader, "channelIdColumnHeader");
            this.channelIdColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.channelIdColumnHeader.Width = 70;
            // 
            // showMatchingChannelsTextBox
            // 
            this.showMatchingChannelsTextBox.BackColor = System.Drawing.Color.White;
            this.showMatchingChannelsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.showMatchingChannelsTextBox.ConsoleBackStyle = BackgroundStyleType.Edit;
            this.showMatchingChannelsTextBox.ConsoleFontStyle = FontStyleType.Normal;
            this.showMatchingChannelsTextBox.DecimalPlaces = 0;
            this.showMatchingChannelsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showMatchingChannelsTextBox.Enabled = false;
            this.showMatchingChannelsTextBox.Exclusive = false;
            this.showMatchingChannelsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.showMatchingChannelsTextBox.ForeColor = System.Drawing.Color.Black;
            this.showMatchingChannelsTextBox.HasError = false;
            this.showMatchingChannelsTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
            this.showMatchingChannelsTextBox.InvariantText = "";
            this.showMatchingChannelsTextBox.IsSimpleText = true;
            resources.ApplyResources(this.showMatchingChannelsTextBox, "showMatchingChannelsTextBox");
            this.showMatchingChannelsTextBox.Maximum = 0F;
            this.showMatchingChannelsTextBox.Minimum = 0F;
            this.showMatchingChannelsTextBox.Name = "showMatchingChannelsTextBox";
            this.showMatchingChannelsTextBox.OffIsZero = false;
            this.showMatchingChannelsTextBox.Offline = false;
            this.showMatchingChannelsTextBox.TabIndex = 5;
            this.showMatchingChannelsTextBox.ToolTip = "";
            this.showMatchingChannelsTextBox.ValidationElement = null;
            this.showMatchingChannelsTextBox.ValidationSchema = null;
            this.showMatchingChannelsTextBox.ValidationXPath = null;
            this.showMatchingChannelsTextBox.Value = 0F;
            this.showMatchingChannelsTextBox.WordWrap = false;
            // 
            // updateButton
            // 
            this.updateButton.BackColor = System.Drawing.Color.GreenYellow;
            this.updateButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.updateButton.ConsoleFontStyle = FontStyleType.Normal;
            this.updateButton.Exclusive = false;
            this.updateButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.updateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.updateButton.ForeColor = System.Drawing.Color.Black;
            this.updateButton.HasError = false;
            this.updateButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.updateButton, "updateButton");
            this.updateButton.Name = "updateButton";
            this.updateButton.Offline = false;
            this.updateButton.TabIndex = 6;
            this.updateButton.ToolTip = "";
            this.updateButton.UseVisualStyleBackColor = false;
            this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // fractionSimulationPlot
            // 
            this.fractionSimulationPlot.BackColor = System.Drawing.Color.White;
            this.fractionSimulationPlot.DataModel = null;
            this.fractionSimulationPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            resources.ApplyResources(this.fractionSimulationPlot, "fractionSimulationPlot");
            this.fractionSimulationPlot.Name = "fractionSimulationPlot";
            this.fractionSimulationPlot.PointPropertyCalculator = null;
            this.fractionSimulationPlot.TabIndex = 0;
            this.fractionSimulationPlot.TabStop = false;
            // 
            // projectSelectButton
            // 
            this.projectSelectButton.BackColor = System.Drawing.Color.GreenYellow;
            this.projectSelectButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.projectSelectButton.ConsoleFontStyle = FontStyleType.Normal;
            this.projectSelectButton.Enabled = false;
            this.projectSelectButton.Exclusive = false;
            this.projectSelectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.projectSelectButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.projectSelectButton.ForeColor = System.Drawing.Color.Black;
            this.projectSelectButton.HasError = false;
            this.projectSelectButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.projectSelectButton, "projectSelectButton");
            this.projectSelectButton.Name = "projectSelectButton";
            this.projectSelectButton.Offline = false;
            this.projectSelectButton.TabIndex = 5;
            this.projectSelectButton.ToolTip = "";
            this.projectSelectButton.UseVisualStyleBackColor = false;
            this.projectSelectButton.Click += new System.EventHandler(this.ProjectSelectButton_Click);
            // 
            // databaseLoginButton
            // 
            this.databaseLoginButton.BackColor = System.Drawing.Color.GreenYellow;
            this.databaseLoginButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.databaseLoginButton.ConsoleFontStyle = FontStyleType.Normal;
            this.databaseLoginButton.Exclusive = false;
            this.databaseLoginButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.databaseLoginButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.databaseLoginButton.ForeColor = System.Drawing.Color.Black;
            this.databaseLoginButton.HasError = false;
            this.databaseLoginButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.databaseLoginButton, "databaseLoginButton");
            this.databaseLoginButton.Name = "databaseLoginButton";
            this.databaseLoginButton.Offline = false;
            this.databaseLoginButton.TabIndex = 2;
            this.databaseLoginButton.ToolTip = "";
            this.databaseLoginButton.UseVisualStyleBackColor = false;
            this.databaseLoginButton.Click += new System.EventHandler(this.DatabaseLoginButton_Click);
            // 
            // projectTextBox
            // 
            this.projectTextBox.BackColor = System.Drawing.Color.White;
            this.projectTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.projectTextBox.ConsoleBackStyle = BackgroundStyleType.Edit;
            this.projectTextBox.ConsoleFontStyle = FontStyleType.Normal;
            this.projectTextBox.DecimalPlaces = 0;
            this.projectTextBox.Enabled = false;
            this.projectTextBox.Exclusive = false;
            this.projectTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.projectTextBox.ForeColor = System.Drawing.Color.Black;
            this.projectTextBox.HasError = false;
            this.projectTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
            this.projectTextBox.InvariantText = "";
            this.projectTextBox.IsSimpleText = true;
            resources.ApplyResources(this.projectTextBox, "projectTextBox");
            this.projectTextBox.Maximum = 0F;
            this.projectTextBox.Minimum = 0F;
            this.projectTextBox.Name = "projectTextBox";
            this.projectTextBox.OffIsZero = false;
            this.projectTextBox.Offline = false;
            this.projectTextBox.TabIndex = 4;
            this.projectTextBox.ToolTip = "";
            this.projectTextBox.ValidationElement = null;
            this.projectTextBox.ValidationSchema = null;
            this.projectTextBox.ValidationXPath = null;
            this.projectTextBox.Value = 0F;
            this.projectTextBox.WordWrap = false;
            // 
            // databaseTextBox
            // 
            this.databaseTextBox.BackColor = System.Drawing.Color.White;
            this.databaseTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.databaseTextBox.ConsoleBackStyle = BackgroundStyleType.Edit;
            this.databaseTextBox.ConsoleFontStyle = FontStyleType.Normal;
            this.databaseTextBox.DecimalPlaces = 0;
            this.databaseTextBox.Enabled = false;
            this.databaseTextBox.Exclusive = false;
            this.databaseTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.databaseTextBox.ForeColor = System.Drawing.Color.Black;
            this.databaseTextBox.HasError = false;
            this.databaseTextBox.InitializationType = ConsoleTextBox.InitializationTypeEnum.None;
            this.databaseTextBox.InvariantText = "";
            this.databaseTextBox.IsSimpleText = true;
            resources.ApplyResources(this.databaseTextBox, "databaseTextBox");
            this.databaseTextBox.Maximum = 0F;
            this.databaseTextBox.Minimum = 0F;
            this.databaseTextBox.Name = "databaseTextBox";
            this.databaseTextBox.OffIsZero = false;
            this.databaseTextBox.Offline = false;
            this.databaseTextBox.TabIndex = 1;
            this.databaseTextBox.ToolTip = "";
            this.databaseTextBox.ValidationElement = null;
            this.databaseTextBox.ValidationSchema = null;
            this.databaseTextBox.ValidationXPath = null;
            this.databaseTextBox.Value = 0F;
            this.databaseTextBox.WordWrap = false;
            // 
            // databaseLabel
            // 
            this.databaseLabel.AutoSize = true;
            this.databaseLabel.BackColor = System.Drawing.SystemColors.Control;
            this.databaseLabel.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.databaseLabel.ConsoleFontStyle = FontStyleType.Normal;
            this.databaseLabel.DecimalPlaces = -1;
            this.databaseLabel.Exclusive = false;
            this.databaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.databaseLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.databaseLabel, "databaseLabel");
            this.databaseLabel.Name = "databaseLabel";
            this.databaseLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.databaseLabel.Offline = false;
            this.databaseLabel.TabIndex = 0;
            this.databaseLabel.WordWrap = false;
            // 
            // projectLabel
            // 
            this.projectLabel.AutoSize = true;
            this.projectLabel.BackColor = System.Drawing.SystemColors.Control;
            this.projectLabel.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.projectLabel.ConsoleFontStyle = FontStyleType.Normal;
            this.projectLabel.DecimalPlaces = -1;
            this.projectLabel.Exclusive = false;
            this.projectLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.projectLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.projectLabel, "projectLabel");
            this.projectLabel.Name = "projectLabel";
            this.projectLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.projectLabel.Offline = false;
            this.projectLabel.TabIndex = 3;
            this.projectLabel.WordWrap = false;
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
            this.helpButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.helpButton.ConsoleFontStyle = FontStyleType.Normal;
            this.helpButton.Exclusive = false;
            this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.helpButton.ForeColor = System.Drawing.Color.Black;
            this.helpButton.HasError = false;
            this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.Offline = false;
            this.helpButton.TabIndex = 8;
            this.helpButton.ToolTip = "";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // hideButton
            // 
            this.hideButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.hideButton.BackColor = System.Drawing.Color.GreenYellow;
            this.hideButton.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.hideButton.ConsoleFontStyle = FontStyleType.Normal;
            this.hideButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.hideButton.Exclusive = false;
            this.hideButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hideButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.hideButton.ForeColor = System.Drawing.Color.Black;
            this.hideButton.HasError = false;
            this.hideButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            resources.ApplyResources(this.hideButton, "hideButton");
            this.hideButton.Name = "hideButton";
            this.hideButton.Offline = false;
            this.hideButton.TabIndex = 9;
            this.hideButton.ToolTip = "";
            this.hideButton.UseVisualStyleBackColor = false;
            this.hideButton.Click += new System.EventHandler(this.HideButton_Click);
            // 
            // fractionSimulationPlotInstructionsLabel
            // 
            this.fractionSimulationPlotInstructionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fractionSimulationPlotInstructionsLabel.AutoSize = true;
            this.fractionSimulationPlotInstructionsLabel.BackColor = System.Drawing.SystemColors.Control;
            this.fractionSimulationPlotInstructionsLabel.ConsoleBackStyle = BackgroundStyleType.Dialog;
            this.fractionSimulationPlotInstructionsLabel.ConsoleFontStyle = FontStyleType.Normal;
            this.fractionSimulationPlotInstructionsLabel.DecimalPlaces = -1;
            this.fractionSimulationPlotInstructionsLabel.Exclusive = false;
            this.fractionSimulationPlotInstructionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.fractionSimulationPlotInstructionsLabel.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.fractionSimulationPlotInstructionsLabel, "fractionSimulationPlotInstructionsLabel");
            this.fractionSimulationPlotInstructionsLabel.Name = "fractionSimulationPlotInstructionsLabel";
            this.fractionSimulationPlotInstructionsLabel.NumericFormat = ConsoleLabel.NumericFormatEnum.Fixed;
            this.fractionSimulationPlotInstructionsLabel.Offline = false;
            this.fractionSimulationPlotInstructionsLabel.TabIndex = 7;
            this.fractionSimulationPlotInstructionsLabel.WordWrap = false;
            // 
            // SimulationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(784, 651);
            this.ControlBox = false;
            this.Controls.Add(this.fractionSimulationPlotInstructionsLabel);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.hideButton);
            this.Controls.Add(this.projectSelectButton);
            this.Controls.Add(this.databaseLoginButton);
            this.Controls.Add(this.projectTextBox);
            this.Controls.Add(this.databaseTextBox);
            this.Controls.Add(this.databaseLabel);
            this.Controls.Add(this.projectLabel);
            this.Controls.Add(this.splitContainer);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(722, 689);
            this.Name = "SimulationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Deactivate += new System.EventHandler(this.SimulationForm_Deactivate);
            this.Activated += new System.EventHandler(this.SimulationForm_Activated);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.channelsTableLayoutPanel.ResumeLayout(false);
            this.channelsTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showMatchingChannelsRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showAllChannelsRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showSelectedChannelsRadioButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.showMatchingChannelsTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectSelectButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLoginButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hideButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fractionSimulationPlotInstructionsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
	}
}
