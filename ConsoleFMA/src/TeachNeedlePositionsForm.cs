/*
 * Runs one teaching pass at a time against the instrument through iRemoteFMA, and keeps three
 * flags that gate it: teaching decides which controls are live, teachingAboveVessel ties Move and
 * Save to the position chosen at Start, and started decides whether Close resets the instrument.
 * Save must follow Start, and the saved value is read back from the configuration XML rather than
 * worked out from the moves. Each position saved while the dialog is open stays in its Mm and
 * Valid properties for the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Globalization;
using Talrelor.DALLENOR.Remote;

namespace Talrelor.DALLENOR
{
  /// <summary>
  /// Teaches the needle's above-vessel height and in-vessel depth: the user picks which, starts
  /// teaching (the needle goes to the position), moves it up or down in 0.1 or 1 mm steps and
  /// saves it; the saved value is read back from the configuration. Closing after teaching
  /// started resets the instrument.
  /// </summary>
  public class TeachNeedlePositionsForm : ConsoleForm
  {
    private readonly IRemoteFMA iRemoteFMA;
    private readonly RadioButton aboveVesselRadioButton = new RadioButton();
    private readonly RadioButton inVesselRadioButton = new RadioButton();
    private readonly Button startButton = new Button();
    private readonly Button saveButton = new Button();
    private readonly Button closeButton = new Button();
    private readonly Button[] moveButtons = new Button[4];
    /// <summary>
    /// moves[i] gives moveButtons[i] both its label and its Tag, so the two arrays must have the
    /// same length.
    /// </summary>
    private readonly float[] moves = { -1.0f, -0.1f, 0.1f, 1.0f };
    /// <summary>
    /// True only between a Start the instrument accepted and a Save it accepted.
    /// </summary>
    private bool teaching;
    private bool teachingAboveVessel;
    /// <summary>
    /// Set by any Start click and never cleared, so even a failed start is followed by a reset on
    /// Close.
    /// </summary>
    private bool started;

    public TeachNeedlePositionsForm(IRemoteFMA iRemoteFMA)
    {
      this.iRemoteFMA = iRemoteFMA;
      Text = Resources.GetString("TeachNeedlePositions");
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new Size(360, 170);
      ConsoleStyles.ChangeBackground(this, BackgroundStyleType.ConsoleForm);
      Font = ConsoleStyles.GetFont(FontStyleType.Default);

      aboveVesselRadioButton.Text = Resources.GetString("AboveVesselPosition");
      aboveVesselRadioButton.SetBounds(12, 12, 220, 22);
      aboveVesselRadioButton.Checked = true;
      inVesselRadioButton.Text = Resources.GetString("InVesselPosition");
      inVesselRadioButton.SetBounds(12, 36, 220, 22);
      startButton.Text = Resources.GetString("Start");
      startButton.SetBounds(260, 12, 88, 24);
      startButton.Click += StartButton_Click;
      for (int i = 0; i < moveButtons.Length; i++)
      {
        moveButtons[i] = new Button();
        // For example, 0.1 becomes "+0.1" and -1 becomes "-1.0", followed by the millimetre unit.
        moveButtons[i].Text = moves[i].ToString("+0.0;-0.0", DallenorResources.NumericFormat) + " " + Resources.GetString("Mm");
        // Buttons are 84 pixels apart, so the fourth one starts at x = 12 + 3 * 84 = 264.
        moveButtons[i].SetBounds(12 + i * 84, 74, 80, 24);
        // MoveButton_Click unboxes this Tag as a float; a Tag of any other type would throw there
        // and only be logged.
        moveButtons[i].Tag = moves[i];
        moveButtons[i].Click += MoveButton_Click;
      }
      saveButton.Text = Resources.GetString("Save");
      saveButton.SetBounds(176, 134, 84, 24);
      saveButton.Click += SaveButton_Click;
      closeButton.Text = Resources.GetString("Close");
      closeButton.SetBounds(264, 134, 84, 24);
      closeButton.Click += CloseButton_Click;
      CancelButton = closeButton;

      Controls.AddRange(new Control[] { aboveVesselRadioButton, inVesselRadioButton, startButton, saveButton, closeButton });
      Controls.AddRange(moveButtons);
      // Only Start and the position choice can be used until teaching begins.
      EnableTeaching(false);
    }

    public bool AboveVesselPositionValid { get; private set; }
    public float AboveVesselPositionMm { get; private set; }
    public bool InVesselPositionValid { get; private set; }
    public float InVesselPositionMm { get; private set; }

    private void EnableTeaching(bool enable)
    {
      teaching = enable;
      foreach (Button button in moveButtons) button.Enabled = enable;
      saveButton.Enabled = enable;
      startButton.Enabled = !enable;
      aboveVesselRadioButton.Enabled = !enable;
      inVesselRadioButton.Enabled = !enable;
    }

    private void StartButton_Click(object sender, EventArgs e)
    {
      try
      {
        // The radio buttons are disabled while teaching, so this choice holds until Save.
        teachingAboveVessel = aboveVesselRadioButton.Checked;
        started = true;
        if (iRemoteFMA.StartTeachingNeedlePosition(teachingAboveVessel)) EnableTeaching(true);
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    private void MoveButton_Click(object sender, EventArgs e)
    {
      try
      {
        if (teaching) iRemoteFMA.MoveNeedleForTeaching(teachingAboveVessel, (float)((Button)sender).Tag);
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
    }

    private void SaveButton_Click(object sender, EventArgs e)
    {
      try
      {
        // When the save is refused, teaching stays enabled, so the user can keep moving and try
        // again.
        if (!iRemoteFMA.SaveTaughtNeedlePosition(teachingAboveVessel)) return;
        XmlDocument config = new XmlDocument();
        // Stops the parser from fetching any external resource named in the XML.
        config.XmlResolver = null;
        config.LoadXml(iRemoteFMA.FractionManagerConfigXml);
        if (teachingAboveVessel)
        {
          // If the element is missing, the indexer returns null and the exception is logged; the
          // property keeps its old value and teaching stays on.
          AboveVesselPositionMm = Convert.ToSingle(config.DocumentElement["NeedleAboveVesselHeightMm"].InnerText, CultureInfo.InvariantCulture);
          AboveVesselPositionValid = true;
        }
        else
        {
          InVesselPositionMm = Convert.ToSingle(config.DocumentElement["NeedleInVesselDepthMm"].InnerText, CultureInfo.InvariantCulture);
          InVesselPositionValid = true;
        }
        EnableTeaching(false);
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
        if (started) iRemoteFMA.ResetInstrument();
      }
      catch (Exception exception)
      {
        TraceLog.WriteException(exception);
      }
      // OK if either position was saved while this dialog was open, even when the other was not.
      DialogResult = AboveVesselPositionValid || InVesselPositionValid ? DialogResult.OK : DialogResult.Cancel;
      Close();
    }
  }
}
