/*
 * Exposes one fraction-manager instrument to remote clients as a long-lived marshal-by-reference
 * object, passing diagnostics, calibration, plate, needle, valve and lighting commands to the
 * serverLib interfaces (IInstr, IInstr3, IDiag) and reporting the instrument's status. A subclass
 * must assign serverLib and then call Initialize, as RemoteFMA.StartServer does. Initialize binds
 * iInstr, registers the config id with the shared StatusCollator and resolves the leak-detector
 * enumeration strings. From then on, each DetailedStatusArrived event refreshes instrState and
 * statusXml and recomputes the idle, initializing, exclusive and injection flags that the
 * IInstrumentBase properties read. Most commands catch their own exceptions, write them to
 * TraceLog and signal failure by a false result or a null string.
 */
namespace Talrelor.DALLENOR
{
    using Talrelor.DALLENOR.CommonForms;

    /// <summary>
    /// Deriving from MarshalByRefObject means remote callers hold a proxy and every call runs
    /// against this single instance, so the status flags and cached XML kept in fields are shared
    /// by all clients. The class is abstract and never creates serverLib itself; a subclass such as
    /// RemoteFMA supplies it before Initialize.
    /// </summary>
    public abstract class RemoteCoreAFC
    : System.MarshalByRefObject
    , Talrelor.DALLENOR.Remote.IRemoteFMA
    , Talrelor.DALLENOR.Remote.IInstrumentBase3
    , Talrelor.DALLENOR.Remote.IInstrumentBase2
    , Talrelor.DALLENOR.Remote.IInstrumentBase
    , Talrelor.DALLENOR.Remote.IInstrumentInterfaces
    , IEditorManager
    , Talrelor.DALLENOR.Remote.ILeakDetector
    , Talrelor.DALLENOR.Remote.IRemoteStartup
    {
        #region Internal data

        /// <summary>
        /// Library of instrument and diagnostic interfaces; it stays null until a subclass assigns
        /// it, and RemoteFMA.StartServer does so before calling Initialize. Nearly every member
        /// dereferences it, so calls made earlier raise NullReferenceException, which most members
        /// catch and log.
        /// </summary>
        protected IServerLib serverLib = null;

        /// <summary>
        /// Configuration id passed to Initialize. It is also returned as Name and
        /// FractionManagerConfigId and is split by InstrumentType. It is null until Initialize
        /// runs.
        /// </summary>
        protected string configId;
        /// <summary>
        /// Guards the one-time setup in Initialize so that repeated calls do not subscribe the
        /// status handler a second time.
        /// </summary>
        protected bool isFmaInitialized = false;

        /// <summary>
        /// Copied from serverLib.IInstr in Initialize and null before that. RequestExclusive and
        /// ReleaseExclusive check it for null; the status and configuration getters rely on their
        /// catch blocks instead.
        /// </summary>
        protected INSTRUMENTIFCLib.IInstrument iInstr = null;

        /// <summary>
        /// Instrument-specific text for each leak-detector state and configuration value.
        /// Initialize resolves these once, and State and Config compare them with the
        /// LeakDetectState and LeakDetectConfig elements of the status XML. While a field is still
        /// null, no element text can equal it, so those methods fall back to their defaults.
        /// </summary>
        protected string leakDetectorLeak;
        protected string leakDetectorNoLeak;
        protected string leakDetectorNotPresent;
        protected string leakDetectorDisabled;
        protected string leakDetectorEnabled;

        /// <summary>
        /// Resolved once when the object is constructed. Its FilenameRoot selects which enumeration
        /// strings GetICSEnumeration returns, and it also supplies the IEditorManager values, so
        /// those are readable even before Initialize.
        /// </summary>
        protected IdentityInfo identityInfo = Identity.Info();

        /// <summary>
        /// Last state string and status XML delivered by the status event. instrState drives
        /// IsOnLine and IcsStatus. statusXml also serves as the cache for FractionManagerStatusXml,
        /// which queries the instrument directly only while this field is null.
        /// </summary>
        protected string instrState;
        protected string statusXml;

        /// <summary>
        /// Backing fields for the IRemoteStartup properties; StartupStage is plain storage that
        /// starts at 0.
        /// </summary>
        protected int startupStage = 0;
        protected Talrelor.DALLENOR.Remote.StState startupState;

        /// <summary>
        /// Derived from each status update in FmaServer_OnStatusDetail, and they keep their last
        /// values between updates. Until the first status arrives they read as not exclusive, not
        /// initializing, idle, and no injection running.
        /// </summary>
        protected bool isExclusive = false;
        protected bool isInitializing = false;
        protected bool isIdle = true;
        protected bool isInjectionRunning = false;

        /// <summary>
        /// Display name, set by the derived constructor (RemoteFMA sets it) and readable or
        /// replaceable through ProductName.
        /// </summary>
        protected string productName;
        protected int rank;

        /// <summary>
        /// Role naming state. roleID starts empty, which makes the RoleID getter generate an
        /// identifier from roleIndex on its first read. ApplyRole(int) rewrites roleRoot, roleIndex
        /// and roleID together.
        /// </summary>
        protected string roleRoot = "FMA";
        protected string roleID = "";
        protected string roleName = "";
        protected int roleIndex = 0;
        protected int roleCount = 0;

        #endregion Internal
    
        #region Construction

        /// <summary>
        /// Create a new instance
        /// </summary>
        public RemoteCoreAFC() { }

        /// <summary>
        /// Binds this object to one instrument and expects serverLib to be set already. If
        /// serverLib is null, the exception is caught and logged and the object stays unbound.
        /// configId is stored on every call, even an empty one. Setup runs only once per instance,
        /// so later calls change configId but keep the original binding and subscription.
        /// </summary>
        protected void Initialize(object temp, string id)
        {
            configId = id;

            try
            {
                // Both conditions must hold, a non-empty id and no earlier pass through this
                // block, so the status handler is attached at most once.
                if((configId != "") && (!isFmaInitialized))
                {
                    iInstr = serverLib.IInstr;
                    // Identifies the config id to the instrument before any status or
                    // configuration query is made through iInstr.
                    iInstr.Identify(configId, -1);

                    // StatusCollator hands back the per-instrument channel that raises
                    // DetailedStatusArrived. Subscribing here is what keeps instrState, statusXml
                    // and the state flags current from now on.
                    ChannelBuffer channel = Talrelor.DALLENOR.Databinding.StatusCollator.TheCollator.AddInstrument(configId);
                    channel.DetailedStatusArrived += new ChannelBuffer.DetailedStatusEventHandler(FmaServer_OnStatusDetail);
                    // The flag is set before the enumeration lookups below. If one of those
                    // lookups throws, a second call still skips the whole block, and the remaining
                    // leak-detector strings stay null.
                    isFmaInitialized = true;

                    // Each lookup resolves the instrument's text for one enumeration member, keyed
                    // by type name and member name. Later comparisons therefore match the exact
                    // strings the instrument writes into its status XML.
                    string ics = identityInfo.FilenameRoot;
                    leakDetectorLeak       = DallenorResources.GetICSEnumeration(ics, "tLeakDetectState", "LeakDetectStateLeak_1");
                    leakDetectorNoLeak     = DallenorResources.GetICSEnumeration(ics, "tLeakDetectState", "LeakDetectStateNoLeak_2");
                    leakDetectorNotPresent = DallenorResources.GetICSEnumeration(ics, "tLeakDetectState", "LeakDetectStateNotPresent_3");
                    leakDetectorDisabled   = DallenorResources.GetICSEnumeration(ics, "tLeakDetectConfig", "LeakDetectConfigDisabled_0");
                    leakDetectorEnabled    = DallenorResources.GetICSEnumeration(ics, "tLeakDetectConfig", "LeakDetectConfigEnabled_1");
                }
            }
            catch(System.Exception ex)
            {
                // Failures are only logged. Callers of Initialize get no signal, and the object
                // may be left partly bound.
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.Initialize");
            }
        }  // Initialize()

        /// <summary>
        /// Status event handler. It stores the raw state and XML, then reads the State, IsExclusive
        /// and Function elements under the XML root to refresh the four state flags. Other members
        /// read only these cached fields, so they reflect the latest event rather than querying the
        /// instrument.
        /// </summary>
        protected void FmaServer_OnStatusDetail(
              string            currentState
            , string            statusDetail
            )
        {
            // An empty detail is dropped before anything is stored, so instrState and statusXml
            // keep their previous values instead of being cleared.
            if(string.IsNullOrEmpty(statusDetail)) return;
            
            // Both values are stored before parsing, so XML that fails to parse still replaces the
            // cached status text even though the flags below are left unchanged.
            instrState = currentState;
            statusXml  = statusDetail;

            try
            {
                System.Xml.XmlDocument statusDoc = new System.Xml.XmlDocument();
                statusDoc.LoadXml(statusXml);
                System.Xml.XmlNode rootNode = statusDoc.DocumentElement;

                string ics = identityInfo.FilenameRoot;
                // Two instrument states count as idle, StateIdle_1 and StateReady_3. The flags are
                // assigned in order, so an absent element throws partway through. Without State,
                // no flag changes. Without IsExclusive, only isIdle and isInitializing are updated
                // and the other two keep their old values.
                isIdle         = (rootNode["State"].InnerText == DallenorResources.GetICSEnumeration(ics, "tState", "StateIdle_1"))
                              ||(rootNode["State"].InnerText == DallenorResources.GetICSEnumeration(ics, "tState", "StateReady_3"));
                isInitializing = rootNode["State"].InnerText == DallenorResources.GetICSEnumeration(ics, "tState", "StateInitializing_0");
                // Compared with the literal "true", case-sensitively and without any enumeration
                // lookup, so any other text, including "True", reads as not exclusive.
                isExclusive    = rootNode["IsExclusive"].InnerText == "true";
                // The Running state alone is not enough; the Function element must also equal the
                // fraction-collection function. The && short-circuits, so Function is read only
                // while State is running, and an absent Function element throws only in that case.
                isInjectionRunning = (rootNode["State"].InnerText == DallenorResources.GetICSEnumeration(ics, "tState", "StateRunning_4"))
                                  && (rootNode["Function"].InnerText == DallenorResources.GetICSEnumeration(ics, "tFunction", "FunctionRunningFractionCollection_1002"));
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.FmaServer_OnStatusDetail");
            }
        }  // FmaServer_OnStatusDetail()

        /// <summary>
        /// Returning null from this MarshalByRefObject override gives the object an infinite
        /// remoting lease. The server therefore keeps it alive for the life of the process instead
        /// of disconnecting it after the default lease expires.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;   // Return null, regardless of lease time
        }
        #endregion Construction

