/*
 * Drives the configurator's main window and its access dialog from xUnit without showing either,
 * reaching private fields, handlers and the Load step by reflection. Loaded prepares the working
 * directory and the compiler folder before building and loading a MainForm. Click then fires its
 * items the way a user would, and Modal.Answer stands in front of every job that may raise a
 * dialog. The tests change MainForm's static DataBase and SourceControl and the program class's
 * connection statics. Sharing the "MainForm statics" collection keeps them from running in
 * parallel with other classes that touch the same statics, and finally blocks put the program
 * statics and files back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CONFIGURATOR;
using DataLib;
using Xunit;

// The main window is built from MainForm.resx and loaded as at the start, but not shown; the
// dialogs that its jobs bring up are answered through Modal. It is disposed without Close.
[Collection("MainForm statics")]
public class MainFormTests
{
    /// <summary>
    /// Returns each item's Text in collection order; a separator gives an empty string, which is
    /// why the Файл menu's expected list holds "".
    /// </summary>
    static string[] Texts(ToolStripItemCollection items)
    {
        return items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
    }

    // The main window as program.Main opens it after the splash, on the splash's port (0: no
    // controller), loaded but not shown. TypesLibrary.xml is read from the working directory;
    // prototype.txt from Application.StartupPath, where BuildTests' static constructor copies the
    // compiler folder.
    internal static MainForm Loaded(int port)
    {
        // The working directory is process-wide, so every test that calls Loaded resolves relative
        // paths such as TypesLibrary.xml and "compiler" against the test output folder.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        // RunClassConstructor runs a static constructor at most once per domain, so calling it
        // from every test only copies the compiler folder the first time.
        RuntimeHelpers.RunClassConstructor(typeof(BuildTests).TypeHandle);
        MainForm form = new MainForm("", port, new byte[16]);
        // MainForm_Load is private; calling it directly does the loading that Show would trigger,
        // while the window stays hidden.
        typeof(MainForm).GetMethod("MainForm_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
        return form;
    }

    // Clicks a menu item or button of a window, as the user does; a button of a form not shown
    // takes no PerformClick, so its click is raised directly.
    internal static void Click(Form form, string item)
    {
        // GetField returns null for an unknown name, so a mistyped item fails here with a
        // NullReferenceException rather than silently doing nothing.
        object control = form.GetType().GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        // Any other control gets the protected Control.OnClick, which raises its Click handlers
        // just as a click would.
        if (control is ToolStripItem)
            ((ToolStripItem)control).PerformClick();
        else
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    [Fact]
    public void MainWindowHasCaptionsGroupsAndPrototype()
    {
        MainForm form = Loaded(0);
        try
        {
            // MainMenu is a direct child of the form, so the name indexer finds it; the list view
            // sits deeper and needs the recursive Find.
            MenuStrip menu = (MenuStrip)form.Controls["MainMenu"];
            Assert.Equal(new[] { "&Файл", "&Вид", "&Сервис", "&Контроллер", "С&ценарий", "&Помощь", "Тест" }, Texts(menu.Items));
            Assert.Equal(new[] { "Новый", "Открыть", "Сохранить", "Сохранить как...", "", "Выход" }, Texts(((ToolStripMenuItem)menu.Items[0]).DropDownItems));
            Assert.Equal(new[] { "Маленькие иконки", "Крупные иконки", "Список" }, Texts(((ToolStripMenuItem)menu.Items[1]).DropDownItems));
            ListView list = (ListView)form.Controls.Find("MainListView", true)[0];
            Assert.Equal(new[] { "listGroupDevices", "listGrVar", "listGrTms", "listGrIrCmd", "listGrSmsMess", "listGrKeys" }, list.Groups.Cast<ListViewGroup>().Select(g => g.Name));
            Assert.Equal("Устройства", list.Groups[0].Header);
            // Only the start of the editor text is compared, so the prototype must appear whole
            // and first.
            Assert.StartsWith(File.ReadAllText(Path.Combine("compiler", "project", "src", "prototype.txt")), MainForm.SourceControl.Text);
        }
        finally
        {
            form.Dispose();
        }
    }

    /// <summary>
    /// Reads a private AccessForm field by name and casts it; a wrong T fails with
    /// InvalidCastException.
    /// </summary>
    static T Field<T>(AccessForm form, string name)
    {
        return (T)typeof(AccessForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    /// <summary>
    /// Passes no arguments, so it only fits private methods without parameters.
    /// </summary>
    static void Call(AccessForm form, string name)
    {
        typeof(AccessForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
    }

    // The access dialog writes PLC_Login.ini beside the host (Application.StartupPath) on connect
    // and reads it back when it next loads. The statics that ReadLogin sets are put back after.
    [Fact]
    public void AccessSettingsComeBackFromLoginFile()
    {
        // The program class is fetched by name from AccessForm's assembly, and its three statics
        // are captured before SaveLogin or ReadLogin can change them.
        Type program = typeof(AccessForm).Assembly.GetType("CONFIGURATOR.program");
        object[] statics = { program.GetField("PlcInterface").GetValue(null), program.GetField("PlcIpAddress").GetValue(null), program.GetField("PlcIpPort").GetValue(null) };
        AccessForm saved = new AccessForm();
        // A second instance means everything asserted below can only have come from the file, not
        // from controls filled in on the saved instance.
        AccessForm read = new AccessForm();
        try
        {
            Field<ComboBox>(saved, "cboLanguage").SelectedIndex = 0;
            // Index 1 is the entry whose text reads back as "LAN" in the assertion further down.
            Field<ComboBox>(saved, "cboInterface").SelectedIndex = 1;
            Field<TextBox>(saved, "txtIP").Text = "127.0.0.1:15234";
            Field<TextBox>(saved, "txtPassword").Text = "abcd";
            Field<TextBox>(saved, "txtNetPassword").Text = "secret";
            Field<CheckBox>(saved, "checkBoxSavePassword").Checked = true;
            // Saving must come before reading, since ReadLogin takes its values from the file
            // SaveLogin writes.
            Call(saved, "SaveLogin");
            Call(read, "ReadLogin");
            Assert.Equal("LAN", Field<ComboBox>(read, "cboInterface").Text);
            Assert.Equal("127.0.0.1:15234", Field<TextBox>(read, "txtIP").Text);
            Assert.Equal("abcd", Field<TextBox>(read, "txtPassword").Text);
            Assert.Equal("secret", Field<TextBox>(read, "txtNetPassword").Text);
            Assert.True(Field<CheckBox>(read, "checkBoxSavePassword").Checked);
        }
        finally
        {
            File.Delete(Application.StartupPath + "\\PLC_Login.ini");
            program.GetField("PlcInterface").SetValue(null, statics[0]);
            program.GetField("PlcIpAddress").SetValue(null, statics[1]);
            program.GetField("PlcIpPort").SetValue(null, statics[2]);
            saved.Dispose();
            read.Dispose();
        }
    }

    // The access dialog over LAN, against the stand-in of the controller's network side started
    // on a free loopback port: a wrong network password is refused with a warning, the right one
    // connects.
    [Fact]
    public void AccessOverLanConnectsOnlyWithTheNetworkPassword()
    {
        Type program = typeof(AccessForm).Assembly.GetType("CONFIGURATOR.program");
        object[] statics = { program.GetField("PlcInterface").GetValue(null), program.GetField("PlcIpAddress").GetValue(null), program.GetField("PlcIpPort").GetValue(null) };
        int port;
        // Binding to port 0 lets the OS pick a free port; the socket is closed at the end of the
        // using block so NetPlc can take that number.
        using (UdpClient probe = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            port = ((IPEndPoint)probe.Client.LocalEndPoint).Port;
        // NetPlc.exe is run under mono with the port and the network password "secret" as its
        // arguments.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NetPlc.exe") + "\" " + port + " secret");
        // Redirecting standard output requires UseShellExecute to be false.
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        Process netPlc = Process.Start(start);
        AccessForm form = new AccessForm();
        try
        {
            // ReadLine blocks until NetPlc prints its first line, so connecting only starts once
            // it has reported that it is up.
            Assert.StartsWith("NetPlc on", netPlc.StandardOutput.ReadLine());
            Field<ComboBox>(form, "cboInterface").SelectedIndex = 1;
            Field<TextBox>(form, "txtIP").Text = "127.0.0.1:" + port;
            // The unshown form never moves focus, so the handler that runs on leaving the address
            // box is called directly.
            typeof(AccessForm).GetMethod("txtIP_Leave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            Field<TextBox>(form, "txtPassword").Text = "abcd";
            Field<TextBox>(form, "txtNetPassword").Text = "wrong";
            // The wrong password must raise exactly one message box, answered "OK", and leave the
            // dialog without an OK result.
            Modal.Answer(() => Click(form, "cmdConnect"), "OK");
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            Field<TextBox>(form, "txtNetPassword").Text = "secret";
            // With no steps given, any dialog that comes up here fails the test.
            Modal.Answer(() => Click(form, "cmdConnect"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        finally
        {
            // Killing NetPlc in finally ends the process even when an assertion has failed.
            netPlc.Kill();
            form.Dispose();
            File.Delete(Application.StartupPath + "\\PLC_Login.ini");
            program.GetField("PlcInterface").SetValue(null, statics[0]);
            program.GetField("PlcIpAddress").SetValue(null, statics[1]);
            program.GetField("PlcIpPort").SetValue(null, statics[2]);
        }
    }

    // Сохранить writes over the current file, Новый empties the project, Открыть brings it back.
    [Fact]
    public void NewSaveAndOpenBringTheProjectBack()
    {
        MainForm form = Loaded(0);
        try
        {
            // A Guid file name keeps runs from writing over each other's project files.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ld2");
            MainForm.DataBase = LibraryTests.Project();
            // With CurrFileName set, the first click below writes to this file; it is answered
            // with no steps, so it may bring up no dialog.
            MainForm.DataBase.CurrFileName = file;
            MainForm.SourceControl.Text = "void logic(void)\n{";
            Modal.Answer(() => Click(form, "toolStripMenuItem6"));
            // "Yes" answers the confirmation that Новый asks before it empties the project.
            Modal.Answer(() => Click(form, "новыйToolStripMenuItem"), "Yes");
            Assert.Empty(MainForm.DataBase);
            // A rooted path as the step is typed into the file dialog and accepted.
            Modal.Answer(() => Click(form, "toolStripMenuItem5"), file);

            DataBase expected = LibraryTests.Project();
            expected.CurrFileName = file;
            ((ccpScript)expected.GetObjectByName("ccpScript")).Text = "void logic(void)\n{";
            LibraryTests.AssertSame(expected, MainForm.DataBase, "db");
            Assert.Equal("void logic(void)\n{", MainForm.SourceControl.Text);
        }
        finally
        {
            form.Dispose();
        }
    }

    [Fact]
    public void AboutShowsTheVersionAndExitCanBeCancelled()
    {
        MainForm form = Loaded(0);
        try
        {
            Click(form, "toolStripMenuItemHelpAbout");
            // Click returns while the about box is still open, so the box is not shown modally and
            // can be found among the open forms.
            Form about = Application.OpenForms.OfType<aboutBoxForm>().Last();
            Assert.Equal("Версия 2.70", about.Controls.Find("label2", true)[0].Text);
            about.Close();

            // The window is shown so that Visible afterwards tells whether the exit request closed
            // it.
            form.Show();
            Modal.Answer(() => Click(form, "toolStripMenuItem8"), "Отмена");
            Assert.True(form.Visible);
        }
        finally
        {
            form.Dispose();
        }
    }

    // Скопировать makes a script of its own: an operator disabled in the copy stays enabled in the
    // original.
    [Fact]
    public void CopiedScriptOwnsItsOperators()
    {
        MainForm form = Loaded(0);
        try
        {
            Script original = new Script("Исходный", "", LogicType.Conjunction);
            Operator op = new Operator();
            op.LeftOperand1 = "Переменная";
            op.LeftOperand2 = "V";
            op.SignOperation = "больше";
            op.RightOperand1 = "Значение";
            op.RightOperand2 = "1";
            original.ifArray.Add(op);
            MainForm.DataBase.Add(new Variable("V", 1000, 0, VariableDataType.Int, ""));
            MainForm.DataBase.Add(original);
            ListView scripts = (ListView)form.Controls.Find("ScriptListBox", true)[0];
            // Reading Handle creates the list's handle, so that selecting an item registers on a
            // form that is never shown.
            scripts.Handle.ToString();
            typeof(MainForm).GetMethod("updateScripts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            scripts.Items[0].Selected = true;
            // The copy dialog's NameBox is filled in before its OK is clicked.
            Modal.Answer(() => Click(form, "копироватьToolStripMenuItem"), f => f.Controls.Find("NameBox", true)[0].Text = "Копия", "OK");

            scripts.Items.Cast<ListViewItem>().First(i => i.Text == "Копия").Selected = true;
            ((ListBox)form.Controls.Find("IfListBox", true)[0]).SelectedIndex = 0;
            Click(form, "отключитьToolStripMenuItem");
            Assert.False(((Operator)((Script)MainForm.DataBase.GetObjectByName("Копия")).ifArray[0]).Enabled);
            Assert.True(op.Enabled);

            // With no script selected, moving one up or down keeps every script.
            scripts.SelectedItems.Clear();
            // Both move handlers are called with a null sender while nothing is selected.
            foreach (string move in new[] { "поднятьToolStripMenuItem_Click", "опуститьToolStripMenuItem_Click" })
                typeof(MainForm).GetMethod(move, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.NotNull(MainForm.DataBase.GetObjectByName("Исходный"));
        }
        finally
        {
            form.Dispose();
        }
    }
}
