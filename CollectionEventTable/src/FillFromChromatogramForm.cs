/*
 * Lets a user log in to a database, open a project, pick one result and check some of its detected
 * peaks, then hands back each checked peak's start time, end time and name. On the first
 * activation the form creates the toolkit object and tries the saved login and project once. After
 * that, the login and project buttons open child dialogs whose answers go through the same
 * TryDatabaseLogin and TrySelectProject paths. Each stage resets the controls through one of the
 * UpdateUI methods, and the result and peak fetches run on a worker thread while the UI thread
 * polls it. The toolkit object, the credentials and the project are form state that every later
 * login call reuses.
 */
namespace Talrelor.DALLENOR
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Globalization;
  using System.Resources;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using Microsoft.Samples;
  using MillenniumToolkit;
  using Talrelor.DALLENOR.Properties;
  using Fields = MillenniumToolkit.Fields;
  using Ids = MillenniumToolkit.Ids;
  using mtkCriteria = MillenniumToolkit.mtkCriteria;
  using mtkFieldType = MillenniumToolkit.mtkFieldType;
  using Peak = MillenniumToolkit.Peak;
  using Result = MillenniumToolkit.Result;
  using Results = MillenniumToolkit.Results;
  using ResultViewer = MillenniumToolkit.ResultViewer;

  /// <summary>
  /// Dialog that logs in to an Empower database, lists the results of one project and the detected
  /// peaks of the chosen result, and hands back the checked peaks through Peaks. Visible to COM so
  /// it can be created through interop.
  /// </summary>
  [ComVisible(true)]
  public class FillFromChromatogramForm : ConsoleForm
  {
    private IContainer components = null;

    private LocalizationFilter localizationFilter1;
    private ConsoleLabel projectLabel;
    private ConsoleButton helpButton;
    private ConsoleButton okButton;
    private ConsoleButton cancelButton;
    private ConsoleLabel databaseLabel;
    private ConsoleTextBox databaseTextBox;
    private ConsoleTextBox projectTextBox;
    private ConsoleButton databaseLoginButton;
    private ConsoleButton projectSelectButton;
    private ListView peaksListView;
    private ColumnHeader nameColumnHeader;
    private ColumnHeader retentionTimeColumnHeader;
    private ListView resultListView;
    private ColumnHeader sampleNameColumnHeader;
    private ColumnHeader vialColumnHeader;
    private ColumnHeader injectionColumnHeader;
    private ColumnHeader processedChannelDescrColumnHeader;
    private ColumnHeader dateAcquiredColumnHeader;
    private ColumnHeader resultIdColumnHeader;
    private ConsoleLabel resultLabel;
    private ConsoleLabel peaksLabel;
    private ColumnHeader startTimeColumnHeader;
    private ColumnHeader endTimeColumnHeader;
    private ColumnHeader dateProcessedColumnHeader;

    /// <summary>
    /// Empty by default. TryDatabaseLogin returns at once if any of database, user name or password
    /// is empty, so the caller must set all three through the public properties before showing the
    /// form for the automatic login to run.
    /// </summary>
    private string userName = "";
    private string password = "";
    private string database = "";
    private string project = "";
    private bool firstActivation = true;

    /// <summary>
    /// The toolkit object that every login and fetch goes through. It is null until
    /// InitializeEmpower succeeds. LoginToDatabase on a null object throws, and that is reported to
    /// the user as an ordinary login failure.
    /// </summary>
    private MillenniumToolkit.ProjectClass empower = null;
    /// <summary>
    /// Passed as-is to the login and project-select dialogs. Each is null when reading it from the
    /// toolkit failed.
    /// </summary>
    private string[] databases = null;
    private string[] projects = null;
    /// <summary>
    /// Filled by FetchResultsThread on a worker thread. The UI thread reads it only after that
    /// thread has ended, because UpdateUIOnProjectSelection polls IsAlive before building rows.
    /// </summary>
    private List<Result> results = new List<Result>();
    /// <summary>
    /// The selected result. It is first taken from a row's Tag, then replaced by FetchPeaksThread
    /// with a fetched copy that carries peak fields.
    /// </summary>
    private Result result = null;
    /// <summary>
    /// Starts as an empty list. OkButton_Click sets it to null first and builds a new list only
    /// when 1 to 100 peaks are checked, so a refused OK leaves Peaks null.
    /// </summary>
    private List<FillFromChromatogramPeak> peaks = new List<FillFromChromatogramPeak>();

    /// <summary>
    /// Each sorter holds the current column, data type and order. The ColumnClick handlers change
    /// these before calling Sort.
    /// </summary>
    private ListViewColumnSorter resultListViewColumnSorter = null;
    private ListViewColumnSorter peaksListViewColumnSorter = null;

    // Localized Empower MillenniumToolkit field names
    private string dateAcquiredFieldName = "DateAcquired";
    /// <summary>
    /// These names serve two purposes: they request fields from the toolkit and they read values
    /// back with Get. The fetch lists and the row-building code must therefore use the same fields.
    /// </summary>
    private string dateProcessedFieldName = "DateProcessed";
    private string endTimeFieldName = "EndTime";
    private string injectionFieldName = "Injection";
    private string nameFieldName = "Name";
    private string processedChanDescFieldName = "ProcessedChanDesc";
    private string resultIdFieldName = "ResultId";
    private string retentionTimeFieldName = "RetentionTime";
    private string sampleNameFieldName = "SampleName";
    private string startTimeFieldName = "StartTime";
    private string vialFieldName = "Vial";

    // Data for implementing F1 help
    private String helpFileName = "";
    /// <summary>
    /// Filled by GetHelpID on each activation and handed back by the Deactivate handler.
    /// </summary>
    private String helpKeyword = "";

    /// <summary>
    /// Every step runs inside one try block. A failure at any step skips all later steps and is
    /// only logged; the form is still constructed. For example, if InitializeComponent throws, the
    /// sorters are never created.
    /// </summary>
    public FillFromChromatogramForm()
    {
      try
      {
        // Initialise the log first so that failures in the later steps are recorded.
        TraceLog.Initialize("DallenorConsoleLog.txt", true);
        ConsoleFontDef.Facade = ConsoleFacadeType.Common;
        DallenorResources.SetCulture();
        // Must come before the sorter setup and SetFormBackgroundColor, which use the controls
        // this creates.
        InitializeComponent();

        // In English, use US formatting never en-GB
        if (CultureInfo.CurrentUICulture.Name == "en")
        {
          // A neutral "en" UI culture would leave number and date formatting to the system locale.
          // Pin it to en-US.
          Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        }

        // Use the standard form color everywhere
        SetFormBackgroundColor( Color.FromKnownColor(KnownColor.Control) );

        // Create an object for sorting the result list
        resultListViewColumnSorter = new ListViewColumnSorter();
        // Column 0 holds the sample name, so rows sort as text by sample name until a header is
        // clicked.
        resultListViewColumnSorter.Column = 0;
        resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.String;
        resultListViewColumnSorter.SortOrder = SortOrder.Ascending;
        resultListView.ListViewItemSorter = resultListViewColumnSorter;

        // Create an object for sorting the peaks list
        peaksListViewColumnSorter = new ListViewColumnSorter();
        // Column 0 holds the peak name, so peaks sort as text by name until a header is clicked.
        peaksListViewColumnSorter.Column = 0;
        peaksListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.String;
        peaksListViewColumnSorter.SortOrder = SortOrder.Ascending;
        peaksListView.ListViewItemSorter = peaksListViewColumnSorter;

        // Use Empower's localized field names for native languages
        switch( DallenorResources.Language )
        {
          // Toolkit fields are looked up by these exact localized names. Any language not listed
          // keeps the English defaults.
          case DallenorResources.LocalLanguage.Chinese:
          {
            dateAcquiredFieldName = "采集日期";
            dateProcessedFieldName = "处理日期";
            endTimeFieldName = "结束时间";
            injectionFieldName = "进样";
            nameFieldName = "名称";
            processedChanDescFieldName = "通道说明";
            resultIdFieldName = "结果ID";
            retentionTimeFieldName = "保留时间";
            sampleNameFieldName = "样品名称";
            startTimeFieldName = "开始时间";
            vialFieldName = "样品瓶";
            break;
          }
          case DallenorResources.LocalLanguage.Japanese:
          {
            dateAcquiredFieldName = "分析日";
            dateProcessedFieldName = "解析日";
            endTimeFieldName = "終了時間";
            injectionFieldName = "注入＃";
            nameFieldName = "名前";
            processedChanDescFieldName = "解析チャンネルの説明";
            resultIdFieldName = "結果ID";
            retentionTimeFieldName = "保持時間";
            sampleNameFieldName = "サンプル名";
            startTimeFieldName = "開始時間";
            vialFieldName = "バイアル";
            break;
          }
          case DallenorResources.LocalLanguage.Korean:
          {
            dateAcquiredFieldName = "수집날짜";
            dateProcessedFieldName = "프로세스날짜";
            endTimeFieldName = "끝시간";
            injectionFieldName = "주입";
            nameFieldName = "이름";
            processedChanDescFieldName = "채널설명";
            resultIdFieldName = "결과ID";
            retentionTimeFieldName = "마이그레이션시간";
            sampleNameFieldName = "샘플이름";
            startTimeFieldName = "시작시간";
            vialFieldName = "바이알";
            break;
          }
        }
      }
      catch(Exception ex)
      {
        // Only logged. The form remains usable in whatever state the failed step left it.
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Disposes the designer container when disposing managed resources, then lets the base form
    /// release the rest.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Builds the controls, applies localized text and layout from the form's resources, and wires
    /// the event handlers. Only the login, help and cancel buttons start enabled. The text boxes,
    /// project button, both list views and OK start disabled and are switched on by the UpdateUI
    /// methods. The peaks list shows check boxes, and the cancel button carries
    /// DialogResult.Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FillFromChromatogramForm));
      this.localizationFilter1 = new Microsoft.Samples.LocalizationFilter();
      this.projectLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.helpButton = new Talrelor.DALLENOR.ConsoleButton();
      this.okButton = new Talrelor.DALLENOR.ConsoleButton();
      this.cancelButton = new Talrelor.DALLENOR.ConsoleButton();
      this.databaseLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.databaseTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
      this.projectTextBox = new Talrelor.DALLENOR.ConsoleTextBox();
      this.databaseLoginButton = new Talrelor.DALLENOR.ConsoleButton();
      this.projectSelectButton = new Talrelor.DALLENOR.ConsoleButton();
      this.peaksListView = new System.Windows.Forms.ListView();
      this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.retentionTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.startTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.endTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.resultListView = new System.Windows.Forms.ListView();
      this.sampleNameColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.vialColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.injectionColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.processedChannelDescrColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.dateAcquiredColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.resultIdColumnHeader = new System.Windows.Forms.ColumnHeader();
      this.resultLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.peaksLabel = new Talrelor.DALLENOR.ConsoleLabel();
      this.dateProcessedColumnHeader = new System.Windows.Forms.ColumnHeader();
      ((System.ComponentModel.ISupportInitialize)(this.projectLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.projectTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseLoginButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.projectSelectButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.peaksLabel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      this.SuspendLayout();
      // 
      // projectLabel
      // 
      this.projectLabel.AutoSize = true;
      this.projectLabel.BackColor = System.Drawing.SystemColors.Control;
      this.projectLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.projectLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.projectLabel.DecimalPlaces = -1;
      this.projectLabel.Exclusive = false;
      this.projectLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.projectLabel.ForeColor = System.Drawing.Color.Black;
      resources.ApplyResources(this.projectLabel, "projectLabel");
      this.projectLabel.Name = "projectLabel";
      this.projectLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Default;
      this.projectLabel.Offline = false;
      this.projectLabel.TabIndex = 3;
      this.projectLabel.WordWrap = false;
      // 
      // helpButton
      // 
      this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.helpButton.BackColor = System.Drawing.Color.GreenYellow;
      this.helpButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.helpButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.helpButton.Exclusive = false;
      this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.helpButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.helpButton.ForeColor = System.Drawing.Color.Black;
      this.helpButton.HasError = false;
      this.helpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.helpButton, "helpButton");
      this.helpButton.Name = "helpButton";
      this.helpButton.Offline = false;
      this.helpButton.TabIndex = 10;
      this.helpButton.ToolTip = "";
      this.helpButton.UseVisualStyleBackColor = false;
      this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
      // 
      // okButton
      // 
      this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okButton.BackColor = System.Drawing.Color.GreenYellow;
      this.okButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.okButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.okButton.Enabled = false;
      this.okButton.Exclusive = false;
      this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.okButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.okButton.ForeColor = System.Drawing.Color.Black;
      this.okButton.HasError = false;
      this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.okButton, "okButton");
      this.okButton.Name = "okButton";
      this.okButton.Offline = false;
      this.okButton.TabIndex = 11;
      this.okButton.ToolTip = "";
      this.okButton.UseVisualStyleBackColor = false;
      this.okButton.Click += new System.EventHandler(this.OkButton_Click);
      // 
      // cancelButton
      // 
      this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cancelButton.BackColor = System.Drawing.Color.GreenYellow;
      this.cancelButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.cancelButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Exclusive = false;
      this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.cancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cancelButton.ForeColor = System.Drawing.Color.Black;
      this.cancelButton.HasError = false;
      this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      resources.ApplyResources(this.cancelButton, "cancelButton");
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Offline = false;
      this.cancelButton.TabIndex = 12;
      this.cancelButton.ToolTip = "";
      this.cancelButton.UseVisualStyleBackColor = false;
      this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
      // 
      // databaseLabel
      // 
      this.databaseLabel.AutoSize = true;
      this.databaseLabel.BackColor = System.Drawing.SystemColors.Control;
      this.databaseLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.databaseLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.databaseLabel.DecimalPlaces = -1;
      this.databaseLabel.Exclusive = false;
      this.databaseLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.databaseLabel.ForeColor = System.Drawing.Color.Black;
      resources.ApplyResources(this.databaseLabel, "databaseLabel");
      this.databaseLabel.Name = "databaseLabel";
      this.databaseLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Default;
      this.databaseLabel.Offline = false;
      this.databaseLabel.TabIndex = 0;
      this.databaseLabel.WordWrap = false;
      // 
      // databaseTextBox
      // 
      this.databaseTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.databaseTextBox.BackColor = System.Drawing.Color.White;
      this.databaseTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.databaseTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Edit;
      this.databaseTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.databaseTextBox.DecimalPlaces = 0;
      this.databaseTextBox.Enabled = false;
      this.databaseTextBox.Exclusive = false;
      this.databaseTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.databaseTextBox.ForeColor = System.Drawing.Color.Black;
      this.databaseTextBox.HasError = false;
      this.databaseTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Default;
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
      // projectTextBox
      // 
      this.projectTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.projectTextBox.BackColor = System.Drawing.Color.White;
      this.projectTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.projectTextBox.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Edit;
      this.projectTextBox.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.projectTextBox.DecimalPlaces = 0;
      this.projectTextBox.Enabled = false;
      this.projectTextBox.Exclusive = false;
      this.projectTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.projectTextBox.ForeColor = System.Drawing.Color.Black;
      this.projectTextBox.HasError = false;
      this.projectTextBox.InitializationType = Talrelor.DALLENOR.ConsoleTextBox.InitializationTypeEnum.Default;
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
      // databaseLoginButton
      // 
      this.databaseLoginButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.databaseLoginButton.BackColor = System.Drawing.Color.GreenYellow;
      this.databaseLoginButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.databaseLoginButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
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
      // projectSelectButton
      // 
      this.projectSelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.projectSelectButton.BackColor = System.Drawing.Color.GreenYellow;
      this.projectSelectButton.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.projectSelectButton.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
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
      // peaksListView
      // 
      this.peaksListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.peaksListView.BackColor = System.Drawing.Color.White;
      this.peaksListView.CheckBoxes = true;
      this.peaksListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.retentionTimeColumnHeader,
            this.startTimeColumnHeader,
            this.endTimeColumnHeader});
      this.peaksListView.Enabled = false;
      this.peaksListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.peaksListView.ForeColor = System.Drawing.Color.Black;
      this.peaksListView.FullRowSelect = true;
      this.peaksListView.HideSelection = false;
      this.peaksListView.LabelWrap = false;
      resources.ApplyResources(this.peaksListView, "peaksListView");
      this.peaksListView.MultiSelect = false;
      this.peaksListView.Name = "peaksListView";
      this.peaksListView.ShowGroups = false;
      this.peaksListView.TabIndex = 9;
      this.peaksListView.UseCompatibleStateImageBehavior = false;
      this.peaksListView.View = System.Windows.Forms.View.Details;
      this.peaksListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.PeaksListView_ItemChecked);
      this.peaksListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.PeaksListView_ColumnClick);
      // 
      // nameColumnHeader
      // 
      resources.ApplyResources(this.nameColumnHeader, "nameColumnHeader");
      this.nameColumnHeader.Width = 200;
      // 
      // retentionTimeColumnHeader
      // 
      resources.ApplyResources(this.retentionTimeColumnHeader, "retentionTimeColumnHeader");
      this.retentionTimeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.retentionTimeColumnHeader.Width = 120;
      // 
      // startTimeColumnHeader
      // 
      resources.ApplyResources(this.startTimeColumnHeader, "startTimeColumnHeader");
      this.startTimeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.startTimeColumnHeader.Width = 120;
      // 
      // endTimeColumnHeader
      // 
      resources.ApplyResources(this.endTimeColumnHeader, "endTimeColumnHeader");
      this.endTimeColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.endTimeColumnHeader.Width = 120;
      // 
      // resultListView
      // 
      this.resultListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.resultListView.BackColor = System.Drawing.Color.White;
      this.resultListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.sampleNameColumnHeader,
            this.vialColumnHeader,
            this.injectionColumnHeader,
            this.processedChannelDescrColumnHeader,
            this.dateAcquiredColumnHeader,
            this.dateProcessedColumnHeader,
            this.resultIdColumnHeader});
      this.resultListView.Enabled = false;
      this.resultListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.resultListView.ForeColor = System.Drawing.Color.Black;
      this.resultListView.FullRowSelect = true;
      this.resultListView.HideSelection = false;
      this.resultListView.LabelWrap = false;
      resources.ApplyResources(this.resultListView, "resultListView");
      this.resultListView.MultiSelect = false;
      this.resultListView.Name = "resultListView";
      this.resultListView.ShowGroups = false;
      this.resultListView.TabIndex = 7;
      this.resultListView.UseCompatibleStateImageBehavior = false;
      this.resultListView.View = System.Windows.Forms.View.Details;
      this.resultListView.SelectedIndexChanged += new System.EventHandler(this.ResultListView_SelectedIndexChanged);
      this.resultListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ResultListView_ColumnClick);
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
      // processedChannelDescrColumnHeader
      // 
      resources.ApplyResources(this.processedChannelDescrColumnHeader, "processedChannelDescrColumnHeader");
      this.processedChannelDescrColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.processedChannelDescrColumnHeader.Width = 150;
      // 
      // dateAcquiredColumnHeader
      // 
      resources.ApplyResources(this.dateAcquiredColumnHeader, "dateAcquiredColumnHeader");
      this.dateAcquiredColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.dateAcquiredColumnHeader.Width = 175;
      // 
      // resultIdColumnHeader
      // 
      this.resultIdColumnHeader.DisplayIndex = 6;
      resources.ApplyResources(this.resultIdColumnHeader, "resultIdColumnHeader");
      this.resultIdColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // resultLabel
      // 
      this.resultLabel.AutoSize = true;
      this.resultLabel.BackColor = System.Drawing.SystemColors.Control;
      this.resultLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.resultLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.resultLabel.DecimalPlaces = -1;
      this.resultLabel.Exclusive = false;
      this.resultLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.resultLabel.ForeColor = System.Drawing.Color.Black;
      resources.ApplyResources(this.resultLabel, "resultLabel");
      this.resultLabel.Name = "resultLabel";
      this.resultLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Default;
      this.resultLabel.Offline = false;
      this.resultLabel.TabIndex = 6;
      this.resultLabel.WordWrap = false;
      // 
      // peaksLabel
      // 
      this.peaksLabel.AutoSize = true;
      this.peaksLabel.BackColor = System.Drawing.SystemColors.Control;
      this.peaksLabel.ConsoleBackStyle = Talrelor.DALLENOR.BackgroundStyleType.Window;
      this.peaksLabel.ConsoleFontStyle = Talrelor.DALLENOR.FontStyleType.Facade;
      this.peaksLabel.DecimalPlaces = -1;
      this.peaksLabel.Exclusive = false;
      this.peaksLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.peaksLabel.ForeColor = System.Drawing.Color.Black;
      resources.ApplyResources(this.peaksLabel, "peaksLabel");
      this.peaksLabel.Name = "peaksLabel";
      this.peaksLabel.NumericFormat = Talrelor.DALLENOR.ConsoleLabel.NumericFormatEnum.Default;
      this.peaksLabel.Offline = false;
      this.peaksLabel.TabIndex = 8;
      this.peaksLabel.WordWrap = false;
      // 
      // dateProcessedColumnHeader
      // 
      resources.ApplyResources(this.dateProcessedColumnHeader, "dateProcessedColumnHeader");
      this.dateProcessedColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.dateProcessedColumnHeader.Width = 175;
      // 
      // FillFromChromatogramForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.ClientSize = new System.Drawing.Size(706, 515);
      this.Controls.Add(this.peaksListView);
      this.Controls.Add(this.resultListView);
      this.Controls.Add(this.projectSelectButton);
      this.Controls.Add(this.databaseLoginButton);
      this.Controls.Add(this.projectTextBox);
      this.Controls.Add(this.databaseTextBox);
      this.Controls.Add(this.helpButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.databaseLabel);
      this.Controls.Add(this.projectLabel);
      this.Controls.Add(this.peaksLabel);
      this.Controls.Add(this.resultLabel);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(722, 553);
      this.Name = "FillFromChromatogramForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      resources.ApplyResources(this, "$this");
      this.Deactivate += new System.EventHandler(this.FillFromChromatogramForm_Deactivate);
      this.Activated += new System.EventHandler(this.FillFromChromatogramForm_Activated);
      ((System.ComponentModel.ISupportInitialize)(this.projectLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.helpButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.projectTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.databaseLoginButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.projectSelectButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.resultLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.peaksLabel)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Can preset the login before the form is shown. After a successful login it holds the user
    /// name that was actually used.
    /// </summary>
    public String UserName
    {
      get { return this.userName; }
      set { this.userName = value; }
    }

    /// <summary>
    /// Passed to every toolkit Login call, including both attempts made by TrySelectProject.
    /// </summary>
    public String Password
    {
      get { return this.password; }
      set { this.password = value; }
    }

    /// <summary>
    /// Changes only when a database login succeeds. A failed attempt keeps the last value that
    /// worked.
    /// </summary>
    public String Database
    {
      get { return this.database; }
      set { this.database = value; }
    }

    /// <summary>
    /// Changes only when the login that opens the project succeeds. Logging in to a database again
    /// does not clear it, so the project dialog still preselects it.
    /// </summary>
    public String Project
    {
      get { return this.project; }
      set { this.project = value; }
    }

    /// <summary>
    /// The checked peaks once OK has closed the dialog; OkButton_Click closes it only with 1 to
    /// 100 peaks checked.
    /// </summary>
    public List<FillFromChromatogramPeak> Peaks
    {
      // Returns the field itself, so the caller sees null after an OK click that was refused.
      get { return this.peaks; }
    }

    /// <summary>
    /// The setup order matters. The toolkit object must exist before databases are read, and a
    /// project is tried only after the database login succeeds. The help ID is saved and set on
    /// every activation, not just the first.
    /// </summary>
    private void FillFromChromatogramForm_Activated( object sender, EventArgs e )
    {
      try
      {
        // Activated fires again each time the form regains focus, for example after a child dialog
        // closes. Empower is initialised and the saved login tried only once.
        if( firstActivation )
        {
          firstActivation = false;
          // The boolean results are ignored here. A missing toolkit object shows up later as a
          // login failure message, and only when saved credentials are present.
          InitializeEmpower();
          GetDatabases();
          if( TryDatabaseLogin( database, userName, password ) )
          {
            TrySelectProject( project );
          }
        }

        // Get current help data before changing it
        F1HelpFilter.GetHelpID( ref helpFileName, ref helpKeyword );

        // Set the form's help topic
        F1HelpFilter.SetHelpID
        (
          this,
          "", // Help topic keyword used to locate topic in help file, leave blank (not used)
          @"/prepare/fill_table_from_chromatogram.htm", // Context sensitive help ID (path name) to open for form.
          "wfma.chm"
        );
      }
      catch(Exception ex)
      {
        // A failure during first-time setup is only logged. firstActivation is already false, so
        // the setup is not retried.
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Cancelling the dialog changes nothing. An accepted dialog goes through the same
    /// TryDatabaseLogin path as the saved login, so blank fields are ignored without a message.
    /// </summary>
    private void DatabaseLoginButton_Click( object sender, EventArgs e )
    {
      try
      {
        // Pre-fill the dialog with the current login and the database list, which may be null.
        EmpowerDatabaseLoginForm databaseLoginForm = new EmpowerDatabaseLoginForm( userName, password, databases, database );
        if( databaseLoginForm.ShowDialog() == DialogResult.OK )
        {
          TryDatabaseLogin( databaseLoginForm.Database, databaseLoginForm.UserName, databaseLoginForm.Password );
        }
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    private void ProjectSelectButton_Click( object sender, EventArgs e )
    {
      try
      {
        // projects can be null if reading the project names failed after login. The button is
        // enabled only once a database login has succeeded.
        EmpowerSelectProjectForm projectSelectForm = new EmpowerSelectProjectForm( projects, project );
        if( projectSelectForm.ShowDialog() == DialogResult.OK ) TrySelectProject( projectSelectForm.Project );
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    private void ResultListView_SelectedIndexChanged( object sender, EventArgs e )
    {
      try
      {
        // Selection changes also fire when the selection is cleared. Keep the previous result
        // then.
        if( resultListView.SelectedItems.Count > 0 )
        {
          // The Tag was set to the Result when the row was built in UpdateUIOnProjectSelection.
          result = (Result)resultListView.SelectedItems[0].Tag;
          // Fetches peaks synchronously inside this handler. The result list is disabled
          // meanwhile, so this handler cannot start a second fetch.
          UpdateUIOnResultSelection();
        }
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Example: clicking column 4 sets Column to 4, DataType to Date and order to Ascending. A
    /// second click on column 4 flips the order to Descending. A click on column 0 then resets to
    /// String, Ascending.
    /// </summary>
    private void ResultListView_ColumnClick( object sender, ColumnClickEventArgs e )
    {
      try
      {
        if( e.Column == resultListViewColumnSorter.Column )
        {
          // Reverse the current sort direction for this column.
          if( resultListViewColumnSorter.SortOrder == SortOrder.Ascending )
            resultListViewColumnSorter.SortOrder = SortOrder.Descending;
          else
            resultListViewColumnSorter.SortOrder = SortOrder.Ascending;
        }
        else
        {
          // Set the column number that is to be sorted; default to ascending.
          resultListViewColumnSorter.Column = e.Column;

          // Sort types must follow the resultListView column order: injection and result ID as
          // numbers, acquired and processed as dates.
          if( e.Column == 0 ) resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.String;
          else if( e.Column == 1 ) resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.String;
          else if( e.Column == 2 ) resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.Float;
          else if( e.Column == 3 ) resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.String;
          else if( e.Column == 4 ) resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.Date;
          else if( e.Column == 5 ) resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.Date;
          else if( e.Column == 6 ) resultListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.Float;
 
          // A newly chosen column always starts ascending.
          resultListViewColumnSorter.SortOrder = SortOrder.Ascending;
        }
        // Re-sorts the existing items with whatever column, type and order the sorter now holds.
        resultListView.Sort();
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Recounts all items on every change, so the button state is correct however many items
    /// changed. OK may be enabled with more than 100 checked; OkButton_Click enforces that limit.
    /// </summary>
    private void PeaksListView_ItemChecked( object sender, ItemCheckedEventArgs e )
    {
      try
      {
        int count = 0;
        for( int i = 0; i < peaksListView.Items.Count; i++ )
        {
          if( peaksListView.Items[i].Checked ) count++;
        }
        // OK is enabled only while at least one peak is checked.
        okButton.Enabled = ( count > 0 );
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Same toggle rule as the result list. Example: clicking column 1 sorts by retention time
    /// ascending, and clicking it again sorts descending.
    /// </summary>
    private void PeaksListView_ColumnClick( object sender, ColumnClickEventArgs e )
    {
      try
      {
        if( e.Column == peaksListViewColumnSorter.Column )
        {
          // Reverse the current sort direction for this column.
          if( peaksListViewColumnSorter.SortOrder == SortOrder.Ascending )
            peaksListViewColumnSorter.SortOrder = SortOrder.Descending;
          else
            peaksListViewColumnSorter.SortOrder = SortOrder.Ascending;
        }
        else
        {
          // Set the column number that is to be sorted; default to ascending.
          peaksListViewColumnSorter.Column = e.Column;

          // Name sorts as text. Retention, start and end are the formatted numbers, so they sort
          // as numbers.
          if( e.Column == 0 ) peaksListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.String;
          else if( e.Column == 1 ) peaksListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.Float;
          else if( e.Column == 2 ) peaksListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.Float;
          else if( e.Column == 3 ) peaksListViewColumnSorter.DataType = ListViewColumnSorter.DataTypes.Float;

          peaksListViewColumnSorter.SortOrder = SortOrder.Ascending;
        }
        peaksListView.Sort();
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    //
    // F1 HELP BUTTON AND KEY
    //

    private void HelpButton_Click( object sender, EventArgs e )
    {
      // Shows the topic that the Activated handler set through SetHelpID.
      F1HelpFilter.ShowContextHelp();
    }

    /// <summary>
    /// Catches F1 here, before the focused child control sees it. If ShowContextHelp throws, the
    /// exception is logged and F1 falls through to the base handling.
    /// </summary>
    protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
    {
      try
      {
        // Make this dialog context sensitive to F1 user help
        if( keyData == Keys.F1 )
        {
          // Try to show help, but fail quietly if help is unavailable
          F1HelpFilter.ShowContextHelp();

          // Notify calling method that key was processed
          return true;
        }
      }
      catch (Exception ex)
      {
        TraceLog.WriteException(ex);
      }

      // Notify calling method that key was NOT processed here - let something else do it
      return base.ProcessCmdKey( ref msg, keyData );
    }

    /// <summary>
    /// Closes the dialog with OK only when 1 to 100 peaks are checked. Zero or more than 100
    /// checked returns early without closing, and Peaks stays null. Any exception is logged and the
    /// dialog closes with Cancel.
    /// </summary>
    private void OkButton_Click( object sender, EventArgs e )
    {
      try
      {
        // clear the selected peaks list
        peaks = null;

        // count the number of checked items
        int count = 0;
        // Counts first, so the limit check happens before any list is built.
        for( int i = 0; i < peaksListView.Items.Count; i++ )
        {
          if( peaksListView.Items[i].Checked ) count++;
        }
        // Normally unreachable, because PeaksListView_ItemChecked keeps OK disabled while nothing
        // is checked. The dialog stays open.
        if( count == 0 ) return;

        // Same limit as the pre-check count in UpdateUIOnResultSelection.
        if( count > 100 )
        {
          MessageBox.Show(Resources.MaxNumPeaksExceeded, Resources.FillFromChromatogram, MessageBoxButtons.OK );
          return;
        }

        peaks = new List<FillFromChromatogramPeak>();

        for( int i = 0; i < peaksListView.Items.Count; i++ )
        {
          if( peaksListView.Items[i].Checked )
          {
            // The times come from the two-decimal text, not from the Peak in the Tag. Example: a
            // start time of 3.14159 was shown as "3.14", so the peak gets 3.14f.
            FillFromChromatogramPeak peak = new FillFromChromatogramPeak();
            // These cells were written with DallenorResources.NumericFormat and are read back with
            // the current culture. The two must agree on the decimal separator. SubItems 2, 3 and
            // 0 follow the peaksListView column order: start, end, name.
            peak.startTime = Convert.ToSingle( peaksListView.Items[i].SubItems[2].Text );
            peak.endTime = Convert.ToSingle( peaksListView.Items[i].SubItems[3].Text );
            peak.name = peaksListView.Items[i].SubItems[0].Text;
            peaks.Add( peak );
          }
        }

        // On a form shown with ShowDialog, setting DialogResult ends the modal loop.
        this.DialogResult = DialogResult.OK;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
        this.DialogResult = DialogResult.Cancel;
      }
      // Runs after both the success path and the catch path. The two early returns skip it.
      this.Close();
    }

    private void CancelButton_Click( object sender, EventArgs e )
    {
      // The button's DialogResult is already Cancel, so the caller sees Cancel and Peaks keeps its
      // last value.
      this.Close();
    }

    /// <summary>
    /// Pairs with the GetHelpID call in the Activated handler.
    /// </summary>
    private void FillFromChromatogramForm_Deactivate( object sender, EventArgs e )
    {
      // Give the saved help ID back to whatever window is activated next.
      F1HelpFilter.SetPreviousHelpID( helpFileName, helpKeyword );
    }

    /// <summary>
    /// Creates the toolkit object at most once per form. The return inside the try skips the reset
    /// below, which runs only after an exception.
    /// </summary>
    private void InitializeEmpower()
    {
      try
      {
        // Keep the existing toolkit object. On failure empower is left null, and GetDatabases then
        // returns false.
        if( empower != null ) return;
        empower = new MillenniumToolkit.ProjectClass();
        return;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
      empower = null;
    }

    private Boolean GetDatabases()
    {
      try
      {
        // Without a toolkit object there is nothing to query, so databases keeps its earlier value
        // here.
        if( empower == null ) return false;
        // Services must be a string array. Any other value throws and leaves databases null.
        databases = (string[])empower.Services;
        return true;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
      // Reached only after an exception, for example a failed cast.
      databases = null;

      return false;
    }

    /// <summary>
    /// The parameters hide the fields of the same name, so this method uses only what it is passed.
    /// Every failure shows a message and is not logged. TrySelectProject can therefore show two
    /// messages in a row when both of its attempts fail.
    /// </summary>
    private Boolean LoginToDatabase( String database, String project, String userName, String password )
    {
      try
      {
        // If empower is null, this call throws and is reported as a login failure.
        empower.Login( database, project, userName, password);
        return true;
      }
      catch(Exception)
      {
        MessageBox.Show(Resources.DatabaseLoginFailure, Resources.FillFromChromatogram, MessageBoxButtons.OK );
      }

      return false;
    }

    /// <summary>
    /// Called right after a database-only login. It reads the names from the toolkit object, which
    /// throws if that object is null.
    /// </summary>
    private Boolean GetProjects()
    {
      try
      {
        // Names must be a string array; otherwise projects becomes null.
        projects = (string[])empower.Names;
        return true;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
      projects = null;

      return false;
    }

    /// <summary>
    /// Runs on a worker thread and touches no controls. It shares only the results list with the UI
    /// thread. The field names are read from the form's fields, as set for the current language.
    /// </summary>
    private void FetchResultsThread()
    {
      try
      {
        // TrySelectProject already cleared the list. Clearing again keeps this method correct if
        // it is started from elsewhere.
        results.Clear();

        // These seven fields match the seven Get calls that build each row in
        // UpdateUIOnProjectSelection. A column added there needs its field added here.
        Fields fields = new Fields();
        fields.Type = mtkFieldType.mtkFieldResult;
        fields.Add( dateAcquiredFieldName );
        fields.Add( dateProcessedFieldName );
        fields.Add( injectionFieldName );
        fields.Add( processedChanDescFieldName );
        fields.Add( resultIdFieldName );
        fields.Add( sampleNameFieldName );
        fields.Add( vialFieldName );

        Fields intervalFields = new Fields();
        intervalFields.Type = mtkFieldType.mtkFieldInterval;

        Fields peakFields = new Fields();
        peakFields.Type = mtkFieldType.mtkFieldPeak;

        Fields signOffFields = new Fields();
        signOffFields.Type = mtkFieldType.mtkFieldSignOff;

        ResultViewer resultViewer = new ResultViewer();
        // Fetch every result in the logged-in project. The interval, peak and sign-off field sets
        // are left empty, so only result fields come back.
        resultViewer.Criteria = mtkCriteria.mtkCriteriaAll;
        resultViewer.Fields = fields;
        resultViewer.IntervalFields = intervalFields;
        resultViewer.PeakFields = peakFields;
        resultViewer.SignOffFields = signOffFields;

        // If Fetch returns some other type, the cast throws and the catch empties the list.
        Results newResults = (Results)resultViewer.Fetch();
        if( newResults != null )
        {
          for( int i = 0; i < newResults.Count; i++ )
          {
            // Copy out of the COM collection, which is zero-based here, so the UI thread can
            // enumerate a plain list.
            results.Add( (Result)newResults.Item(i) );
          }
        }
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
        // Drop any partly copied list so the UI shows nothing rather than a partial set.
        results.Clear();
      }
    }

    /// <summary>
    /// Runs on a worker thread and needs result to be set. It reads result.ID and then replaces
    /// result, the only state it shares with the UI thread.
    /// </summary>
    private void FetchPeaksThread()
    {
      try
      {
        // Date processed is not requested, because only the peaks of the returned result are read
        // afterwards.
        Fields resultFields = new Fields();
        resultFields.Type = mtkFieldType.mtkFieldResult;
        resultFields.Add( dateAcquiredFieldName );
        resultFields.Add( injectionFieldName );
        resultFields.Add( processedChanDescFieldName );
        resultFields.Add( resultIdFieldName );
        resultFields.Add( sampleNameFieldName );
        resultFields.Add( vialFieldName );

        Ids resultsIDs = new Ids();
        // Result must already be set from the selected row's Tag.
        resultsIDs.Add( result.ID );

        Fields intervalFields = new Fields();
        intervalFields.Type = mtkFieldType.mtkFieldInterval;

        Fields peakFields = new Fields();
        peakFields.Type = mtkFieldType.mtkFieldPeak;
        peakFields.Add( endTimeFieldName );
        peakFields.Add( nameFieldName );
        peakFields.Add( retentionTimeFieldName );
        // These four peak fields match the Get calls that build the peak rows in
        // UpdateUIOnResultSelection.
        peakFields.Add( startTimeFieldName );

        Fields signOffFields = new Fields();
        signOffFields.Type = mtkFieldType.mtkFieldSignOff;

        ResultViewer resultViewer = new ResultViewer();
        // Limit the fetch to the IDs in resultsIDs, which here is just the selected result.
        resultViewer.Criteria = mtkCriteria.mtkCriteriaIDs;
        resultViewer.Fields = resultFields;
        resultViewer.Ids = resultsIDs;
        resultViewer.IntervalFields = intervalFields;
        resultViewer.PeakFields = peakFields;
        resultViewer.SignOffFields = signOffFields;

        Results newResults = (Results)resultViewer.Fetch();
        // Only one ID was requested, so Item(0) is the selected result, now with peak fields. If
        // the fetch fails, result keeps the row's Result, which has no peak fields.
        if( newResults != null ) result = (Result)newResults.Item(0);
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Called once from the constructor, so it covers only the controls that exist at that point.
    /// </summary>
    private void SetFormBackgroundColor( Color color )
    {
      BackColor = color;
      // Each top-level control is passed on, and container controls are walked recursively.
      foreach( Control c in Controls ) { SetControlBackgroundColor( c, color ); }
    }

    private void SetControlBackgroundColor( Control control, Color color )
    {
      // Only leaf console controls and group boxes take the form colour. Text boxes and list views
      // keep their own white background.
      if( control is ConsoleButton || control is ConsoleCheckBox || control is ConsoleLabel || control is ConsoleRadioButton )
      {
        // The form is never recursed into from here, because these four types are treated as
        // leaves.
        control.BackColor = color;
      }
      else if( control is DataGridView )
      {
        ((DataGridView)control).BackgroundColor = color;
      }
      else
      {
        // List views and text boxes reach this branch but are not coloured. Only their children
        // are visited.
        if( control is ConsoleGroupBox ) control.BackColor = color;
        // Recurse so that controls nested in containers are coloured too.
        foreach( Control c in control.Controls ) { SetControlBackgroundColor( c, color ); }
      }
    }

    /// <summary>
    /// The underscored parameters keep the new values apart from the fields, which are overwritten
    /// only on success. A failed login resets the UI to logged-out but keeps the old credentials,
    /// which the login dialog then prefills.
    /// </summary>
    private Boolean TryDatabaseLogin( String _database, String _userName, String _password )
    {
      try
      {
        // Any blank value skips login without a message. This is the normal path on first
        // activation when no saved credentials were passed in.
        if( String.IsNullOrEmpty( _database ) || String.IsNullOrEmpty( _userName ) || String.IsNullOrEmpty( _password ) ) return false;
        // Stale results are dropped before the attempt, so they are gone even if login fails.
        results.Clear();
        result = null;
        // An empty project logs in to the database only, which is enough to list projects.
        if( LoginToDatabase( _database, String.Empty, _userName, _password ) )
        {
          // Stored only after success, so TrySelectProject always uses the last credentials that
          // worked.
          database = _database;
          userName = _userName;
          password = _password;
          // Clears the project text box but not the project field, so the project dialog can still
          // preselect it.
          UpdateUIOnDatabaseLogin();
          // The projects list feeds EmpowerSelectProjectForm. It is null if reading fails.
          GetProjects();
          // Returns true even if GetProjects failed. The login itself succeeded.
          return true;
        }
        UpdateUIOnDatabaseLogout();
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }

      return false;
    }

    /// <summary>
    /// Uses the stored database and credentials, so a database login must have succeeded first. The
    /// Activated handler and the project button both ensure that. Returns only after the results
    /// fetch has finished.
    /// </summary>
    private Boolean TrySelectProject( String _project )
    {
      try
      {
        // A blank project leaves the UI as it is.
        if( String.IsNullOrEmpty( _project ) ) return false;
        // Cleared before trying, so a failed open leaves no stale results behind.
        results.Clear();
        result = null;
        // Log in again with the project to open it. If that fails, fall back to a database-only
        // login so the database stays usable; otherwise treat the session as logged out.
        if( LoginToDatabase( database, _project, userName, password ) )
        {
          project = _project;
          UpdateUIOnProjectSelection();
          return true;
        }
        // Example: if opening the project fails but the database-only login works, the user can
        // pick another project. If both fail, only the login button and cancel remain usable.
        if( LoginToDatabase( database, String.Empty, userName, password ) ) UpdateUIOnDatabaseLogin();
        else UpdateUIOnDatabaseLogout();
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }

      return false;
    }

    /// <summary>
    /// Logged-out state: only login and cancel are enabled, and both text boxes and lists are
    /// empty. The results list and result field were cleared by the caller.
    /// </summary>
    private void UpdateUIOnDatabaseLogout()
    {
      try
      {
        databaseTextBox.Text = "";
        databaseLoginButton.Enabled = true;

        projectTextBox.Text = "";
        projectSelectButton.Enabled = false;

        resultListView.Items.Clear();
        resultListView.Enabled = false;

        peaksListView.Items.Clear();
        peaksListView.Enabled = false;

        okButton.Enabled = false;

        cancelButton.Enabled = true;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Logged in without a project: the project button becomes usable, and both lists stay empty
    /// and disabled.
    /// </summary>
    private void UpdateUIOnDatabaseLogin()
    {
      try
      {
        databaseTextBox.Text = database;
        databaseLoginButton.Enabled = true;

        projectTextBox.Text = "";
        projectSelectButton.Enabled = true;

        resultListView.Items.Clear();
        resultListView.Enabled = false;

        peaksListView.Items.Clear();
        peaksListView.Enabled = false;

        okButton.Enabled = false;

        cancelButton.Enabled = true;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Blocks its caller until the worker has finished. It then fills the result list and
    /// re-enables the controls that lead to picking a result.
    /// </summary>
    private void UpdateUIOnProjectSelection()
    {
      try
      {
        databaseTextBox.Text = database;

        // Stays disabled during the fetch. Re-enabled after the list is filled.
        databaseLoginButton.Enabled = false;

        projectTextBox.Text = project;
        projectSelectButton.Enabled = false;

        resultListView.Items.Clear();
        resultListView.Enabled = false;

        peaksListView.Items.Clear();
        peaksListView.Enabled = false;

        okButton.Enabled = false;

        // Cancel is disabled too, so the form cannot close while the worker is still writing
        // results.
        cancelButton.Enabled = false;

        // Shown modeless with this form as owner, so DoEvents can keep painting both forms.
        EmpowerProgressForm progressForm = new EmpowerProgressForm();
        progressForm.SetProgressLabelText(Resources.ReadingResultsFromProject);
        progressForm.Show( this );
        // Centre the progress form over this form. Example: X = 100, width 722, progress width 300
        // gives 100 + 211 = 311.
        progressForm.Location = new Point( Location.X + (Size.Width - progressForm.Size.Width) / 2, Location.Y + (Size.Height - progressForm.Size.Height) / 2);

        // The fetch runs on a worker thread while this loop keeps the UI painting. The wait always
        // lasts at least one second. Controls were disabled above because DoEvents still lets
        // clicks through, and a second fetch would race on results.
        Thread thread = new Thread( FetchResultsThread );
        thread.Start();
        // Example: a fetch lasting 3.2 seconds is checked at about 1, 2, 3 and 4 seconds. That
        // gives four progress steps, and the loop ends up to one second after the thread does.
        do
        {
          progressForm.AdvanceProgressBar();
          Application.DoEvents();
          System.Threading.Thread.Sleep(1000);
        }
        while( thread.IsAlive );

        progressForm.Close();

        // Read results only after the worker has finished, which the loop above ensures.
        foreach( Result result in results )
        {
          // The cell order must match the resultListView columns, which the sorter types in
          // ResultListView_ColumnClick depend on. Both dates are parsed and rewritten with the
          // current culture. The loop variable hides the result field, which is left unchanged.
          String[] str = new String[] { 
            result.Get(sampleNameFieldName).ToString(),
            result.Get(vialFieldName).ToString(),
            result.Get(injectionFieldName).ToString(),
            result.Get(processedChanDescFieldName).ToString(),
            DateTime.Parse( result.Get(dateAcquiredFieldName).ToString() ).ToString(),
            DateTime.Parse( result.Get(dateProcessedFieldName).ToString() ).ToString(),
            result.ID.ToString()
          };
          ListViewItem item = new ListViewItem( str );
          // ResultListView_SelectedIndexChanged reads the Result back from the Tag.
          item.Tag = result;
          resultListView.Items.Add( item );
        }

        // Reapply the current sort column and order to the new rows.
        resultListView.Sort();

        // The peaks list and OK stay disabled until a result is selected.
        databaseLoginButton.Enabled = true;

        projectSelectButton.Enabled = true;

        resultListView.Enabled = true;

        cancelButton.Enabled = true;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
    }

    /// <summary>
    /// Called on the UI thread from the selection handler. It locks the form while peaks are
    /// fetched, then fills the peaks list.
    /// </summary>
    private void UpdateUIOnResultSelection()
    {
      try
      {
        databaseTextBox.Text = database;

        databaseLoginButton.Enabled = false;

        projectTextBox.Text = project;
        projectSelectButton.Enabled = false;

        resultListView.Enabled = false;

        peaksListView.Items.Clear();
        peaksListView.Enabled = false;

        okButton.Enabled = false;

        cancelButton.Enabled = false;

        EmpowerProgressForm progressForm = new EmpowerProgressForm();
        progressForm.SetProgressLabelText(Resources.ReadingPeaksFromProject);
        progressForm.Show( this );
        progressForm.Location = new Point( Location.X + (Size.Width - progressForm.Size.Width) / 2, Location.Y + (Size.Height - progressForm.Size.Height) / 2);

        // Same wait pattern as UpdateUIOnProjectSelection. Result is replaced by the worker, so
        // read it only after this loop.
        Thread thread = new Thread( FetchPeaksThread );
        thread.Start();
        do
        {
          progressForm.AdvanceProgressBar();
          Application.DoEvents();
          System.Threading.Thread.Sleep(1000);
        }
        while( thread.IsAlive );

        progressForm.Close();

        // A result without peaks returns here; the finally block re-enables the controls.
        if( result.Peaks == null ) return;
        // Counts peaks in the order they are fetched, for the 100-item pre-check below.
        int count = 0;
        foreach( Peak peak in result.Peaks )
        {
          // Each time is parsed from the toolkit's text and rewritten with two decimals. Example:
          // 12.3456 becomes "12.35". OkButton_Click reads these strings back.
          String[] str = new String[] { 
            peak.Get(nameFieldName).ToString(),
            Convert.ToSingle(peak.Get(retentionTimeFieldName).ToString()).ToString("F2",DallenorResources.NumericFormat),
            Convert.ToSingle(peak.Get(startTimeFieldName).ToString()).ToString("F2",DallenorResources.NumericFormat),
            Convert.ToSingle(peak.Get(endTimeFieldName).ToString()).ToString("F2",DallenorResources.NumericFormat)
          };
          ListViewItem item = new ListViewItem( str );
          // Pre-check only the first 100 peaks in fetch order, before sorting, so OK never starts
          // above the 100-peak limit enforced in OkButton_Click.
          item.Checked = ++count <= 100;
          // OkButton_Click does not read this Tag; it parses the cell text instead.
          item.Tag = peak;
          peaksListView.Items.Add( item );
        }

        // Applies the current peak sort to the rows that were just added.
        peaksListView.Sort();

        // The other controls are enabled again in the finally block below.
        peaksListView.Enabled = true;
      }
      catch(Exception ex)
      {
        TraceLog.WriteException(ex);
      }
      finally
      {
        // Also runs after the early return for a result with no peaks, and after exceptions, so
        // the form is never left locked. The peaks list and OK are not set here. OK follows
        // PeaksListView_ItemChecked.
        databaseLoginButton.Enabled = true;
        projectSelectButton.Enabled = true;
        resultListView.Enabled = true;
        cancelButton.Enabled = true;
      }
    }
  }
}
