/*
 * Runs make.bat from the compiler folder next to the application with its window hidden, waits for
 * it to finish, then copies log.txt from that folder into logtext in lower case.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace CompilerLib
{
    public class compiler
    {
        /// <summary>
        /// Holds the log from the latest Build, with each line followed by "\n".
        /// </summary>
        public static string logtext;
        public enum answerCode
        {
            OK = 1,
            Error = 2
        }
        public static answerCode Build()
        {
            logtext = "";
            //run cmd
            //read log
            Process cmd = new Process();
            cmd.StartInfo.FileName = Application.StartupPath + "\\compiler\\make.bat";
            cmd.StartInfo.WorkingDirectory = Application.StartupPath + "\\compiler";
            cmd.StartInfo.UseShellExecute = true;
            cmd.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmd.Start();
            // The wait ensures the script has finished before log.txt is read.
            cmd.WaitForExit();
            cmd.Dispose();

            StreamReader log_r = new StreamReader(Application.StartupPath + "\\compiler\\log.txt");
            while (log_r.EndOfStream == false)
            {
                string line = log_r.ReadLine();
                // Lines are stored in lower case, so "Error" in the log appears as "error".
                line = line.ToLower();
                logtext = logtext + line + "\n";
            }
            log_r.Close();
            return answerCode.OK;
        }
    }
}
