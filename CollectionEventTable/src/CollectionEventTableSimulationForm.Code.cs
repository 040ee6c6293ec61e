/*
 * Edits the collection event table held in a method-parameters XML string, and keeps a live
 * simulation in step with it. The constructor fills the drop-downs, then reads the XML into the
 * option check boxes, the vessel-count box and one grid row per CollectionEvent. Grid columns
 * match ColumnElementNames by index, so the designer's column order and that array must stay
 * aligned. Cells are checked as each edit ends and all together on OK, which writes everything
 * back into a fresh parse of the same string so that other elements survive. Row edits, option
 * changes and column show/hide call UpdateSimulationForm, which rebuilds the trigger list only
 * while the simulation window exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR
{
    /// <summary>
    /// The collection event table editor. It reads and writes the method-parameters XML:
    /// <code>
    /// &lt;MethodParameters&gt;                      (any root name; other children are kept)
    ///   &lt;ActionColumnVisible&gt;true&lt;/ActionColumnVisible&gt; ... one flag per column, as the layout
    ///       and show/hide forms write them (Action, StartTime, EndTime, VesselFillMode, VesselFill,
    ///       DataChannel, StartThreshold, EndThreshold, StartSlope, EndSlope, SlopeMinThreshold,
    ///       SlopeMaxThreshold, ThresholdSlopeLogic, DataChannelLogic, MaxPeakWidth, CollectWaste,
    ///       WasteVesselFillMode, WasteVesselFill, Flush, Description)
    ///   &lt;RinseAtEndOfPeaks&gt;, &lt;RinseAtEndOfWindows&gt;, &lt;CollectWasteBetweenWindows&gt;, &lt;Pool&gt;: true/false
    ///   &lt;MinimumVesselsRequired&gt;0..1000&lt;/MinimumVesselsRequired&gt;
    ///   &lt;FlowRate&gt;mL/min, read only, for the simulation&lt;/FlowRate&gt;
    ///   &lt;CollectionEvent&gt;                    one per table row, a child per column named as above:
    ///     &lt;Action&gt;Collect&lt;/Action&gt;&lt;StartTime&gt;1.5&lt;/StartTime&gt;...&lt;Description&gt;Peak 1&lt;/Description&gt;
    ///   &lt;/CollectionEvent&gt;
    /// &lt;/MethodParameters&gt;
    /// </code>
    /// Numbers are written in invariant format, shown in the current culture's. The data-channel
    /// choices come from the data-channels XML: the text of each child of its root element.
    /// </summary>
    public partial class CollectionEventTableSimulationForm
    {
        /// <summary>
        /// Most rows the table holds (also the length of the data-channel drop-down).
        /// </summary>
        private const int COLLECTION_EVENT_TABLE_ROW_COUNT_MAXIMUM = 100;

        /// <summary>
        /// The XML names of the grid's columns, in column order (the last, empty column has none).
        /// </summary>
        private static readonly string[] ColumnElementNames = { "Action", "StartTime", "EndTime", "VesselFillMode",
            "VesselFill", "DataChannel", "StartThreshold", "EndThreshold", "StartSlope", "EndSlope", "SlopeMinThreshold",
            "SlopeMaxThreshold", "ThresholdSlopeLogic", "DataChannelLogic", "MaxPeakWidth", "CollectWaste",
            "WasteVesselFillMode", "WasteVesselFill", "Flush", "Description" };

        /// <summary>
        /// ActionItems[0] is the collect action: new rows take it, and GetCollectionTriggers turns
        /// only rows holding it into triggers, so reordering this array changes both.
        /// </summary>
        private static readonly string[] ActionItems = { "Collect", "Waste" };
        /// <summary>
        /// Index 0 is "AND" and index 1 is "OR"; GetCollectionTriggers reads the two logic columns
        /// by these indexes, not by the words.
        /// </summary>
        private static readonly string[] LogicItems = { "AND", "OR" };

        /// <summary>
        /// Holds the designer's disposable components; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Microsoft.Samples.LocalizationFilter localizationFilter1;
        private ConsoleCheckBox rinseAtEndOfPeaksCheckBox;
        private ConsoleCheckBox rinseAtEndOfWindowsCheckBox;
        private ConsoleCheckBox collectWasteBetweenWindowsCheckBox;
        private ConsoleCheckBox poolCheckBox;
        private ConsoleButton helpButton;
        private ConsoleButton okButton;
        private ConsoleButton cancelButton;
        private ConsoleButton fillFromChromatogramButton;
        private ConsoleButton showHideColumnsButton;
        private ConsoleButton simulationButton;
        private ConsoleTextBox minimumVesselsRequiredTextBox;
        private ConsoleLabel minimumVesselsRequiredLabel;
        private DataGridView collectionEventTableDataGridView;
        private ContextMenuStrip collectionEventTableRowHeaderContextMenuStrip;
        private ToolStripMenuItem insertNewRowAboveToolStripMenuItem;
        private ToolStripMenuItem insertNewRowBelowToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripMenuItem cutRowsToolStripMenuItem;
        private ToolStripMenuItem copyRowsToolStripMenuItem;
        private ToolStripMenuItem insertRowsAboveToolStripMenuItem;
        private ToolStripMenuItem insertRowsBelowToolStripMenuItem;
        private ToolStripMenuItem deleteRowsToolStripMenuItem;
        /// <summary>
        /// The designer's grid columns, in the order of ColumnElementNames, with LastColumn after
        /// them.
        /// </summary>
        private DataGridViewComboBoxColumn ActionColumn;
        private DataGridViewTextBoxColumn StartTimeColumn;
        private DataGridViewTextBoxColumn EndTimeColumn;
        private DataGridViewComboBoxColumn VesselFillModeColumn;
        private DataGridViewTextBoxColumn VesselFillColumn;
        private DataGridViewComboBoxColumn DataChannelsColumn;
        private DataGridViewTextBoxColumn StartThresholdColumn;
        private DataGridViewTextBoxColumn EndThresholdColumn;
        private DataGridViewTextBoxColumn StartSlopeColumn;
        private DataGridViewTextBoxColumn EndSlopeColumn;
        private DataGridViewTextBoxColumn SlopeMinThresholdColumn;
        private DataGridViewTextBoxColumn SlopeMaxThresholdColumn;
        private DataGridViewComboBoxColumn ThresholdSlopeLogicColumn;
        private DataGridViewComboBoxColumn DataChannelLogicColumn;
        private DataGridViewTextBoxColumn MaxPeakWidthColumn;
        private DataGridViewCheckBoxColumn CollectWasteColumn;
        private DataGridViewComboBoxColumn WasteVesselFillModeColumn;
        private DataGridViewTextBoxColumn WasteVesselFillColumn;
        private DataGridViewComboBoxColumn FlushColumn;
        private DataGridViewTextBoxColumn DescriptionColumn;
        private DataGridViewTextBoxColumn LastColumn;

        /// <summary>
        /// The XML that every load reparses and every save replaces whole. It is the constructor's
        /// string until OK saves or the show/hide form returns a new one.
        /// </summary>
        private string methodParametersXml = null;
        /// <summary>
        /// Read from FlowRate and only handed to the simulation; it stays 0 when the element is
        /// missing.
        /// </summary>
        private double collectionFlowRateMlMin = 0.0;
        /// <summary>
        /// The cell values of the last cut or copy, one array per row in table order. Pasting does
        /// not clear them, so the same rows can be inserted again and again.
        /// </summary>
        private List<object[]> copiedRows = new List<object[]>();
        /// <summary>
        /// The open SimulationForm. It is named as a Form, and reached only through the two methods
        /// below, so that the table works where the simulation's WPF plot cannot be loaded.
        /// </summary>
        private Form simulationForm = null;
        /// <summary>
        /// Entered in FillFromChromatogramForm and given back to it when it next opens, for the
        /// life of this form only.
        /// </summary>
        private string userName = "";
        private string password = "";
        private string database = "";
        private string project = "";
        /// <summary>
        /// The help file and keyword in force before this form was activated, put back when it is
        /// deactivated.
        /// </summary>
        private string helpFileName = "";
        private string helpKeyword = "";

        public CollectionEventTableSimulationForm(string _methodParametersXml, string _dataChannelsXml)
        {
            // An exception anywhere below is logged and swallowed, so the form still opens,
            // possibly with empty drop-downs and an empty table.
            try
            {
                TraceLog.Initialize("DallenorConsoleLog.txt", true);
                ConsoleFontDef.Facade = ConsoleFacadeType.Wfma;
                DallenorResources.SetCulture();
                // The grid's columns exist only after InitializeComponent, so their drop-down
                // items are added after it.
                InitializeComponent();

                // With a plain "en" UI culture the thread's formatting culture is pinned to en-US;
                // any other culture is left as it is.
                if (CultureInfo.CurrentUICulture.Name == "en")
                    System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

                SetFormBackgroundColor(SystemColors.Control);

                ActionColumn.Items.AddRange(ActionItems);
                // Drop-down entries are the very strings saved to and loaded from the XML. If an
                // entry is renamed, rows saved with the old text load it as an extra entry,
                // because LoadMethodParametersFromXml adds values the column lacks.
                VesselFillModeColumn.Items.AddRange("Volume", "Time", "Peak", "Volume or Peak", "Time or Peak", "Window");
                ThresholdSlopeLogicColumn.Items.AddRange(LogicItems);
                DataChannelLogicColumn.Items.AddRange(LogicItems);
                WasteVesselFillModeColumn.Items.AddRange("Volume", "Time", "Window", "Volume or Window", "Time or Window");
                FlushColumn.Items.AddRange("None", "Before Each Vessel", "After Each Vessel");
                // An empty choice lets a row go back to time collection.
                DataChannelsColumn.Items.Add("");
                XmlDocument dataChannelsXmlDocument = new XmlDocument();
                // With no resolver, external DTDs and entities named in the XML are not fetched.
                dataChannelsXmlDocument.XmlResolver = null;
                dataChannelsXmlDocument.LoadXml(_dataChannelsXml);
                // Only element children count; each element's full inner text becomes one entry,
                // in document order, and a repeated name is added again. If this XML fails to
                // load, methodParametersXml is never set and the table stays empty.
                foreach (XmlNode dataChannelNode in dataChannelsXmlDocument.DocumentElement.ChildNodes)
                    if (dataChannelNode is XmlElement) DataChannelsColumn.Items.Add(dataChannelNode.InnerText);

                // Set before loading, since LoadMethodParametersFromXml and everything after it
                // reparse this field.
                methodParametersXml = _methodParametersXml;
                LoadMethodParametersFromXml();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// The constructor's XML until OK saves the table into it.
        /// </summary>
        public string MethodParametersXml
        {
            get { return methodParametersXml; }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // F1 pressed anywhere in the form shows the context help and is consumed here, so
                // no control sees it; every other key goes on to the base handling.
                if (keyData == Keys.F1)
                {
                    F1HelpFilter.ShowContextHelp();
                    return true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region XML

        private static string GetElementText(XmlNode parent, string name)
        {
            // The XPath matches direct children only, and the first match wins. A missing element
            // gives null, which callers keep apart from an empty "".
            XmlNode node = parent.SelectSingleNode("./" + name);
            return node == null ? null : node.InnerText;
        }

        private static void SetElementText(XmlNode parent, string name, string text)
        {
            // Updates the first child with that name, or appends a new one after all existing
            // children.
            XmlNode node = parent.SelectSingleNode("./" + name);
            if (node == null) node = parent.AppendChild(parent.OwnerDocument.CreateElement(name));
            node.InnerText = text;
        }

        private XmlDocument LoadMethodParametersXmlDocument()
        {
            // A fresh document is built on each call, so reads always see the current string and a
            // save takes effect only when its InnerXml is stored back.
            XmlDocument methodParametersXmlDocument = new XmlDocument();
            methodParametersXmlDocument.XmlResolver = null;
            // A null or malformed string makes this throw; every caller in this form catches and
            // logs the exception.
            methodParametersXmlDocument.LoadXml(methodParametersXml);
            return methodParametersXmlDocument;
        }

        /// <summary>
        /// A missing flag leaves its column as the designer has it.
        /// </summary>
        private void LoadColumnsVisibleFromXml()
        {
            XmlElement root = LoadMethodParametersXmlDocument().DocumentElement;
            // Grid column i is ColumnElementNames[i]; the trailing LastColumn has no flag and is
            // never touched.
            for (int i = 0; i < ColumnElementNames.Length; i++)
            {
                string visible = GetElementText(root, ColumnElementNames[i] + "ColumnVisible");
                // Convert.ToBoolean accepts "true" or "false" in any letter case, with surrounding
                // spaces; any other text throws and stops the load.
                if (visible != null) collectionEventTableDataGridView.Columns[i].Visible = Convert.ToBoolean(visible);
            }
        }

        private void LoadMethodParametersFromXml()
        {
            try
            {
                // Visibility is applied first, from its own parse of the same string.
                LoadColumnsVisibleFromXml();
                XmlElement root = LoadMethodParametersXmlDocument().DocumentElement;

                // Only the exact lowercase "true" checks a box. A missing element, "True" or any
                // other text unchecks it, which differs from how the column flags are read.
                rinseAtEndOfPeaksCheckBox.Checked = GetElementText(root, "RinseAtEndOfPeaks") == "true";
                rinseAtEndOfWindowsCheckBox.Checked = GetElementText(root, "RinseAtEndOfWindows") == "true";
                collectWasteBetweenWindowsCheckBox.Checked = GetElementText(root, "CollectWasteBetweenWindows") == "true";
                poolCheckBox.Checked = GetElementText(root, "Pool") == "true";
                string text = GetElementText(root, "MinimumVesselsRequired");
                // When the element is missing, the box keeps what the designer set.
                if (text != null) minimumVesselsRequiredTextBox.InvariantText = text;
                text = GetElementText(root, "FlowRate");
                // Parsed in invariant format, so "2.5" means 2.5 mL/min in any user culture.
                if (text != null) collectionFlowRateMlMin = Convert.ToDouble(text, CultureInfo.InvariantCulture);

                // Cleared first so that the table holds exactly the XML's rows, in document order.
                collectionEventTableDataGridView.Rows.Clear();
                foreach (XmlNode rowNode in root.SelectNodes("./CollectionEvent"))
                {
                    // Sized to every grid column so that LastColumn gets a null slot; Rows.Add
                    // takes one value per column.
                    object[] values = new object[collectionEventTableDataGridView.Columns.Count];
                    for (int i = 0; i < ColumnElementNames.Length; i++)
                    {
                        text = GetElementText(rowNode, ColumnElementNames[i]);
                        // A missing or empty element leaves the cell null, so the empty string
                        // saved for a null cell reads back as null.
                        if (string.IsNullOrEmpty(text)) continue;
                        DataGridViewColumn column = collectionEventTableDataGridView.Columns[i];
                        if (column == CollectWasteColumn)
                            values[i] = Convert.ToBoolean(text);
                        else if (IsNumericColumn(i))
                            values[i] = Convert.ToDouble(text, CultureInfo.InvariantCulture).ToString(DallenorResources.NumericFormat);
                        else
                        {
                            // A value the drop-down lacks (a data channel no longer offered) is kept.
                            DataGridViewComboBoxColumn comboBoxColumn = column as DataGridViewComboBoxColumn;
                            // Adding the value to the column's items lets the combo cell hold and
                            // show it; from then on it is offered for every row.
                            if (comboBoxColumn != null && !comboBoxColumn.Items.Contains(text)) comboBoxColumn.Items.Add(text);
                            values[i] = text;
                        }
                    }
                    // Each row goes in whole. A conversion error above stops the loop, and only
                    // the rows added before it remain.
                    collectionEventTableDataGridView.Rows.Add(values);
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; the form opens with whatever was loaded.
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// This method does not catch errors. OkButton_Click's handler logs them, and since
        /// methodParametersXml is assigned only at the end, a failed save leaves the XML as it was.
        /// </summary>
        private void SaveMethodParametersToXml()
        {
            // Reparsing the current string keeps every element this form does not own.
            XmlDocument methodParametersXmlDocument = LoadMethodParametersXmlDocument();
            XmlElement root = methodParametersXmlDocument.DocumentElement;

            for (int i = 0; i < ColumnElementNames.Length; i++)
                SetElementText(root, ColumnElementNames[i] + "ColumnVisible", collectionEventTableDataGridView.Columns[i].Visible.ToString().ToLower());
            SetElementText(root, "RinseAtEndOfPeaks", rinseAtEndOfPeaksCheckBox.Checked.ToString().ToLower());
            SetElementText(root, "RinseAtEndOfWindows", rinseAtEndOfWindowsCheckBox.Checked.ToString().ToLower());
            SetElementText(root, "CollectWasteBetweenWindows", collectWasteBetweenWindowsCheckBox.Checked.ToString().ToLower());
            SetElementText(root, "Pool", poolCheckBox.Checked.ToString().ToLower());
            SetElementText(root, "MinimumVesselsRequired", minimumVesselsRequiredTextBox.InvariantText);

            // Old rows are removed and all rows are appended at the end of the root, so the
            // CollectionEvent elements end up after every other child, in table order.
            foreach (XmlNode rowNode in root.SelectNodes("./CollectionEvent"))
                root.RemoveChild(rowNode);
            foreach (DataGridViewRow row in collectionEventTableDataGridView.Rows)
            {
                XmlNode rowNode = root.AppendChild(methodParametersXmlDocument.CreateElement("CollectionEvent"));
                for (int i = 0; i < ColumnElementNames.Length; i++)
                {
                    object value = row.Cells[i].Value;
                    string text;
                    if (collectionEventTableDataGridView.Columns[i] == CollectWasteColumn)
                        text = (value is bool && (bool)value).ToString().ToLower();
                    else if (IsNumericColumn(i) && !string.IsNullOrEmpty(value as string))
                        text = Convert.ToDouble(value, DallenorResources.NumericFormat).ToString(CultureInfo.InvariantCulture);
                    else
                        text = value == null ? "" : value.ToString();
                    SetElementText(rowNode, ColumnElementNames[i], text);
                }
            }

            // The stored XML changes only here, after the whole document has been built.
            methodParametersXml = methodParametersXmlDocument.InnerXml;
        }

        #endregion

        #region Checks

        private bool IsNumericColumn(int columnIndex)
        {
            DataGridViewColumn column = collectionEventTableDataGridView.Columns[columnIndex];
            // Every text-box column except Description and LastColumn holds a number; combo-box
            // and check-box columns never do.
            return column is DataGridViewTextBoxColumn && column != DescriptionColumn && column != LastColumn;
        }

        private static double? ParseNumber(object value)
        {
            double number;
            // Only strings can parse; null, a bool or any other object gives null. Float allows
            // surrounding spaces, a sign, a decimal point and an exponent but no group separators,
            // so "1e3" gives 1000 and a number with a thousands separator fails.
            if (double.TryParse(value as string, NumberStyles.Float, DallenorResources.NumericFormat, out number)) return number;
            return null;
        }

        /// <summary>
        /// The error of text entered in a cell, or null when it may stand. Empty cells may stand;
        /// times, fills and widths must not be negative, and a row's end time must be later than
        /// its start time.
        /// </summary>
        private string CheckCell(int rowIndex, int columnIndex, string text)
        {
            // Non-numeric columns and empty text always pass, so an unfilled time is allowed and
            // the simulation simply skips that row.
            if (!IsNumericColumn(columnIndex) || string.IsNullOrEmpty(text)) return null;

            double? number = ParseNumber(text);
            if (number == null) return Properties.Resources.NumberRequired;

            DataGridViewColumn column = collectionEventTableDataGridView.Columns[columnIndex];
            // Thresholds and slopes may be negative; only the five time, fill and width columns
            // may not.
            if (number < 0 && (column == StartTimeColumn || column == EndTimeColumn || column == VesselFillColumn ||
                column == MaxPeakWidthColumn || column == WasteVesselFillColumn))
                return Properties.Resources.NonNegativeNumberRequired;

            DataGridViewRow row = collectionEventTableDataGridView.Rows[rowIndex];
            // During validation the cell still holds its old value, so the edited side uses the
            // new number and the other side uses its stored value. For example, with a start of 2,
            // a new end of "2" or "1.5" is rejected and "2.5" passes.
            double? startTime = column == StartTimeColumn ? number : ParseNumber(row.Cells[StartTimeColumn.Index].Value);
            double? endTime = column == EndTimeColumn ? number : ParseNumber(row.Cells[EndTimeColumn.Index].Value);
            // If the other time is empty or not a number, no ordering check is made.
            if ((column == StartTimeColumn || column == EndTimeColumn) && startTime != null && endTime != null && endTime <= startTime)
                return Properties.Resources.EndTimeBeforeStartTime;

            return null;
        }

        /// <summary>
        /// Marks every cell that may not stand; true when there is none.
        /// </summary>
        private bool CheckCollectionEventTable()
        {
            bool valid = true;
            // All cells of all rows are checked without stopping at the first error, so every bad
            // cell shows its mark at once.
            foreach (DataGridViewRow row in collectionEventTableDataGridView.Rows)
                for (int i = 0; i < ColumnElementNames.Length; i++)
                {
                    string error = CheckCell(row.Index, i, row.Cells[i].Value as string);
                    // An empty ErrorText clears a mark left by an earlier check.
                    row.Cells[i].ErrorText = error ?? "";
                    if (error != null) valid = false;
                }
            return valid;
        }

        #endregion

        #region Rows

        private object[] NewRowValues()
        {
            // All other cells start null, that is, empty.
            object[] values = new object[collectionEventTableDataGridView.Columns.Count];
            values[ActionColumn.Index] = ActionItems[0];
            return values;
        }

        private object[] GetRowValues(DataGridViewRow row)
        {
            // Includes the trailing column, so a pasted row restores every cell.
            object[] values = new object[row.Cells.Count];
            for (int i = 0; i < values.Length; i++) values[i] = row.Cells[i].Value;
            return values;
        }

        /// <summary>
        /// The selected rows top to bottom; the current cell's row when no whole row is selected.
        /// </summary>
        private List<int> GetSelectedRowIndexes()
        {
            List<int> rowIndexes = new List<int>();
            // SelectedRows need not be in table order, hence the sort below, which
            // DeleteSelectedRows also relies on.
            foreach (DataGridViewRow row in collectionEventTableDataGridView.SelectedRows) rowIndexes.Add(row.Index);
            // Falls back to the current cell's row, so focus on a single cell still acts on its
            // row.
            if (rowIndexes.Count == 0 && collectionEventTableDataGridView.CurrentCell != null)
                rowIndexes.Add(collectionEventTableDataGridView.CurrentCell.RowIndex);
            rowIndexes.Sort();
            return rowIndexes;
        }

        private int GetInsertRowIndex(bool above)
        {
            List<int> rowIndexes = GetSelectedRowIndexes();
            // Example: with rows 2 and 5 selected, above gives 2 and below gives 6. With nothing
            // selected and no current cell, above is the top and below is the end.
            if (rowIndexes.Count == 0) return above ? 0 : collectionEventTableDataGridView.Rows.Count;
            return above ? rowIndexes[0] : rowIndexes[rowIndexes.Count - 1] + 1;
        }

        /// <summary>
        /// Inserts the rows at rowIndex unless the table would pass its maximum.
        /// </summary>
        private void InsertRows(int rowIndex, List<object[]> rows)
        {
            // All or nothing: 98 rows plus 3 copied rows would make 101, so none are inserted and
            // no message is shown. MouseUp greys out the menu items by the same rule.
            if (rows.Count == 0 || collectionEventTableDataGridView.Rows.Count + rows.Count > COLLECTION_EVENT_TABLE_ROW_COUNT_MAXIMUM) return;
            for (int i = 0; i < rows.Count; i++)
            {
                // One empty row goes in at the target and then its cells are filled. Each array is
                // as long as the column count, as NewRowValues and GetRowValues build them.
                collectionEventTableDataGridView.Rows.Insert(rowIndex + i, 1);
                for (int j = 0; j < rows[i].Length; j++)
                    collectionEventTableDataGridView.Rows[rowIndex + i].Cells[j].Value = rows[i][j];
            }
            // An edit begun on the current cell while the rows went in shows the value they brought.
            collectionEventTableDataGridView.RefreshEdit();
            UpdateSimulationForm();
        }

        private void CopySelectedRows()
        {
            // A new copy replaces the old one; with nothing selected the list becomes empty and
            // paste is disabled.
            copiedRows.Clear();
            foreach (int rowIndex in GetSelectedRowIndexes())
                copiedRows.Add(GetRowValues(collectionEventTableDataGridView.Rows[rowIndex]));
        }

        private void DeleteSelectedRows()
        {
            List<int> rowIndexes = GetSelectedRowIndexes();
            // Removing from the highest index down keeps the lower indexes valid; for example, [1,
            // 3] removes row 3 and then row 1.
            for (int i = rowIndexes.Count - 1; i >= 0; i--)
                collectionEventTableDataGridView.Rows.RemoveAt(rowIndexes[i]);
            UpdateSimulationForm();
        }

        #endregion

        #region Simulation

        /// <summary>
        /// The collect rows with both times as the simulation's triggers. A row with a data channel
        /// detects peaks by the threshold and slope values it has in shown columns; a row with the
        /// same window as an earlier one is secondary to it. The simulation takes consecutive
        /// triggers as neighbours in time, so they are handed over in order of start time.
        /// </summary>
        private List<CollectionTrigger> GetCollectionTriggers()
        {
            List<CollectionTrigger> collectionTriggers = new List<CollectionTrigger>();
            foreach (DataGridViewRow row in collectionEventTableDataGridView.Rows)
            {
                double? startTime = ParseNumber(row.Cells[StartTimeColumn.Index].Value);
                double? endTime = ParseNumber(row.Cells[EndTimeColumn.Index].Value);
                // Only collect rows whose start and end both parse become triggers; waste rows,
                // empty times and unparsable text are skipped.
                if ((row.Cells[ActionColumn.Index].Value as string) != ActionItems[0] || startTime == null || endTime == null) continue;

                CollectionTrigger collectionTrigger = new CollectionTrigger();
                collectionTrigger.startTime = startTime.Value;
                collectionTrigger.endTime = endTime.Value;
                // A hidden data-channel column makes every row time-based, whatever the row holds.
                collectionTrigger.dataChannelDescription = DataChannelsColumn.Visible ? (row.Cells[DataChannelsColumn.Index].Value as string ?? "") : "";
                collectionTrigger.hasDataChannel = collectionTrigger.dataChannelDescription.Length > 0;
                // The first row with a given window stays primary, and each later row with exactly
                // the same start and end becomes secondary. For example, three rows from 1 to 2
                // give one primary trigger and two secondary ones.
                foreach (CollectionTrigger earlierTrigger in collectionTriggers)
                    if (earlierTrigger.startTime == collectionTrigger.startTime && earlierTrigger.endTime == collectionTrigger.endTime)
                        collectionTrigger.isSecondary = true;

                double? startThreshold = GetShownNumber(row, StartThresholdColumn);
                double? endThreshold = GetShownNumber(row, EndThresholdColumn);
                // Threshold detection needs a data channel and both values shown and parsed; when
                // either is missing the flag is false and zero stands in for the missing value.
                collectionTrigger.hasThreshold = collectionTrigger.hasDataChannel && startThreshold != null && endThreshold != null;
                collectionTrigger.startThreshold = startThreshold ?? 0;
                collectionTrigger.endThreshold = endThreshold ?? 0;
                double? startSlope = GetShownNumber(row, StartSlopeColumn);
                double? endSlope = GetShownNumber(row, EndSlopeColumn);
                collectionTrigger.hasSlope = collectionTrigger.hasDataChannel && startSlope != null && endSlope != null;
                collectionTrigger.startSlope = startSlope ?? 0;
                collectionTrigger.endSlope = endSlope ?? 0;
                double? slopeMinThreshold = GetShownNumber(row, SlopeMinThresholdColumn);
                // The slope limits and the maximum peak width need only their own shown value, not
                // a data channel.
                collectionTrigger.hasSlopeMinThreshold = slopeMinThreshold != null;
                collectionTrigger.slopeMinThreshold = slopeMinThreshold ?? 0;
                double? slopeMaxThreshold = GetShownNumber(row, SlopeMaxThresholdColumn);
                collectionTrigger.hasSlopeMaxThreshold = slopeMaxThreshold != null;
                collectionTrigger.slopeMaxThreshold = slopeMaxThreshold ?? 0;
                // The simulation takes threshold/slope true as AND, but data-channel false as AND.
                collectionTrigger.thresholdSlopeLogic = (row.Cells[ThresholdSlopeLogicColumn.Index].Value as string) == LogicItems[0];
                // An empty logic cell matches neither word, so thresholdSlopeLogic becomes false
                // (OR) and dataChannelLogic becomes false (AND).
                collectionTrigger.dataChannelLogic = (row.Cells[DataChannelLogicColumn.Index].Value as string) == LogicItems[1];
                double? maxPeakWidth = GetShownNumber(row, MaxPeakWidthColumn);
                collectionTrigger.hasMaxPeakWidth = maxPeakWidth != null;
                collectionTrigger.maxPeakWidth = maxPeakWidth ?? 0;
                // Collect waste counts only while its column is shown and the cell holds a checked
                // bool.
                collectionTrigger.collectWaste = CollectWasteColumn.Visible && row.Cells[CollectWasteColumn.Index].Value is bool && (bool)row.Cells[CollectWasteColumn.Index].Value;
                collectionTriggers.Add(collectionTrigger);
            }
            // OrderBy is stable, so rows with equal start times keep table order and a primary
            // trigger stays ahead of its secondaries.
            return collectionTriggers.OrderBy(trigger => trigger.startTime).ToList();
        }

        private static double? GetShownNumber(DataGridViewRow row, DataGridViewColumn column)
        {
            // A hidden column counts as empty, so hiding a column drops its values from the
            // simulation without touching the cells.
            return column.Visible ? ParseNumber(row.Cells[column.Index].Value) : null;
        }

        /// <summary>
        /// Hands the table to the simulation while it is open.
        /// </summary>
        private void UpdateSimulationForm()
        {
            // Does nothing before the simulation is first opened, or after it has been closed and
            // disposed.
            if (simulationForm != null && !simulationForm.IsDisposed)
                SetSimulationCollectionTriggers();
        }

        /// <summary>
        /// Hands over the sorted triggers, the waste-between-windows option and the flow rate; the
        /// rinse options, pooling and the vessel count are not passed.
        /// </summary>
        private void SetSimulationCollectionTriggers()
        {
            ((SimulationForm)simulationForm).SetCollectionTriggers(GetCollectionTriggers(), collectWasteBetweenWindowsCheckBox.Checked, collectionFlowRateMlMin);
        }

        private void ShowSimulationForm()
        {
            // A closed window is disposed, so a new one is made on the next click.
            if (simulationForm == null || simulationForm.IsDisposed) simulationForm = new SimulationForm();
            // Triggers are set before showing, on a reused window too, so the window always starts
            // from the table's current state.
            SetSimulationCollectionTriggers();
            // An open window is only brought forward. Otherwise Show(this) makes this form its
            // owner, which keeps the window in front of the table.
            if (simulationForm.Visible) simulationForm.Activate();
            else simulationForm.Show(this);
        }

        #endregion

        #region Event handlers

        private void CollectionEventTableSimulationForm_Activated(object sender, EventArgs e)
        {
            // Keeps the help ID that was in force before this form, then points F1 help at this
            // form's topic; Deactivate puts the kept ID back.
            F1HelpFilter.GetHelpID(ref helpFileName, ref helpKeyword);
            F1HelpFilter.SetHelpID(this, "", "/prepare/work_with_instrument_method_editor/plan_collection_method.htm", "wfma.chm");
        }

        private void CollectionEventTableSimulationForm_Deactivate(object sender, EventArgs e)
        {
            F1HelpFilter.SetPreviousHelpID(helpFileName, helpKeyword);
        }

        private void CollectionEventTableSimulationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for OK, Cancel and the close box alike, so the simulation closes with the
            // table.
            if (simulationForm != null && !simulationForm.IsDisposed) simulationForm.Close();
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            F1HelpFilter.ShowContextHelp();
        }

        /// <summary>
        /// Saves the table into the XML and closes; a cell that may not stand, or a minimum vessel
        /// count out of range, keeps the form open with the error shown.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                // EndEdit returns false when the cell being edited fails validation. The full
                // check then marks every bad cell, and either failure leaves the form open.
                if (!collectionEventTableDataGridView.EndEdit() || !CheckCollectionEventTable()) return;
                // The vessel count is looked at only after the table passes, so table errors are
                // shown first.
                if (minimumVesselsRequiredTextBox.HasError)
                {
                    minimumVesselsRequiredTextBox.ToolTip = Properties.Resources.MinimumVesselsRequiredOutOfRange;
                    minimumVesselsRequiredTextBox.Focus();
                    return;
                }
                // Saved before DialogResult is set; if saving throws, the catch below logs it and
                // the dialog stays open with the old XML.
                SaveMethodParametersToXml();
                // An OK result is what makes the COM class copy MethodParametersXml once
                // ShowDialog returns.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // On Cancel the COM class returns false without reading MethodParametersXml, so
            // nothing edited here reaches the method.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void CollectWasteBetweenWindowsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This option is handed to the simulation, so the simulation is refreshed at once.
            UpdateSimulationForm();
        }

        /// <summary>
        /// Pooling is saved with the method on OK; the simulation is refreshed as for every option.
        /// </summary>
        private void PoolCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSimulationForm();
        }

        /// <summary>
        /// The chosen peaks are added as collect rows: start, end and name.
        /// </summary>
        private void FillFromChromatogramButton_Click(object sender, EventArgs e)
        {
            try
            {
                FillFromChromatogramForm fillFromChromatogramForm = new FillFromChromatogramForm();
                // Credentials from the last use are filled in so they need not be typed again.
                fillFromChromatogramForm.UserName = userName;
                fillFromChromatogramForm.Password = password;
                fillFromChromatogramForm.Database = database;
                fillFromChromatogramForm.Project = project;
                if (fillFromChromatogramForm.ShowDialog(this) != DialogResult.OK) return;

                // Kept even when no peaks come back, ready for the next opening.
                userName = fillFromChromatogramForm.UserName;
                password = fillFromChromatogramForm.Password;
                database = fillFromChromatogramForm.Database;
                project = fillFromChromatogramForm.Project;
                // A null peak list adds nothing.
                if (fillFromChromatogramForm.Peaks == null) return;

                List<object[]> rows = new List<object[]>();
                foreach (FillFromChromatogramPeak peak in fillFromChromatogramForm.Peaks)
                {
                    // Each peak becomes a collect row. Its times are written in the display format
                    // so that they read like typed values.
                    object[] values = NewRowValues();
                    values[StartTimeColumn.Index] = peak.startTime.ToString(DallenorResources.NumericFormat);
                    values[EndTimeColumn.Index] = peak.endTime.ToString(DallenorResources.NumericFormat);
                    values[DescriptionColumn.Index] = peak.name;
                    rows.Add(values);
                }
                // Appended after the last row as one batch; if the batch would pass the maximum,
                // nothing is added. The new rows are not checked until OK.
                InsertRows(collectionEventTableDataGridView.Rows.Count, rows);
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        private void ShowHideColumnsButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The show/hide form receives the stored XML, not the grid's unsaved rows, and
                // returns it with new visibility flags.
                ShowHideColumnsForm showHideColumnsForm = new ShowHideColumnsForm(methodParametersXml);
                if (showHideColumnsForm.ShowDialog(this) != DialogResult.OK) return;
                // The returned string becomes the stored XML at once, before OK. Its
                // CollectionEvent rows are the last saved ones, and OK overwrites them with the
                // grid's rows.
                methodParametersXml = showHideColumnsForm.MethodParametersXml;
                // Only visibility is reapplied; the grid's rows and options stay as edited.
                LoadColumnsVisibleFromXml();
                // Newly hidden columns now count as empty in the triggers.
                UpdateSimulationForm();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// Opens the simulation beside the table; it follows the table's edits until hidden.
        /// </summary>
        private void SimulationButton_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSimulationForm();
            }
            catch (Exception ex)
            {
                TraceLog.WriteException(ex);
            }
        }

        /// <summary>
        /// A right click on a row header that is not selected selects that row alone.
        /// </summary>
        private void CollectionEventTableDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = collectionEventTableDataGridView.HitTest(e.X, e.Y);
            // A right click on a row that is already selected keeps a multi-row selection, so the
            // menu then acts on all of it.
            if (e.Button == MouseButtons.Right && hitTestInfo.Type == DataGridViewHitTestType.RowHeader &&
                !collectionEventTableDataGridView.Rows[hitTestInfo.RowIndex].Selected)
            {
                collectionEventTableDataGridView.ClearSelection();
                collectionEventTableDataGridView.Rows[hitTestInfo.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// A right click on a row header, or below the rows, opens the row menu.
        /// </summary>
        private void CollectionEventTableDataGridView_MouseUp(object sender, MouseEventArgs e)
        {
            DataGridViewHitTestType hitTestType = collectionEventTableDataGridView.HitTest(e.X, e.Y).Type;
            // HitTestType None is an empty area of the grid, such as the space below the rows;
            // other areas get no menu.
            if (e.Button != MouseButtons.Right || (hitTestType != DataGridViewHitTestType.RowHeader && hitTestType != DataGridViewHitTestType.None)) return;

            // These rules match InsertRows, which ignores any insert that would pass the maximum.
            bool canInsert = collectionEventTableDataGridView.Rows.Count < COLLECTION_EVENT_TABLE_ROW_COUNT_MAXIMUM;
            insertNewRowAboveToolStripMenuItem.Enabled = canInsert;
            insertNewRowBelowToolStripMenuItem.Enabled = canInsert;
            insertRowsAboveToolStripMenuItem.Enabled = copiedRows.Count > 0 &&
                collectionEventTableDataGridView.Rows.Count + copiedRows.Count <= COLLECTION_EVENT_TABLE_ROW_COUNT_MAXIMUM;
            // Pasting above and pasting below share one rule.
            insertRowsBelowToolStripMenuItem.Enabled = insertRowsAboveToolStripMenuItem.Enabled;
            collectionEventTableRowHeaderContextMenuStrip.Show(collectionEventTableDataGridView, e.Location);
        }

        private void CollectionEventTableDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // Cut, copy and delete need whole rows selected; a lone current cell does not enable
            // them.
            bool rowsSelected = collectionEventTableDataGridView.SelectedRows.Count > 0;
            cutRowsToolStripMenuItem.Enabled = rowsSelected;
            copyRowsToolStripMenuItem.Enabled = rowsSelected;
            deleteRowsToolStripMenuItem.Enabled = rowsSelected;
        }

        private void CollectionEventTableDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // FormattedValue is the text as typed, checked before it becomes the cell's value.
            string error = CheckCell(e.RowIndex, e.ColumnIndex, Convert.ToString(e.FormattedValue));
            collectionEventTableDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = error ?? "";
            // Cancelling keeps the user in the cell until the text passes or the edit is undone.
            if (error != null) e.Cancel = true;
        }

        private void CollectionEventTableDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Once an edit ends, the cell's mark is cleared and the simulation gets the new value.
            collectionEventTableDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "";
            UpdateSimulationForm();
        }

        /// <summary>
        /// Check boxes and drop-downs take their new value at once, not when the cell is left.
        /// </summary>
        private void CollectionEventTableDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Text cells commit only when the cell is left, so half-typed numbers are not
            // committed; every other cell type commits each change while still current.
            if (collectionEventTableDataGridView.IsCurrentCellDirty && !(collectionEventTableDataGridView.CurrentCell is DataGridViewTextBoxCell))
                collectionEventTableDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// A drop-down opens on the first click.
        /// </summary>
        private void CollectionEventTableDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks carry index -1 and are ignored, as are columns without a drop-down.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(collectionEventTableDataGridView.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)) return;
            // BeginEdit creates the combo-box editor so that it can be opened directly.
            collectionEventTableDataGridView.BeginEdit(true);
            ComboBox comboBox = collectionEventTableDataGridView.EditingControl as ComboBox;
            if (comboBox != null) comboBox.DroppedDown = true;
        }

        /// <summary>
        /// Numbers are edited right-aligned, text left-aligned.
        /// </summary>
        private void CollectionEventTableDataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its text-box editor between cells, so the alignment is set afresh
            // each time an edit starts.
            TextBox textBox = e.Control as TextBox;
            if (textBox != null)
                textBox.TextAlign = IsNumericColumn(collectionEventTableDataGridView.CurrentCell.ColumnIndex) ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }

        /// <summary>
        /// Peak-detection cells of a row without a data channel are shown greyed: they do not apply.
        /// </summary>
        private void CollectionEventTableDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The greyed range is every column after the data-channel column up to the peak-width
            // column, by grid index: the thresholds, the slopes, the slope limits, both logic
            // columns and the peak width.
            if (e.RowIndex < 0 || e.ColumnIndex <= DataChannelsColumn.Index || e.ColumnIndex > MaxPeakWidthColumn.Index) return;
            // Only the colour changes; the cells stay editable, and a null channel and an empty
            // one both count as none.
            if (string.IsNullOrEmpty(collectionEventTableDataGridView.Rows[e.RowIndex].Cells[DataChannelsColumn.Index].Value as string))
                e.CellStyle.BackColor = SystemColors.ControlLight;
        }

        /// <summary>
        /// Row headers show the row number.
        /// </summary>
        private void CollectionEventTableDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Column index -1 is the row-header column; the column-header row, row -1, keeps its
            // default painting.
            if (e.ColumnIndex != -1 || e.RowIndex < 0) return;
            // Paints every part except the header's own content, then draws the 1-based number
            // centred; row index 0 shows "1".
            e.Paint(e.CellBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            // Handled stops the grid from painting the header again over the number.
            e.Handled = true;
        }

        private void InsertNewRowAboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A single new collect row goes above the first selected row.
            InsertRows(GetInsertRowIndex(true), new List<object[]> { NewRowValues() });
        }

        private void InsertNewRowBelowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertRows(GetInsertRowIndex(false), new List<object[]> { NewRowValues() });
        }

        private void CutRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copying comes first because both steps act on the same selection, which deleting
            // removes.
            CopySelectedRows();
            DeleteSelectedRows();
        }

        private void CopyRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedRows();
        }

        private void InsertRowsAboveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pasting does not clear the copy, so the same rows can be inserted repeatedly.
            InsertRows(GetInsertRowIndex(true), copiedRows);
        }

        private void InsertRowsBelowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertRows(GetInsertRowIndex(false), copiedRows);
        }

        private void DeleteRowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows();
        }

        #endregion

        private void SetFormBackgroundColor(Color color)
        {
            this.BackColor = color;
            // Only direct children are passed here; the helper walks further down.
            foreach (Control control in this.Controls)
                SetControlBackgroundColor(control, color);
        }

        private void SetControlBackgroundColor(Control control, Color color)
        {
            // Buttons, check boxes, labels and radio buttons are recoloured and not descended
            // into.
            if (control is ConsoleButton || control is ConsoleCheckBox || control is ConsoleLabel || control is ConsoleRadioButton)
            {
                control.BackColor = color;
                return;
            }
            else if (control is ConsoleGroupBox)
                control.BackColor = color;
            else if (control is DataGridView)
            {
                ((DataGridView)control).BackgroundColor = color;
                // For a grid only the background behind its cells changes, and its child controls
                // are left alone.
                return;
            }
            // Group boxes, after being recoloured, pass the colour on to their children. So does
            // any other container, which keeps its own colour.
            foreach (Control childControl in control.Controls)
                SetControlBackgroundColor(childControl, color);
        }
    }
}
