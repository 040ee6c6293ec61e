/*
 * Tests the server side of RemoteFMA. Start gives each test a fresh instrument id and calls
 * StartServer, and Device opens a second handle on that id so a test can change the instrument and
 * watch the remote react. Status reads one element of the remote's status XML. The final test uses
 * a subclass whose server library returns null for every interface, to check that calls return
 * failure values instead of throwing.
 */
using System;
using System.Linq;
using System.Xml;
using Talrelor.DALLENOR;
using Talrelor.DALLENOR.Databinding;
using Talrelor.DALLENOR.Remote;
using Xunit;

namespace Talrelor.Tests
{
  /// <summary>
  /// The server side as StartServer sets it up, on the device stand-in. Each test takes its own
  /// instrument id, since instruments with one id share their state.
  /// </summary>
  public class RemoteFMATests
  {
    /// <summary>
    /// Counter shared by all tests. Interlocked keeps the ids distinct if tests run in parallel;
    /// the first call yields "FMA #1001".
    /// </summary>
    private static int next;

    internal static RemoteFMA Start(out string id)
    {
      id = "FMA #" + (1000 + System.Threading.Interlocked.Increment(ref next));
      RemoteFMA remote = new RemoteFMA();
      string url;
      object server;
      // Only the remote is kept; the url and server outputs are discarded.
      remote.StartServer(out url, out server, id);
      return remote;
    }

    /// <summary>The device as another view sees it: the hand on the instrument.</summary>
    private static WFMAServerLib.FMAServerClass Device(string id)
    {
      WFMAServerLib.FMAServerClass device = new WFMAServerLib.FMAServerClass();
      // Identify with the test's id attaches this handle to the instrument the remote was bound
      // to.
      device.Identify(id, -1);
      return device;
    }

    private static string Status(RemoteFMA remote, string element)
    {
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(remote.FractionManagerStatusXml);
      // The element indexer returns null for a missing element, so a wrong name throws here.
      return doc.DocumentElement[element].InnerText;
    }

    [Fact]
    public void StartServerBindsToTheDeviceOfItsId()
    {
      string id;
      RemoteFMA remote = Start(out id);

      Assert.True(remote.IsOnLine);
      Assert.True(remote.IsIdle);
      Assert.True(remote.IsAvailable);
      Assert.Equal(id, remote.Name);
      Assert.Equal("FMA ", remote.InstrumentType);
      Assert.Equal("InstrStatus_OK", remote.IcsStatus);
    }

    [Fact]
    public void TheOtherConstructorBindsToTheDeviceToo()
    {
      RemoteFMA remote = new RemoteFMA(null, "FMA #2001");

      Assert.True(remote.IsOnLine);
      Assert.Equal("2001", remote.SerialNumber);
    }

    [Fact]
    public void StatusEventsSetTheStateFlags()
    {
      string id;
      RemoteFMA remote = Start(out id);

      // The assertions follow immediately, so they rely on the status change reaching the remote
      // before the setter returns.
      Device(id).CollectionRunning = true;

      Assert.False(remote.IsIdle);
      Assert.True(remote.IsInjectionRunning);

      Device(id).CollectionRunning = false;

      Assert.True(remote.IsIdle);
      Assert.False(remote.IsInjectionRunning);
    }

    [Fact]
    public void UnparsableStatusKeepsTheLastState()
    {
      string id;
      RemoteFMA remote = Start(out id);
      sbyte granted;
      remote.RequestExclusive(out granted);

      // The published status XML is truncated. The remote must keep the exclusive state it already
      // had rather than reset its flags.
      ICSStatus.EventNotification.PublishStatus(id, "InstrStatus_OK", "<FractionManagerStatus><State>");

      Assert.True(remote.IsExclusive);
      Assert.False(remote.IsAvailable);
    }

    [Fact]
    public void LeakDetectorFollowsTheDevice()
    {
      string id;
      RemoteFMA remote = Start(out id);
      // Leak detector 0 starts enabled with no leak.
      Assert.Equal(LeakDetectorConfig.Enabled, remote.Config(0));
      Assert.Equal(LeakDetectorState.NoLeakDetected, remote.State(0));

      Device(id).LeakDetected = true;
      Assert.Equal(LeakDetectorState.LeakDetected, remote.State(0));

      remote.EnableConfig(false, 0);
      Assert.Equal(LeakDetectorConfig.Disabled, remote.Config(0));
    }

    [Fact]
    public void AlarmsAndExceptionsReachTheStatusCollator()
    {
      string id;
      RemoteFMA remote = Start(out id);

      Device(id).LeakDetected = true;
      remote.Prime(99);

      // TheCollator holds messages from every test, so only those prefixed with this id are
      // counted. The leak alarm comes first and the Prime message second.
      string[] mine = StatusCollator.TheCollator.Messages.Where(m => m.StartsWith(id + ": FM ")).ToArray();
      Assert.Equal(2, mine.Length);
      Assert.Contains("Prime", mine[1]);
    }

