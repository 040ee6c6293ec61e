// Stand-in for the FMA device's COM server library (WFMAServerLib), which these machines lack.
// FMAServerClass is a simulated fraction-manager instrument: every command completes at once
// (a tray or foot calibration step runs for a moment, reporting its function), changes the
// instrument's state (FMAInstrumentState.cs) and publishes the new status through ICSStatus;
// a refused command leaves the state unchanged and publishes an exception event.
using System;
using System.Collections.Generic;
using System.Xml;
using ICSStatus;
using INSTRUMENTIFCLib;

namespace WFMAServerLib
{
    /// <summary>The diagnostics interface of the FMA server, as RemoteCoreAFC calls it.</summary>
    public interface IFMADiagnostics
    {
        void StartXYCalibration();
        void StartZCalibration();
        void JogForCalibrateXY(int axis, float mmToMove);
        void JogForCalibrateZ(float mmToMove);
        void CalibrateXY();
        void GetCalibrateXYZpResults(out string resultsXml);
        void CalibrateZ();
        void GetCalibrateZResults(out string resultsXml);
        void SetSampleTemp(sbyte on, float temp);
        void XMoveDiag(int location);
        void YMoveDiag(int location);
        void ZMoveDiag(int location);
        void ZPrimeMoveDiag(int location);
        void SampSyrMotorMoveDiag(int location);
        void CalibrateTray(int stepNumber);
        void GetCalibrateTrayResults(out string resultsXml);
        void SetChamberLight(sbyte on);
        void SetSpotLight(sbyte on);
        void SetBothLights(sbyte on);
        void ChangeNeedle();
        void DisableMotors();
        void SetNeedlePosition(int pos);
        void SetTrayPosition(int deg);
        void SetClockTime(uint time);
        void SetPlateConfig(string plateXml, int platePosition);
        void Prime(int flushSyringeCycles);
        void Flush(int cycles);
        void ChangeFlushSyringe();
        void ParkNeedle();
        void SetFractionValvePosition(int position);
        void SetFlushValvePosition(int position);
        void GetCollectionManagerStatusXml(out string statusXml);
        void ResetBed(sbyte plate1, sbyte plate2, int plate1ReservedVessels, int plate2ReservedVessels);
        void CalibrateFoot();
        void GetCalibrateFootResults(out string resultsXml);
        void StartManualCollection();
        void StopManualCollection();
        void GoToNextManualCollectionVessel();
        void SetPlateType(int value);
        void SetPlateReferencing(int value);
        void SetVesselFillMaximumUl(float value);
        void SetNeedleAboveVesselHeightMm(float value);
        void SetNeedleInVesselDepthMm(float value);
        void SetVesselFillOrder(int value);
        void SetReservedVessels(int value);
        void SetEmptyVesselBetweenInjections(sbyte value);
        void SetPlateAccessDuringInjections(sbyte value);
        void SetLightsOnWhenDoorOpen(sbyte value);
        void SetDetectorToFractionManagerVolumeUl(float value);
        void SetNeedleVolumeUl(float value);
        void SetSyringeSize(float value);
        void SetLeakSensorEnabled(sbyte value);
        void StartTeachingNeedlePosition(sbyte teachingAboveVessel);
        void MoveNeedleForTeaching(sbyte teachingAboveVessel, float mmToMoveRelative);
        void SaveTaughtNeedlePosition(sbyte teachingAboveVessel);
        void StartCompartmentTemperatureTest();
        void GetCompartmentTemperatureTestResults(out string resultsXml);
        void StartServiceCompartmentTemperatureTest();
        void GetServiceCompartmentTemperatureTestResults(out string resultsXml);
    }

    /// <summary>
    /// A view of one simulated fraction-manager instrument. Identify binds it to a config id; every
    /// view identified with the same id acts on the same instrument.
    /// </summary>
    public class FMAServerClass : IFMADiagnostics, IInstrument, IInstrument2, IInstrument3
    {
        private static readonly Dictionary<string, FMAInstrumentState> instruments = new Dictionary<string, FMAInstrumentState>();

        private FMAInstrumentState state;

