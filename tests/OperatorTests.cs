/*
 * Exercises the operator editor, the device dialog, the debug viewer and the device menus of the
 * main window through private handlers called by reflection. The constructor gives each test a
 * fresh MainForm.DataBase and Service, since xUnit builds a new instance of the class for every
 * test. Op builds operators, and Edit replays one through makeOperatorForm's Load and OK handlers
 * to check what survives an edit. Results are checked in the C file that Generator.MakeCode writes
 * and in values read back from the controller through PLC_SPIDER_API. Tests that need menus or
 * dialogs go through MainFormTests.Loaded, MainFormTests.Click and Modal.Answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CodeGenerator;
using CONFIGURATOR;
using DataLib;
using spiderprotocol;
using Xunit;

// The operator, device and debug views are never shown: their lists are filled and their
// handlers run by reflection, as a click would, on paths that open no dialog.
[Collection("MainForm statics")]
public class OperatorTests
{
    /// <summary>
    /// These flags reach the private instance fields and handlers of the forms under test.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Resetting the statics here means no test sees objects or device types added by an earlier
    /// one.
    /// </summary>
    public OperatorTests()
    {
        MainForm.DataBase = new DataBase();
        MainForm.Service = new Service();
    }

    /// <summary>
    /// An unknown field name makes GetField return null and GetValue throw.
    /// </summary>
    static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, Private).GetValue(owner);
    }

    // Mono's ListView reports no selection until it has a handle, so each list gets one (the
    // form is not shown).
    static makeOperatorForm NewOperatorForm(bool isIf)
    {
        makeOperatorForm form = new makeOperatorForm();
        form.IsIf = isIf;
        // Each of the five columns gets a handle before any Pick on it.
        foreach (string list in new[] { "Left1Box", "Left2Box", "OperationBox", "Right1Box", "Right2Box" })
            ((ListView)Field(form, list)).Handle.ToString();
        return form;
    }

    static void Run(object owner, string handler)
    {
        // Handlers get a null sender, so this only fits handlers that do not use their sender.
        owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { null, EventArgs.Empty });
    }

    // Picks an item in one column of makeOperatorForm; its handler runs as on a click.
    static void Pick(makeOperatorForm form, string list, string item)
    {
        ((ListView)Field(form, list)).Items[item].Selected = true;
    }

    /// <summary>
    /// The operands are object, so values such as a SpiderDateTime pass as they are.
    /// </summary>
    static Operator Op(object l1, object l2, string sign, object r1, object r2)
    {
        Operator op = new Operator();
        op.LeftOperand1 = l1;
        op.LeftOperand2 = l2;
        op.SignOperation = sign;
        op.RightOperand1 = r1;
        op.RightOperand2 = r2;
        return op;
    }

    // The Load handler replays a stored operator, as a double-click opens it; Готово rebuilds it.
    static Operator Edit(Operator op, bool isIf, bool showRcvSmsParam)
    {
        // IsIf, ShowRcvSmsParam and _operator are set before Load because Load replays from them;
        // button1_Click then replaces _operator with the rebuilt one.
        makeOperatorForm form = NewOperatorForm(isIf);
        form.ShowRcvSmsParam = showRcvSmsParam;
        form._operator = op;
        Run(form, "makeOperatorForm_Load");
        Run(form, "button1_Click");
        return form._operator;
    }

    [Fact]
    public void KeyAndSmsParameterConditionsBecomeC()
    {
        // The key's two numbers 18 and 52 come out as pKeyH == 18 && pKeyL == 52 in the generated
        // condition.
        MainForm.DataBase.Add(new Key("К1", "", 18, 52));
        MainForm.DataBase.Add(new SMS("С1", "", "A", "+79001234567"));
        makeOperatorForm form = NewOperatorForm(true);
        Run(form, "makeOperatorForm_Load");
        Pick(form, "Left1Box", "Ключ/СМС");
        Pick(form, "Left2Box", "Ключ");
        Pick(form, "OperationBox", "равно");
        Pick(form, "Right1Box", "Ключ");
        Pick(form, "Right2Box", "К1");
        // A click beside the items of a value column deselects it and takes OK away again.
        foreach (string list in new[] { "Right2Box", "Right1Box" })
        {
            ((ListView)Field(form, list)).SelectedItems.Clear();
            // After each column is cleared, OK must be disabled until both value columns are
            // picked again.
            Assert.False(((Button)Field(form, "button1")).Enabled);
            Pick(form, "Right1Box", "Ключ");
            Pick(form, "Right2Box", "К1");
        }
        Run(form, "button1_Click");

        Script script = new Script("S", "", LogicType.Conjunction);
        script.ifArray.Add(form._operator);
        // The second condition, SMS parameter greater than 5, comes out as the pReceiveSMS call
        // followed by pTmpInt[0]>5.
        script.ifArray.Add(Edit(Op("Ключ/СМС", "С1", "параметр больше", "Значение", "5"), true, false));
        MainForm.DataBase.Add(script);
        string dir = Path.Combine(Path.GetTempPath(), "OperatorTests");
        // MakeCode writes src.c under compiler/project/src of the given folder, so that path is
        // created first.
        Directory.CreateDirectory(Path.Combine(dir, "compiler", "project", "src"));
        Assert.True(Generator.MakeCode(MainForm.DataBase, dir));
        // With LogicType.Conjunction the two conditions are joined by && in this order.
        Assert.Contains("if(((pKeyH == 18 && pKeyL == 52)) && ((pReceiveSMS(\"+79001234567\", \"0041\", &pTmpInt[0], &pTmpFlt[0]) == 0 && pTmpInt[0]>5))",
            File.ReadAllText(Path.Combine(dir, "compiler", "project", "src", "src.c")));
    }

    [Fact]
    public void EditKeepsStoredDateAndReceivedSmsParameter()
    {
        MainForm.DataBase.Add(new Variable("Счет", 1000, 0, VariableDataType.Int, ""));
        SpiderDateTime date = new SpiderDateTime();
        date.Day = "5";
        date.Month = "3";
        // A date of day 5 and month 3 must still read "5.3" after the round trip through the
        // editor.
        Operator dateOp = Edit(Op("Дата/Время", "Дата", "равно", "Значение", date), true, false);
        Assert.Equal("5.3", (dateOp.RightOperand2 as SpiderDateTime).GetString());

        // showRcvSmsParam is true, so the received-SMS parameter is offered and survives the edit
        // as the right operand.
        Operator smsOp = Edit(Op("Переменная", "Счет", "присвоить", "СМС", "Вх.СМС параметр"), false, true);
        Assert.Equal("СМС", smsOp.RightOperand1);
        Assert.Equal("Вх.СМС параметр", smsOp.RightOperand2);
    }

    [Fact]
    public void RenamedDeviceIsRenamedInScriptsAndIrCommands()
    {
        DeviceType type = new DeviceType();
        type.Name = "ИК-модуль";
        MainForm.Service.DeviceTypeArray.Add(type);
        // The device gets a copy of the type registered in Service rather than the registered
        // object itself.
        Device device = new Device(new DeviceType(type), "ИК", 5, "0000000000000000", 1, "");
        IRCommand ir = new IRCommand("Вкл", "", "ИК", 1, IrCommandType.Small);
        Script script = new Script("S", "", LogicType.Conjunction);
        script.elseArray.Add(Op("ИК", "Команда", "присвоить", "ИК-команда", "Вкл"));
        MainForm.DataBase.Add(device);
        MainForm.DataBase.Add(ir);
        MainForm.DataBase.Add(script);

        AddDeviceForm form = new AddDeviceForm();
        // With newDeviceForm false, the form edits deviceToShow instead of adding a new device.
        form.newDeviceForm = false;
        form.deviceToShow = device;
        Run(form, "AddDeviceForm_Load");
        ((TextBox)Field(form, "NameBox")).Text = "Пульт";
        // OK must rename the device, the else-branch operator that names it, and the IR command's
        // DeviceName.
        Run(form, "buttonOkClick");
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal("Пульт", device.Name);
        Assert.Equal("Пульт", ((Operator)script.elseArray[0]).LeftOperand1);
        Assert.Equal("Пульт", ir.DeviceName);
    }

    [Fact]
    public void EnterInDebugRowWritesVariable()
    {
        // A separate PLC_SPIDER_API on the same port number reads the written values back, so the
        // write has to reach the port and not just the view.
        MainForm.Service.PLCDriver.PortNum = 1;
        Variable v = new Variable("Счет", 1077, 77, VariableDataType.Int, "");
        debugViewer view = new debugViewer();
        try
        {
            view.AddItem(v);
            // Polling is stopped before the value box is typed into; the first item's box is index
            // 0 of textBoxValueArray.
            view.Stop();
            TextBox value = (TextBox)((System.Collections.ArrayList)Field(view, "textBoxValueArray"))[0];
            value.Text = "42";
            // '\r' is the character Enter delivers to KeyPress.
            view.GetType().GetMethod("PressEnterValueBox", Private).Invoke(view, new object[] { value, new KeyPressEventArgs('\r') });
            Assert.Equal(42, new PLC_SPIDER_API { PortNum = 1 }.GetSpiderIntVar(1077));

            // A device field shown as A*raw+B takes the raw value back.
            DeviceType type = new DeviceType();
            DeviceField setpoint = new DeviceField();
            setpoint.Name = "Уставка";
            setpoint.Address = 7;
            setpoint.IsPublic = true;
            // Worked example: shown value 12 = 0.5 × raw + 2 gives raw = (12 − 2) / 0.5 = 20,
            // which the assertion reads at the device's address 5, field address 7.
            setpoint.A = 0.5;
            setpoint.B = 2;
            type.Fields.Add(setpoint);
            view.AddItem(new Device(type, "Блок", 5, "0000000000000000", 1, ""));
            view.Stop();
            TextBox scaled = (TextBox)((System.Collections.ArrayList)Field(view, "textBoxValueArray"))[1];
            scaled.Text = "12";
            view.GetType().GetMethod("PressEnterValueBox", Private).Invoke(view, new object[] { scaled, new KeyPressEventArgs('\r') });
            Assert.Equal(20, new PLC_SPIDER_API { PortNum = 1 }.GetNodeVar(1, 5, 7));
        }
        finally
        {
            // Ends the polling thread that AddItem and Start run.
            view.TerminateProccess();
        }
    }

    [Fact]
    public void DebugPollingStopsAndStartsAgain()
    {
        debugViewer view = new debugViewer();
        try
        {
            view.AddItem(new Variable("Счет", 1000, 0, VariableDataType.Int, ""));
            view.Stop();
            // After Stop the thread field holds a finished thread; after Start it holds a live
            // one.
            Assert.False(((System.Threading.Thread)Field(view, "procces")).IsAlive);
            view.Start();
            Assert.True(((System.Threading.Thread)Field(view, "procces")).IsAlive);
        }
        finally
        {
            view.TerminateProccess();
        }
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // Searches the whole control tree; a missing name throws IndexOutOfRangeException.
        return (T)form.Controls.Find(name, true)[0];
    }

    // Добавить → Устройство: by hand with a chosen type and address; automatically, the node of
    // bus.txt that waits for an address takes the lowest free one and is added with its type and
    // MAC.
    [Fact]
    public void DeviceIsAddedByHandOrFoundOnTheBus()
    {
        // Port 1 rather than 0, so the window works with a controller, which the bus search needs.
        MainForm form = MainFormTests.Loaded(1);
        try
        {
            Modal.Answer(() => MainFormTests.Click(form, "устройствоToolStripMenuItem2"), f =>
            {
                Find<TextBox>(f, "NameBox").Text = "Насос";
                Find<ComboBox>(f, "AddressBox").SelectedItem = 10;
                Find<ComboBox>(f, "TypesBox").SelectedIndex = 1;
            }, "ОК");
            Device pump = (Device)MainForm.DataBase.GetObjectByName("Насос");
            Assert.Equal(10, pump.Address);
            Assert.Equal("Модуль дискретного ввода-вывода", pump.Type.Name);

            Modal.Answer(() => MainFormTests.Click(form, "устройствоToolStripMenuItem2"), f =>
            {
                // The look action runs for every form answered, so the name is set only in the
                // device dialog and not in the later message box.
                if (f is AddDeviceForm)
                    Find<TextBox>(f, "NameBox").Text = "Датчик";
            }, "ОК", "OK");
            Device sensor = (Device)MainForm.DataBase.GetObjectByName("Датчик");
            Assert.Equal(3, sensor.Type.TypeID);
            Assert.Equal("00000000A1B2C301", sensor.MAC);
            // The found node's type, MAC and the address it was given come from the bus, not from
            // the dialog.
            Assert.Equal(2, sensor.Address);

            // Edited: a name typed over another's and back is its own again; a type found on the
            // bus for a renamed device renames it in the scripts as well.
            Script script = new Script("S", "", LogicType.Conjunction);
            script.thenArray.Add(Op("Датчик", "Вход", "присвоить", "Значение", "1"));
            MainForm.DataBase.Add(script);
            ListView list = Find<ListView>(form, "MainListView");
            list.Handle.ToString();
            typeof(MainForm).GetMethod("updateItems", Private).Invoke(form, null);
            list.Items.Cast<ListViewItem>().First(i => i.Text == "Датчик").Selected = true;
            // Typing another device's name and then the original back must still be accepted on
            // OK.
            Modal.Answer(() => Run(form, "mainListView_DoubleClick"), f =>
            {
                Find<TextBox>(f, "NameBox").Text = "Насос";
                Find<TextBox>(f, "NameBox").Text = "Датчик";
            }, "ОК");
            list.Items.Cast<ListViewItem>().First(i => i.Text == "Датчик").Selected = true;
            Modal.Answer(() => Run(form, "mainListView_DoubleClick"), f =>
            {
                if (!(f is AddDeviceForm))
                    return;
                Find<TextBox>(f, "NameBox").Text = "Пульт";
                Find<ComboBox>(f, "AddressBox").SelectedItem = 3;
                // Choosing type index 0 makes the dialog search the bus; the second dialog is
                // answered "OK" and the rename reaches the script.
                Find<ComboBox>(f, "TypesBox").SelectedIndex = 0;
            }, "ОК", "OK");
            Assert.Equal("Пульт", ((Operator)script.thenArray[0]).LeftOperand1);
            Assert.Equal(3, sensor.Address);

            // No node waits now: closed by its window button, the searching dialog stops polling.
            AddDeviceForm search = new AddDeviceForm();
            // The search form is shown so that Close goes through the normal closing path, as the
            // window button would.
            search.Show();
            Find<TextBox>(search, "NameBox").Text = "Новый";
            // OK on a new device starts the searching worker held in procces.
            Run(search, "buttonOkClick");
            System.Threading.Thread worker = (System.Threading.Thread)Field(search, "procces");
            search.Close();
            // Join waits up to 5000 ms; Abort comes before the assertion so a stuck worker still
            // ends with the test.
            bool stopped = worker.Join(5000);
            worker.Abort();
            Assert.True(stopped);
        }
        finally
        {
            form.Dispose();
        }
    }

    // Сервис → Типы устройств lists the types of TypesLibrary.xml; a device's type edited from the
    // object list keeps the new polling frequency.
    [Fact]
    public void DeviceTypesAreListedAndAnEditedTypeStaysOnTheDevice()
    {
        MainForm form = MainFormTests.Loaded(0);
        try
        {
            // Modal.Answer returns the texts of the forms it answered; index 0 is the types
            // dialog, list items included.
            string shown = Modal.Answer(() => MainFormTests.Click(form, "toolStripMenuItem19"), "Закрыть")[0];
            foreach (System.Xml.Linq.XElement type in System.Xml.Linq.XDocument.Load("TypesLibrary.xml").Root.Elements())
                Assert.Contains((string)type.Attribute("Name"), shown);

            // The device gets a copy of the first type that Service holds.
            Device device = new Device(new DeviceType((DeviceType)MainForm.Service.DeviceTypeArray[0]), "Блок", 5, "0000000000000000", 1, "");
            MainForm.DataBase.Add(device);
            ListView list = Find<ListView>(form, "MainListView");
            list.Handle.ToString();
            typeof(MainForm).GetMethod("updateItems", Private).Invoke(form, null);
            list.Items.Cast<ListViewItem>().First(i => i.Text == "Блок").Selected = true;
            Modal.Answer(() => MainFormTests.Click(form, "редактироватьТипToolStripMenuItem"), f => Find<NumericUpDown>(f, "FrequencyBox").Value = 250, "OK");
            Assert.Equal(250, device.Type.Frequency);
            // The edited type held by the device is not marked as a template.
            Assert.False(device.Type.IsTemplate);
        }
        finally
        {
            form.Dispose();
        }
    }
}
