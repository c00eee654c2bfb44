using System;
using System.IO;
using System.Reflection;
using CONFIGURATOR;
using Xunit;

// The firmware job commits only when MainForm's FileCompare finds the read-back copy equal to the
// chosen file; the form is loaded as in MainFormTests, never shown.
[Collection("MainForm statics")]
public class FirmwareCompareTests
{
    [Fact]
    public void FileCompareTellsReadBackCopyFromChangedFile()
    {
        MainForm form = MainFormTests.Loaded(0);
        try
        {
            MethodInfo compare = typeof(MainForm).GetMethod("FileCompare", BindingFlags.NonPublic | BindingFlags.Instance);
            string file = Path.GetTempFileName(), copy = Path.GetTempFileName();
            byte[] firmware = new byte[196700];
            new Random(1).NextBytes(firmware);
            File.WriteAllBytes(file, firmware);
            File.WriteAllBytes(copy, firmware);
            Assert.True((bool)compare.Invoke(form, new object[] { file, copy }));
            firmware[firmware.Length - 1] ^= 1;
            File.WriteAllBytes(copy, firmware);
            Assert.False((bool)compare.Invoke(form, new object[] { file, copy }));
        }
        finally
        {
            form.Dispose();
        }
    }
}
