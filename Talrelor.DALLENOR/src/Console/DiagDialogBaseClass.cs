using System;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Base of the console's step-by-step diagnostic dialogs. It polls the instrument's status
  /// (GetStatusAndData); the Start button runs Start(CurrentStage); when the instrument has run
  /// FunctionName and stops running it, the results are fetched, logged and shown and the
  /// dialog moves to the next stage, or, if the instrument ended in error, InstrumentAbort is
  /// called. The results button shows or hides BottomControl; Close calls OnCloseClicked and
  /// closes.
  /// </summary>
  public class DiagDialogBaseClass : ConsoleForm
  {
    public enum DialogStyle
    {
      Button, Wizard
    }

    public enum ModuleTypes
    {
      FractionManager
    }

    public enum DiagnosticTypes
    {
      CalibrateNeedleFoot, CalibrateRotaryTray
    }

    /// <summary>
    /// This is the id of the error entry in the tState enumeration; its text is what a status State
    /// is compared with.
    /// </summary>
    private const string ErrorStateId = "StateError_5";

    private readonly RealtimeThread realtimeThread;
    private Control bottomControl;
    private Button closeButton;
    private Button resultsButton;
    private Button startStopButton;
    private Label functionStateLabel;
    private bool started;
    private bool seenRunning;
    private bool resultsCleared;

    protected bool bShowResults = true;

    public DiagDialogBaseClass()
    {
    }

    public DiagDialogBaseClass(DialogStyle style, int stageCount, bool showResults)
      : this(showResults)
    {
      Style = style;
    }

    public DiagDialogBaseClass(int moduleType, int diagnosticType, bool showResults)
      : this(showResults)
    {
      ModuleType = moduleType;
      DiagnosticType = diagnosticType;
    }

    private DiagDialogBaseClass(bool showResults)
    {
      // Stages count from 1. Start gets the current stage, and each finish that is not an abort
      // adds one.
      CurrentStage = 1;
      bShowResults = showResults;
      realtimeThread = new RealtimeThread(this);
      realtimeThread.RealTimeThreadEvent += RealtimeThread_RealTimeThreadEvent;
      realtimeThread.DisplayStatusDataEvent += RealtimeThread_DisplayStatusDataEvent;
      // Polling starts only once the form is shown, after the results are cleared (on the first
      // showing only) and the results area is sized.
      Shown += delegate
      {
        if (!resultsCleared) { ClearResults(); resultsCleared = true; }
        ShowResults(bShowResults);
        realtimeThread.EnableUpdates = true;
      };
      FormClosed += delegate { realtimeThread.EnableUpdates = false; };
    }

    public DialogStyle Style { get; private set; }
    public int ModuleType { get; private set; }
    public int DiagnosticType { get; private set; }

    /// <summary>
    /// The stage the dialog is at, from 1.
    /// </summary>
    public int CurrentStage { get; private set; }

    /// <summary>
    /// The ICS text of the instrument function the diagnostic runs.
    /// </summary>
    protected string FunctionName { get; set; }
    protected string FunctionNameToLog { get; set; }
    protected string InstrIdentifier { get; set; }
    protected Label FunctionStateLabel { set { functionStateLabel = value; } }

    protected Control BottomControl
    {
      set { bottomControl = value; }
    }

    protected Button CloseButton
    {
      set
      {
        // Unhooking the previous button keeps a reassignment from leaving it wired. The value must
        // not be null, because the handler is added to it.
        if (closeButton != null) closeButton.Click -= CloseButton_Click;
        closeButton = value;
        closeButton.Click += CloseButton_Click;
      }
    }

    protected Button ResultsButton
    {
      set
      {
        if (resultsButton != null) resultsButton.Click -= resultsButton_Click;
        resultsButton = value;
        resultsButton.Click += resultsButton_Click;
      }
    }

    protected Button StartStopButton
    {
      set
      {
        if (startStopButton != null) startStopButton.Click -= StartStopButton_Click;
        startStopButton = value;
        startStopButton.Click += StartStopButton_Click;
      }
    }

    protected string StartText
    {
      get { return startStopButton == null ? "" : startStopButton.Text; }
      set { if (startStopButton != null) startStopButton.Text = value; }
    }

    /// <summary>
    /// Shows or hides the results (BottomControl), growing or shrinking the dialog by its height.
    /// </summary>
    protected void resultsButton_Click(object sender, EventArgs e)
    {
      ShowResults(!bShowResults);
    }

    /// <summary>
    /// Prints text under the diagnostic's name and the instrument's id.
    /// </summary>
    protected void Print(string text)
    {
      DallenorPrintDocument document = new DallenorPrintDocument(FunctionNameToLog,
        Resources.Instrument + ": " + InstrIdentifier + "\r\n" + DateTime.Now + "\r\n\r\n");
      document.AddText(text);
      using (PrintDialog dialog = new PrintDialog())
      {
        dialog.Document = document;
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          document.PrinterSettings = dialog.PrinterSettings;
          document.Print();
        }
      }
    }

    protected virtual void AdditionalStatusUpdateRunningOrNot(XmlNode statusRoot) { }
    protected virtual void ClearResults() { }
    protected virtual void OnCloseClicked() { }
    protected virtual void DisplayResults(XmlNode resultsRoot) { }
    protected virtual void GetResults(out string resultsXml, out bool xmlResults) { resultsXml = ""; xmlResults = false; }
    protected virtual Queue GetStatusAndData() { return null; }
    protected virtual void InstrumentAbort() { }
    protected virtual void OnDiagResultsAvailable() { }
    protected virtual void OnDiagStarted() { }
    protected virtual bool Start(int stageNumber) { return false; }

    private void ShowResults(bool show)
    {
      bShowResults = show;
      // bShowResults is kept even without a BottomControl. The height only changes when the
      // visibility does, so repeated calls do not grow the dialog twice. For example, a 300 px
      // dialog with a 120 px BottomControl becomes 420 px.
      if (bottomControl == null || bottomControl.Visible == show) return;
      bottomControl.Visible = show;
      Height += show ? bottomControl.Height : -bottomControl.Height;
    }

    private void StartStopButton_Click(object sender, EventArgs e)
    {
      try
      {
        // Results are cleared on every press, even when Start then refuses.
        ClearResults();
        if (Start(CurrentStage))
        {
          started = true;
          // The end is detected only after a status for this run has shown the function running.
          seenRunning = false;
          startStopButton.Enabled = false;
          OnDiagStarted();
        }
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
      try
      {
        OnCloseClicked();
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
      // The dialog closes even if OnCloseClicked throws.
      Close();
    }

    private void RealtimeThread_RealTimeThreadEvent(out object statusObject)
    {
      statusObject = GetStatusAndData();
    }

    private void RealtimeThread_DisplayStatusDataEvent(object statusObject)
    {
      Queue statuses = statusObject as Queue;
      if (statuses == null) return;
      // Each queued status is parsed on its own, so one bad entry is logged and the rest still
      // apply.
      foreach (object status in statuses)
      {
        try
        {
          XmlDocument document = new XmlDocument();
          document.XmlResolver = null;
          document.LoadXml((string)status);
          UpdateStatus(document.DocumentElement);
        }
        catch (Exception exception)
        {
          TraceLog.WriteException(exception);
        }
      }
    }

    private void UpdateStatus(XmlNode statusRoot)
    {
      string function = statusRoot["Function"] == null ? "" : statusRoot["Function"].InnerText;
      string state = statusRoot["State"] == null ? "" : statusRoot["State"].InnerText;
      // The function counts as running only while Function equals FunctionName exactly.
      bool running = function == FunctionName;
      if (functionStateLabel != null) functionStateLabel.Text = running ? function : state;

      // Once started, the run ends at the first status without the function that follows one with
      // it.
      if (started && running)
      {
        seenRunning = true;
      }
      else if (started && seenRunning)
      {
        // the diagnostic has ended
        started = false;
        // Ending in the error state aborts without fetching results or advancing the stage, so
        // Start repeats the same stage.
        if (state == Resources.ErrorState)
        {
          InstrumentAbort();
        }
        else
        {
          Finish();
        }
        startStopButton.Enabled = true;
      }
      AdditionalStatusUpdateRunningOrNot(statusRoot);
    }

    private void Finish()
    {
      string resultsXml;
      bool xmlResults;
      GetResults(out resultsXml, out xmlResults);
      // Results are logged and shown only when they are non-empty XML; the stage advances either
      // way.
      if (xmlResults && !string.IsNullOrEmpty(resultsXml))
      {
        string context = Globals.s_IRemote == null ? "" : Globals.s_IRemote.RemoteSystem.GetContext();
        new LogWriter.LogWriter(context).Diagnostic(FunctionNameToLog, InstrIdentifier, resultsXml);
        XmlDocument results = new XmlDocument();
        results.XmlResolver = null;
        results.LoadXml(resultsXml);
        DisplayResults(results.DocumentElement);
        OnDiagResultsAvailable();
      }
      CurrentStage++;
    }

    /// <summary>
    /// The texts this base shows and compares, from the instrument's ICS texts.
    /// </summary>
    private static class Resources
    {
      public const string Instrument = "Instrument";

      public static string ErrorState
      {
        get
        {
          IdentityInfo identity = Identity.Info();
          // The error text is looked up on every read and is not cached.
          return DallenorResources.GetICSEnumeration(identity.FilenameRoot, "tState", ErrorStateId);
        }
      }
    }
  }
}
