using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting.Messaging;

namespace Talrelor.DALLENOR.Remote
{
  /// <summary>
  /// Members marked OneWay return at once, with no result and no server exception reaching the
  /// caller; state must then be read back through the Get...Results or status calls.
  /// </summary>
  public interface IRemoteFMA : IInstrumentBase3
  {
    string FractionManagerConfigId    { get; }

    string FractionManagerStatusXml   { get; }
    string FractionManagerConfigXml   { get; }

    /// <summary>
    /// Request fraction manager diagnostic data synchronously.
    /// </summary>
    /// <returns>true to indicate server op was started, false to indicate minor mechanical/communications fault etc</returns>
    bool GetDiagnosticData(out string resultsXml);

    /// <summary>
    /// Being OneWay, a rejected serial number cannot be reported back to the caller.
    /// </summary>
    [OneWay]
    void SetSerialNumber(string serialNumber);

    [OneWay]
    void ResetNVRam();

    /// <summary>
    /// Unlike StartZCalibration, this start is a two-way call, so the caller learns whether XY
    /// calibration began.
    /// </summary>
    bool StartXYCalibration();

    [OneWay]
    void StartZCalibration();

    [OneWay]
    void JogForCalibrateXY(
      ServerLibEnum.AxisToJog axis,
      float                   mmToMove);

    [OneWay]
    void JogForCalibrateZ(float mmToMove);

    [OneWay]
    void CalibrateXY();

    /// <summary>
    /// Read after CalibrateXY; since that call is OneWay, this is where the outcome shows.
    /// </summary>
    bool GetCalibrateXYZpResults(out string resultsXml);

    [OneWay]
    void CalibrateZ();

    /// <summary>
    /// Read after CalibrateZ, whose OneWay call returns nothing itself.
    /// </summary>
    bool GetCalibrateZResults(out string resultsXml);

    /// <param name="on">true to turn sample temp on, false to turn off</param>
    /// <param name="temp">if enabling, this is the sample temp</param>
    [OneWay]
    void SetSampleTemp(
      bool  on,
      float temp);

    [OneWay]
    void XMoveDiag(ServerLibEnum.XMotor location);

    [OneWay]
    void YMoveDiag(ServerLibEnum.OtherMotors location);

    [OneWay]
    void ZMoveDiag(ServerLibEnum.OtherMotors location);

    [OneWay]
    void ZPrimeMoveDiag(ServerLibEnum.ZPMotor location);

    [OneWay]
    void SampSyrMotorMoveDiag(ServerLibEnum.OtherMotors location);

    /// <summary>
    /// Step numbers are passed as plain ints, so the caller must keep the order the instrument
    /// expects.
    /// </summary>
    [OneWay]
    void CalibrateTray(int stepNumber);

    /// <summary>
    /// Tray calibration outcome is only available here, because CalibrateTray is OneWay.
    /// </summary>
    bool GetCalibrateTrayResults(out string resultsXml);

    [OneWay]
    void SetChamberLight(bool on);

    [OneWay]
    void SetSpotLight(bool on);

    [OneWay]
    void SetBothLights(bool on);

    [OneWay]
    void ChangeNeedle();

    /// <summary>
    /// Disables R, T, Z and PZ motors called from Fraction Manager Panel
    /// </summary>
    [OneWay]
    void DisableMotors();

    [OneWay]
    void SetNeedlePosition(ServerLibEnum.NeedlePosition pos);

    /// <summary>
    /// The angle is in whole degrees, so finer positions cannot be requested.
    /// </summary>
    [OneWay]
    void SetTrayPosition(int deg);

    /// <summary>
    /// Sets clock time
    /// </summary>
    /// <param name="time">seconds since Jan 1 1970</param>
    /// <returns>true to indicate success, false to indicate invalid input</returns>
    bool SetClockTime(uint time);

    /// <summary>
    /// Sets plate config
    /// </summary>
    /// <param name="platePosition">1 or 2</param>
    /// <returns>true to indicate success, false to indicate invalid input</returns>
    bool SetPlateConfig(
      string plateXml,
      int    platePosition);

    /// <summary>
    /// Starts a prime (syringe from/to solvent/flush selection and needle to/from flush/waste)
    /// </summary>
    /// <param name="flushSyringeCycles">1 to 5</param>
    /// <returns>true to indicate success, false to indicate invalid input</returns>
    bool Prime(int flushSyringeCycles);

    /// <summary>
    /// Starts a flush (:1 valve fwd, syringe to/from flush/selection, needle to/from flush/waste, solenoid 1 pulse, :1 valve open, pause 1 sec)
    /// </summary>
    /// <param name="cycles">1 to 15</param>
    /// <returns>true to indicate success, false to indicate invalid input</returns>
    bool Flush(int cycles);

    bool ChangeFlushSyringe();

    bool ParkNeedle();

    /// <summary>
    /// Position is a raw int for the valve, with no enum to limit its range.
    /// </summary>
    bool SetFractionValvePosition(int position); // valve 2
    bool SetFlushValvePosition(int position);    // valve 6

    /// <summary>
    /// Gets server status from which to report on progress of server activities
    /// </summary>
    bool GetCollectionManagerStatusXml(out string statusXml);

    /// <summary>
    /// The reserved-vessel counts matter only for the plates whose flag is true.
    /// </summary>
    bool ResetBed(
      bool plate1,
      bool plate2,
      int  plate1ReservedVessels,
      int  plate2ReservedVessels);

    bool CalibrateFoot();

    bool GetCalibrateFootResults(out string resultsXml);

    bool StartManualCollection();
    bool StopManualCollection();
    bool GoToNextManualCollectionVessel();

    bool SetPlateType(int value);
    bool SetPlateReferencing(int value);
    bool SetVesselFillMaximumUl(float value);
    bool SetNeedleAboveVesselHeightMm(float value);
    bool SetNeedleInVesselDepthMm(float value);
    bool SetVesselFillOrder(int value);
    bool SetReservedVessels(int value);
    bool SetEmptyVesselBetweenInjections(bool value);
    bool SetPlateAccessDuringInjections(bool value);
    bool SetLightsOnWhenDoorOpen(bool value);
    bool SetDetectorToFractionManagerVolumeUl(float value);
    bool SetNeedleVolumeUl(float value);
    bool SetSyringeSize(float value);
    bool SetLeakSensorEnabled(bool value);

    /// <summary>
    /// All three teaching calls must get the same teachingAboveVessel value so that they act on one
    /// taught position.
    /// </summary>
    bool StartTeachingNeedlePosition(bool teachingAboveVessel);
    /// <summary>
    /// The move is relative to where the needle is now, so repeated calls add up; +0.5 then -0.2
    /// gives a net +0.3 mm.
    /// </summary>
    bool MoveNeedleForTeaching(bool teachingAboveVessel, float mmToMoveRelative);
    bool SaveTaughtNeedlePosition(bool teachingAboveVessel);

    /// <summary>
    /// tests the compartment temp using a 2% on period on all channels
    /// </summary>
    /// <returns>true if test started, false, we are already testing</returns>
    bool StartCompartmentTemperatureTest();

    /// <summary>
    /// Returns the status of the test, and an indicator if the test is still active
    /// status information available in the table. Down status means compartment still cooling
    /// Up status means compartment still heating
    /// </summary>
    bool GetCompartmentTemperatureTestResults(out string resultsXml);

    bool StartServiceCompartmentTemperatureTest();

    bool GetServiceCompartmentTemperatureTestResults(out string resultsXml);
  }
}
