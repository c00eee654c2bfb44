using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CONFIGURATOR;
using Xunit;

// The main window is built from MainForm.resx and loaded as at the start, but never shown, so
// no modal question comes up; it is disposed without Close.
[Collection("MainForm statics")]
public class MainFormTests
{
    static string[] Texts(ToolStripItemCollection items)
    {
        return items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
    }

    [Fact]
    public void MainWindowHasCaptionsGroupsAndPrototype()
    {
        // TypesLibrary.xml is read from the working directory; prototype.txt from
        // Application.StartupPath, where BuildTests' static constructor copies the compiler folder.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        RuntimeHelpers.RunClassConstructor(typeof(BuildTests).TypeHandle);
        MainForm form = new MainForm("", 0, new byte[16]);
        try
        {
            typeof(MainForm).GetMethod("Form1_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            MenuStrip menu = (MenuStrip)form.Controls["MainMenu"];
            Assert.Equal(new[] { "&Файл", "&Вид", "&Сервис", "&Контроллер", "С&ценарий", "&Помощь", "Тест" }, Texts(menu.Items));
            Assert.Equal(new[] { "Новый", "Открыть", "Сохранить", "Сохранить как...", "", "Выход" }, Texts(((ToolStripMenuItem)menu.Items[0]).DropDownItems));
            Assert.Equal(new[] { "Маленькие иконки", "Крупные иконки", "Список" }, Texts(((ToolStripMenuItem)menu.Items[1]).DropDownItems));
            ListView list = (ListView)form.Controls.Find("MainListView", true)[0];
            Assert.Equal(new[] { "listGroupDevices", "listGrVar", "listGrTms", "listGrIrCmd", "listGrSmsMess", "listGrKeys" }, list.Groups.Cast<ListViewGroup>().Select(g => g.Name));
            Assert.Equal("Устройства", list.Groups[0].Header);
            Assert.StartsWith(File.ReadAllText(Path.Combine("compiler", "project", "src", "prototype.txt")), MainForm.SourceControl.Text);
        }
        finally
        {
            form.Dispose();
        }
    }

    static T Field<T>(AccessForm form, string name)
    {
        return (T)typeof(AccessForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static void Call(AccessForm form, string name)
    {
        typeof(AccessForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
    }

    // The access dialog writes PLC_Login.ini beside the host (Application.StartupPath) on connect
    // and reads it back when it next loads. The statics that ReadLogin sets are put back after.
    [Fact]
    public void AccessSettingsComeBackFromLoginFile()
    {
        Type program = typeof(AccessForm).Assembly.GetType("CONFIGURATOR.program");
        object[] statics = { program.GetField("PlcInterface").GetValue(null), program.GetField("PlcIpAddress").GetValue(null), program.GetField("PlcIpPort").GetValue(null) };
        AccessForm saved = new AccessForm();
        AccessForm read = new AccessForm();
        try
        {
            Field<ComboBox>(saved, "cboLanguage").SelectedIndex = 0;
            Field<ComboBox>(saved, "cboInterface").SelectedIndex = 1;
            Field<TextBox>(saved, "txtIP").Text = "127.0.0.1:15234";
            Field<TextBox>(saved, "txtPassword").Text = "abcd";
            Field<TextBox>(saved, "txtNetPassword").Text = "secret";
            Field<CheckBox>(saved, "checkBoxSavePassword").Checked = true;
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
}
