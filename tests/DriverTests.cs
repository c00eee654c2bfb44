using System;
using System.IO;
using DataLib;
using LanguageLib;
using spiderprotocol;
using Xunit;

// The controller's jobs as MainForm runs them: through Service and its driver, open on port 1.
// The stand-in's controller is shared by the process, so each test starts from a factory reset,
// and the class runs in the collection of the debug tests that write to that controller too.
[Collection("MainForm statics")]
public class DriverTests
{
    readonly Service service = new Service();
    PLC_SPIDER_API driver { get { return service.PCLDriver; } }

    public DriverTests()
    {
        service.PortNum = 1;
        driver.PortNum = service.PortNum;
        Assert.True(driver.ResetTFD());
    }

    [Fact]
    public void StartPauseStartStopAsBtnStartExpects()
    {
        Assert.Equal(0, driver.GetState());
        Assert.True(driver.SetStartState());
        Assert.Equal(1, driver.GetState());
        Assert.True(driver.SetPauseState());
        Assert.Equal(2, driver.GetState());
        Assert.True(driver.SetStartState());
        Assert.Equal(1, driver.GetState());
        Assert.True(driver.SetStopState());
        Assert.Equal(0, driver.GetState());
        Assert.Equal(LangErrorMessages.DRIVER_ac_ok, driver.ErrorMessage);
    }

    [Fact]
    public void ClosedDriverGivesPortError()
    {
        PLC_SPIDER_API closed = new Service().PCLDriver;
        Assert.False(closed.SetStartState());
        Assert.Equal(LangErrorMessages.PORT_connection_failed, closed.ErrorMessage);
        Assert.DoesNotContain(closed.GetState(), new[] { 0, 1, 2 });
        Assert.Equal(LangErrorMessages.PORT_connection_failed, closed.ErrorMessage);
    }

    [Fact]
    public void LogicAndFirmwareReadBackAsWritten()
    {
        string file = Path.GetTempFileName(), copy = Path.GetTempFileName();
        Assert.False(driver.GetLogic(copy));
        Assert.Equal(LangErrorMessages.DRIVER_no_data_to_read, driver.ErrorMessage);

        byte[] logic = new byte[1000];
        new Random(1).NextBytes(logic);
        File.WriteAllBytes(file, logic);
        Assert.True(driver.SetLogic(file));
        Assert.True(driver.GetLogic(copy));
        Assert.Equal(logic, File.ReadAllBytes(copy));

        byte[] firmware = new byte[196608];
        new Random(2).NextBytes(firmware);
        File.WriteAllBytes(file, firmware);
        Assert.True(driver.ClearAllWIndex());
        Assert.True(driver.SetFirmware(file));
        Assert.True(driver.GetFirmware(copy));
        Assert.Equal(firmware, File.ReadAllBytes(copy));
        Assert.True(driver.WriteFirmware());
    }

    // AddDeviceForm.DoWork: 0 until a node answers, -1 for a held address (node 5 of bus.txt),
    // otherwise the waiting node's type and MAC; it then answers at its new address.
    [Fact]
    public void AutoDetectAddressesWaitingNode()
    {
        Assert.Equal(0, driver.GetNewDeviceID());
        Assert.Equal(0L, driver.GetNewDeviceMAC());
        Assert.Equal(-1, driver.GetNodeVar(0, 7, 1));
        Assert.Equal(LangErrorMessages.DRIVER_ac_ok, driver.ErrorMessage);

        Assert.True(driver.SetDeviceAddress(0, 5));
        Assert.Equal(-1, driver.GetNewDeviceID());
        driver.GetNewDeviceMAC();

        Assert.True(driver.SetDeviceAddress(0, 7));
        Assert.Equal(3, driver.GetNewDeviceID());
        Assert.Equal(0xA1B2C301L, driver.GetNewDeviceMAC());
        Assert.Equal(0, driver.GetNewDeviceID());
        Assert.True(driver.SetNodeVar(0, 7, 1, 42));
        Assert.Equal(42, driver.GetNodeVar(0, 7, 1));
    }
}
