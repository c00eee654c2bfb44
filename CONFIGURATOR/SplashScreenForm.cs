/*
 * A borderless splash form starts a timer when it is built, and the timer's tick drives the whole
 * controller search. Each search pass asks for a password through AccessForm and then probes for
 * controllers with spiderprotocol.PLC_SPIDER_API. Probing walks every serial port when
 * program.PlcInterface is 'u', or makes one network attempt when it is 'l'. The pass succeeds only
 * when exactly one controller answers; then its port number is stored in portNum,
 * program.PlcVersion is set, and the form closes. The caller reads Password and portNum after the
 * form has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CONFIGURATOR
{
    public class splashScreenForm : Form
    {
        private System.Windows.Forms.PictureBox splashPicBox;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components = null;

        public bool Exit = false;
        public string versionOfSpider = "";
        /// <summary>
        /// Stays 0 when the user cancels the password prompt or declines a new search, so 0 means
        /// no controller was chosen.
        /// </summary>
        public int portNum = 0;
        /// <summary>
        /// Copied from AccessForm on both OK and Cancel, and passed to every probe object.
        /// </summary>
        public byte[] Password;

        public splashScreenForm()
        {
            InitializeComponent();

            versionOfSpider = "";

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

            // Disabled first because the modal dialogs and message boxes below keep pumping
            // messages. A still-enabled timer would raise Tick again inside them and start a
            // nested search.
            timer1.Enabled = false;
            // Each pass asks for the password again. The loop ends only when the user declines a
            // new search, or when exactly one controller is found.
            while (true)
            {
                AccessForm accessForm = new AccessForm();

                // A result that is neither OK nor Cancel shows the same dialog again. Cancel
                // closes the splash form at once and leaves portNum at 0.
                while (accessForm.ShowDialog() != DialogResult.OK)
                {
                    if (accessForm.DialogResult == DialogResult.Cancel)
                    {
                        Password = accessForm.Password;
                        accessForm.Dispose();
                        this.Close();
                        return;
                    }
                }

                Password = accessForm.Password;
                accessForm.Dispose();

                // Relative path, so the file is looked up in the process's current directory.
                // After GetInfo returns true, its first line must be the marker below for the
                // device to count.
                string pathToInfoPLC = "PLC_Info.dat";
                System.Collections.ArrayList foundPorts = new System.Collections.ArrayList();

                if (program.PlcInterface == 'u')
                {
                    // Each port probed with a fresh API object.
                    string[] COMPortNames = System.IO.Ports.SerialPort.GetPortNames();

                    for (int i = 0; i < COMPortNames.Length; i++)
                    {
                        spiderprotocol.PLC_SPIDER_API pl = new spiderprotocol.PLC_SPIDER_API();
                        pl.Password = Password;
                        pl.PlcInterface = program.PlcInterface;

                        // Drops the first three characters of the port name: "COM7" becomes "7"
                        // and gives PortNum 7. A remainder that does not convert skips that port.
                        string numFromPortName = COMPortNames[i].Substring(3);
                        try
                        {
                            pl.PortNum = Convert.ToInt32(numFromPortName);
                        }
                        catch
                        {
                            continue;
                        }



                        if (pl.GetInfo(pathToInfoPLC))
                        {
                            if (System.IO.File.Exists(pathToInfoPLC))
                            {
                                using (var fileStr = new System.IO.StreamReader(pathToInfoPLC))
                                {
                                    String textLine;
                                    if (((textLine = fileStr.ReadLine()) != null))
                                    {
                                        if (textLine == "[SPIDER PLC]")
                                        {
                                            // Stored as the text "7". The Convert.ToInt32 call at
                                            // the end turns it back into 7.
                                            foundPorts.Add(COMPortNames[i].Substring(3));//port number
                                            // Reset for every device found, so with several
                                            // devices the last one's version remains. This only
                                            // matters when exactly one is found.
                                            program.PlcVersion = 0;
                                            if (((textLine = fileStr.ReadLine()) != null))
                                            {
                                                if (textLine.IndexOf("version") >= 0)
                                                {
                                                    // Deletes every non-digit, so "version 2.1" becomes
                                                    // "21" and the version is 21. If TryParse fails, or
                                                    // there is no second line, the version stays 0.
                                                    textLine = System.Text.RegularExpressions.Regex.Replace(textLine, "\\D", "");
                                                    int.TryParse(textLine, out program.PlcVersion);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            //другое устройство
                                        }
                                    }
                                }
                            }

                            pl.Close();
                        }
                    }
                }

                // A network controller uses the addresses, ports, timeout and retry count from
                // program instead of a serial port number.
                if (program.PlcInterface == 'l')
                {
                    spiderprotocol.PLC_SPIDER_API pl = new spiderprotocol.PLC_SPIDER_API();
                    pl.Password = Password;
                    pl.PlcInterface = program.PlcInterface;
                    pl.PlcIpAddress = program.PlcIpAddress;
                    pl.PlcIpPort = program.PlcIpPort;
                    pl.PCIpAddress = program.PCIpAddress;
                    pl.PCIpPort = program.PCIpPort;
                    pl.PlcTimeWaitAnswer = program.PlcTimeWaitAnswer;
                    pl.PlcNumberTryConnection = program.PlcNumberTryConnection;

                    if (pl.GetInfo(pathToInfoPLC))
                    {
                        if (System.IO.File.Exists(pathToInfoPLC))
                        {
                            using (var fileStr = new System.IO.StreamReader(pathToInfoPLC))
                            {
                                String textLine;
                                if (((textLine = fileStr.ReadLine()) != null))
                                {
                                    if (textLine == "[SPIDER PLC]")
                                    {
                                        // The integer 1 is recorded as the port number for a
                                        // network device. It is the value portNum gets when this
                                        // device is the only one found.
                                        foundPorts.Add(1);//port number
                                        program.PlcVersion = 0;
                                        if (((textLine = fileStr.ReadLine()) != null))
                                        {
                                            if (textLine.IndexOf("version") >= 0)
                                            {
                                                textLine = System.Text.RegularExpressions.Regex.Replace(textLine, "\\D", "");
                                                int.TryParse(textLine, out program.PlcVersion);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //другое устройство
                                    }
                                }
                            }
                        }

                        pl.Close();
                    }
                }

                string messageNotFound = "";
                string messageDouble = "";
                string messageCaption = "";
                // Any language code other than 'r' or 'e' leaves all three texts empty.
                if (program.AppLanguage == 'r')
                {
                    messageNotFound = "Контроллер не обнаружен, либо пароль неверный! Повторить поиск?";
                    messageDouble = "Найдено несколько контроллеров. Необходимо оставить подключенным один из них!";
                    messageCaption = "Ошибка";
                }

                if (program.AppLanguage == 'e')
                {
                    messageNotFound = "The controller is not detected, or the password is incorrect! Repeat the search?";
                    messageDouble = "Several controllers were found. You must leave one of them connected!";
                    messageCaption = "Error";
                }

                // Answering Yes starts another pass, with a new password prompt.
                if (foundPorts.Count == 0)
                {
                    if (MessageBox.Show(messageNotFound, messageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        break;
                    }
                }
                else if (foundPorts.Count > 1)
                {
                    // After this warning the loop repeats, so the user can unplug the extra
                    // controllers and enter the password again.
                    MessageBox.Show(messageDouble, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (foundPorts.Count == 1)
                {
                    portNum = Convert.ToInt32(foundPorts[0]);
                    break;
                }
            }
            this.Close();
        }

        /// <summary>
        /// The timer is enabled here with a 3000 ms interval, so the first search starts three
        /// seconds after the form runs. The form's BackColor and TransparencyKey are both black, so
        /// its background is drawn transparent and only the images show.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.splashPicBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splashPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // logoBox
            // 
            this.logoBox.Image = global::CONFIGURATOR.Properties.Resources.configurator_mini;
            this.logoBox.Location = new System.Drawing.Point(0, 12);
            this.logoBox.Name = "logoBox";
            this.logoBox.Size = new System.Drawing.Size(551, 255);
            this.logoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoBox.TabIndex = 4;
            this.logoBox.TabStop = false;
            // 
            // splashPicBox
            // 
            this.splashPicBox.BackColor = System.Drawing.Color.Transparent;
            this.splashPicBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.splashPicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splashPicBox.Location = new System.Drawing.Point(0, 0);
            this.splashPicBox.Name = "splashPicBox";
            this.splashPicBox.Size = new System.Drawing.Size(551, 288);
            this.splashPicBox.TabIndex = 3;
            this.splashPicBox.TabStop = false;
            // 
            // splashScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(551, 288);
            this.Controls.Add(this.logoBox);
            this.Controls.Add(this.splashPicBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "splashScreenForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BELROVEX LanDrive Configurator 2.0";
            this.TransparencyKey = System.Drawing.Color.Black;
            ((System.ComponentModel.ISupportInitialize)(this.logoBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splashPicBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