        #region Interface - IFractionManager
        /// <summary>
        /// The configId is what corresponds to the SystemPath that our consoleCore uses.
        /// It is normally set up by a client calling Open(configId) on us ... after we are
        /// created in the CreateRemote function via Activator.CreateInstance.
        /// The communication pipe is a tcp port when we are acting as a server.
        /// </summary>
        public string FractionManagerConfigId
        {
            get { return configId; }
        }  // FractionManagerConfigId

        /// <summary>
        /// Get the latest ICS-generated status XML. Attempts to retrieve it even if significant
        /// errors occur.
        /// </summary>
        public string FractionManagerStatusXml
        {
            // Fills the cache from the instrument when no status event has delivered XML yet.
            // After that, it returns the event-fed value without a round trip.
            get
            {
                try
                {
                    if(statusXml == null)
                    {
                        // Only the XML out value is kept; the status code and the sbyte flag are
                        // discarded.
                        sbyte instrStatus = 0;
                        INSTRUMENTIFCLib._InstrStatus  dummy = INSTRUMENTIFCLib._InstrStatus.InstrStatus_NOTFOUND;
                        // Before Initialize binds iInstr, this call throws NullReferenceException,
                        // which the catch below turns into a null result.
                        iInstr.GetStatusDetail(out dummy, out instrStatus, out statusXml);
                    }
                }
                catch(System.Exception ex)
                {
                    Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.FractionManagerStatusXml");
                    // Clearing the cache makes the next read retry the instrument instead of
                    // returning partial text.
                    statusXml = null;
                }

                return statusXml;
            }
            set
            {
                // Lets a caller replace or clear the cache; setting null forces the next get to
                // query the instrument again.
                statusXml = value;
            }
        }

        public string FractionManagerConfigXml
        {
            // Fetched from the instrument on every read and never cached. The raw configuration
            // string arrives in wide form, and Decompress turns it into plain XML. Any failure,
            // including an unbound iInstr, gives null.
            get
            {
                try
                {
                    string config = "";
                    iInstr.GetConfiguration(out config);
                    return Decompress(config);
                }
                catch(System.Exception ex)
                {
                    Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.FractionManagerConfigXml");
                    return null;
                }
            }
        }

        /// <summary>
        /// Get the diagnostic XML
        /// </summary>
        /// <param name="resultsXml">XML string of results on return</param>
        /// <returns>true if transfer successful, false if not</returns>
        public bool GetDiagnosticData(out string resultsXml)
        {
            // Starts as success with an empty result. When IInstr3 is null, the method returns
            // true with ""; only an exception turns it into false.
            bool res = true;
            resultsXml = "";
            try
            {
                // IInstr3 may be null. The check makes the call optional, so a missing interface
                // is not treated as an error.
                if(serverLib.IInstr3 != null)
                    serverLib.IInstr3.GetDiagnosticData(out resultsXml);
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetDiagnosticData");
                // A failure yields null rather than the initial "", so callers can tell an error
                // apart from an absent IInstr3.
                resultsXml = null;
                res = false;
            }
            return res;
        }  // GetDiagnosticData()

