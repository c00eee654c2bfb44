/*
 * Keeps application-wide settings in mutable static fields and starts the UI in two stages. A
 * splash form runs first, and the main form starts only if the splash did not set Exit, receiving
 * the values the splash gathered.
 */
using System;
using System.Windows.Forms;

namespace CONFIGURATOR
{
    static class program
    {
        /// <summary>
        /// These public static fields are shared by every form, so a change made anywhere is seen
        /// everywhere.
        /// </summary>
        public static char AppLanguage = 'r';

        public static char PlcInterface = 'u';

        public static string PlcIpAddress = "192.168.1.254";

        public static int PlcIpPort = 502;

        public static string PCIpAddress = "192.168.1.1";

        public static int PCIpPort = 502;

        public static int PlcTimeWaitAnswer = 5;

        public static int PlcNumberTryConnection = 3;

        public static string AppVersion = "2.70";

        public static int PlcVersion = 0;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            splashScreenForm FormSplash;
            FormSplash = new splashScreenForm();
            // Run blocks until the splash closes, so its properties below are already final when
            // read.
            Application.Run(FormSplash);
            if (!FormSplash.Exit)
            {
                Application.Run(new MainForm(FormSplash.versionOfSpider, FormSplash.portNum, FormSplash.Password));
            }
            
            
        }
    }
}
