/*
 * Builds generated projects the way the main window does. Each test wraps user code in the project
 * prototype and adds data objects and scripts to a DataBase. Generator.MakeCode then writes src.c
 * under Application.StartupPath. The first test also runs compiler.Build and checks the log, while
 * the second reads src.c back and looks for particular C fragments. The static constructor has to
 * run before any test, because Project, MakeCode and Build all resolve their paths under the
 * compiler folder at the startup path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CodeGenerator;
using CompilerLib;
using DataLib;
using Xunit;

// Generator.MakeCode and compiler.Build through the compiler stand-in (compiler\make.bat runs
// cc), as makeProgramForm does. The build's files beside the host are shared with the build job
// of ControllerTests, hence the collection.
[Collection("MainForm statics")]
public class BuildTests
{
    // Under dotnet test the host is the SDK's testhost, so Application.StartupPath is its folder
    // (Mono takes it from the command line), not this assembly's: the compiler folder that the
    // build copies here with CONFIGURATOR is copied there.
    static BuildTests()
    {
        // The source tree is the compiler folder beside the test assembly. Each file keeps its
        // relative path below that folder, so <base>/compiler/project/src/prototype.txt becomes
        // <startup>/compiler/project/src/prototype.txt.
        string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "compiler");
        foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
        {
            string copy = Application.StartupPath + "/compiler" + file.Substring(dir.Length);
            // Nested folders may not exist yet at the startup path, so they are created before the
            // copy. Passing true to File.Copy lets a later run overwrite files left by an earlier
            // one.
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy, true);
        }
    }

    /// <summary>
    /// The right operands are plain objects because, depending on the sign, they hold strings, a
    /// SpiderDateTime or null.
    /// </summary>
    static Operator Op(object l1, object l2, string sign, object r1, object r2)
    {
        Operator op = new Operator();
        op.LeftOperand1 = l1;
        op.LeftOperand2 = l2;
        op.SignOperation = sign;
        // IsFormula is true only for these two arithmetic signs; every other sign in these tests
        // is built as a comparison or an action without a formula.
        op.IsFormula = sign == "прибавить" || sign == "вычесть";
        op.RightOperand1 = r1;
        op.RightOperand2 = r2;
        return op;
    }

    // The editor text of a new project: prototype.txt as MainForm.SetTextPrototype loads it.
    static DataBase Project(string userCode)
    {
        DataBase db = new DataBase();
        ccpScript ccp = new ccpScript();
        // The user code follows the prototype after four newlines. The path uses backslashes, as
        // does the src.c read in the second test.
        ccp.Text = File.ReadAllText(Application.StartupPath + "\\compiler\\project\\src\\prototype.txt") + "\n\n\n\n" + userCode;
        db.Add(ccp);
        return db;
    }

    /// <summary>
    /// MakeCode has to succeed before Build runs, because Build compiles whatever src.c holds; a
    /// false result ends the test at the assertion.
    /// </summary>
    static void Build(DataBase db)
    {
        Assert.True(Generator.MakeCode(db, Application.StartupPath));
        compiler.Build();
    }

    /// <summary>
    /// Covers each left-operand group (device field, variable, timer, date/time, key/SMS) in
    /// conditions, and each action kind. The right-hand operands are constants, variables, device
    /// fields and the incoming SMS parameter. The test passes when the compiler log holds no
    /// "error".
    /// </summary>
    [Fact]
    public void EveryOperandKindBuildsWithoutError()
    {
        DataBase db = Project("");
        DeviceType type = new DeviceType();
        type.Name = "Модуль";
        DeviceField relay = new DeviceField();
        relay.Name = "Реле";
        relay.Address = 1;
        DeviceField setpoint = new DeviceField();
        setpoint.Name = "Уставка";
        setpoint.Address = 2;
        // The relay keeps the default data and field types, whereas the setpoint is a float
        // holding register with A and B set.
        setpoint.DataType = FieldDataType.Float;
        setpoint.FieldType = FieldType.HoldingRegister;
        setpoint.A = 0.5;
        setpoint.B = 2;
        type.Fields.Add(relay);
        type.Fields.Add(setpoint);
        db.Add(new Device(type, "Блок1", 5, "0000000000000000", 1, ""));
        db.Add(new Variable("Целая", 1000, 0, VariableDataType.Int, ""));
        db.Add(new Variable("Дробная", 2000, 0, VariableDataType.Float, ""));
        db.Add(new DelayTimer("Т1", "", 3000, 0));
        db.Add(new Key("К1", "", 18, 52));
        db.Add(new SMS("С1", "", "Включить", "+79001234567"));
        SpiderDateTime date = new SpiderDateTime();
        date.Day = "1";
        date.Month = "5";
        date.Year = "2024";
        SpiderDateTime time = new SpiderDateTime();
        time.Hour = "12";
        time.Minute = "30";

        Script and = new Script("И", "", LogicType.Conjunction);
        and.ifArray.Add(Op("Блок1", "Реле", "равно", "Значение", "1"));
        and.ifArray.Add(Op("Переменная", "Целая", "больше", "Переменная", "Дробная"));
        and.ifArray.Add(Op("Таймер", "Т1", "меньше", "Значение", "10"));
        // Date and time constants are SpiderDateTime objects rather than strings; the parts left
        // unset keep their defaults.
        and.ifArray.Add(Op("Дата/Время", "Дата", "равно", "Значение", date));
        and.ifArray.Add(Op("Дата/Время", "Время", "больше", "Значение", time));
        and.ifArray.Add(Op("Дата/Время", "Часы", "равно", "Переменная", "Целая"));
        and.ifArray.Add(Op("Ключ/СМС", "Ключ", "равно", "Ключ", "К1"));
        // The constant is typed with a comma; the second test checks that such a value reaches
        // src.c written with a point.
        and.thenArray.Add(Op("Блок1", "Уставка", "присвоить", "Значение", "2,5"));
        and.thenArray.Add(Op("Переменная", "Целая", "прибавить", "Значение", "1"));
        and.thenArray.Add(Op("Таймер", "Т1", "вычесть", "Переменная", "Целая"));
        // This send action takes no right operand, so both right operands are null.
        and.thenArray.Add(Op("СМС", "С1", "послать", null, null));
        and.thenArray.Add(Op("СМС", "С1", "послать с параметром", "Переменная", "Дробная"));
        and.elseArray.Add(Op("Блок1", "Уставка", "прибавить", "Блок1", "Реле"));
        db.Add(and);

        Script or = new Script("ИЛИ", "", LogicType.Disjunction);
        or.ifArray.Add(Op("Ключ/СМС", "С1", "получена", null, null));
        or.ifArray.Add(Op("Ключ/СМС", "С1", "параметр больше", "Значение", "5"));
        or.ifArray.Add(Op("Переменная", "Дробная", "не равно", "Блок1", "Уставка"));
        or.thenArray.Add(Op("Переменная", "Дробная", "присвоить", "СМС", "Вх.СМС параметр"));
        or.thenArray.Add(Op("Блок1", "Реле", "присвоить", "СМС", "Вх.СМС параметр"));
        or.thenArray.Add(Op("Таймер", "Т1", "присвоить", "Таймер", "Т1"));
        db.Add(or);

        // Not valid C: it must not reach src.c.
        Script off = new Script("ОТКЛ", "", LogicType.Conjunction);
        // The whole script is disabled, not its operators. A build with no "error" in the log is
        // what shows its text stayed out.
        off.Enabled = false;
        off.thenArray.Add(Op("Переменная", "Целая", "присвоить", "Значение", "x y"));
        db.Add(off);

        Build(db);
        // The log is passed as the assertion message, so a failing run shows the compiler's
        // output.
        Assert.False(compiler.logtext.Contains("error"), compiler.logtext);
    }

    // A key differs when either register does; constants typed with a comma are written with a
    // point; a generation that fails leaves src.c free for the next one.
    [Fact]
    public void KeysAndCommaConstantsGiveTheirCode()
    {
        // The project holds no variable of the name this action uses, so MakeCode must return
        // false. The successful MakeCode that follows then writes the same src.c.
        DataBase broken = Project("");
        Script missing = new Script("Б", "", LogicType.Conjunction);
        missing.thenArray.Add(Op("Переменная", "Нет", "присвоить", "Значение", "1"));
        broken.Add(missing);
        Assert.False(Generator.MakeCode(broken, Application.StartupPath));

        DataBase db = Project("");
        db.Add(new Key("К1", "", 18, 52));
        db.Add(new SMS("С1", "", "Включить", "+79001234567"));
        Script script = new Script("С", "", LogicType.Conjunction);
        // With the not-equal sign against key K1, the expected code joins the two register
        // comparisons with ||, using 18 and 52 as given.
        script.ifArray.Add(Op("Ключ/СМС", "Ключ", "не равно", "Ключ", "К1"));
        script.ifArray.Add(Op("Дата/Время", "День", "равно", "Значение", "1,5"));
        script.thenArray.Add(Op("СМС", "С1", "послать с параметром", "Значение", "2,5"));
        db.Add(script);
        Assert.True(Generator.MakeCode(db, Application.StartupPath));
        // Only fragments are checked, so the surrounding layout of src.c is free to change.
        string code = File.ReadAllText(Application.StartupPath + "\\compiler\\project\\src\\src.c");
        Assert.Contains("(pKeyH != 18 || pKeyL != 52)", code);
        Assert.Contains("pTimeCmp(1.5,", code);
        Assert.Contains("pTmpFlt[1] = 2.5", code);
    }
}
