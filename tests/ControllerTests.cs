/*
 * Drives the main window's controller buttons and menu items against the simulated controller on
 * port 1. Results are checked through a separate PLC_SPIDER_API driver on the same port. xUnit
 * creates the class for each test, so every test gets a fresh loaded form, a controller reset by
 * the constructor, and the program class's PlcVersion and PlcInterface statics set by reflection;
 * Dispose releases the form. Run clicks an item and answers the windows it opens, in order, and
 * the tests index the returned texts to check messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CompilerLib;
using CONFIGURATOR;
using spiderprotocol;
using Xunit;

// The controller jobs as the user runs them from the main window, opened on the simulated
// controller (port 1) with firmware 2.10. What a job leaves on the controller is read back
// through a second driver, since the simulated controller is one for the whole process; each test
// starts it from a factory reset.
[Collection("MainForm statics")]
public class ControllerTests : IDisposable
{
    readonly MainForm form = MainFormTests.Loaded(1);
    readonly PLC_SPIDER_API controller = new PLC_SPIDER_API { PortNum = 1 };
    /// <summary>
    /// The program class is looked up by name in the MainForm assembly, and its statics are read
    /// and written through reflection.
    /// </summary>
    static readonly Type program = typeof(MainForm).Assembly.GetType("CONFIGURATOR.program");

    public ControllerTests()
    {
        Assert.True(controller.ResetTFD());
        // These are set after the reset and before any click, so every job in a test reads the
        // same version and interface code.
        program.GetField("PlcVersion").SetValue(null, 210);
        program.GetField("PlcInterface").SetValue(null, 'u');
    }

    public void Dispose()
    {
        form.Dispose();
    }

    List<string> Run(string item, params string[] steps)
    {
        // The steps are given in the order the click's windows appear: button captions, or file
        // paths for file dialogs. The returned list is indexed by window, as shown[2] and [0] are
        // used below.
        return Modal.Answer(() => MainFormTests.Click(form, item), steps);
    }

    /// <summary>
    /// The seed fixes the bytes, so each test's file has known, distinct content. The bytes go to a
    /// new temporary file whose path is returned.
    /// </summary>
    static string Write(int size, int seed)
    {
        byte[] data = new byte[size];
        new Random(seed).NextBytes(data);
        string file = Path.GetTempFileName();
        File.WriteAllBytes(file, data);
        return file;
    }

    byte[] Logic()
    {
        string copy = Path.GetTempFileName();
        // Returns null when GetLogic fails, which the tests treat as no logic on the controller;
        // otherwise it returns the logic's bytes, read from a temporary copy.
        return controller.GetLogic(copy) ? File.ReadAllBytes(copy) : null;
    }

    string Status()
    {
        // Reads the state text that the main window's status strip shows.
        return ((StatusStrip)form.Controls.Find("statusStrip1", true)[0]).Items["StateStatusBox"].Text;
    }

    [Fact]
    public void StartPauseAndStopFollowTheController()
    {
        // Pressing the start button twice moves the controller from run (state 1) to pause (state
        // 2); the stop button returns it to 0.
        Run("btnStart");
        Assert.Equal(1, controller.GetState());
        Assert.Equal("СТАРТ", Status());
        Run("btnStart");
        Assert.Equal(2, controller.GetState());
        Assert.Equal("ПАУЗА", Status());
        Run("btnStop");
        Assert.Equal(0, controller.GetState());
        Assert.Equal("СТОП", Status());
    }

    [Fact]
    public void BuildWritesObjectCodeAndACompileErrorWritesNothing()
    {
        Run("btnMake", "Закрыть");
        // The logic written to the controller must equal the compiled src.o byte for byte.
        Assert.Equal(File.ReadAllBytes(Application.StartupPath + "/compiler/project/src/src.o"), Logic());

        // The reset clears the earlier logic, so a null result after the broken build can only
        // mean that nothing was written.
        Assert.True(controller.ResetTFD());
        // The appended declaration does not compile, so the build job must stop before writing.
        MainForm.SourceControl.Text += "\nint x = ;";
        Run("btnMake", "Закрыть");
        Assert.Null(Logic());
        Assert.Contains("error", compiler.logtext);
        Assert.Contains("error", form.Controls.Find("Rtlogccp", true)[0].Text);
    }

    [Fact]
    public void ReadFromControllerCopiesTheLogicWritten()
    {
        string logic = Write(1000, 1);
        Assert.True(controller.SetLogic(logic));
        Run("toolStripMenuItemReadFromPLC", "OK");
        Assert.Equal(File.ReadAllBytes(logic), File.ReadAllBytes(Application.StartupPath + "/PLC_Logic.copy"));
    }

    [Fact]
    public void FirmwareOfItsSizeIsWrittenAndReadBackAnotherIsRefused()
    {
        // A 196700-byte file is accepted, while the 1000-byte file below is refused with the
        // message shown in the third window.
        string firmware = Write(196700, 2);
        Run("toolStripMenuItemFirmwareToPLC", "Yes", firmware, "OK");
        Run("toolStripMenuItemFirmwareFromPLC", "OK");
        Assert.Equal(File.ReadAllBytes(firmware), File.ReadAllBytes(Application.StartupPath + "/PLC_Firmware.bin"));

        List<string> shown = Run("toolStripMenuItemFirmwareToPLC", "Yes", Write(1000, 3), "OK");
        Assert.Contains("Выбранный файл не является файлом прошивки.", shown[2]);
        Run("toolStripMenuItemFirmwareFromPLC", "OK");
        // The refused file left the controller's firmware as it was.
        Assert.Equal(File.ReadAllBytes(firmware), File.ReadAllBytes(Application.StartupPath + "/PLC_Firmware.bin"));
    }

    [Fact]
    public void DateAndTimeAreReadAndSet()
    {
        Assert.True(controller.SetSysTime(new DateTime(2001, 2, 3, 4, 5, 6)));
        // Only the date part of the shown text is checked.
        Assert.Contains(new DateTime(2001, 2, 3).ToShortDateString(), Run("toolStripMenuItemGetDateTime", "OK")[0]);
        Run("toolStripMenuItemSetDateTime", "Yes", "OK");
        // Setting the time copies the PC clock, so the controller's time must fall within a minute
        // of now.
        Assert.InRange(controller.GetSysTime(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
    }

    [Fact]
    public void LightRebootStopsAndFullRebootAlsoDropsTheLogic()
    {
        Assert.True(controller.SetLogic(Write(100, 4)));
        Assert.True(controller.SetStartState());
        // The light reboot leaves the controller stopped but keeps its logic.
        Assert.Contains("Контроллер перезагружен!", Run("toolStripMenuItemRebootPLCLight", "OK")[0]);
        Assert.Equal(0, controller.GetState());
        Assert.NotNull(Logic());

        // The full reboot runs with interface code 'l'; afterwards GetLogic fails, so Logic() is
        // null.
        program.GetField("PlcInterface").SetValue(null, 'l');
        Run("toolStripMenuItemRebootPLCFull", "Yes", "OK");
        Assert.Null(Logic());
    }

    [Fact]
    public void InformationAndSettingsShowTheControllersValues()
    {
        string shown = Run("toolStripMenuItemInformationPLC", "Закрыть")[0];
        Assert.Contains("Версия прошивки: 2.10", shown);
        Assert.Contains("Целые переменные: адреса с 1000, количество 200", shown);

        string file = Path.GetTempFileName();
        // Every line of the controller's Ethernet configuration, read directly, must appear in the
        // settings window's text.
        Assert.True(controller.GetEthernetConfig(file));
        shown = Run("toolStripMenuItemConfiguringPLC", "Закрыть")[0];
        foreach (string line in File.ReadAllLines(file))
            Assert.Contains(line, shown);
    }

    [Fact]
    public void TestMenuWritesExternalLogicAndSavesTheNodeList()
    {
        string logic = Write(500, 5);
        Run("logicToolStripMenuItem", logic);
        Assert.Equal(File.ReadAllBytes(logic), Logic());

        // A fresh GUID name gives a file that does not exist yet, for the save dialog to create.
        string nodes = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        Run("nodeListToolStripMenuItem", nodes);
        string text = File.ReadAllText(nodes);
        Assert.Contains("3 00000000A1B2C301", text);
        Assert.Contains("2 00000000A1B2C302 5", text);
    }

    [Fact]
    public void ClearedLogShowsOnlyItsNewText()
    {
        MainForm.Service.LogAddMessage(this, "старая запись");
        Run("очиститьToolStripMenuItem");
        Run("посмотретьToolStripMenuItem");
        // Last picks the most recently opened window with this title.
        Form log = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Лог-файл");
        string text = log.Controls[0].Text;
        log.Close();
        Assert.Contains("NEW LOG", text);
        Assert.DoesNotContain("старая запись", text);
    }
}