    [Fact]
    public void ConfigurationIsUnpackedAndRead()
    {
      string id;
      RemoteFMA remote = Start(out id);

      remote.SetSerialNumber("SN-77");

      Assert.Equal("SN-77", remote.SerialNumber);
      Assert.Equal("1.00", remote.SoftwareVersion);
      // Packed, one of the two serial numbers gives an odd length. Neither keeps the padding NUL,
      // which the framework's XML reader refuses.
      Assert.DoesNotContain("\0", remote.FractionManagerConfigXml);
      // This serial number is one character longer than the first, so between them both packed
      // lengths, even and odd, are checked.
      remote.SetSerialNumber("SN-778");
      Assert.DoesNotContain("\0", remote.FractionManagerConfigXml);
      XmlDocument config = new XmlDocument();
      config.LoadXml(remote.ConfigurationXml);
      Assert.Equal("FractionManagerConfiguration", config.DocumentElement.Name);
    }

    [Fact]
    public void CommandsReachTheDeviceAndResultsComeBack()
    {
      string id;
      RemoteFMA remote = Start(out id);

      remote.SetSampleTemp(true, 25f);
      // The set point is reported with one decimal.
      Assert.Equal("25.0", Status(remote, "SampleTempSetPointDegC"));

      remote.StartZCalibration();
      remote.JogForCalibrateZ(1f);
      remote.JogForCalibrateZ(-0.1f);
      remote.CalibrateZ();
      string results;
      Assert.True(remote.GetCalibrateZResults(out results));
      XmlDocument doc = new XmlDocument();
      doc.LoadXml(results);
      // The jogs of +1 and -0.1 net to 0.9. Parsing with the invariant culture reads the decimal
      // point the same under any locale.
      Assert.Equal(0.9, double.Parse(doc.DocumentElement["NeedleZAxisOffset"].InnerText, System.Globalization.CultureInfo.InvariantCulture), 3);
    }

    [Fact]
    public void ResetCommandsAndExclusiveAccess()
    {
      string id;
      RemoteFMA remote = Start(out id);
      remote.SetFractionValvePosition(2);
      Assert.Equal("Collect", Status(remote, "FractionValveState"));

      // "<Reset/>" returns the valve from Collect to Waste. The bare word "Reset" and "<Startup/>"
      // are both refused.
      Assert.True(remote.DoCommand("<Reset/>"));
      Assert.Equal("Waste", Status(remote, "FractionValveState"));
      Assert.False(remote.DoCommand("Reset"));
      Assert.False(remote.DoCommand("<Startup/>"));

      sbyte granted;
      // The first request is granted (1). A second request while holding access gets 0, and
      // releasing clears IsExclusive.
      remote.RequestExclusive(out granted);
      Assert.Equal(1, granted);
      Assert.True(remote.IsExclusive);
      remote.RequestExclusive(out granted);
      Assert.Equal(0, granted);
      remote.ReleaseExclusive();
      Assert.False(remote.IsExclusive);
    }

    [Fact]
    public void RolesAreNumberedFromTheRoot()
    {
      string id;
      RemoteFMA remote = Start(out id);

      Assert.Equal("FMA", remote.RoleID);
      // Role 3 gives "FMA-3" with RoleIndex 2, and role 0 returns to the plain "FMA" with index 0.
      remote.ApplyRole(3);
      Assert.Equal("FMA-3", remote.RoleID);
      Assert.Equal(2, remote.RoleIndex);
      remote.ApplyRole(0);
      Assert.Equal("FMA", remote.RoleID);
      Assert.Equal(0, remote.RoleIndex);
    }

    /// <summary>
    /// Returns null for every device interface.
    /// </summary>
    private class NoDevice : IServerLib
    {
      public WFMAServerLib.IFMADiagnostics IDiag { get { return null; } }
      public WFMAServerLib.FMAServerClass FMAServerClass { get { return null; } }
      public INSTRUMENTIFCLib.IInstrument IInstr { get { return null; } }
      public INSTRUMENTIFCLib.IInstrument3 IInstr3 { get { return null; } }
      public INSTRUMENTIFCLib.IDetector IDetector { get { return null; } }
    }

    private class Unbound : RemoteCoreAFC
    {
      /// <summary>
      /// serverLib is assigned before Initialize, so initialization runs with the null interfaces
      /// already in place.
      /// </summary>
      public Unbound() { serverLib = new NoDevice(); Initialize(null, "FMA #9"); }
    }

    [Fact]
    public void CallsWithoutTheDeviceInterfaceFailQuietly()
    {
      Unbound remote = new Unbound();

      // Each call reports failure through its return value (false, null, "" or an empty string)
      // rather than throwing.
      Assert.False(remote.IsOnLine);
      Assert.False(remote.Prime(2));
      Assert.False(remote.SetPlateType(1));
      Assert.Null(remote.FractionManagerConfigXml);
      Assert.Equal("", remote.SerialNumber);
      Assert.Equal(string.Empty, remote.GetContext());
    }
  }
}