        public FMAServerClass()
        {
        }

        private FMAInstrumentState State
        {
            get
            {
                if (state == null)
                    throw new InvalidOperationException("The FMA server is not identified: call Identify first.");
                return state;
            }
        }

        /// <summary>
        /// Runs one command on the instrument under its lock, then publishes the events it raised
        /// (a refusal becomes an exception event) and the status, if that changed.
        /// </summary>
        private void Command(Action<FMAInstrumentState> change)
        {
            FMAInstrumentState s = State;
            string status = null;
            List<FMAInstrumentState.Event> events;
            lock (s)
            {
                try
                {
                    change(s);
                }
                catch (RefusedException ex)
                {
                    s.AddEvent(0, ex.Code, ex.Message);
                }
                string xml = s.StatusXml();
                if (xml != s.LastPublished)
                    s.LastPublished = status = xml;
                events = new List<FMAInstrumentState.Event>(s.Events);
                s.Events.Clear();
            }
            if (status != null)
                EventNotification.PublishStatus(s.ConfigId, _InstrStatus.InstrStatus_OK.ToString(), status);
            foreach (FMAInstrumentState.Event e in events)
                EventNotification.PublishEvent(s.ConfigId, e.Kind, e.Code, e.Text);
        }

        private T Read<T>(Func<FMAInstrumentState, T> read)
        {
            FMAInstrumentState s = State;
            lock (s)
            {
                return read(s);
            }
        }

        private static void Check(bool valid, string text)
        {
            FMAInstrumentState.Check(valid, text);
        }

        private static bool InRange(float value, float min, float max)
        {
            return value >= min && value <= max;
        }

        #region Simulated sensors and runs (no interface: the test's or host's hand on the instrument)

        /// <summary>The leak sensor's reading. A leak starting while the sensor is enabled raises an alarm.</summary>
        public bool LeakDetected
        {
            get { return Read(s => s.LeakDetected); }
            set
            {
                Command(s =>
                {
                    s.LeakDetected = value;
                    s.CheckLeakAlarm();
                });
            }
        }

        /// <summary>The compartment door. While it is open the chamber light is on if LightsOnWhenDoorOpen is set.</summary>
        public bool DoorOpen
        {
            get { return Read(s => s.DoorOpen); }
            set { Command(s => s.DoorOpen = value); }
        }

        /// <summary>The room (ambient) temperature in °C; the compartment follows it while temperature control is off.</summary>
        public float RoomTemperatureDegC
        {
            get { return Read(s => s.AmbientDegC); }
            set
            {
                Command(s =>
                {
                    Check(InRange(value, -20f, 80f), "Room temperature must be -20 to 80 °C");
                    s.AmbientDegC = value;
                });
            }
        }

        /// <summary>
        /// A fraction-collection run (an injection of the method being run). Starting needs the
        /// instrument idle; stopping ends any manual collection.
        /// </summary>
        public bool CollectionRunning
        {
            get { return Read(s => s.CollectionRun); }
            set
            {
                Command(s =>
                {
                    if (value == s.CollectionRun)
                        return;
                    if (value)
                    {
                        s.RequireIdle("Start collection run");
                        int used = s.Plates[0].Used + s.Plates[1].Used;
                        if (s.EmptyVesselBetweenInjections && used > 0)
                            s.TakeNextVessel();
                        s.StartedCollectionEvents = 0;
                        s.CollectionRun = true;
                    }
                    else
                    {
                        s.CollectionRun = false;
                        s.ManualCollection = false;
                        s.FractionValve = 1;
                    }
                });
            }
        }

        #endregion

        #region IInstrument

        public void Identify(string configId, int timeout)
        {
            if (string.IsNullOrEmpty(configId))
                throw new ArgumentException("Identify needs a config id.", "configId");
            lock (instruments)
            {
                if (!instruments.TryGetValue(configId, out state))
                {
                    state = new FMAInstrumentState(configId);
                    instruments.Add(configId, state);
                }
            }
            Command(s => s.LastPublished = null);
        }

