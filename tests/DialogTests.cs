/*
 * Exercises the add and edit dialogs without showing them. Each test builds a form, sets its
 * private controls by field name through Ctl, and calls its private Load and OK handlers through
 * Run. It then checks what the handler put into MainForm.DataBase or into the form's public result
 * fields. The constructor replaces MainForm's static DataBase and Service for every test, so one
 * test's objects never affect another's name lookups or slot searches. Paths that would show a
 * message box are checked by calling CheckValue directly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CONFIGURATOR;
using DataLib;
using Xunit;

// The dialogs are never shown: their fields are filled and their OK handler run by reflection,
// on paths that show no MessageBox. They read and write MainForm's static DataBase and Service.
[Collection("MainForm statics")]
public class DialogTests
{
    /// <summary>
    /// Designer controls and event handlers are private instance members, so only those are looked
    /// up.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    public DialogTests()
    {
        MainForm.DataBase = new DataBase();
        MainForm.Service = new Service();
    }

    static Control Ctl(Form form, string name)
    {
        // A misspelled name gives a null FieldInfo, and the test fails with a
        // NullReferenceException rather than an assertion.
        return (Control)form.GetType().GetField(name, Private).GetValue(form);
    }

    // Runs a handler such as the Load or OK one as a click would; the OK handler sets the
    // dialog's result itself.
    static void Run(Form form, string handler)
    {
        // The handler receives a null sender and EventArgs.Empty.
        form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    [Fact]
    public void NewFloatVariableTakesFirstFreeFloatSlot()
    {
        // The float range is set directly in the Service fields (start 2000, count 100) instead of
        // being read from a controller.
        typeof(Service).GetField("_flt_start", Private).SetValue(MainForm.Service, 2000);
        typeof(Service).GetField("_flt_count", Private).SetValue(MainForm.Service, 100);
        // Floats hold 2000 and 2002, while 2001 belongs to an int variable. The new float still
        // gets address 2001 (slot 1), so the int variable does not block a float slot.
        MainForm.DataBase.Add(new Variable("f0", 2000, 0, VariableDataType.Float, ""));
        MainForm.DataBase.Add(new Variable("i1", 2001, 1, VariableDataType.Int, ""));
        MainForm.DataBase.Add(new Variable("f2", 2002, 2, VariableDataType.Float, ""));
        addVarForm form = new addVarForm();
        Ctl(form, "NameBox").Text = "Скорость";
        ((ComboBox)Ctl(form, "TypeBox")).SelectedIndex = 1;
        // TypeBox index 1 is the float type, as the assertion on DataType shows.
        Run(form, "button2_Click");
        Variable v = (Variable)MainForm.DataBase.GetObjectByName("Скорость");
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal(VariableDataType.Float, v.DataType);
        Assert.Equal(2001, v.Address);
        Assert.Equal(1, v.SlotAddress);
    }

    [Fact]
    public void EditedVariableNameIsChangedInScripts()
    {
        Variable v = new Variable("a", 1000, 0, VariableDataType.Int, "");
        Script script = new Script("S", "", LogicType.Conjunction);
        Operator op = new Operator();
        op.LeftOperand1 = "Переменная";
        op.LeftOperand2 = "a";
        script.thenArray.Add(op);
        MainForm.DataBase.Add(v);
        MainForm.DataBase.Add(script);
        addVarForm form = new addVarForm();
        // In edit mode the Load handler fills the boxes from VariableToShow before the name is
        // changed.
        form.newVariableForm = false;
        form.VariableToShow = v;
        Run(form, "addVarForm_Load");
        Ctl(form, "NameBox").Text = "b";
        Run(form, "button2_Click");
        Assert.Equal("b", v.Name);
        // The operator that names the variable in LeftOperand2 follows the rename.
        Assert.Equal("b", op.LeftOperand2);
        // The count stays at 2, so editing renamed the variable in place rather than adding a new
        // one.
        Assert.Equal(2, MainForm.DataBase.Count);
    }

    [Fact]
    public void NewSmsKeepsTextAndPhone()
    {
        addSmsForm form = new addSmsForm();
        Ctl(form, "NameBox").Text = "Тревога";
        Ctl(form, "MessageTextBox").Text = "Дверь открыта";
        Ctl(form, "PhoneBox").Text = "+375291234567";
        Run(form, "button2_Click");
        SMS sms = (SMS)MainForm.DataBase.GetObjectByName("Тревога");
        Assert.Equal("Дверь открыта", sms.Message);
        Assert.Equal("+375291234567", sms.PhoneNumber);
    }

    [Fact]
    public void NewIrCommandBelongsToChosenDevice()
    {
        MainForm.DataBase.Add(new Device(new DeviceType(), "ИК1", 5, "", 0, ""));
        addIrCmdForm form = new addIrCmdForm();
        // The Load handler fills the device list; the only device, ИК1, ends up as the command's
        // device.
        Run(form, "addIrCmdForm_Load");
        Ctl(form, "NameBox").Text = "Вкл";
        ((NumericUpDown)Ctl(form, "AddressBox")).Value = 12;
        ((ComboBox)Ctl(form, "TypeBox")).SelectedIndex = 1;
        Run(form, "button2_Click");
        IRCommand ir = (IRCommand)MainForm.DataBase.GetObjectByName("Вкл");
        Assert.Equal("ИК1", ir.DeviceName);
        Assert.Equal(12, ir.Address);
        // TypeBox index 1 gives IrCommandType.Long.
        Assert.Equal(IrCommandType.Long, ir.IrCommandType);
    }

    [Fact]
    public void EditedKeyGetsNewRegisters()
    {
        Key key = new Key("K", "", 1, 2);
        MainForm.DataBase.Add(key);
        addKeyForm form = new addKeyForm();
        form.NewKeyForm = false;
        form.KeyToShow = key;
        Run(form, "addKeyForm_Load");
        ((NumericUpDown)Ctl(form, "RegHBox")).Value = 300;
        ((NumericUpDown)Ctl(form, "RegLBox")).Value = 400;
        Run(form, "button2_Click");
        Assert.Equal(300, key.RegH);
        Assert.Equal(400, key.RegL);
        // The edit changes both registers of the same key and adds nothing.
        Assert.Single(MainForm.DataBase);
    }

    [Fact]
    public void NewScriptProposesNumberedNameAndTakesLogic()
    {
        // The constructor argument becomes the number in the proposed name.
        addScriptForm form = new addScriptForm(3);
        Assert.Equal("Новый сценарий 3", Ctl(form, "NameBox").Text);
        ((ComboBox)Ctl(form, "LogicBox")).SelectedIndex = 1;
        Run(form, "button2_Click");
        Assert.Equal("Новый сценарий 3", form.nameScript);
        // LogicBox index 1 gives LogicType.Disjunction.
        Assert.Equal(LogicType.Disjunction, form.typeScript);
    }

    [Fact]
    public void ScriptNameFormReturnsNewName()
    {
        MainForm.DataBase.Add(new Script("A", "", LogicType.Conjunction));
        changeScriptNameForm form = new changeScriptNameForm();
        // The name field is both the current name passed in and the new name read back after OK.
        form.name = "A";
        Run(form, "changeScriptNameForm_Load");
        Ctl(form, "NameBox").Text = "B";
        Run(form, "button2_Click");
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal("B", form.name);
    }

    [Fact]
    public void ConstAcceptsOnlyNumbersOfItsTypeInRange()
    {
        makeConstForm form = new makeConstForm();
        form.ValueType = ConstType.Float;
        form.MinValue = -10;
        form.MaxValue = 10;
        // A comma is accepted as the decimal separator, and the stored value is 1.5.
        Ctl(form, "ValueBox").Text = "1,5";
        Run(form, "button2_Click");
        Assert.Equal(DialogResult.OK, form.DialogResult);
        Assert.Equal("1.5", Convert.ToString(form.value, System.Globalization.CultureInfo.InvariantCulture));

        // The refusing path shows a message, so only its condition is checked.
        MethodInfo check = typeof(makeConstForm).GetMethod("CheckValue", Private);
        // 10.5 is above MaxValue 10; after the switch to Int, 1.5 is refused for not being whole.
        Ctl(form, "ValueBox").Text = "10.5";
        Assert.False((bool)check.Invoke(form, null));
        form.ValueType = ConstType.Int;
        Ctl(form, "ValueBox").Text = "1.5";
        Assert.False((bool)check.Invoke(form, null));

        // An unset range accepts any number of the type.
        makeConstForm open = new makeConstForm();
        // MinValue and MaxValue keep their defaults here, and -1e30 still passes.
        open.ValueType = ConstType.Float;
        Ctl(open, "ValueBox").Text = "-1e30";
        Assert.True((bool)check.Invoke(open, null));
    }

    [Fact]
    public void DateAndTimeLeaveUnsetPartsAny()
    {
        makeDateForm date = new makeDateForm();
        ((ComboBox)Ctl(date, "DayBox")).SelectedItem = "5";
        ((ComboBox)Ctl(date, "MonthBox")).SelectedItem = "3";
        ((ComboBox)Ctl(date, "DayOfWeekBox")).SelectedIndex = 7;
        // Day 5 and month 3 are chosen while the year is left alone: GetString gives "5.3", Year
        // stays "-1", and DayOfWeek index 7 is stored as "7".
        Run(date, "button2_Click");
        Assert.Equal("5.3", date.dateTime.GetString());
        Assert.Equal("-1", date.dateTime.Year);
        Assert.Equal("7", date.dateTime.DayOfWeek);

        makeTimeForm time = new makeTimeForm();
        ((ComboBox)Ctl(time, "HourBox")).SelectedItem = "12";
        ((ComboBox)Ctl(time, "SecondBox")).SelectedItem = "0";
        Run(time, "button2_Click");
        // Hour 12 and second 0 are chosen, the minute stays "-1", and GetString gives "12:0".
        Assert.Equal("12:0", time.dateTime.GetString());
        Assert.Equal("-1", time.dateTime.Minute);
    }
}