        /// <summary>
        /// Save instrument serial number to NVRAM
        /// </summary>
        /// <param name="serialNumber"></param>
        public void SetSerialNumber(string serialNumber)
        {
            try
            {
                // Does nothing when IInstr3 is null, and errors are only logged, so the caller
                // cannot tell whether the number was written.
                if(serverLib.IInstr3 != null)
                    serverLib.IInstr3.SetSerialNumber(serialNumber);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetSerialNumber");
            }
        }  // SetSerialNumber()

        /// <summary>
        /// Clear all variables stored in NVRAM
        /// </summary>
        public void ResetNVRam()
        {
            try
            {
                // Like SetSerialNumber, this gives the caller no indication of whether the reset
                // was attempted.
                if(serverLib.IInstr3 != null)
                    serverLib.IInstr3.ResetNVRam();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ResetNVRam");
            }
        }  // ResetNVRam()

        /// <summary>
        /// Start firmware for X and Y diagnostics
        /// </summary>
        /// <returns></returns>
        public bool StartXYCalibration()
        {
            // Unlike the IInstr3 wrappers, this method does not check IDiag for null. A null
            // interface raises NullReferenceException inside the try and produces false.
            bool res = true;
            try
            {
                serverLib.IDiag.StartXYCalibration();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.StartXYCalibration");
                res = false;
            }
            return res;
        }  // StartXYCalibration()

        /// <summary>
        /// Start firmware for Z diagnostics
        /// </summary>
        public void StartZCalibration()
        {
            try
            {
                // The void wrappers report nothing. Any failure, including a null IDiag, appears
                // only in the trace log.
                serverLib.IDiag.StartZCalibration();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.StartZCalibration");
            }
        }  // StartZCalibration()

        /// <summary>
        /// Jog a XY calibration motor
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="mmToMove"></param>
        public void JogForCalibrateXY(Talrelor.DALLENOR.Remote.ServerLibEnum.AxisToJog axis, float mmToMove)
        {
            try
            {
                // Enum arguments are passed as their underlying int. The enum members must
                // therefore keep the numbering that IDiag expects.
                serverLib.IDiag.JogForCalibrateXY((int)axis, mmToMove);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.JogForCalibrateXY");
            }
        }  // JogForCalibrateXY()

        /// <summary>
        /// Jog a Z calibration motor
        /// </summary>
        /// <param name="mmToMove"></param>
        public void JogForCalibrateZ(float mmToMove)
        {
            try
            {
                // mmToMove is forwarded unchanged, with no range check here.
                serverLib.IDiag.JogForCalibrateZ(mmToMove);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.JogForCalibrateZ");
            }
        }  // JogForCalibrateZ()

        /// <summary>
        /// Start XY calibration steps
        /// </summary>
        public void CalibrateXY()
        {
            try
            {
                serverLib.IDiag.CalibrateXY();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.CalibrateXY");
            }
        }  // CalibrateXY()

        /// <summary>
        /// Get the XY and Z diagnostic calibration results
        /// </summary>
        /// <param name="resultsXml">XML string of results on return</param>
        /// <returns>true if transfer successful, false if not</returns>
        public bool GetCalibrateXYZpResults(out string resultsXml)
        {
            bool res = true;
            try
            {
                // Both the IDiag call and the catch assign resultsXml, which satisfies the out
                // contract. A true result means the call returned, not that the XML has content.
                serverLib.IDiag.GetCalibrateXYZpResults(out resultsXml);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetCalibrateXYZpResults");
                resultsXml = null;
                res = false;
            }
            return res;
        }  // GetCalibrateXYZpResults()

        /// <summary>
        /// Start Z calibration steps
        /// </summary>
        public void CalibrateZ()
        {
            try
            {
                serverLib.IDiag.CalibrateZ();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.CalibrateZ");
            }
        }  // CalibrateZ()

        /// <summary>
        /// Get the Z calibration results
        /// </summary>
        /// <param name="resultsXml">XML string of results on return</param>
        /// <returns>true if transfer successful, false if not</returns>
        public bool GetCalibrateZResults(out string resultsXml)
        {
            bool res = true;
            try
            {
                // Same contract as GetCalibrateXYZpResults: true with whatever IDiag returned, or
                // false with null after an exception.
                serverLib.IDiag.GetCalibrateZResults(out resultsXml);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetCalibrateZResults");
                resultsXml = null;
                res = false;
            }
            return res;
        }  // GetCalibrateZResults()

        /// <summary>
        /// Turn lights on and temperature control on
        /// </summary>
        /// <param name="on"></param>
        /// <param name="temp"></param>
        public void SetSampleTemp(bool on, float temp)
        {
            try
            {
                // Convert.ToSByte maps true to 1 and false to 0, the byte-sized flag that IDiag
                // takes. temp is passed unchanged whether or not the flag is set.
                serverLib.IDiag.SetSampleTemp(System.Convert.ToSByte(on), temp);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetSampleTemp");
            }
        }  // SetSampleTemp()

        /// <summary>
        /// Move needle X into or out of the sample area
        /// </summary>
        /// <param name="location"></param>
        public void XMoveDiag(Talrelor.DALLENOR.Remote.ServerLibEnum.XMotor location)
        {
            try
            {
                serverLib.IDiag.XMoveDiag((int)location);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.XMoveDiag");
            }
        }  // XMoveDiag()

        /// <summary>
        /// Move needle Y into or out of the sample area
        /// </summary>
        /// <param name="location"></param>
        public void YMoveDiag(Talrelor.DALLENOR.Remote.ServerLibEnum.OtherMotors location)
        {
            try
            {
                // The Y, Z and syringe moves share the OtherMotors enum, while X and Z' use their
                // own enums. All of them are cast to int the same way.
                serverLib.IDiag.YMoveDiag((int)location);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.YMoveDiag");
            }
        }  // YMoveDiag()

        /// <summary>
        /// Move needle Z into or out of the sample area
        /// </summary>
        /// <param name="location"></param>
        public void ZMoveDiag(Talrelor.DALLENOR.Remote.ServerLibEnum.OtherMotors location)
        {
            try
            {
                serverLib.IDiag.ZMoveDiag((int)location);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ZMoveDiag");
            }
        }  // ZMoveDiag()

        /// <summary>
        /// Move needle Z' into or out of the sample area
        /// </summary>
        /// <param name="location"></param>
        public void ZPrimeMoveDiag(Talrelor.DALLENOR.Remote.ServerLibEnum.ZPMotor location)
        {
            try
            {
                serverLib.IDiag.ZPrimeMoveDiag((int)location);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ZPrimeMoveDiag");
            }
        }  // ZPrimeMoveDiag()

