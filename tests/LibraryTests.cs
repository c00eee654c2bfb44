/*
 * Tests the code generator, Service's reading of controller information, operator rendering, and
 * the failure paths of DataBase's XML save and load. Project builds one sample DataBase that the
 * generation and rendering tests share. Its disabled script, conditions and actions let the
 * expected C show what is left out. AssertSame compares two object graphs by reflection,
 * descending through lists, public properties and public fields.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using CodeGenerator;
using DataLib;
using Xunit;

// UpdateSpiderInfo writes PLC_Info.dat in the working directory, as the main window's tests do.
[Collection("MainForm statics")]
public class LibraryTests
{
    /// <summary>
    /// Operators are enabled unless the last argument says otherwise. Unlike the helper in
    /// BuildTests, this one never sets IsFormula.
    /// </summary>
    static Operator Op(object l1, object l2, string sign, object r1, object r2, bool enabled = true)
    {
        Operator op = new Operator();
        op.LeftOperand1 = l1;
        op.LeftOperand2 = l2;
        op.SignOperation = sign;
        op.RightOperand1 = r1;
        op.RightOperand2 = r2;
        op.Enabled = enabled;
        return op;
    }

    // Device "Блок1" at address 5 (field "Вход" int at 3, "Темп" float at 1 scaled 0.1x-50),
    // variables V1 (int, slot 1000) and V2 (float, slot 2000), timer T1 (slot 3000), an SMS, an IR
    // command, a key, the text that opens the C function, an AND script (its disabled condition
    // holds a SpiderDateTime), an OR script and a disabled script.
    internal static DataBase Project()
    {
        DeviceType type = new DeviceType();
        type.Name = "Модуль";
        type.TypeID = 2;
        type.Frequency = 100;
        DeviceField input = new DeviceField();
        input.Name = "Вход";
        input.Address = 3;
        input.FieldType = FieldType.DescreteInput;
        input.IsPublic = true;
        DeviceField temp = new DeviceField();
        temp.Name = "Темп";
        temp.Address = 1;
        temp.DataType = FieldDataType.Float;
        temp.FieldType = FieldType.RegisterInput;
        // A and B scale a reading as value*A+B, which appears in the expected C as
        // pGetNodeVar(5,1)*(0.1)+-50.
        temp.A = 0.1;
        temp.B = -50;
        temp.MinValue = -50;
        temp.MaxValue = 150;
        type.Fields.Add(input);
        type.Fields.Add(temp);

        DataBase db = new DataBase();
        db.Add(new Device(type, "Блок1", 5, "00000000A1B2C302", 1, "котельная"));
        // The expected code indexes pInts with 1000 and pFloats with 2000, the third constructor
        // argument. The timer's fourth argument gives pGetTimer(3000).
        db.Add(new Variable("V1", 0, 1000, VariableDataType.Int, "счётчик"));
        db.Add(new Variable("V2", 1, 2000, VariableDataType.Float, ""));
        db.Add(new DelayTimer("T1", "", 0, 3000));
        db.Add(new SMS("S1", "", "Авария", "+79001234567"));
        db.Add(new IRCommand("IR1", "", "Блок1", 7, IrCommandType.Long));
        db.Add(new Key("K1", "", 12, 34));
        ccpScript ccp = new ccpScript();
        // The generated file starts with this text, followed by CRLF, and the generator closes it
        // with "}" and a newline.
        ccp.Text = "void logic(void)\r\n{";
        db.Add(ccp);

        SpiderDateTime time = new SpiderDateTime();
        time.Hour = "8";
        time.Minute = "30";
        Script and = new Script("AND", "", LogicType.Conjunction);
        and.ifArray.Add(Op("Блок1", "Вход", "равно", "Значение", "1"));
        // Disabled conditions are dropped, so the AND condition keeps only the device-field and V1
        // terms.
        and.ifArray.Add(Op("Дата/Время", "Время", "равно", "Значение", time, false));
        and.ifArray.Add(Op("Переменная", "V1", "больше", "Значение", "10"));
        and.thenArray.Add(Op("Переменная", "V1", "=", "Значение", "5"));
        // The disabled timer action leaves only pInts[1000]=5 in the then branch.
        and.thenArray.Add(Op("Таймер", "T1", "=", "Значение", "9", false));
        and.elseArray.Add(Op("Блок1", "Вход", "=", "Значение", "0"));
        db.Add(and);

        Script or = new Script("OR", "", LogicType.Disjunction);
        or.ifArray.Add(Op("Блок1", "Темп", "меньше", "Переменная", "V2"));
        or.ifArray.Add(Op("Таймер", "T1", "равно", "Значение", "0"));
        or.thenArray.Add(Op("Таймер", "T1", "=", "Значение", "60"));
        // The OR script's only else action is disabled, so no else branch is written for it.
        or.elseArray.Add(Op("Переменная", "V1", "=", "Значение", "1", false));
        db.Add(or);

        // A disabled script produces no code at all, whatever its operators hold.
        Script off = new Script("OFF", "", LogicType.Conjunction);
        off.Enabled = false;
        off.ifArray.Add(Op("Переменная", "V2", "меньше", "Значение", "3"));
        off.thenArray.Add(Op("Переменная", "V1", "=", "Значение", "2"));
        db.Add(off);
        return db;
    }

    // Compares every public property and field, and lists element by element.
    internal static void AssertSame(object a, object b, string path)
    {
        // Nulls, strings, enums and primitives are compared with Equals. The message carries the
        // path, for example "root.Items[2].Name", so a failure points at the differing member.
        if (a == null || b == null || a is string || a is Enum || a.GetType().IsPrimitive)
        {
            Assert.True(Equals(a, b), path + ": " + a + " != " + b);
            return;
        }
        // Types must match exactly before members are compared.
        Assert.True(a.GetType() == b.GetType(), path + ": " + a.GetType() + " != " + b.GetType());
        // Lists are compared by count and then element by element, and their own properties are
        // not visited.
        if (a is IList)
        {
            Assert.True((a as IList).Count == (b as IList).Count, path + ".Count");
            for (int i = 0; i < (a as IList).Count; i++)
                AssertSame((a as IList)[i], (b as IList)[i], path + "[" + i + "]");
            return;
        }
        foreach (PropertyInfo p in a.GetType().GetProperties())
            AssertSame(p.GetValue(a), p.GetValue(b), path + "." + p.Name);
        foreach (FieldInfo f in a.GetType().GetFields())
            AssertSame(f.GetValue(a), f.GetValue(b), path + "." + f.Name);
    }

    [Fact]
    public void MakeCodeWritesAndOrScriptsAndSkipsDisabled()
    {
        // Each run uses a new directory containing the compiler/project/src folders that MakeCode
        // writes into.
        string dir = Path.Combine(Path.GetTempPath(), "gen" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "compiler", "project", "src"));
        Assert.True(Generator.MakeCode(Project(), dir));
        // Trace: field "Вход" (address 3) of device 5 is read as pGetNodeVar(5,3) and written as
        // pSetNodeVar(5,3,0). Each condition is wrapped in parentheses and joined with && for AND
        // or || for OR, and each action is followed by an empty line.
        Assert.Equal("void logic(void)\r\n{\r\n"
            + "if((pGetNodeVar(5,3)==1) && (pInts[1000]>10))\r\n{\r\npInts[1000]=5;\r\n\r\n}"
            + "\r\nelse\r\n{\r\npSetNodeVar(5,3,0);\r\n\r\n}\r\n"
            + "if((pGetNodeVar(5,1)*(0.1)+-50<pFloats[2000]) || (pGetTimer(3000)==0))\r\n{\r\npSetTimer(3000,60);\r\n\r\n}\r\n"
            + "}" + Environment.NewLine,
            File.ReadAllText(dir + "\\compiler\\project\\src\\src.c"));
    }

    [Fact]
    public void UpdateSpiderInfoReadsControllerOrKeepsDefaults()
    {
        Service service = new Service();
        service.UpdateSpiderInfo();
        // Before a port is set, the ranges keep these values and every feature flag is false.
        Assert.Equal(new[] { 1000, 400, 2000, 100, 3000, 100 }, new[] { service.INT_start, service.INT_count,
            service.FLT_start, service.FLT_count, service.TMR_start, service.TMR_count });
        Assert.False(service.rtc_enabled || service.pio_enabled || service.modem_enabled || service.lan_enabled || service.flash_enabled);

        service.PLCDriver.PortNum = 1;
        // With port 1 set, the ranges and flags come from the simulated controller: counts 200, 50
        // and 50, and every flag true.
        service.UpdateSpiderInfo();
        Assert.Equal(new[] { 1000, 200, 2000, 50, 3000, 50 }, new[] { service.INT_start, service.INT_count,
            service.FLT_start, service.FLT_count, service.TMR_start, service.TMR_count });
        Assert.True(service.rtc_enabled && service.pio_enabled && service.modem_enabled && service.lan_enabled && service.flash_enabled);
    }

    [Fact]
    public void OperatorGetStringRendersConditionAndAction()
    {
        DataBase db = Project();
        // A condition renders as 'device.field' sign 'value', and a disabled operator is prefixed
        // with "[откл]".
        Assert.Equal("'Блок1.Вход' равно '1'", Op("Блок1", "Вход", "равно", "Значение", "1").GetString(db));
        Assert.Equal("[откл] 'Переменная.V1' = 'Переменная.V2'",
            Op("Переменная", "V1", "=", "Переменная", "V2", false).GetString(db));
        // A field that the device type no longer has is still shown by its name.
        Assert.Equal("'Блок1.Выход' равно 'Блок1.Старое'", Op("Блок1", "Выход", "равно", "Блок1", "Старое").GetString(db));
    }

    // A project that fails to save or to load leaves its file free for the next try.
    [Fact]
    public void FailedSaveOrLoadLeavesTheFileFree()
    {
        string path = Path.GetTempFileName();
        DataBase db = new DataBase();
        // A DataBase holding the test object itself makes Collection2Xml fail, and the truncated
        // "<DataBase>" text makes Xml2Collection return null. Each failure shows a message that is
        // answered with "OK".
        db.Add(this);
        Modal.Answer(() => Assert.False(db.Collection2Xml(path)), "OK");
        File.WriteAllText(path, "<DataBase>");
        Modal.Answer(() => Assert.Null(DataBase.Xml2Collection(path)), "OK");
        // This write succeeds only if neither failed call kept the file open.
        File.WriteAllText(path, "");
    }
}
