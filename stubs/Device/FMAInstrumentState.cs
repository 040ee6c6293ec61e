// Stand-in for the FMA device's COM server library (WFMAServerLib), which these machines lack.
// This file holds the state of one fraction-manager instrument and the XML it reports: status,
// configuration and results. FMAServerClass (WFMAServerLib.cs) changes it by command.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace WFMAServerLib
{
    /// <summary>A command the instrument refuses. The state is left as it was.</summary>
    internal class RefusedException : Exception
    {
        public readonly int Code;

        public RefusedException(int code, string text) : base(text)
        {
            Code = code;
        }
    }

    /// <summary>One fraction-manager instrument, shared by every server object identified with its config id.</summary>
    internal class FMAInstrumentState
    {
        public const int CodeInvalidValue = 1;
        public const int CodeNotAllowedNow = 2;
        public const int AlarmLeak = 1;
        public const string FirmwareVersion = "1.00";
        public const float OverTemperatureDegC = 45f;

        // ICS enumeration display texts, the same as in ICS/WFMA.xml.
        public static readonly string[] StateTexts = { "Initializing", "Idle", "Getting ready", "Ready", "Running", "Error" };
        public const string FunctionNone = "None";
        public const string FunctionDiagnostic = "Diagnostic";
        public const string FunctionCalibrateTray = "Calibrate rotary tray";
        public const string FunctionCalibrateFoot = "Calibrate needle foot";
        public const string FunctionCollection = "Running fraction collection";
        public const string TextWaitDoor = "Waiting for door to close";
        public const string BooleanOff = "Off";
        public const string BooleanOn = "On";
        public const string LeakYes = "Leak";
        public const string LeakNo = "No leak";
        public const string LeakDisabled = "Disabled";
        public const string LeakEnabled = "Enabled";
        public static readonly string[] FractionValveTexts = { "", "Waste", "Collect" };
        public static readonly string[] FlushValveTexts = { "", "Fill", "Bypass", "Needle" };

        // Configuration values are reported by raw id, as the configuration dialogs compare them.
        public static readonly string[] PlateReferencingIds =
        {
            "PlateReferencingAlphaNumeric_0", "PlateReferencingNumericDiscontinuous_1", "PlateReferencingNumericContinuous_2"
        };
        public static readonly string[] VesselFillOrderIds =
        {
            "VesselFillOrderHorizontalContinuous_0", "VesselFillOrderVerticalContinuous_1",
            "VesselFillOrderHorizontalDiscontinuous_2", "VesselFillOrderVerticalDiscontinuous_3"
        };
        public static readonly float[] SyringeSizes = { 12.5f, 25f, 50f, 100f, 250f, 500f, 1000f, 2500f, 5000f };
        public static readonly string[] SyringeSizeIds =
        {
            "SyringeSize12p5_0", "SyringeSize25_1", "SyringeSize50_2", "SyringeSize100_3", "SyringeSize250_4",
            "SyringeSize500_5", "SyringeSize1000_6", "SyringeSize2500_7", "SyringeSize5000_8"
        };

        public const string NeedleAtRinseStation = "Rinse station";
        public const string NeedleAtCenter = "Center of compartment";
        public const string NeedleAtChangePosition = "Needle change position";

        public class Plate
        {
            public string Xml = "";
            public int Rows;
            public int Columns;
            public int Reserved;
            public int Used;

            public int Total
            {
                get { return Rows * Columns; }
            }
        }

        public class Event
        {
            public int Kind;
            public int Code;
            public string Text;
        }

        public readonly string ConfigId;
        public readonly List<Event> Events = new List<Event>();
        public string LastPublished;

        // Settings kept in NVRAM.
        public string SerialNumber;
        public int PlateType;
        public int PlateReferencing;
        public int VesselFillOrder;
        public int ReservedVessels;
        public float VesselFillMaximumUl;
        public float NeedleAboveVesselHeightMm;
        public float NeedleInVesselDepthMm;
        public float DetectorToFractionManagerVolumeUl;
        public float NeedleVolumeUl;
        public float SyringeSizeUl;
        public bool EmptyVesselBetweenInjections;
        public bool PlateAccessDuringInjections;
        public bool LightsOnWhenDoorOpen;
        public bool LeakSensorEnabled;
        public bool RCalibrated, ThetaCalibrated, ZCalibrated, ZpCalibrated;
        public float? NeedleZAxisOffset;
        public float[] XYZpOffsets;
        public float? RotaryTrayOffset;
        public float? NeedleFootOffset;
        public Plate[] Plates;

        // Run-time state.
        public string ExclusiveHolder;
        public bool ChamberLight, SpotLight, DoorOpen, LeakDetected;
        public bool SampleTempOn;
        public float SetPointDegC = 20f;
        public float AmbientDegC = 22f;
        public int FractionValve, FlushValve;
        public bool SyringeHome, RHome, ZHome, ZpHome, ThetaHome, MotorsEnabled;
        public int TrayDeg;
        public string NeedlePosition;
        public bool CollectionRun, ManualCollection;
        public int CurrentPlate, CurrentIndex;
        public int StartedCollectionEvents;
        public string Mode;                       // null, "XY", "Z", "TeachAbove", "TeachIn" or a running step's function
        public int StepRun;                       // counts the tray and foot steps started
        public float[] Jog = new float[4];        // Z calibration: [0]; XY calibration: [1] R, [2] theta, [3] Z'
        public float TeachMm;
        public int TrayStep;
        public string AlarmText = "";
        public int AlarmCode;
        public uint ClockTime;
        public int VisualIdSeconds;
        public string LastDiagnosticsCommand = "";
        public int PrimeCycles, FlushCycles, FractionValveSwitches, NeedleChanges, FlushSyringeChanges, VesselsUsed;
        public string CompartmentTestXml, ServiceCompartmentTestXml;

        public FMAInstrumentState(string configId)
        {
            ConfigId = configId;
            ResetNVRam();
            // An instrument in use has had its XY (R, theta, Z') calibration done, which this
            // software has no dialog for; the needle Z axis is calibrated in the console.
            RCalibrated = ThetaCalibrated = ZpCalibrated = true;
            XYZpOffsets = new float[3];
            int hash = configId.IndexOf('#');
            SerialNumber = hash < 0 ? "" : configId.Substring(hash + 1).Trim();
            Reset();
        }

        public static void Refuse(int code, string text)
        {
            throw new RefusedException(code, text);
        }

        public static void Check(bool valid, string text)
        {
            if (!valid)
                Refuse(CodeInvalidValue, text);
        }

        /// <summary>Refuses a command that needs the instrument idle: no alarm, no run, no calibration or teaching.</summary>
        public void RequireIdle(string what)
        {
            if (AlarmText.Length > 0)
                Refuse(CodeNotAllowedNow, what + ": the instrument is in error, reset it first");
            if (CollectionRun)
                Refuse(CodeNotAllowedNow, what + ": not allowed while collecting fractions");
            if (Mode != null)
                Refuse(CodeNotAllowedNow, what + ": finish or reset the calibration or teaching first");
        }

        public void AddEvent(int kind, int code, string text)
        {
            Events.Add(new Event { Kind = kind, Code = code, Text = text });
        }

        /// <summary>Clears every NVRAM setting, calibration and plate back to the factory defaults.</summary>
        public void ResetNVRam()
        {
            SerialNumber = "";
            PlateType = 0;
            PlateReferencing = 0;
            VesselFillOrder = 0;
            ReservedVessels = 0;
            VesselFillMaximumUl = 1000f;
            NeedleAboveVesselHeightMm = 5f;
            NeedleInVesselDepthMm = 10f;
            DetectorToFractionManagerVolumeUl = 50.8f;
            NeedleVolumeUl = 20f;
            SyringeSizeUl = 500f;
            EmptyVesselBetweenInjections = false;
            PlateAccessDuringInjections = false;
            LightsOnWhenDoorOpen = true;
            LeakSensorEnabled = true;
            RCalibrated = ThetaCalibrated = ZCalibrated = ZpCalibrated = false;
            NeedleZAxisOffset = null;
            XYZpOffsets = null;
            RotaryTrayOffset = null;
            NeedleFootOffset = null;
            Plates = new Plate[] { new Plate(), new Plate() };
        }

        /// <summary>Aborts whatever runs and brings the mechanics back to their idle positions.</summary>
        public void Reset()
        {
            CollectionRun = false;
            ManualCollection = false;
            Mode = null;
            TrayStep = 0;
            FractionValve = 1;
            FlushValve = 1;
            SyringeHome = RHome = ZHome = ZpHome = ThetaHome = MotorsEnabled = true;
            TrayDeg = 0;
            NeedlePosition = NeedleAtRinseStation;
            if (AlarmText.Length > 0 && !(LeakDetected && LeakSensorEnabled))
            {
                AddEvent(2, AlarmCode, "Alarm cleared: " + AlarmText);
                AlarmText = "";
                AlarmCode = 0;
            }
        }

        /// <summary>Raises the leak alarm when the enabled sensor sees a leak: the run stops and the state goes to error.</summary>
        public void CheckLeakAlarm()
        {
            if (LeakDetected && LeakSensorEnabled && AlarmText.Length == 0)
            {
                CollectionRun = false;
                ManualCollection = false;
                Mode = null;
                FractionValve = 1;
                AlarmText = "Leak detected";
                AlarmCode = AlarmLeak;
                AddEvent(1, AlarmLeak, AlarmText);
            }
        }

        /// <summary>A setting that renumbers the bed resets it, which is refused during a run.</summary>
        public void ResetBedForNewSetting(string what)
        {
            if (CollectionRun)
                Refuse(CodeNotAllowedNow, what + ": not allowed while collecting fractions");
            foreach (Plate p in Plates)
            {
                p.Used = 0;
                p.Reserved = Math.Min(ReservedVessels, p.Total);
            }
        }

        // --- Bed --------------------------------------------------------------------------------

        /// <summary>The next vessel to fill, in fill order after the reserved ones: plate 1 first, then plate 2.</summary>
        public bool NextVessel(out int plate, out int index)
        {
            for (plate = 0; plate < 2; plate++)
            {
                index = Plates[plate].Reserved + Plates[plate].Used;
                if (index < Plates[plate].Total)
                    return true;
            }
            plate = -1;
            index = -1;
            return false;
        }

        /// <summary>Takes the next vessel for collection, or returns false when the bed is full.</summary>
        public bool TakeNextVessel()
        {
            int plate, index;
            if (!NextVessel(out plate, out index))
                return false;
            Plates[plate].Used++;
            VesselsUsed++;
            CurrentPlate = plate;
            CurrentIndex = index;
            return true;
        }

        /// <summary>"1:A1" style reference of the vessel at a fill-order index, per fill order and referencing.</summary>
        public string VesselReference(int plate, int index)
        {
            Plate p = Plates[plate];
            bool horizontal = VesselFillOrder == 0 || VesselFillOrder == 2;
            bool continuous = VesselFillOrder < 2;
            int lineLength = horizontal ? p.Columns : p.Rows;
            int line = index / lineLength;
            int along = index % lineLength;
            if (continuous && line % 2 == 1)
                along = lineLength - 1 - along;
            int row = horizontal ? line : along;
            int column = horizontal ? along : line;

            string position;
            if (PlateReferencing == 0)
            {
                position = RowName(row) + (column + 1).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                int number = row * p.Columns + column + 1;
                if (PlateReferencing == 2 && plate == 1)
                    number += Plates[0].Total;
                position = number.ToString(CultureInfo.InvariantCulture);
            }
            return (plate + 1).ToString(CultureInfo.InvariantCulture) + ":" + position;
        }

        private static string RowName(int row)
        {
            return (row < 26 ? "" : RowName(row / 26 - 1)) + (char)('A' + row % 26);
        }

        /// <summary>'C' and the vessel being filled, 'N' and the next one, "F" when the bed is full, "" without plates.</summary>
        public string CurrentOrNextVesselReference()
        {
            if (ManualCollection)
                return "C" + VesselReference(CurrentPlate, CurrentIndex);
            if (Plates[0].Total + Plates[1].Total == 0)
                return "";
            int plate, index;
            return NextVessel(out plate, out index) ? "N" + VesselReference(plate, index) : "F";
        }

        // --- Derived readings -------------------------------------------------------------------

        public int StateNumber
        {
            get
            {
                if (AlarmText.Length > 0)
                    return 5;
                return (CollectionRun || Mode != null) ? 4 : 1;
            }
        }

        public string Function
        {
            get
            {
                if (AlarmText.Length > 0)
                    return FunctionNone;
                if (CollectionRun)
                    return FunctionCollection;
                if (Mode == FunctionCalibrateTray || Mode == FunctionCalibrateFoot)
                    return Mode;
                return Mode != null ? FunctionDiagnostic : FunctionNone;
            }
        }

        public float CompartmentDegC
        {
            get { return SampleTempOn ? SetPointDegC : AmbientDegC; }
        }

        public float HeaterPercent
        {
            get { return SampleTempOn ? Math.Max(0f, Math.Min(100f, (SetPointDegC - AmbientDegC) * 10f)) : 0f; }
        }

        public bool OverTemperature
        {
            get { return CompartmentDegC > OverTemperatureDegC; }
        }

        // --- XML --------------------------------------------------------------------------------

        private static void Add(StringBuilder sb, string name, string value)
        {
            sb.Append('<').Append(name).Append('>').Append(System.Security.SecurityElement.Escape(value))
              .Append("</").Append(name).Append('>');
        }

        private static void Add(StringBuilder sb, string name, float value)
        {
            Add(sb, name, value.ToString("0.0##", CultureInfo.InvariantCulture));
        }

        private static void Add(StringBuilder sb, string name, int value)
        {
            Add(sb, name, value.ToString(CultureInfo.InvariantCulture));
        }

        private static void Add(StringBuilder sb, string name, bool value)
        {
            Add(sb, name, value ? "true" : "false");
        }

        private void AddBed(StringBuilder sb)
        {
            Add(sb, "CurrentOrNextVesselReference", CurrentOrNextVesselReference());
            for (int i = 0; i < 2; i++)
            {
                Plate p = Plates[i];
                string plate = "Plate" + (i + 1);
                Add(sb, plate + "TotalVesselCount", p.Total);
                Add(sb, plate + "EmptyVesselCount", p.Total - p.Reserved - p.Used);
                Add(sb, plate + "NotUsedVesselCount", p.Total - p.Used);
                Add(sb, plate + "ReservedVesselCount", p.Reserved);
            }
            Add(sb, "StartedCollectionEventCount", StartedCollectionEvents);
            Add(sb, "ManualCollectionStarted", ManualCollection);
            Add(sb, "CollectingFraction", ManualCollection);
        }

        public string StatusXml()
        {
            int state = StateNumber;
            StringBuilder sb = new StringBuilder("<FractionManagerStatus>");
            Add(sb, "State", StateTexts[state]);
            Add(sb, "Function", Function);
            Add(sb, "FunctionTextID", DoorOpen ? TextWaitDoor : "");
            Add(sb, "LedState", state == 5 ? "Red" : state == 4 ? "Green" : "Off");
            sb.Append("<LedAlarm>");
            Add(sb, "Text", AlarmText);
            Add(sb, "TypeValue", AlarmCode);
            sb.Append("</LedAlarm>");
            Add(sb, "IsExclusive", ExclusiveHolder != null);
            Add(sb, "CollectionStatus", !CollectionRun ? "" : ManualCollection ? "Collecting fraction" : "Waiting for collection event");
            Add(sb, "CollectionStatusTime", -1);
            AddBed(sb);
            Add(sb, "SampleTemperatureDegC", CompartmentDegC);
            Add(sb, "SampleTempState", SampleTempOn ? BooleanOn : BooleanOff);
            Add(sb, "SampleTempSetPointDegC", SetPointDegC);
            Add(sb, "AmbientTemperatureDegC", AmbientDegC);
            Add(sb, "SampleOverTempSensor", OverTemperature);
            Add(sb, "SampleHeaterPercentPower", HeaterPercent);
            Add(sb, "FractionValveState", FractionValveTexts[FractionValve]);
            Add(sb, "FlushSyrValveState", FlushValveTexts[FlushValve]);
            Add(sb, "FlushSyrHomeSensor", SyringeHome);
            Add(sb, "IsChamberLightOn", ChamberLight || (DoorOpen && LightsOnWhenDoorOpen));
            Add(sb, "IsSpotLightOn", SpotLight);
            Add(sb, "IsDoorOpen", DoorOpen);
            Add(sb, "LeakDetectConfig", LeakSensorEnabled ? LeakEnabled : LeakDisabled);
            Add(sb, "LeakDetectState", LeakDetected ? LeakYes : LeakNo);
            Add(sb, "PowerSupply24Volts", 24f);
            Add(sb, "MotorsEnabled", MotorsEnabled);
            Add(sb, "ZpAxisHomeSensor", ZpHome);
            Add(sb, "ZAxisHomeSensor", ZHome);
            Add(sb, "RAxisHomeSensor", RHome);
            Add(sb, "ThetaAxisHomeSensor", ThetaHome);
            Add(sb, "LastLostStepsZp", 0);
            Add(sb, "LastLostStepsZ", 0);
            Add(sb, "TrayPositionDeg", TrayDeg);
            Add(sb, "NeedlePosition", NeedlePosition);
            Add(sb, "NeedleTeachPositionMm", Mode != null && Mode.StartsWith("Teach") ? TeachMm.ToString("0.0##", CultureInfo.InvariantCulture) : "");
            return sb.Append("</FractionManagerStatus>").ToString();
        }

        public string ConfigXml()
        {
            StringBuilder sb = new StringBuilder("<FractionManagerConfiguration>");
            Add(sb, "SerialNumber", SerialNumber);
            Add(sb, "FirmwareVersion", FirmwareVersion);
            Add(sb, "PlateType", PlateType);
            Add(sb, "PlateReferencing", PlateReferencingIds[PlateReferencing]);
            for (int i = 0; i < 2; i++)
                sb.Append("<Plate" + (i + 1) + "Config>").Append(Plates[i].Xml).Append("</Plate" + (i + 1) + "Config>");
            Add(sb, "VesselFillMaximumUl", VesselFillMaximumUl);
            Add(sb, "NeedleAboveVesselHeightMm", NeedleAboveVesselHeightMm);
            Add(sb, "NeedleInVesselDepthMm", NeedleInVesselDepthMm);
            Add(sb, "ThetaAxisCalibrated", ThetaCalibrated);
            Add(sb, "ZAxisCalibrated", ZCalibrated);
            Add(sb, "ZpAxisCalibrated", ZpCalibrated);
            Add(sb, "RAxisCalibrated", RCalibrated);
            Add(sb, "VesselFillOrder", VesselFillOrderIds[VesselFillOrder]);
            Add(sb, "ReservedVessels", ReservedVessels);
            Add(sb, "EmptyVesselBetweenInjections", EmptyVesselBetweenInjections);
            Add(sb, "PlateAccessDuringInjections", PlateAccessDuringInjections);
            Add(sb, "LightsOnWhenDoorOpen", LightsOnWhenDoorOpen);
            Add(sb, "DetectorToFractionManagerVolumeUl", DetectorToFractionManagerVolumeUl);
            Add(sb, "NeedleVolumeUl", NeedleVolumeUl);
            Add(sb, "SyringeSize", SyringeSizeIds[Array.IndexOf(SyringeSizes, SyringeSizeUl)]);
            Add(sb, "LeakSensorEnabled", LeakSensorEnabled);
            return sb.Append("</FractionManagerConfiguration>").ToString();
        }

        /// <summary>Results XML: Completed, false with a message saying so when not done, then the named values.</summary>
        public static string ResultsXml(string root, string notDoneMessage, params object[] namesAndValues)
        {
            StringBuilder sb = new StringBuilder("<" + root + ">");
            Add(sb, "Completed", notDoneMessage == null);
            if (notDoneMessage != null)
                Add(sb, "Message", notDoneMessage);
            if (namesAndValues != null)
                for (int i = 0; i < namesAndValues.Length; i += 2)
                {
                    object value = namesAndValues[i + 1];
                    if (value is float)
                        Add(sb, (string)namesAndValues[i], (float)value);
                    else if (value is bool)
                        Add(sb, (string)namesAndValues[i], (bool)value);
                    else
                        Add(sb, (string)namesAndValues[i], Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            return sb.Append("</" + root + ">").ToString();
        }

        /// <summary>Result of a compartment temperature test run now: it passes unless the over-temperature sensor trips.</summary>
        public string TemperatureTestXml(string root, bool service)
        {
            List<object> values = new List<object>
            {
                "SampleTempState", SampleTempOn ? BooleanOn : BooleanOff,
                "SampleTempSetPointDegC", SetPointDegC,
                "SampleTemperatureDegC", CompartmentDegC,
                "AmbientTemperatureDegC", AmbientDegC,
                "SampleOverTempSensor", OverTemperature,
                "Passed", !OverTemperature
            };
            if (service)
                values.AddRange(new object[] { "SampleHeaterPercentPower", HeaterPercent, "PowerSupply24Volts", 24f });
            return ResultsXml(root, null, values.ToArray());
        }

        public string CollectionManagerStatusXml()
        {
            StringBuilder sb = new StringBuilder("<CollectionManagerStatus>");
            Add(sb, "CollectionRunning", CollectionRun);
            Add(sb, "CollectionStatus", !CollectionRun ? "" : ManualCollection ? "Collecting fraction" : "Waiting for collection event");
            AddBed(sb);
            return sb.Append("</CollectionManagerStatus>").ToString();
        }

        public string DiagnosticDataXml()
        {
            StringBuilder sb = new StringBuilder("<FractionManagerDiagnosticData>");
            Add(sb, "SerialNumber", SerialNumber);
            Add(sb, "FirmwareVersion", FirmwareVersion);
            Add(sb, "ClockTime", ClockTime.ToString(CultureInfo.InvariantCulture));
            Add(sb, "PrimeCycles", PrimeCycles);
            Add(sb, "FlushCycles", FlushCycles);
            Add(sb, "FractionValveSwitches", FractionValveSwitches);
            Add(sb, "NeedleChanges", NeedleChanges);
            Add(sb, "FlushSyringeChanges", FlushSyringeChanges);
            Add(sb, "VesselsUsed", VesselsUsed);
            Add(sb, "VisualIDSeconds", VisualIdSeconds);
            Add(sb, "LastDiagnosticsCommand", LastDiagnosticsCommand);
            return sb.Append("</FractionManagerDiagnosticData>").ToString();
        }

        /// <summary>
        /// Packs XML the way RemoteCoreAFC.Decompress unpacks it: two narrow chars per UTF-16 char, low
        /// byte first. Characters beyond ASCII become character references so the packing keeps them;
        /// an odd length is padded with a NUL, as a C++ char array ends.
        /// </summary>
        public static string Pack(string xml)
        {
            StringBuilder narrow = new StringBuilder(xml.Length + 1);
            for (int i = 0; i < xml.Length; i++)
            {
                char c = xml[i];
                if (c < 0x80)
                    narrow.Append(c);
                else if (char.IsHighSurrogate(c) && i + 1 < xml.Length && char.IsLowSurrogate(xml[i + 1]))
                    narrow.Append("&#").Append(char.ConvertToUtf32(c, xml[++i])).Append(';');
                else
                    narrow.Append("&#").Append((int)c).Append(';');
            }
            if (narrow.Length % 2 == 1)
                narrow.Append('\0');
            StringBuilder packed = new StringBuilder(narrow.Length / 2);
            for (int i = 0; i < narrow.Length; i += 2)
                packed.Append((char)(narrow[i] | (narrow[i + 1] << 8)));
            return packed.ToString();
        }

        /// <summary>Rows and columns of a plate from its plate XML (children Rows and Columns of the root).</summary>
        public static Plate ParsePlate(string plateXml)
        {
            Plate plate = new Plate();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(plateXml);
                plate.Xml = doc.DocumentElement.OuterXml;
                plate.Rows = int.Parse(doc.DocumentElement["Rows"].InnerText, CultureInfo.InvariantCulture);
                plate.Columns = int.Parse(doc.DocumentElement["Columns"].InnerText, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                Refuse(CodeInvalidValue, "SetPlateConfig: the plate XML needs Rows and Columns");
            }
            Check(plate.Rows >= 1 && plate.Rows <= 100 && plate.Columns >= 1 && plate.Columns <= 100,
                "SetPlateConfig: Rows and Columns must be 1 to 100");
            return plate;
        }
    }
}