        public void GetStatusDetail(out _InstrStatus status, out sbyte state, out string statusXml)
        {
            if (this.state == null)
            {
                status = _InstrStatus.InstrStatus_NOTFOUND;
                state = 0;
                statusXml = "";
                return;
            }
            lock (this.state)
            {
                status = _InstrStatus.InstrStatus_OK;
                state = (sbyte)this.state.StateNumber;
                statusXml = this.state.StatusXml();
            }
        }

        public void GetConfiguration(out string config)
        {
            config = FMAInstrumentState.Pack(Read(s => s.ConfigXml()));
        }

        public void RequestExclusive(string who, out sbyte granted)
        {
            bool ok = false;
            Command(s =>
            {
                ok = s.ExclusiveHolder == null;
                if (ok)
                    s.ExclusiveHolder = who ?? "";
            });
            granted = (sbyte)(ok ? 1 : 0);
        }

        public void ReleaseExclusive()
        {
            Command(s => s.ExclusiveHolder = null);
        }

        #endregion

        #region IInstrument3

        public void GetDiagnosticData(out string resultsXml)
        {
            resultsXml = Read(s => s.DiagnosticDataXml());
        }

        public void SetSerialNumber(string serialNumber)
        {
            Command(s =>
            {
                Check(serialNumber != null && serialNumber.Trim().Length > 0 && serialNumber.Length <= 32,
                    "SetSerialNumber: the serial number must be 1 to 32 characters");
                s.SerialNumber = serialNumber.Trim();
            });
        }

        public void ResetNVRam()
        {
            Command(s =>
            {
                s.RequireIdle("ResetNVRam");
                s.ResetNVRam();
            });
        }

        public void GetContext(out string context)
        {
            context = Read(s => "<Context><ConfigId>" + System.Security.SecurityElement.Escape(s.ConfigId)
                + "</ConfigId><SerialNumber>" + System.Security.SecurityElement.Escape(s.SerialNumber)
                + "</SerialNumber></Context>");
        }

        public void ResetInstrument()
        {
            Command(s => s.Reset());
        }

        public void RunDiagnostics(string commandXml, out sbyte result)
        {
            string root = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(commandXml ?? "");
                root = doc.DocumentElement.Name;
            }
            catch (XmlException)
            {
            }
            Command(s =>
            {
                Check(root != null, "RunDiagnostics: the command is not well-formed XML");
                s.LastDiagnosticsCommand = root;
            });
            result = (sbyte)(root != null ? 1 : 0);
        }

        public void VisualID(int seconds)
        {
            Command(s =>
            {
                Check(seconds >= 0, "VisualID: seconds must not be negative");
                s.VisualIdSeconds = seconds;
            });
        }

        #endregion

        #region IFMADiagnostics: calibration

        public void StartXYCalibration()
        {
            Command(s =>
            {
                s.RequireIdle("StartXYCalibration");
                s.Mode = "XY";
                Array.Clear(s.Jog, 0, s.Jog.Length);
            });
        }