        /// <summary>
        /// Move syringe motor up or down
        /// </summary>
        /// <param name="location"></param>
        public void SampSyrMotorMoveDiag(Talrelor.DALLENOR.Remote.ServerLibEnum.OtherMotors location)
        {
            try
            {
                serverLib.IDiag.SampSyrMotorMoveDiag((int)location);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SampSyrMotorMoveDiag");
            }
        }  // SampSyrMotorMoveDiag()

        /// <summary>
        /// Start tray calibration steps
        /// </summary>
        /// <param name="stepNumber"></param>
        public void CalibrateTray(int stepNumber)
        {
            try
            {
                // stepNumber is passed through unchecked, so the valid step numbers are decided by
                // IDiag.
                serverLib.IDiag.CalibrateTray(stepNumber);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.CalibrateTray");
            }
        }  // CalibrateTray()

        /// <summary>
        /// Get the tray calibration results
        /// </summary>
        /// <param name="resultsXml">XML string of results on return</param>
        /// <returns>true if transfer successful, false if not</returns>
        public bool GetCalibrateTrayResults(out string resultsXml)
        {
            bool res = true;
            try
            {
                // Same result contract as the other Get...Results methods of this older pattern:
                // the out value is null only after an exception.
                serverLib.IDiag.GetCalibrateTrayResults(out resultsXml);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetCalibrateTrayResults");
                resultsXml = null;
                res = false;
            }
            return res;
        }  // GetCalibrateTrayResults()

        /// <summary>
        /// Turn ON/OFF chamber light
        /// </summary>
        /// <param name="on"></param>
        public void SetChamberLight(bool on)
        {
            try
            {
                // The chamber, spot and combined light calls each send a separate 1/0 flag to
                // IDiag. This class keeps no record of which lights are on.
                serverLib.IDiag.SetChamberLight(System.Convert.ToSByte(on));
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetChamberLight");
            }
        }  // SetChamberLight()

        /// <summary>
        /// Turn ON/OFF spotlight
        /// </summary>
        /// <param name="on"></param>
        public void SetSpotLight(bool on)
        {
            try
            {
                serverLib.IDiag.SetSpotLight(System.Convert.ToSByte(on));
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetSpotLight");
            }
        }  // SetSpotLight()

        /// <summary>
        /// Turn ON/OFF both lights
        /// </summary>
        /// <param name="on"></param>
        public void SetBothLights(bool on)
        {
            try
            {
                serverLib.IDiag.SetBothLights(System.Convert.ToSByte(on));
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetBothLights");
            }
        }  // SetBothLights()

        /// <summary>
        /// Move needle to the change needle position
        /// </summary>
        public void ChangeNeedle()
        {
            try
            {
                serverLib.IDiag.ChangeNeedle();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ChangeNeedle");
            }
        }  // ChangeNeedle()

        /// <summary>
        /// Disable X, Y, and Z motors
        /// </summary>
        public void DisableMotors()
        {
            try
            {
                serverLib.IDiag.DisableMotors();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.DisableMotors");
            }
        }  // DisableMotors()

        /// <summary>
        /// Move needle to the specified position
        /// </summary>
        /// <param name="pos"></param>
        public void SetNeedlePosition(Talrelor.DALLENOR.Remote.ServerLibEnum.NeedlePosition pos)
        {
            try
            {
                serverLib.IDiag.SetNeedlePosition((int)pos);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetNeedlePosition");
            }
        }  // SetNeedlePosition()

        /// <summary>
        /// Move the tray to a specified degree
        /// </summary>
        /// <param name="deg"></param>
        public void SetTrayPosition(int deg)
        {
            try
            {
                // deg is forwarded as given, with no wrap-around or range handling here.
                serverLib.IDiag.SetTrayPosition(deg);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetTrayPosition");
            }
        }  // SetTrayPosition()

        /// <summary>
        /// Set the FM clock to the current time
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool SetClockTime(uint time)
        {
            bool res = true;
            try
            {
                // Returns false only when this call throws, which includes the case where IDiag is
                // null.
                serverLib.IDiag.SetClockTime(time);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetClockTime");
                res = false;
            }
            return res;
        }  // SetClockTime()

        /// <summary>
        /// Load a vessel plate configuration
        /// </summary>
        /// <param name="plateXml"></param>
        /// <param name="platePosition"></param>
        /// <returns></returns>
        public bool SetPlateConfig(string plateXml, int platePosition)
        {
            // From here on, the wrappers reverse the default: the result starts false and becomes
            // true only after IDiag is present and its call returns. A null IDiag gives false with
            // no log entry, while a thrown call gives false with a log entry.
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    // plateXml and platePosition are passed through without parsing, validation or
                    // range checks.
                    serverLib.IDiag.SetPlateConfig(plateXml, platePosition);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetPlateConfig");
            }

