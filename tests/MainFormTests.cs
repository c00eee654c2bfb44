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
}