        public void JogForCalibrateXY(int axis, float mmToMove)
        {
            Command(s =>
            {
                if (s.Mode != "XY")
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "JogForCalibrateXY: no XY calibration started");
                Check(axis >= 1 && axis <= 3, "JogForCalibrateXY: axis must be 1 (R), 2 (theta) or 3 (Z')");
                Check(InRange(mmToMove, -10f, 10f), "JogForCalibrateXY: a jog must be -10 to 10 mm");
                s.Jog[axis] += mmToMove;
            });
        }

        public void CalibrateXY()
        {
            Command(s =>
            {
                if (s.Mode != "XY")
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "CalibrateXY: no XY calibration started");
                s.XYZpOffsets = new float[] { s.Jog[1], s.Jog[2], s.Jog[3] };
                s.RCalibrated = s.ThetaCalibrated = s.ZpCalibrated = true;
                s.Mode = null;
            });
        }

        public void GetCalibrateXYZpResults(out string resultsXml)
        {
            resultsXml = Read(s => s.XYZpOffsets == null
                ? FMAInstrumentState.ResultsXml("CalibrateXYZpResults", "The XY and Z' axes have not been calibrated", null)
                : FMAInstrumentState.ResultsXml("CalibrateXYZpResults", null,
                    "RAxisOffset", s.XYZpOffsets[0], "ThetaAxisOffset", s.XYZpOffsets[1], "ZpAxisOffset", s.XYZpOffsets[2]));
        }

        public void StartZCalibration()
        {
            Command(s =>
            {
                s.RequireIdle("StartZCalibration");
                s.Mode = "Z";
                s.Jog[0] = 0f;
                s.ZHome = false;
            });
        }

        public void JogForCalibrateZ(float mmToMove)
        {
            Command(s =>
            {
                if (s.Mode != "Z")
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "JogForCalibrateZ: no Z calibration started");
                Check(InRange(mmToMove, -10f, 10f), "JogForCalibrateZ: a jog must be -10 to 10 mm");
                s.Jog[0] += mmToMove;
            });
        }

        public void CalibrateZ()
        {
            Command(s =>
            {
                if (s.Mode != "Z")
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "CalibrateZ: no Z calibration started");
                s.NeedleZAxisOffset = s.Jog[0];
                s.ZCalibrated = true;
                s.Mode = null;
                s.ZHome = true;
            });
        }

        public void GetCalibrateZResults(out string resultsXml)
        {
            resultsXml = Read(s => s.NeedleZAxisOffset == null
                ? FMAInstrumentState.ResultsXml("CalibrateNeedleZAxisResults", "The needle Z axis has not been calibrated", null)
                : FMAInstrumentState.ResultsXml("CalibrateNeedleZAxisResults", null, "NeedleZAxisOffset", s.NeedleZAxisOffset.Value));
        }

        /// <summary>
        /// Step 1 turns the tray to its calibration position (0°); step 2, with the pin inserted,
        /// measures how far the tray stands from there (moves made in between with SetTrayPosition).
        /// </summary>
        public void CalibrateTray(int stepNumber)
        {
            RunStep(FMAInstrumentState.FunctionCalibrateTray, s =>
            {
                Check(stepNumber == 1 || stepNumber == 2, "CalibrateTray: the step must be 1 or 2");
                s.RequireIdle("CalibrateTray");
                if (stepNumber == 2 && s.TrayStep != 1)
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "CalibrateTray: do step 1 first");
            }, s =>
            {
                if (stepNumber == 1)
                {
                    s.TrayDeg = 0;
                    s.ThetaHome = true;
                }
                else
                {
                    s.RotaryTrayOffset = s.TrayDeg > 180 ? s.TrayDeg - 360 : s.TrayDeg;
                }
                s.TrayStep = stepNumber;
            });
        }

        public void GetCalibrateTrayResults(out string resultsXml)
        {
            resultsXml = Read(s => FMAInstrumentState.ResultsXml("CalibrateRotaryTrayResults",
                s.RotaryTrayOffset == null || s.TrayStep == 1 ? "The rotary tray has not been calibrated" : null,
                "RotaryTrayOffset", s.RotaryTrayOffset ?? 0f));
        }

        /// <summary>The foot offset is where the needle tip stands as the Z calibration left it (0 before one).</summary>
        public void CalibrateFoot()
        {
            RunStep(FMAInstrumentState.FunctionCalibrateFoot, s => s.RequireIdle("CalibrateFoot"), s =>
            {
                s.NeedleFootOffset = s.NeedleZAxisOffset ?? 0f;
                s.ZHome = true;
            });
        }

        /// <summary>How long a tray or foot calibration step runs before it completes.</summary>
        private const int StepMilliseconds = 2000;

        /// <summary>
        /// Starts a calibration step if check lets it: the instrument reports function as running
        /// for StepMilliseconds, then complete changes the state; a reset in between aborts it.
        /// </summary>
        private void RunStep(string function, Action<FMAInstrumentState> check, Action<FMAInstrumentState> complete)
        {
            int run = 0;
            Command(s =>
            {
                check(s);
                s.Mode = function;
                run = ++s.StepRun;
            });
            if (run == 0)
                return;
            System.Threading.Thread step = new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(StepMilliseconds);
                Command(s =>
                {
                    if (s.Mode != function || s.StepRun != run)
                        return;
                    s.Mode = null;
                    complete(s);
                });
            });
            step.IsBackground = true;
            step.Start();
        }

        public void GetCalibrateFootResults(out string resultsXml)
        {
            resultsXml = Read(s => s.NeedleFootOffset == null
                ? FMAInstrumentState.ResultsXml("CalibrateNeedleFootResults", "The needle foot has not been calibrated", null)
                : FMAInstrumentState.ResultsXml("CalibrateNeedleFootResults", null, "NeedleFootOffset", s.NeedleFootOffset.Value));
        }

        #endregion

        #region IFMADiagnostics: motors, needle, lights, temperature, clock

        private void Move(string what, int location, int last, Action<FMAInstrumentState, bool> setHome)
        {
            Command(s =>
            {
                Check(location >= 1 && location <= last, what + ": unknown location " + location);
                s.RequireIdle(what);
                setHome(s, location == 1);
                s.MotorsEnabled = true;
            });
        }

        public void XMoveDiag(int location)
        {
            Move("XMoveDiag", location, 3, (s, home) => s.RHome = home);
        }

        public void YMoveDiag(int location)
        {
            Move("YMoveDiag", location, 2, (s, home) =>
            {
                s.ThetaHome = home;
                if (home)
                    s.TrayDeg = 0;
            });
        }

        public void ZMoveDiag(int location)
        {
            Move("ZMoveDiag", location, 2, (s, home) => s.ZHome = home);
        }

        public void ZPrimeMoveDiag(int location)
        {
            Move("ZPrimeMoveDiag", location, 3, (s, home) => s.ZpHome = home);
        }

        public void SampSyrMotorMoveDiag(int location)
        {
            Move("SampSyrMotorMoveDiag", location, 2, (s, home) => s.SyringeHome = home);
        }

        public void DisableMotors()
        {
            Command(s =>
            {
                s.RequireIdle("DisableMotors");
                s.MotorsEnabled = false;
            });
        }

        public void SetNeedlePosition(int pos)
        {
            Command(s =>
            {
                Check(pos == 1 || pos == 2, "SetNeedlePosition: the position must be 1 (rinse station) or 2 (center)");
                s.RequireIdle("SetNeedlePosition");
                s.NeedlePosition = pos == 1 ? FMAInstrumentState.NeedleAtRinseStation : FMAInstrumentState.NeedleAtCenter;
                s.ZHome = true;
                s.MotorsEnabled = true;
            });
        }

        public void SetTrayPosition(int deg)
        {
            Command(s =>
            {
                Check(deg >= 0 && deg <= 360, "SetTrayPosition: degrees must be 0 to 360");
                s.RequireIdle("SetTrayPosition");
                s.TrayDeg = deg % 360;
                s.ThetaHome = s.TrayDeg == 0;
                s.MotorsEnabled = true;
            });
        }

        public void ChangeNeedle()
        {
            Command(s =>
            {
                s.RequireIdle("ChangeNeedle");
                s.NeedlePosition = FMAInstrumentState.NeedleAtChangePosition;
                s.ZHome = false;
                s.NeedleChanges++;
            });
        }

        public void ParkNeedle()
        {
            Command(s =>
            {
                s.RequireIdle("ParkNeedle");
                s.NeedlePosition = FMAInstrumentState.NeedleAtRinseStation;
                s.ZHome = true;
            });
        }

        public void SetChamberLight(sbyte on)
        {
            Command(s => s.ChamberLight = on != 0);
        }

        public void SetSpotLight(sbyte on)
        {
            Command(s => s.SpotLight = on != 0);
        }

        public void SetBothLights(sbyte on)
        {
            Command(s => s.ChamberLight = s.SpotLight = on != 0);
        }

        /// <summary>On: set point 4 to 40 °C. Off: the set point is kept and the compartment follows the room.</summary>
        public void SetSampleTemp(sbyte on, float temp)
        {
            Command(s =>
            {
                if (on != 0)
                {
                    Check(InRange(temp, 4f, 40f), "SetSampleTemp: the set point must be 4 to 40 °C");
                    s.SetPointDegC = temp;
                }
                s.SampleTempOn = on != 0;
            });
        }

        public void SetClockTime(uint time)
        {
            Command(s => s.ClockTime = time);
        }

        #endregion

        #region IFMADiagnostics: fluidics

        public void Prime(int flushSyringeCycles)
        {
            Command(s =>
            {
                Check(flushSyringeCycles >= 1 && flushSyringeCycles <= 5, "Prime: cycles must be 1 to 5");
                s.RequireIdle("Prime");
                s.PrimeCycles += flushSyringeCycles;
                s.FlushValve = 1;
                s.SyringeHome = true;
            });
        }

        public void Flush(int cycles)
        {
            Command(s =>
            {
                Check(cycles >= 1 && cycles <= 15, "Flush: cycles must be 1 to 15");
                s.RequireIdle("Flush");
                s.FlushCycles += cycles;
                s.FlushValve = 1;
                s.SyringeHome = true;
                s.NeedlePosition = FMAInstrumentState.NeedleAtRinseStation;
                s.ZHome = true;
            });
        }

        public void ChangeFlushSyringe()
        {
            Command(s =>
            {
                s.RequireIdle("ChangeFlushSyringe");
                s.SyringeHome = false;
                s.FlushSyringeChanges++;
            });
        }

        /// <summary>1 waste, 2 collect (the tFractionValveState ids).</summary>
        public void SetFractionValvePosition(int position)
        {
            Command(s =>
            {
                Check(position == 1 || position == 2, "SetFractionValvePosition: the position must be 1 (waste) or 2 (collect)");
                s.RequireIdle("SetFractionValvePosition");
                if (s.FractionValve != position)
                    s.FractionValveSwitches++;
                s.FractionValve = position;
            });
        }

        /// <summary>1 fill, 2 bypass, 3 needle (the tFlushSyrValveState ids).</summary>
        public void SetFlushValvePosition(int position)
        {
            Command(s =>
            {
                Check(position >= 1 && position <= 3, "SetFlushValvePosition: the position must be 1 (fill), 2 (bypass) or 3 (needle)");
                s.RequireIdle("SetFlushValvePosition");
                s.FlushValve = position;
            });
        }

        #endregion

        #region IFMADiagnostics: plates, bed and manual collection

        public void SetPlateConfig(string plateXml, int platePosition)
        {
            Command(s =>
            {
                Check(platePosition == 1 || platePosition == 2, "SetPlateConfig: the plate position must be 1 or 2");
                FMAInstrumentState.Plate plate = FMAInstrumentState.ParsePlate(plateXml);
                if (plate.Xml == s.Plates[platePosition - 1].Xml)
                    return;
                if (s.CollectionRun)
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "SetPlateConfig: not allowed while collecting fractions");
                plate.Reserved = Math.Min(s.ReservedVessels, plate.Total);
                s.Plates[platePosition - 1] = plate;
            });
        }

        public void ResetBed(sbyte plate1, sbyte plate2, int plate1ReservedVessels, int plate2ReservedVessels)
        {
            Command(s =>
            {
                bool[] reset = { plate1 != 0, plate2 != 0 };
                int[] reserved = { plate1ReservedVessels, plate2ReservedVessels };
                for (int i = 0; i < 2; i++)
                {
                    if (!reset[i])
                        continue;
                    Check(reserved[i] >= 0 && reserved[i] <= s.Plates[i].Total,
                        "ResetBed: plate " + (i + 1) + " reserved vessels must be 0 to " + s.Plates[i].Total);
                    if (s.CollectionRun && s.Plates[i].Used > 0)
                        FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "ResetBed: plate " + (i + 1) + " is in use");
                }
                for (int i = 0; i < 2; i++)
                {
                    if (reset[i])
                    {
                        s.Plates[i].Used = 0;
                        s.Plates[i].Reserved = reserved[i];
                    }
                }
            });
        }

        public void GetCollectionManagerStatusXml(out string statusXml)
        {
            statusXml = Read(s => s.CollectionManagerStatusXml());
        }

        public void StartManualCollection()
        {
            Command(s =>
            {
                if (!s.CollectionRun)
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "StartManualCollection: no fraction collection is running");
                if (s.ManualCollection)
                    return;
                if (!s.TakeNextVessel())
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "StartManualCollection: the bed is full");
                s.ManualCollection = true;
                s.FractionValve = 2;
                s.FractionValveSwitches++;
                s.StartedCollectionEvents++;
            });
        }

        public void StopManualCollection()
        {
            Command(s =>
            {
                if (!s.ManualCollection)
                    return;
                s.ManualCollection = false;
                s.FractionValve = 1;
                s.FractionValveSwitches++;
            });
        }

        public void GoToNextManualCollectionVessel()
        {
            Command(s =>
            {
                if (!s.ManualCollection)
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "GoToNextManualCollectionVessel: no manual collection is on");
                if (!s.TakeNextVessel())
                {
                    s.ManualCollection = false;
                    s.FractionValve = 1;
                    s.FractionValveSwitches++;
                }
            });
        }

        #endregion

        #region IFMADiagnostics: settings

        public void SetPlateType(int value)
        {
            Command(s =>
            {
                Check(value >= 0, "SetPlateType: the plate type must not be negative");
                if (value != s.PlateType && s.CollectionRun)
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "SetPlateType: not allowed while collecting fractions");
                s.PlateType = value;
            });
        }

        public void SetPlateReferencing(int value)
        {
            Command(s =>
            {
                Check(value >= 0 && value <= 2, "SetPlateReferencing: the value must be 0 to 2");
                if (value == s.PlateReferencing)
                    return;
                s.ResetBedForNewSetting("SetPlateReferencing");
                s.PlateReferencing = value;
            });
        }

        public void SetVesselFillOrder(int value)
        {
            Command(s =>
            {
                Check(value >= 0 && value <= 3, "SetVesselFillOrder: the value must be 0 to 3");
                if (value == s.VesselFillOrder)
                    return;
                s.ResetBedForNewSetting("SetVesselFillOrder");
                s.VesselFillOrder = value;
            });
        }

        public void SetReservedVessels(int value)
        {
            Command(s =>
            {
                Check(value >= 0 && value <= 10, "SetReservedVessels: the value must be 0 to 10");
                if (value == s.ReservedVessels)
                    return;
                if (s.CollectionRun)
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "SetReservedVessels: not allowed while collecting fractions");
                s.ReservedVessels = value;
                s.ResetBedForNewSetting("SetReservedVessels");
            });
        }

        public void SetVesselFillMaximumUl(float value)
        {
            Command(s =>
            {
                Check(InRange(value, 1f, 10000f), "SetVesselFillMaximumUl: the value must be 1 to 10000 uL");
                s.VesselFillMaximumUl = value;
            });
        }

        public void SetNeedleAboveVesselHeightMm(float value)
        {
            Command(s =>
            {
                Check(InRange(value, 0f, 100f), "SetNeedleAboveVesselHeightMm: the value must be 0 to 100 mm");
                s.NeedleAboveVesselHeightMm = value;
            });
        }

        public void SetNeedleInVesselDepthMm(float value)
        {
            Command(s =>
            {
                Check(InRange(value, 0f, 100f), "SetNeedleInVesselDepthMm: the value must be 0 to 100 mm");
                s.NeedleInVesselDepthMm = value;
            });
        }

        public void SetEmptyVesselBetweenInjections(sbyte value)
        {
            Command(s => s.EmptyVesselBetweenInjections = value != 0);
        }

        public void SetPlateAccessDuringInjections(sbyte value)
        {
            Command(s => s.PlateAccessDuringInjections = value != 0);
        }

        public void SetLightsOnWhenDoorOpen(sbyte value)
        {
            Command(s => s.LightsOnWhenDoorOpen = value != 0);
        }

        public void SetDetectorToFractionManagerVolumeUl(float value)
        {
            Command(s =>
            {
                Check(value > 0f && value <= 10000f, "SetDetectorToFractionManagerVolumeUl: the value must be above 0 and at most 10000 uL");
                s.DetectorToFractionManagerVolumeUl = value;
            });
        }

        public void SetNeedleVolumeUl(float value)
        {
            Command(s =>
            {
                Check(value > 0f && value <= 10000f, "SetNeedleVolumeUl: the value must be above 0 and at most 10000 uL");
                s.NeedleVolumeUl = value;
            });
        }

        public void SetSyringeSize(float value)
        {
            Command(s =>
            {
                Check(Array.IndexOf(FMAInstrumentState.SyringeSizes, value) >= 0,
                    "SetSyringeSize: the size must be 12.5, 25, 50, 100, 250, 500, 1000, 2500 or 5000 uL");
                s.SyringeSizeUl = value;
            });
        }

        public void SetLeakSensorEnabled(sbyte value)
        {
            Command(s =>
            {
                s.LeakSensorEnabled = value != 0;
                s.CheckLeakAlarm();
            });
        }

        #endregion

        #region IFMADiagnostics: needle teaching and temperature tests

        private static string TeachMode(sbyte aboveVessel)
        {
            return aboveVessel != 0 ? "TeachAbove" : "TeachIn";
        }

        public void StartTeachingNeedlePosition(sbyte teachingAboveVessel)
        {
            Command(s =>
            {
                s.RequireIdle("StartTeachingNeedlePosition");
                if (!(s.RCalibrated && s.ThetaCalibrated && s.ZCalibrated && s.ZpCalibrated))
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "StartTeachingNeedlePosition: calibrate all axes first");
                s.Mode = TeachMode(teachingAboveVessel);
                s.TeachMm = teachingAboveVessel != 0 ? s.NeedleAboveVesselHeightMm : s.NeedleInVesselDepthMm;
                s.ZHome = false;
            });
        }

        public void MoveNeedleForTeaching(sbyte teachingAboveVessel, float mmToMoveRelative)
        {
            Command(s =>
            {
                if (s.Mode != TeachMode(teachingAboveVessel))
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "MoveNeedleForTeaching: no teaching of this position started");
                Check(InRange(s.TeachMm + mmToMoveRelative, 0f, 100f), "MoveNeedleForTeaching: the position must stay 0 to 100 mm");
                s.TeachMm += mmToMoveRelative;
            });
        }

        public void SaveTaughtNeedlePosition(sbyte teachingAboveVessel)
        {
            Command(s =>
            {
                if (s.Mode != TeachMode(teachingAboveVessel))
                    FMAInstrumentState.Refuse(FMAInstrumentState.CodeNotAllowedNow, "SaveTaughtNeedlePosition: no teaching of this position started");
                if (teachingAboveVessel != 0)
                    s.NeedleAboveVesselHeightMm = s.TeachMm;
                else
                    s.NeedleInVesselDepthMm = s.TeachMm;
                s.Mode = null;
                s.ZHome = true;
            });
        }

        public void StartCompartmentTemperatureTest()
        {
            Command(s =>
            {
                s.RequireIdle("StartCompartmentTemperatureTest");
                s.CompartmentTestXml = s.TemperatureTestXml("CompartmentTemperatureTestResults", false);
            });
        }

        public void GetCompartmentTemperatureTestResults(out string resultsXml)
        {
            resultsXml = Read(s => s.CompartmentTestXml
                ?? FMAInstrumentState.ResultsXml("CompartmentTemperatureTestResults", "The compartment temperature test has not been run", null));
        }

        public void StartServiceCompartmentTemperatureTest()
        {
            Command(s =>
            {
                s.RequireIdle("StartServiceCompartmentTemperatureTest");
                s.ServiceCompartmentTestXml = s.TemperatureTestXml("ServiceCompartmentTemperatureTestResults", true);
            });
        }

        public void GetServiceCompartmentTemperatureTestResults(out string resultsXml)
        {
            resultsXml = Read(s => s.ServiceCompartmentTestXml
                ?? FMAInstrumentState.ResultsXml("ServiceCompartmentTemperatureTestResults", "The service compartment temperature test has not been run", null));
        }

        #endregion
    }
}