            return res;
        }  // SetPlateConfig()

        /// <summary>
        /// Fill the needle flush with solvents for prime
        /// </summary>
        /// <param name="flushSyringeCycles"></param>
        /// <returns></returns>
        public bool Prime(int flushSyringeCycles)
        {
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    // The cycle count is forwarded as is; zero or negative counts are not rejected
                    // here.
                    serverLib.IDiag.Prime(flushSyringeCycles);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(
                    System.Diagnostics.TraceLevel.Error,
                    "Exception :" + ex.Message,
                    "RemoteFMA.Prime");
            }

            return res;
        }  // Prime()

        /// <summary>
        /// Flush with both solvents
        /// </summary>
        /// <param name="cycles"></param>
        /// <returns></returns>
        public bool Flush(int cycles)
        {
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    serverLib.IDiag.Flush(cycles);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.Flush");
            }

            return res;
        }  // Flush()

        /// <summary>
        /// Move the flush syringe
        /// </summary>
        /// <returns></returns>
        public bool ChangeFlushSyringe()
        {
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    serverLib.IDiag.ChangeFlushSyringe();
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ChangeFlushSyringe");
            }

            return res;
        }  // ChangeFlushSyringe()

        /// <summary>
        /// Move the needle to the parked position
        /// </summary>
        /// <returns></returns>
        public bool ParkNeedle()
        {
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    serverLib.IDiag.ParkNeedle();
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ParkNeedle");
            }

            return res;
        }  // ParkNeedle()

        /// <summary>
        /// Position the fraction valve for 0=Diverted, or 1=Collecting
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool SetFractionValvePosition(int position)
        {
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    // Values other than the two documented positions are not filtered here, and
                    // IDiag receives the int unchanged. The same holds for SetFlushValvePosition.
                    serverLib.IDiag.SetFractionValvePosition(position);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetFractionValvePosition");
            }

            return res;
        }  // SetFractionValvePosition()

        /// <summary>
        /// Position the flush valve for 0=Collect, or 1=Flush
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool SetFlushValvePosition(int position)
        {
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetFlushValvePosition(position);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetFlushValvePosition");
            }

            return res;
        }  // SetFlushValvePosition()

        /// <summary>
        /// Returns the collection manager's status XML
        /// </summary>
        /// <param name="statusXml"></param>
        /// <returns></returns>
        public bool GetCollectionManagerStatusXml(out string statusXml)
        {
            bool res = false;
            // The out parameter has the same name as the statusXml field and hides it. This method
            // fills only the caller's variable and leaves the cached status used by
            // FractionManagerStatusXml untouched.
            statusXml = null;

            try
            {
                if(serverLib.IDiag != null)
                {
                    // Set to null first so the out value is assigned on the IDiag-null and
                    // exception paths.
                    serverLib.IDiag.GetCollectionManagerStatusXml(out statusXml);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetCollectionManagerStatusXml");
            }

            return res;
        }  // GetCollectionManagerStatusXml()

        /// <summary>
        /// Clear reserved vessels and return all plates to starting position
        /// </summary>
        /// <param name="plate1"></param>
        /// <param name="plate2"></param>
        /// <param name="plate1ReservedVessels"></param>
        /// <param name="plate2ReservedVessels"></param>
        /// <returns></returns>
        public bool ResetBed(bool plate1, bool plate2, int plate1ReservedVessels, int plate2ReservedVessels)
        {
            bool res = false;

            try
            {
                if(serverLib.IDiag != null)
                {
                    // Each plate flag becomes 1 or 0. The reserved-vessel counts are passed
                    // unchanged, so a plate flagged false still sends its count.
                    serverLib.IDiag.ResetBed(System.Convert.ToSByte(plate1), System.Convert.ToSByte(plate2), plate1ReservedVessels, plate2ReservedVessels);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ResetBed");
            }

            return res;
        }  // ResetBed()

        /// <summary>
        /// Start foot calibration steps
        /// </summary>
        /// <returns></returns>
        public bool CalibrateFoot()
        {
            bool res = false;
            try
            {
                if(serverLib.IDiag != null)
                {
                    serverLib.IDiag.CalibrateFoot();
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.CalibrateFoot");
            }
            return res;
        }  // CalibrateFoot()

        /// <summary>
        /// Start foot calibration steps
        /// </summary>
        /// <param name="resultsXml">XML string of results on return</param>
        /// <returns>true if transfer successful, false if not</returns>
        public bool GetCalibrateFootResults(out string resultsXml)
        {
            bool res = false;
            // Pre-set to null so the out contract holds when IDiag is null or the call throws.
            resultsXml = null;

            try
            {
                if(serverLib.IDiag != null)
                {
                    serverLib.IDiag.GetCalibrateFootResults(out resultsXml);
                    res = true;
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetCalibrateFootResults");
            }

            return res;
        }  // GetCalibrateFootResults()

        /// <summary>
        /// Starting, advancing and stopping manual collection are independent pass-through calls.
        /// This class does not track whether a manual collection is in progress, so any rule on
        /// call order is left to IDiag.
        /// </summary>
        public bool StartManualCollection()
        {
            bool res = false;

            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.StartManualCollection();
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.StartManualCollection");
            }

            return res;
        }

        public bool StopManualCollection()
        {
            bool res = false;

            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.StopManualCollection();
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.StopManualCollection");
            }

            return res;
        }

        public bool GoToNextManualCollectionVessel()
        {
            bool res = false;

            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.GoToNextManualCollectionVessel();
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GoToNextManualCollectionVessel");
            }

            return res;
        }

        /// <summary>
        /// Each setting wrapper from here on sends one value to the matching IDiag setter using the
        /// null-check pattern above. None of them validates the value or keeps a local copy.
        /// </summary>
        public bool SetPlateType(int value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetPlateType(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetPlateType");
            }
            return res;        	
        }

        public bool SetPlateReferencing(int value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetPlateReferencing(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetPlateReferencing");
            }
            return res;
        }

        public bool SetVesselFillMaximumUl(float value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    // Float values pass through without conversion or rounding.
                    serverLib.IDiag.SetVesselFillMaximumUl(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetVesselFillMaximumUl");
            }
            return res;
        }

        public bool SetNeedleAboveVesselHeightMm(float value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetNeedleAboveVesselHeightMm(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetNeedleAboveVesselHeightMm");
            }
            return res;
        }

        public bool SetNeedleInVesselDepthMm(float value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetNeedleInVesselDepthMm(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetNeedleInVesselDepthMm");
            }
            return res;
        }

        public bool SetVesselFillOrder(int value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetVesselFillOrder(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetVesselFillOrder");
            }
            return res;
        }

        public bool SetReservedVessels(int value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetReservedVessels(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetReservedVessels");
            }
            return res;
        }

        public bool SetEmptyVesselBetweenInjections(bool value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    // The boolean settings from here on use the same 1/0 conversion as the
                    // lighting calls.
                    serverLib.IDiag.SetEmptyVesselBetweenInjections(System.Convert.ToSByte(value));
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetEmptyVesselBetweenInjections");
            }
            return res;
        }

        public bool SetPlateAccessDuringInjections(bool value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetPlateAccessDuringInjections(System.Convert.ToSByte(value));
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetPlateAccessDuringInjections");
            }
            return res;
        }

        public bool SetLightsOnWhenDoorOpen(bool value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetLightsOnWhenDoorOpen(System.Convert.ToSByte(value));
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetLightsOnWhenDoorOpen");
            }
            return res;
        }

        public bool SetDetectorToFractionManagerVolumeUl(float value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetDetectorToFractionManagerVolumeUl(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetDetectorToFractionManagerVolumeUl");
            }
            return res;
        }

        public bool SetNeedleVolumeUl(float value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetNeedleVolumeUl(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetNeedleVolumeUl");
            }
            return res;
        }

        public bool SetSyringeSize(float value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetSyringeSize(value);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetSyringeSize");
            }
            return res;
        }

        /// <summary>
        /// Makes the same IDiag call as ILeakDetector.EnableConfig. This version catches errors and
        /// reports success as a bool, while EnableConfig lets exceptions reach its caller.
        /// </summary>
        public bool SetLeakSensorEnabled(bool value)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SetLeakSensorEnabled(System.Convert.ToSByte(value));
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SetLeakSensorEnabled");
            }
            return res;
        }

        /// <summary>
        /// The three teaching calls share the teachingAboveVessel flag, which is sent as 1 or 0. No
        /// teaching state is held here, so the order of the calls and whether their flags match are
        /// left to IDiag.
        /// </summary>
        public bool StartTeachingNeedlePosition(bool teachingAboveVessel)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.StartTeachingNeedlePosition(System.Convert.ToSByte(teachingAboveVessel));
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.StartTeachingNeedlePosition");
            }
            return res;
        }

        public bool MoveNeedleForTeaching(bool teachingAboveVessel, float mmToMoveRelative)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    // mmToMoveRelative is passed unchanged, including negative values.
                    serverLib.IDiag.MoveNeedleForTeaching(System.Convert.ToSByte(teachingAboveVessel), mmToMoveRelative);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.MoveNeedleForTeaching");
            }
            return res;
        }

        public bool SaveTaughtNeedlePosition(bool teachingAboveVessel)
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.SaveTaughtNeedlePosition(System.Convert.ToSByte(teachingAboveVessel));
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SaveTaughtNeedlePosition");
            }
            return res;
        }

        /// <summary>
        /// Each Start call and its Get...Results call are independent. The Get call can be made at
        /// any time and returns whatever IDiag currently reports.
        /// </summary>
        public bool StartCompartmentTemperatureTest()
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.StartCompartmentTemperatureTest();
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.StartCompartmentTemperatureTest");
            }
            return res;
        }

        public bool GetCompartmentTemperatureTestResults(out string resultsXml)
        {
            bool res = false;
            // Pre-set to null, like the other Get methods of the null-check pattern, so false
            // always comes with an assigned out value.
            resultsXml = null;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.GetCompartmentTemperatureTestResults(out resultsXml);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetCompartmentTemperatureTestResults");
            }
            return res;
        }

        public bool StartServiceCompartmentTemperatureTest()
        {
            bool res = false;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.StartServiceCompartmentTemperatureTest();
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.StartServiceCompartmentTemperatureTest");
            }
            return res;
        }

        public bool GetServiceCompartmentTemperatureTestResults(out string resultsXml)
        {
            bool res = false;
            resultsXml = null;
            try
            {
                if (serverLib.IDiag != null)
                {
                    serverLib.IDiag.GetServiceCompartmentTemperatureTestResults(out resultsXml);
                    res = true;
                }
            }
            catch (System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetServiceCompartmentTemperatureTestResults");
            }
            return res;
        }

        /// <summary>
        /// Request exclusive access for this system.
        /// </summary>
        public void RequestExclusive(
            out sbyte  granted       // true if the system is granted exclusive access
            )
        {
            // Defaults to 0 (not granted) when iInstr is unbound. Otherwise the fixed label
            // "Console" is passed along with the request.
            granted = 0;
            if(iInstr != null)
                iInstr.RequestExclusive("Console", out granted);
        }  // RequestExclusive()

        /// <summary>
        /// Release exclusive access for this system.
        /// </summary>
        public void ReleaseExclusive()
        {
            // Does nothing when Initialize never bound iInstr.
            if(iInstr != null)
                iInstr.ReleaseExclusive();
        }  // ReleaseExclusive()
        
        /// <summary>
        /// Retrieve the system context.
        /// </summary>
        /// <returns>Context string for this system instance</returns>
        public string GetContext()
        {
            string context = string.Empty;

            // This null check sits outside the try. A null serverLib therefore throws to the
            // caller, whereas a failure inside GetContext is only logged.
            if(serverLib.IInstr3 != null)
            {
                try
                {
                    serverLib.IInstr3.GetContext(out context);
                }
                catch(System.Exception ex)
                {
                    Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.GetContext");
                }
            }

            return context;
        }  // GetContext()
        #endregion Interface - ICore

        #region Interface - Common
        /// <summary>
        /// Name of system/module channel, eg. "2996 PDA-1" 
        /// </summary>
        public string Name
        {
            // The name is simply the config id, so it is null before Initialize.
            get { return FractionManagerConfigId; }
        }  // Name

        /// <summary>
        /// Product name, eg "DALLENOR UPLC PDA", "DALLENOR Binary Solvent Manager"
        /// </summary>
        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }  // ProductName

        /// <summary>
        /// Serial number of this instrument
        /// </summary>
        public string SerialNumber
        {
            get 
            {
                // Parses a fresh copy of the configuration XML on every read, so each call costs
                // an instrument round trip. Returns "" when the configuration is unavailable
                // (LoadXml rejects null), when it is not XML, or when the root has no SerialNumber
                // child.
                string sn = "";
                try
                {
                    System.Xml.XmlDocument config = new System.Xml.XmlDocument();
                    config.LoadXml(FractionManagerConfigXml);
                    System.Xml.XmlNode rootNode = config.DocumentElement;
                    sn = rootNode["SerialNumber"].InnerText;
                }
                catch(System.Exception ex)
                {
                    // The error is logged and the empty default is returned, so callers cannot
                    // tell an absent element from a failed query.
                    Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SerialNumber");
                }
                return sn;
            }
        }  // SerialNumber

        /// <summary>
        /// Software version of this instrument
        /// </summary>
        public string SoftwareVersion
        {
            get
            {
                // Works the same way as SerialNumber, but reads the FirmwareVersion child of the
                // root.
                string fw = "";
                try
                {
                    System.Xml.XmlDocument config = new System.Xml.XmlDocument();
                    config.LoadXml(FractionManagerConfigXml);
                    System.Xml.XmlNode rootNode = config.DocumentElement;
                    fw = rootNode["FirmwareVersion"].InnerText;
                }
                catch(System.Exception ex)
                {
                    Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.SoftwareVersion");
                }
                return fw;
            }
        }  // SoftwareVersion

        /// <summary>
        /// Extract instrument type string from configId
        /// Eg, if configId is "2996_PDA#1", return "2996_PDA"
        /// </summary>
        public string InstrumentType
        {
            get 
            {
                // Only a '#' after the first character counts. "Fra1" has no '#' and "#1" has it
                // at index 0, so both return null. configId must be non-null, because otherwise
                // IndexOf throws and nothing here catches it.
                int ind = configId.IndexOf('#');
                if (ind > 0)
                    return configId.Substring(0, ind);
                else
                    return null;
            }
        }  // InstrumentType

        /// <summary>
        /// Preferred display rank
        /// </summary>
        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        }  // Rank
   
        /// <summary>
        /// Send command to instrument to reset.
        /// </summary>
        public void ResetInstrument()
        {
            try
            {
                // DoCommand also reaches this method for a Reset root element.
                if(serverLib.IInstr3 != null)
                    serverLib.IInstr3.ResetInstrument();
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.ResetInstrument");
            }
        }  // ResetInstrument()

        /// <summary>
        /// Get diagnostic XML from instrument
        /// </summary>
        /// <param name="resultsXml">XML string of results on return</param>
        /// <returns>true if transfer successful, false if not</returns>
        public bool GetDiagnosticXmlData(out string resultsXml)
        {
            // Follows the same result rules as GetDiagnosticData, including true with "" when
            // IInstr3 is absent.
            return GetDiagnosticData(out resultsXml);
        }  // GetDiagnosticXmlData()

        /// <summary>
        /// Execute the specified command on the instrument (no return data)
        /// </summary>
        /// <param name="commandXml">XML command</param>
        /// <returns>true if command executed successfully, false if not</returns>
        public bool DoCommand(string commandXml)
        {
            // Dispatches on the root element's name alone. Null input, text that fails to parse
            // and unknown root names all return false, and parse failures are caught by the outer
            // catch without logging.
            bool res = false;

            try
            {
                if (commandXml != null)
                {
                    System.Xml.XmlDocument cmd = new System.Xml.XmlDocument();
                    cmd.LoadXml(commandXml);
                    string commandType = cmd.DocumentElement.Name;
                    System.Xml.XmlNode commandNode = cmd.DocumentElement;

                    switch (commandType)
                    {
                        // Any content inside the Reset element is ignored. The result is always
                        // true because ResetInstrument catches its own errors.
                        case "Reset":
                            ResetInstrument();
                            res = true;
                            break;

                        case "Startup":
                            {
                                try
                                {
                                    if (commandXml.Length > 0)
                                    {
                                        System.SByte result;
                                        // The whole command text, not just the root name, goes to
                                        // RunDiagnostics. A failure, including a null IInstr3, is
                                        // logged here rather than reaching the outer catch.
                                        serverLib.IInstr3.RunDiagnostics(commandXml, out result);
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.DoCommand");
                                }
                            }
                            break;

                        default:
                            res = false;
                            break;
                    }
                }
                else
                    res = false;
            }
            catch (System.Exception)
            {
                res = false;
            }

            return res;
        }  // DoCommand()

        /// <summary>
        /// Execute the specified command on the instrument (get return data)
        /// </summary>
        /// <param name="commandXml">XML command</param>
        /// <param name="resultXml">XML results</param>
        /// <returns>true if command executed successfully, false if not</returns>
        public bool DoCommand(string commandXml, out string resultXml)
        {
            bool res = false;
            // Pre-set to "" so the out value is assigned on every path.
            resultXml = "";

            try
            {
                if (commandXml != null && commandXml.Length > 0)
                {
                    // A bare command name is wrapped as an empty element, for example "Reset"
                    // becomes "<Reset/>", so both forms parse. Text that already starts with '<'
                    // is used as is.
                    if (commandXml[0] != '<')
                        commandXml = System.String.Format("<{0}/>", commandXml);

                    System.Xml.XmlDocument cmd = new System.Xml.XmlDocument();
                    cmd.LoadXml(commandXml);
                    string commandType = cmd.DocumentElement.Name;
                    System.Xml.XmlNode commandNode = cmd.DocumentElement;

                    res = false;
                }
                else
                    res = false;
            }
            catch(System.Exception)
            {
                res = false;
            }

            return res;
        }  // DoCommand()

        /// <summary>
        /// VisualID for a number of seconds
        /// </summary>
        /// <param name="seconds"></param>
        public void VisualID(int seconds)
        {
            try
            {
                // seconds is forwarded unchecked, and a null IInstr3 makes this call do nothing.
                if(serverLib.IInstr3 != null)
                    serverLib.IInstr3.VisualID(seconds);
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "RemoteFMA.VisualID");
            }
        }  // VisualID
        #endregion Interface - Common


        #region Interface - IInstrumentBase
        public bool IsOnLine
        {
            // Online only after a status event has supplied a state and that state is not the
            // not-found text. The lazy load in FractionManagerStatusXml does not set instrState,
            // so before the first event the instrument reads as offline.
            get { return (instrState != null) && (instrState != "InstrStatus_NOTFOUND"); }
        }

        public bool IsExclusive
        {
            // Updated only by status events. Requesting or releasing exclusive access through this
            // object does not change it directly.
            get { return isExclusive; }
        }

        public bool IsAvailable
        {
            // Available means online, not held exclusively and not initializing. Idle is not
            // required, so a running instrument can still be available.
            get { return IsOnLine && !isExclusive && !isInitializing; }
        }

        public bool IsIdle
        {
            // Reflects only the last status event; before any event it reads true from the field's
            // initial value.
            get { return isIdle; }
        }

        public string StatusXml
        {
            // Reads through the lazy cache, so it may trigger a direct instrument query when no
            // status has arrived yet.
            get { return FractionManagerStatusXml; }
        }

        public string ConfigurationXml
        {
            get { return FractionManagerConfigXml; }
        }

        public Talrelor.DALLENOR.Remote.SystemRole Role
        {
            get { return Talrelor.DALLENOR.Remote.SystemRole.FractionManager; }
        }

        public bool IsInjectionRunning
        {
            // True only while the last status reported the running state together with the
            // fraction-collection function.
            get { return isInjectionRunning; }
        }

        public string RoleRoot
        {
            get { return roleRoot; }
            set { roleRoot = value; }
        }

        public string RoleID
        {
            get
            {
                // An empty roleID is generated from the current index: roleIndex 0 calls
                // ApplyRole(1) and gives "FMA", and roleIndex 2 calls ApplyRole(3) and gives
                // "FMA-3". A null roleID does not equal string.Empty, so it is returned as null
                // without regeneration.
                if (roleID == string.Empty)
                    ApplyRole(RoleIndex + 1);
                return roleID;
            }
            set { roleID = value; }
        }

        public string RoleName
        {
            get { return roleName; }
            // Null is stored as "", and the field starts as "", so RoleName never returns null.
            set { roleName = (value == null) ? "" : value; }
        }

        public int RoleIndex
        {
            get { return roleIndex; }
            set { roleIndex = value; }
        }

        public int RoleCount
        {
            get { return roleCount; }
            set { roleCount = value; }
        }

        /// <summary>
        /// Always resets RoleRoot to "FMA", overwriting any custom root set through RoleRoot.
        /// Numbers at or below 1, including 0 and negatives, map to index 0 and the bare root.
        /// Otherwise the index is one less than the number, so 2 gives index 1 and ID "FMA-2".
        /// </summary>
        public void ApplyRole(int roleNumber)
        {
            RoleRoot = "FMA";
            if(roleNumber <= 1)
            {
                RoleIndex = 0;
                RoleID = RoleRoot;
            }
            else
            {
                RoleIndex = roleNumber - 1;
                RoleID = string.Format("{0}-{1}", RoleRoot, roleNumber);
            }
        }

        /// <summary>
        /// Sets only the ID, so RoleIndex and RoleRoot keep their values and can disagree with the
        /// given string. Passing "" makes the next RoleID read regenerate the ID from RoleIndex.
        /// </summary>
        public void ApplyRole(string roleString)
        {
            RoleID = roleString;
        }

        #endregion // IInstrumentBase

        #region Interface - IInstrumentInterfaces

        public string IcsStatus
        {
            // Raw state string from the last status event, null until one arrives.
            get { return instrState; }
        }

        public INSTRUMENTIFCLib.IInstrument2 InstrumentInterface
        {
            // The as cast returns null when the instrument object lacks the requested interface or
            // iInstr is unbound. Callers must null-check each of these three properties.
            get { return iInstr as INSTRUMENTIFCLib.IInstrument2; }
        }

        public INSTRUMENTIFCLib.IDetector DetectorInterface
        {
            get { return iInstr as INSTRUMENTIFCLib.IDetector; }
        }

        public INSTRUMENTIFCLib.IAutoSampler AutosamplerInterface
        {
            get { return iInstr as INSTRUMENTIFCLib.IAutoSampler; }
        }

        #endregion // IInstrumentInterfaces

        #region Interface - IEditorManager
        /// <summary>
        /// Used by the Console for several purroses - as the filename root for the block file and
        /// ICS files, and as the identification in the editor nodes.
        /// </summary>
        public string ShortName
        {
            // All three values come from identityInfo, which is computed at construction, so they
            // do not depend on Initialize.
            get { return identityInfo.InstrumentType; }
        }

        /// <summary>
        /// Part of the system information stored when the method is saved. Used for robustness in
        /// identifying the instrument that created a method, and to prevent lockout.
        /// </summary>
        public string RootXmlElement
        {
            get { return identityInfo.RootElement("Method"); }
        }

        /// <summary>
        /// Used to attach the custom editor to this instrument.
        /// </summary>
        public string ProgID
        {
            get { return identityInfo.EditorExtName; }
        }

        #endregion // IEditorManager

        #region Interface - ILeakDetector

        public void EnableConfig(bool enable, int index)
        {
            // Not wrapped in a try: a null serverLib or IDiag, or a failing call, throws to the
            // caller.
            serverLib.IDiag.SetLeakSensorEnabled(System.Convert.ToSByte(enable));
        }

        public Talrelor.DALLENOR.Remote.LeakDetectorConfig Config(int index)
        {
            // Disabled is both the starting value and the result for any text that matches neither
            // configuration string.
            Talrelor.DALLENOR.Remote.LeakDetectorConfig config =  Talrelor.DALLENOR.Remote.LeakDetectorConfig.Disabled;

            System.Xml.XmlDocument status = new System.Xml.XmlDocument();
            // Reads through FractionManagerStatusXml, so this may query the instrument. A null
            // status or an absent LeakDetectConfig element makes LoadXml or the element access
            // throw, and nothing here catches it.
            status.LoadXml(FractionManagerStatusXml);
            System.Xml.XmlElement rootNode = status.DocumentElement;

            // InnerText gives a string here, never null, so a leak-detector field that is still
            // null simply fails every comparison.
            string leakSensor = rootNode["LeakDetectConfig"].InnerText;
            if(leakSensor == leakDetectorDisabled)
                config = Talrelor.DALLENOR.Remote.LeakDetectorConfig.Disabled;
            else if(leakSensor == leakDetectorEnabled)
                config = Talrelor.DALLENOR.Remote.LeakDetectorConfig.Enabled;

            return config;
        }

        public Talrelor.DALLENOR.Remote.LeakDetectorState State(int index)
        {
            // NotPresent is the default, so text that matches none of the three state strings also
            // reports NotPresent, the same as an explicit not-present reading.
            Talrelor.DALLENOR.Remote.LeakDetectorState state = Talrelor.DALLENOR.Remote.LeakDetectorState.NotPresent;

            System.Xml.XmlDocument status = new System.Xml.XmlDocument();
            status.LoadXml(FractionManagerStatusXml);
            System.Xml.XmlElement rootNode = status.DocumentElement;

            string leakSensor = rootNode["LeakDetectState"].InnerText;
            if(leakSensor == leakDetectorLeak)
                state = Talrelor.DALLENOR.Remote.LeakDetectorState.LeakDetected;
            else if(leakSensor == leakDetectorNoLeak)
                state = Talrelor.DALLENOR.Remote.LeakDetectorState.NoLeakDetected;
            else if(leakSensor == leakDetectorNotPresent)
                state = Talrelor.DALLENOR.Remote.LeakDetectorState.NotPresent;

            return state;
        }

        #endregion // ILeakDetector

        #region Interface - IRemoteStartup

        public string RestoreSettings(bool isAMT, bool isShutdown)
        {
            return null;
        }

        public void StoreSettings(bool isAMT, bool isShutdown, string xml)
        {
        }

        public Talrelor.DALLENOR.Remote.StState StartupState
        {
            get { return startupState; }
        }

        public int StartupStage
        {
            get { return startupStage; }
            set { startupStage = value; }
        }

        public void ApplyMethod(bool isAMT)
        {
        }

        public bool RunStartup(bool isAMT, bool _deferSetupMethod)
        {
            return false;
        }

        public bool RunShutdown(bool isAMT)
        {
            return false;
        }

        public bool AdvanceStartup()
        {
            return false;
        }

        public void InterruptStartup()
        {
        }

        public void AppendMethodInfo(System.Collections.ArrayList stringList, string methodXML, string nextMethodXML)
        {
        }

        public bool LogResult(bool isAMT, string functionName, string instrumentName, string context)
        {
            return false;
        }
        #endregion // IRemoteStartup

        #region Internal methods

        /// <summary>
        /// Decompress string, removing null characters if loaded
        /// from a null terminated C++ CHAR[] array
        /// </summary>
        /// <param name="compressedString"></param>
        /// <returns></returns>
        protected string Decompress(string compressedString)
        {            
            // Null or empty input returns "" without error. A failed length check or conversion is
            // logged and returns null, which FractionManagerConfigXml passes on to its callers.
            string retStr = "";

            try
            {
                if (!string.IsNullOrEmpty(compressedString))
                {
                    // UTF-16 takes two bytes per char, so "<a>" (3 chars) must give 6 bytes.
                    int encodedLen = compressedString.Length * 2; //Must compress 'wide', structures come over as 'wide' strings
                    byte[] encodedBytes = System.Text.Encoding.Unicode.GetBytes(compressedString);
                
                    // A single exception object serves both length checks below, so both log the
                    // same message.
                    System.Exception ex = new System.Exception("Byte count mismatch");
                    if (encodedBytes.Length != encodedLen) 
                        throw ex;

                    System.Text.ASCIIEncoding converter = new System.Text.ASCIIEncoding();
                    // The ASCII decoder turns each byte into one char, so every high byte becomes
                    // a NUL char and the result is twice the input length. The NUL chars are
                    // removed below.
                    retStr = converter.GetString(encodedBytes, 0, encodedBytes.Length);
                
                    // The ASCII decode yields one char per byte, so the text must be exactly
                    // encodedLen chars long; for "<a>" that is 6 chars before the NULs are
                    // removed.
                    if (retStr.Length != encodedLen)
                        throw ex;

                    // Removes every NUL, including any that were real characters in the input,
                    // which turns the example back into "<a>".
                    retStr = retStr.Replace("\0", "");
                }
            }
            catch(System.Exception ex)
            {
                Talrelor.DALLENOR.TraceLog.Write(System.Diagnostics.TraceLevel.Error, "Exception :" + ex.Message, "Decompress()");
                return null;
            }

            return retStr;
        }  // Decompress()
        #endregion Internal methods
    }  // class RemoteCoreAFC
}  // namespace
