/*
 * Shows a login dialog that collects the language, the PLC interface (USB or LAN), the access and
 * net passwords and the UDP timing settings, and copies the chosen values into the shared settings
 * on program. On load it takes the current settings first, then lets PLC_Login.ini override them;
 * both Connect and Pass rewrite that file. For LAN, Connect finds the PC's local endpoint toward
 * the PLC, then speaks Modbus TCP framing over UDP to device 1: it reads holding register 40076,
 * may write the net password into 16 registers from 40060, and reads 40076 again. After a
 * successful Connect the dialog closes with OK and Password holds the MD5 digest of the access
 * password; Pass and Escape close it with Cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace CONFIGURATOR
{
    /// <summary>
    /// DialogResult is the outcome callers read: OK after a successful Connect, Cancel on Pass or
    /// Escape, while None keeps the dialog open after a warning.
    /// </summary>
    public class AccessForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Warning texts for the message boxes, filled only by ChangeLanguage for language 'r' or
        /// 'e'; until then they are null.
        /// </summary>
        public string strWarnShortPassword;
        public string strWarnNoConnection;
        public string strWarnWrongNetPassword;
        /// <summary>
        /// MD5 digest (16 bytes) of the access password text in Encoding.Default; set in the
        /// constructor and recomputed just before a successful Connect closes the dialog.
        /// </summary>
        public byte[] Password;
        /// <summary>
        /// Text of txtIP when it gained focus; txtIP_Leave puts it back if the edited text fails
        /// validation.
        /// </summary>
        public string prevIPAddrAndPort;

        /// <summary>
        /// Relabels the controls and sets the three warning texts for 'r' or 'e'; any other value
        /// of program.AppLanguage leaves all text as it is. Runs from the language combo's handler,
        /// so it follows every change of the selected index.
        /// </summary>
        private void ChangeLanguage()
        {
            if (program.AppLanguage == 'r')
            {
                this.Text				= "Авторизация";	// Authorization
                lblLanguage.Text		= "Язык";			// Language
                lblInterface.Text		= "Интерфейс";		// Interface
                lblIP.Text				= "IP адрес : порт";// IP address : port
                lblPassword.Text		= "Пароль доступа";	// Password
                lblNetPassword.Text		= "Сетевой пароль";	// Net password
                lblTimeWait.Text		= "Время ожидания ответа";	// Time wait answer
                lblNumberTry.Text		= "Количество попыток связи"; // Number try connection
                cmdConnect.Text			= "Подключиться";	// Connect
                cmdPass.Text			= "Пропустить";		// Pass
                checkBoxSavePassword.Text = "Сохранять пароли"; // Save passwords

                strWarnShortPassword = "Пароль должен быть длинее 4 символов";	// The password must be longer than 4 characters
                strWarnNoConnection = "Не удалось соединится с контроллером по указанным IP адресу и порту. Проверьте адрес и порт.";
                strWarnWrongNetPassword = "Не удалось соединится с контроллером. Сетевой пароль не верен.";
            }
            if (program.AppLanguage == 'e')
            {
                this.Text				= "Authorization";
                lblLanguage.Text		= "Language";
                lblInterface.Text		= "Interface";
                lblIP.Text				= "IP address : port";
                lblPassword.Text		= "Password";
                lblNetPassword.Text		= "Net password";
                lblTimeWait.Text		= "Time wait answer";
                lblNumberTry.Text		= "Number try connection";
                cmdConnect.Text			= "Connect";
                cmdPass.Text			= "Pass";
                checkBoxSavePassword.Text = "Save passwords"; // Save passwords

                strWarnShortPassword = "The password must be longer than 4 characters";
                strWarnNoConnection = "Failed to connect to the controller at the specified IP address and port. Check the address and port.";
                strWarnWrongNetPassword = "Failed to connect to the controller. The network password is incorrect.";
            }
        }

        /// <summary>
        /// Lays the form out for program.PlcInterface: USB hides the LAN-only address, net password
        /// and timing fields and moves the password, checkbox and buttons up into the freed space;
        /// LAN shows them again at the positions InitializeComponent uses. Other values change
        /// nothing.
        /// </summary>
        private void ChangeThisForm()
        {
            if (program.PlcInterface == 'u')
            {
                lblIP.Visible = false;
                txtIP.Visible = false;
                lblNetPassword.Visible = false;
                txtNetPassword.Visible = false;
                lblTimeWait.Visible = false;
                txtTimeWait.Visible = false;
                lblNumberTry.Visible = false;
                txtNumberTry.Visible = false;

                lblPassword.Location		= new System.Drawing.Point(12, 73);
                txtPassword.Location		= new System.Drawing.Point(105, 70);
                checkBoxSavePassword.Location = new System.Drawing.Point(12, 100);
                cmdConnect.Location			= new System.Drawing.Point(12, 130);
                cmdPass.Location			= new System.Drawing.Point(168, 130);

                // Height 193 fits the shortened layout with the buttons at y 130.
                this.Height = 193;
            }

            if (program.PlcInterface == 'l')
            {
                lblIP.Visible = true;
                txtIP.Visible = true;
                lblNetPassword.Visible = true;
                txtNetPassword.Visible = true;
                lblTimeWait.Visible = true;
                txtTimeWait.Visible = true;
                lblNumberTry.Visible = true;
                txtNumberTry.Visible = true;

                lblPassword.Location		= new System.Drawing.Point(12, 103);
                txtPassword.Location		= new System.Drawing.Point(105, 100);
                checkBoxSavePassword.Location = new System.Drawing.Point(12, 160);
                cmdConnect.Location			= new System.Drawing.Point(12, 250);
                cmdPass.Location			= new System.Drawing.Point(168, 250);

                // Height 313 fits the full layout with the buttons at y 250, as placed by
                // InitializeComponent.
                this.Height = 313;
            }
        }

        /// <summary>
        /// Designer container; nothing here adds to it, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public AccessForm()
        {
            // Must come first: it creates txtPassword, which the next lines read.
            InitializeComponent();

            MD5 md5Hash = MD5.Create();
            // Gives Password a value before the dialog is shown, so a caller reading it after
            // Cancel gets the digest of the box's initial text rather than null.
            Password = md5Hash.ComputeHash(System.Text.Encoding.Default.GetBytes(this.txtPassword.Text));
        }

        /// <summary>
        /// Overwrites PLC_Login.ini in the application folder with one 'key = value' line per
        /// setting in Encoding.Default; ReadLogin matches these exact key prefixes, so a key's
        /// spelling must change in both places together.
        /// </summary>
        private void SaveLogin()
        {
            string strFileName = Application.StartupPath + "\\PLC_Login.ini";

            using (System.IO.StreamWriter swLog = new System.IO.StreamWriter(strFileName, false, System.Text.Encoding.Default)) 
            { 
                swLog.WriteLine("Language = " + cboLanguage.Text);
                swLog.WriteLine("Interface = " + cboInterface.Text);
                swLog.WriteLine("IP address and port = " + txtIP.Text);

                // The bool is written as True or False, which Convert.ToBoolean in ReadLogin reads
                // back.
                swLog.WriteLine("Save passwords = " + Convert.ToString(checkBoxSavePassword.Checked));
                // When unchecked the password keys are still written but empty, so ReadLogin later
                // sets both password boxes to empty text.
                if (checkBoxSavePassword.Checked == true)
                {
                    swLog.WriteLine("Password = " + txtPassword.Text);
                    swLog.WriteLine("Net password = " + txtNetPassword.Text);
                }
                else
                {
                    swLog.WriteLine("Password = ");
                    swLog.WriteLine("Net password = ");
                }

                swLog.WriteLine("Time wait answer = " + txtTimeWait.Text);
                swLog.WriteLine("Number try connection = " + txtNumberTry.Text);
            }
        }

        /// <summary>
        /// Reads PLC_Login.ini line by line and applies each recognised 'key = value' line to its
        /// control and to the matching field in program; unknown lines are ignored and a later line
        /// for the same key wins. A prefix counts only at the start of a line, so the 'Net password
        /// = ' line is not taken for 'Password = '.
        /// </summary>
        private void ReadLogin()
        {
            string strFileName = Application.StartupPath + "\\PLC_Login.ini";

            // If file not exist - exit
            if (!System.IO.File.Exists(strFileName)) return;

            string strRead;
            string strBegin;
            using (System.IO.StreamReader srRead = new System.IO.StreamReader(strFileName)) 
            { 
                while ((strRead = srRead.ReadLine()) != null) 
                {
                    strBegin = "Language = ";
                    if (strRead.IndexOf(strBegin) == 0) 
                    {
                        // strRead is cut down to the value here, so the later prefix checks in
                        // this pass see only the value and match nothing.
                        strRead = strRead.Substring(strBegin.Length);
                        // Values other than RUS and ENG leave language and combo unchanged.
                        // Setting SelectedIndex raises cboLanguage_SelectedIndexChanged when the
                        // index actually changes, which relabels the form.
                        if (strRead == "RUS")
                        {
                            program.AppLanguage = 'r';
                            cboLanguage.SelectedIndex = 0;
                        }

                        if (strRead == "ENG")
                        {
                            program.AppLanguage = 'e';
                            cboLanguage.SelectedIndex = 1;
                        }
                    };

                    strBegin = "Interface = ";
                    if (strRead.IndexOf(strBegin) == 0) 
                    {
                        strRead = strRead.Substring(strBegin.Length);
                        // Only USB and LAN are acted on; setting SelectedIndex raises
                        // InterfaceBox_SelectedIndexChanged when the index changes, which re-lays
                        // out the form.
                        if (strRead == "USB")
                        {
                            program.PlcInterface = 'u';
                            cboInterface.SelectedIndex = 0;
                        }

                        if (strRead == "LAN")
                        {
                            program.PlcInterface = 'l';
                            cboInterface.SelectedIndex = 1;
                        }
                    };

                    strBegin = "IP address and port = ";
                    if (strRead.IndexOf(strBegin) == 0) 
                    {
                        txtIP.Text = strRead.Substring(strBegin.Length);

                        int indx;
                        // Splits at the first colon: the text before it becomes the PLC address
                        // and the rest is parsed as the port, e.g. '...:502' gives port 502.
                        indx = txtIP.Text.IndexOf(":", 0);
                        program.PlcIpAddress = txtIP.Text.Substring(0, indx);
                        program.PlcIpPort = int.Parse(txtIP.Text.Substring(indx + 1));
                    };

                    strBegin = "Password = ";
                    if (strRead.IndexOf(strBegin) == 0) txtPassword.Text = strRead.Substring(strBegin.Length);

                    strBegin = "Net password = ";
                    if (strRead.IndexOf(strBegin) == 0) txtNetPassword.Text = strRead.Substring(strBegin.Length);

                    strBegin = "Save passwords = ";
                    if (strRead.IndexOf(strBegin) == 0) checkBoxSavePassword.Checked = Convert.ToBoolean(strRead.Substring(strBegin.Length));

                    strBegin = "Time wait answer = ";
                    if (strRead.IndexOf(strBegin) == 0) 
                    {
                        txtTimeWait.Text = strRead.Substring(strBegin.Length);

                        int iTmp;
                        // Unparsable or zero values fall back to 5 seconds, and the box is
                        // rewritten with the value actually used.
                        try { iTmp = int.Parse(txtTimeWait.Text); } catch (Exception) { iTmp = 0; }
                        if (iTmp == 0) iTmp = 5;
                        txtTimeWait.Text = iTmp.ToString();
                        program.PlcTimeWaitAnswer = int.Parse(txtTimeWait.Text);
                    }

                    strBegin = "Number try connection = ";
                    if (strRead.IndexOf(strBegin) == 0) 
                    {
                        txtNumberTry.Text = strRead.Substring(strBegin.Length);

                        int iTmp;
                        try { iTmp = int.Parse(txtNumberTry.Text); } catch (Exception) { iTmp = 0; }
                        // Same rule with a default of 3 tries.
                        if (iTmp == 0) iTmp = 3;
                        txtNumberTry.Text = iTmp.ToString();
                        program.PlcNumberTryConnection = int.Parse(txtNumberTry.Text);
                    }
                }
            }
        }

        /// <summary>
        /// Connecting a UDP socket sends no datagram but makes the OS pick the local address and a
        /// free port on the route to the PLC; these go into program.PCIpAddress and PCIpPort, which
        /// the Modbus calls bind to. PlcIpAddress and PlcIpPort must be set first.
        /// </summary>
        private void GetLocalIPAddressAndPort()
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Connect(program.PlcIpAddress, program.PlcIpPort);
                IPEndPoint endPoint = socket.LocalEndPoint as IPEndPoint;
                program.PCIpAddress = endPoint.Address.ToString();
                program.PCIpPort = endPoint.Port;
                // The socket has to be closed so the same local port can be bound again by the
                // register read and write.
                socket.Close();
            }
        }

        /// <summary>
        /// Sends one Modbus read-holding-registers request (function 3) for a single register in
        /// Modbus TCP framing over UDP and returns the register's 16-bit value, or -1 for a
        /// register number out of range, a timeout or a socket error. The socket is bound to the
        /// given local endpoint, so the reply has to arrive at that port.
        /// </summary>
        private int ReadSingleModbusUDPRegister(byte lbAddrDev, ushort lwNumbRegister, string remoteIPAddress, int remoteIPPort, string localIPAddress, int localIPPort, int receiveTimeout)
        {
            int recCount = -1;
            Socket udpClient = null;
            try
            {
                ushort registerAddress;
                byte[] udpbuf;
                byte[] Data = new byte[1024];

                // Open register for read
                if (lwNumbRegister >= 40001 && lwNumbRegister <= 49999)
                {
                    // Register numbers 40001..49999 map to protocol addresses 0..9998; e.g. 40076
                    // becomes 75, sent as bytes 0x00 0x4B.
                    registerAddress = lwNumbRegister;
                    registerAddress -= 40001;
                    udpbuf = new byte[12];
                    // Bytes 0-5 are the Modbus TCP header: transaction id 1, protocol id 0 and
                    // length 6, counting the unit id and the five bytes after it; byte 6 is the
                    // device address, 7 the function code, 8-9 the start address and 10-11 a count
                    // of one register.
                    udpbuf[0] = 0;
                    udpbuf[1] = 1;
                    udpbuf[2] = 0;
                    udpbuf[3] = 0;
                    udpbuf[4] = 0;
                    udpbuf[5] = 6;
                    udpbuf[6] = lbAddrDev;
                    udpbuf[7] = 3;
                    udpbuf[8] = (byte)((registerAddress >> 8) & 0xFF);
                    udpbuf[9] = (byte)(registerAddress & 0xFF);
                    udpbuf[10] = 0;
                    udpbuf[11] = 1;
                }
                else return -1;

                // Create udp connection
                udpClient = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                udpClient.SendTimeout = 1000;
                // receiveTimeout is in seconds: 5 gives 5000 ms, after which ReceiveFrom throws
                // and the catch returns -1.
                udpClient.ReceiveTimeout = receiveTimeout * 1000;

                IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Parse(localIPAddress), localIPPort);
                udpClient.Bind(localEndPoint);

                EndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(remoteIPAddress), remoteIPPort);
                udpClient.SendTo(udpbuf, ipEndPoint);

                // Loops until a matching reply arrives; a reply of wrong length or header is
                // dropped and the loop waits again, so only the receive timeout ends a run of bad
                // replies.
                while (true)
                {
                    // Drains every datagram already queued; each ReceiveFrom overwrites Data from
                    // the start, so only the last one is checked.
                    do
                    {
                        recCount = udpClient.ReceiveFrom(Data, ref ipEndPoint);

                        // Wait for end reading

                    } while (udpClient.Available > 0);	// Wait no empty buffer

                    if (lwNumbRegister >= 40001 && lwNumbRegister <= 49999)
                    {
                        // A one-register reply is 11 bytes: 7 header bytes, function code, byte
                        // count 2 and two value bytes. Transaction id, unit id and function code
                        // must echo the request and the header length must be 5.
                        if (recCount == 11)
                        {
                            if ((udpbuf[0] == Data[0]) && (udpbuf[1] == Data[1]) &&
                               (Data[2] == 0) && (Data[3] == 0) && (Data[4] == 0) && (Data[5] == 5) &&
                               (udpbuf[6] == Data[6]) && (udpbuf[7] == Data[7]) && (Data[8] == 2))
                            {
                                // The value is big-endian: bytes 0x00 0x02 give 2.
                                recCount = Data[9] * 256 + Data[10];
                                break;
                            }
                        }
                        else
                        {	// Wrong answer length
                            recCount = -1;
                        }
                    }
                    else
                    {	// Unknow adress
                        recCount = -1;
                    }
                }
                udpClient.Close();
            }
            catch
            {
                // a timeout or a failed send closes the socket as well, so its port is free again
                if (udpClient != null)
                    udpClient.Close();
                recCount = -1;
            }
            return recCount;
        }

        /// <summary>
        /// Sends one Modbus write-multiple-registers request (function 16) for registers.Length
        /// consecutive registers from lwNumbFirstRegister and returns 1 when the device echoes the
        /// request's address and count, or -1 for a start out of range, a timeout or a socket
        /// error. Binding, timeout and the drain-then-check loop work as in
        /// ReadSingleModbusUDPRegister.
        /// </summary>
        private int WriteMultipleModbusUDPRegister(byte lbAddrDev, ushort lwNumbFirstRegister, ushort[] registers, string remoteIPAddress, int remoteIPPort, string localIPAddress, int localIPPort, int receiveTimeout)
        {
            int recCount = -1;
            Socket udpClient = null;
            try
            {
                int i, j;
                ushort registerAddress;
                byte[] udpbuf;
                byte[] Data = new byte[1024];

                // Set up register for write
                if (lwNumbFirstRegister >= 40001 && lwNumbFirstRegister <= 49999)
                {
                    registerAddress = lwNumbFirstRegister;
                    registerAddress -= 40001;

                    // Frame size is 13 fixed bytes plus 2 per register; for 16 registers 13 + 32 =
                    // 45, so the header length field below is 39 and the byte count 32.
                    ushort wLen;
                    wLen = (ushort)registers.Length;
                    wLen *= 2;	// Write one - 2 bytes
                    wLen += 13;	// Fixed
                    udpbuf = new byte[wLen]; // Create message
                    udpbuf[0] = 0;		// priznak
                    udpbuf[1] = 1;
                    udpbuf[2] = 0;
                    udpbuf[3] = 0;
                    // The header length counts everything after byte 5, hence wLen - 6.
                    udpbuf[4] = (byte)(((wLen - 6) >> 8) & 0xFF); //Length
                    udpbuf[5] = (byte)((wLen - 6) & 0xFF);
                    udpbuf[6] = lbAddrDev;	// номер Slave
                    udpbuf[7] = 16;
                    udpbuf[8] = (byte)((registerAddress >> 8) & 0xFF);
                    udpbuf[9] = (byte)(registerAddress & 0xFF);
                    udpbuf[10] = (byte)((registers.Length >> 8) & 0xFF);
                    udpbuf[11] = (byte)(registers.Length & 0xFF);
                    // Byte count of the data part, one byte wide: wLen - 13 is 2 per register.
                    udpbuf[12] = (byte)((wLen - 13) & 0xFF);

                    // Write data
                    for (i = 0, j = 13; i < registers.Length; i++, j += 2)
                    {
                        udpbuf[j] = (byte)((registers[i] >> 8) & 0xFF);
                        udpbuf[j + 1] = (byte)(registers[i] & 0xFF);
                    }
                }
                else return -1;

                // Create udp connection
                udpClient = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                udpClient.SendTimeout = 1000;
                udpClient.ReceiveTimeout = receiveTimeout * 1000;

                IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Parse(localIPAddress), localIPPort);
                udpClient.Bind(localEndPoint);

                EndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(remoteIPAddress), remoteIPPort);
                udpClient.SendTo(udpbuf, ipEndPoint);

                while (true)
                {
                    do
                    {
                        recCount = udpClient.ReceiveFrom(Data, ref ipEndPoint);
                        // Wait for end reading

                    } while (udpClient.Available > 0);	// Wait no empty buffer

                    if (lwNumbFirstRegister >= 40001 && lwNumbFirstRegister <= 49999)
                    {
                        // A write reply is 12 bytes: the header with length 6, then unit id,
                        // function code, start address and register count copied from the request,
                        // which the check below compares byte for byte.
                        if (recCount == 12)
                        {
                            if ((udpbuf[0] == Data[0]) && (udpbuf[1] == Data[1]) &&
                               (Data[2] == 0) && (Data[3] == 0) && (Data[4] == 0) && (Data[5] == 6) &&
                               (udpbuf[6] == Data[6]) && (udpbuf[7] == Data[7]) &&
                               (udpbuf[8] == Data[8]) && (udpbuf[9] == Data[9]) &&
                               (udpbuf[10] == Data[10]) && (udpbuf[11] == Data[11]))
                            {
                                recCount = 1;	// Good
                                break;
                            }
                        }
                        else
                        {	// Wrong answer length
                            recCount = -1;
                        }
                    }
                    else
                    {	// Unknow adress
                        recCount = -1;
                    }
                }
                udpClient.Close();
            }
            catch
            {
                // a timeout or a failed send closes the socket as well, so its port is free again
                if (udpClient != null)
                    udpClient.Close();
                recCount = -1;
            }
            return recCount;
        }

        /// <summary>
        /// Validates the access password, saves the settings, and for LAN checks the device over
        /// Modbus before closing with OK; each failure shows a warning and sets DialogResult to
        /// None so the dialog stays open. AccessForm_KeyDown also calls it for the Enter key.
        /// </summary>
        private void cmdConnect_Click(object sender, System.EventArgs e)
        {
            // Fewer than 4 characters is rejected before anything is saved or sent.
            if (txtPassword.Text.Length < 4)
            {
                // KeyPreview is turned off around the warning and set back to true, the value
                // InitializeComponent gives it, so Enter and Escape reach AccessForm_KeyDown
                // again.
                this.KeyPreview = false;
                while (MessageBox.Show(strWarnShortPassword) != DialogResult.OK);
                this.KeyPreview = true;
                this.DialogResult = DialogResult.None;
            }
            else
            {
                // Settings are saved before the connection attempt, so they persist even when the
                // check below fails.
                SaveLogin();

                if (program.PlcInterface == 'l')	// If interface is LAN (UDP)
                {
                    // Must run before the register calls, which bind to the PCIpAddress and
                    // PCIpPort it fills in.
                    GetLocalIPAddressAndPort();

                    int iRetRead = -1;
                    // Check connection
                    iRetRead = ReadSingleModbusUDPRegister(1, 40076, program.PlcIpAddress, program.PlcIpPort, program.PCIpAddress, program.PCIpPort, program.PlcTimeWaitAnswer);
                    // A first reading of 1 leads to writing the net password and reading again; a
                    // reading of 2 is accepted without a write; anything else, including -1 for no
                    // reply, ends in the no-connection warning.
                    if (iRetRead == 1)
                    {
                        // Set device access password
                        ushort[] pwAccessDevice = new ushort[16];
                        // The net password's Encoding.Default bytes go one per register into the
                        // low byte, for up to 16 positions counted by the text length; the other
                        // registers stay 0, so all 16 registers from 40060 are written.
                        byte[] bytePasswordDev = System.Text.Encoding.Default.GetBytes(txtNetPassword.Text);
                        int iPwLenght = txtNetPassword.Text.Length;
                        if (iPwLenght > 16) iPwLenght = 16;
                        for (int i = 0; i < iPwLenght; i++) pwAccessDevice[i] = bytePasswordDev[i];
                        int iRetWrite = -1;
                        iRetWrite = WriteMultipleModbusUDPRegister(1, 40060, pwAccessDevice, program.PlcIpAddress, program.PlcIpPort, program.PCIpAddress, program.PCIpPort, program.PlcTimeWaitAnswer);
                        if (iRetWrite == 1)
                            {
                            // Check connection
                            int iRetAgainRead = -1;
                            iRetAgainRead = ReadSingleModbusUDPRegister(1, 40076, program.PlcIpAddress, program.PlcIpPort, program.PCIpAddress, program.PCIpPort, program.PlcTimeWaitAnswer);
                            // If the register still reads 1 after the write, the device is taken
                            // to have refused the net password.
                            if (iRetAgainRead == 1)
                            {
                                while (MessageBox.Show(strWarnWrongNetPassword) != DialogResult.OK);
                                this.KeyPreview = true;
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                        else iRetRead = -1;
                    }

                    // iRetRead still holds the first reading, or -1 when the write failed, so only
                    // 1 and 2 get through here.
                    if (iRetRead != 1 && iRetRead != 2)	// If no connection
                    {
                        while (MessageBox.Show(strWarnNoConnection) != DialogResult.OK);
                        this.KeyPreview = true;
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }

                // Password is recomputed only on this success path; for USB the device checks
                // above are skipped entirely.
                MD5 md5Hash = MD5.Create();
                Password = md5Hash.ComputeHash(System.Text.Encoding.Default.GetBytes(this.txtPassword.Text));

                this.DialogResult = DialogResult.OK;
            }
        }

        private void InterfaceBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is USB and anything else LAN, matching the combo's item order.
            if (cboInterface.SelectedIndex == 0) program.PlcInterface = 'u'; else program.PlcInterface = 'l';
            ChangeThisForm();
        }

        private void AccessForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is true, so the form sees keys before the focused control; Enter runs the
            // full Connect path, Escape closes with Cancel without saving.
            if (e.KeyCode == Keys.Return) cmdConnect_Click(sender, e);
            if (e.KeyCode == Keys.Escape) this.DialogResult = DialogResult.Cancel;
        }

        private void cmdPass_Click(object sender, EventArgs e)
        {
            // Saves the current settings before closing with Cancel; the button's own DialogResult
            // is Cancel as well.
            SaveLogin();
            this.DialogResult = DialogResult.Cancel;
        }

        private void cboLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is RUS, anything else ENG, as in the combo's items.
            if (cboLanguage.SelectedIndex == 0) program.AppLanguage = 'r'; else program.AppLanguage = 'e';
            ChangeLanguage();
        }

        private void AccessForm_Activated(object sender, System.EventArgs e)
        {
            // Focus goes to the password box each time the form is activated.
            this.txtPassword.Focus();
        }

        /// <summary>
        /// Order matters: the combos and IP text are first set from the shared settings, raising
        /// the handlers that relabel and lay out the form, then ReadLogin overrides them from the
        /// saved file, if there is one.
        /// </summary>
        private void AccessForm_Load(object sender, System.EventArgs e)
        {
            // Read data from main window
            if (program.AppLanguage == 'r') cboLanguage.SelectedIndex = 0;
            if (program.AppLanguage == 'e') cboLanguage.SelectedIndex = 1;
            if (program.PlcInterface == 'u') cboInterface.SelectedIndex = 0;
            if (program.PlcInterface == 'l') cboInterface.SelectedIndex = 1;
            txtIP.Text = program.PlcIpAddress + ":" + program.PlcIpPort.ToString();
            ReadLogin();
        }

        private void txtIP_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Only digits, '.', ':' and control keys such as Backspace reach the box.
            e.Handled = !(Char.IsDigit(e.KeyChar) || e.KeyChar == '.' || e.KeyChar == ':' || Char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Accepts four dotted groups of 1-3 digits, a colon and up to 5 port digits, with a port
        /// no higher than IPEndPoint.MaxPort (65535); otherwise the text saved by txtIP_Enter is
        /// put back. The || short-circuits, so the port is parsed only after the pattern matched.
        /// Address and port are then copied into program.
        /// </summary>
        private void txtIP_Leave(object sender, System.EventArgs e)
        {
            // Check IP address format and that the port is one
            if (Regex.Match(txtIP.Text, @"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\:\d{1,5}?$").Success == false
                || int.Parse(txtIP.Text.Substring(txtIP.Text.IndexOf(":") + 1)) > IPEndPoint.MaxPort)
            {
                txtIP.Text = prevIPAddrAndPort;
            }
            int indx;
            indx = txtIP.Text.IndexOf(":", 0);
            program.PlcIpAddress = txtIP.Text.Substring(0, indx);
            program.PlcIpPort = int.Parse(txtIP.Text.Substring(indx + 1));
        }

        private void txtIP_Enter(object sender, System.EventArgs e)
        {
            prevIPAddrAndPort = txtIP.Text;
        }

        private void txtNumberTry_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Digits and control keys only, so the Leave handler normally sees a number or empty
            // text.
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        private void txtNumberTry_Leave(object sender, System.EventArgs e)
        {
            int iTmp;
            // Empty, unparsable or zero input becomes 3, the same default ReadLogin uses, and the
            // result goes into program.PlcNumberTryConnection.
            try { iTmp = int.Parse(txtNumberTry.Text); } catch (Exception) { iTmp = 0; }
            if (iTmp == 0) iTmp = 3;
            txtNumberTry.Text = iTmp.ToString();
            program.PlcNumberTryConnection = int.Parse(txtNumberTry.Text);
        }

        private void txtTimeWait_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar));
        }

        private void txtTimeWait_Leave(object sender, System.EventArgs e)
        {
            int iTmp;
            // Same rule with a default of 5 seconds, stored in program.PlcTimeWaitAnswer, which
            // the Modbus calls multiply by 1000 for milliseconds.
            try { iTmp = int.Parse(txtTimeWait.Text); } catch (Exception) { iTmp = 0; }
            if (iTmp == 0) iTmp = 5;
            txtTimeWait.Text = iTmp.ToString();
            program.PlcTimeWaitAnswer = int.Parse(txtTimeWait.Text);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here on explicit disposal; base.Dispose
            // takes care of the form and its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cmdConnect = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.cboInterface = new System.Windows.Forms.ComboBox();
            this.lblInterface = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.cmdPass = new System.Windows.Forms.Button();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.lblNetPassword = new System.Windows.Forms.Label();
            this.txtNetPassword = new System.Windows.Forms.TextBox();
            this.lblTimeWait = new System.Windows.Forms.Label();
            this.lblNumberTry = new System.Windows.Forms.Label();
            this.txtTimeWait = new System.Windows.Forms.TextBox();
            this.txtNumberTry = new System.Windows.Forms.TextBox();
            this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(105, 100);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(150, 20);
            this.txtPassword.TabIndex = 7;
            // 
            // cmdConnect
            // 
            this.cmdConnect.Location = new System.Drawing.Point(12, 250);
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(151, 23);
            this.cmdConnect.TabIndex = 15;
            this.cmdConnect.Text = "Подключиться";
            this.cmdConnect.UseVisualStyleBackColor = true;
            this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(12, 103);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(88, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Пароль доступа";
            // 
            // cboInterface
            // 
            this.cboInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInterface.FormattingEnabled = true;
            this.cboInterface.Items.AddRange(new object[] {
            "USB",
            "LAN"});
            this.cboInterface.Location = new System.Drawing.Point(105, 40);
            this.cboInterface.Name = "cboInterface";
            this.cboInterface.Size = new System.Drawing.Size(150, 21);
            this.cboInterface.TabIndex = 3;
            this.cboInterface.SelectedIndexChanged += new System.EventHandler(this.InterfaceBox_SelectedIndexChanged);
            // 
            // lblInterface
            // 
            this.lblInterface.AutoSize = true;
            this.lblInterface.Location = new System.Drawing.Point(12, 43);
            this.lblInterface.Name = "lblInterface";
            this.lblInterface.Size = new System.Drawing.Size(64, 13);
            this.lblInterface.TabIndex = 2;
            this.lblInterface.Text = "Интерфейс";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(105, 70);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(150, 20);
            this.txtIP.TabIndex = 5;
            this.txtIP.Enter += new System.EventHandler(this.txtIP_Enter);
            this.txtIP.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIP_KeyPress);
            this.txtIP.Leave += new System.EventHandler(this.txtIP_Leave);
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(12, 73);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(82, 13);
            this.lblIP.TabIndex = 4;
            this.lblIP.Text = "IP адрес : порт";
            // 
            // cmdPass
            // 
            this.cmdPass.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdPass.Location = new System.Drawing.Point(168, 250);
            this.cmdPass.Name = "cmdPass";
            this.cmdPass.Size = new System.Drawing.Size(88, 23);
            this.cmdPass.TabIndex = 16;
            this.cmdPass.Text = "Пропустить";
            this.cmdPass.UseVisualStyleBackColor = true;
            this.cmdPass.Click += new System.EventHandler(this.cmdPass_Click);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(12, 13);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(35, 13);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Язык";
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Items.AddRange(new object[] {
            "RUS",
            "ENG"});
            this.cboLanguage.Location = new System.Drawing.Point(105, 10);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(150, 21);
            this.cboLanguage.TabIndex = 1;
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.cboLanguage_SelectedIndexChanged);
            // 
            // lblNetPassword
            // 
            this.lblNetPassword.AutoSize = true;
            this.lblNetPassword.Location = new System.Drawing.Point(12, 133);
            this.lblNetPassword.Name = "lblNetPassword";
            this.lblNetPassword.Size = new System.Drawing.Size(88, 13);
            this.lblNetPassword.TabIndex = 8;
            this.lblNetPassword.Text = "Сетевой пароль";
            // 
            // txtNetPassword
            // 
            this.txtNetPassword.Location = new System.Drawing.Point(105, 130);
            this.txtNetPassword.Name = "txtNetPassword";
            this.txtNetPassword.Size = new System.Drawing.Size(150, 20);
            this.txtNetPassword.TabIndex = 9;
            // 
            // lblTimeWait
            // 
            this.lblTimeWait.AutoSize = true;
            this.lblTimeWait.Location = new System.Drawing.Point(12, 193);
            this.lblTimeWait.Name = "lblTimeWait";
            this.lblTimeWait.Size = new System.Drawing.Size(130, 13);
            this.lblTimeWait.TabIndex = 11;
            this.lblTimeWait.Text = "Время ожидания ответа";
            // 
            // lblNumberTry
            // 
            this.lblNumberTry.AutoSize = true;
            this.lblNumberTry.Location = new System.Drawing.Point(12, 223);
            this.lblNumberTry.Name = "lblNumberTry";
            this.lblNumberTry.Size = new System.Drawing.Size(145, 13);
            this.lblNumberTry.TabIndex = 13;
            this.lblNumberTry.Text = "Количество попыток связи";
            // 
            // txtTimeWait
            // 
            this.txtTimeWait.Location = new System.Drawing.Point(155, 190);
            this.txtTimeWait.Name = "txtTimeWait";
            this.txtTimeWait.Size = new System.Drawing.Size(100, 20);
            this.txtTimeWait.TabIndex = 12;
            this.txtTimeWait.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTimeWait_KeyPress);
            this.txtTimeWait.Leave += new System.EventHandler(this.txtTimeWait_Leave);
            // 
            // txtNumberTry
            // 
            this.txtNumberTry.Location = new System.Drawing.Point(155, 220);
            this.txtNumberTry.Name = "txtNumberTry";
            this.txtNumberTry.Size = new System.Drawing.Size(100, 20);
            this.txtNumberTry.TabIndex = 14;
            this.txtNumberTry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumberTry_KeyPress);
            this.txtNumberTry.Leave += new System.EventHandler(this.txtNumberTry_Leave);
            // 
            // checkBoxSavePassword
            // 
            this.checkBoxSavePassword.Location = new System.Drawing.Point(12, 160);
            this.checkBoxSavePassword.Name = "checkBoxSavePassword";
            this.checkBoxSavePassword.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.checkBoxSavePassword.Size = new System.Drawing.Size(158, 21);
            this.checkBoxSavePassword.TabIndex = 10;
            this.checkBoxSavePassword.Text = "Сохранять пароли";
            this.checkBoxSavePassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxSavePassword.UseVisualStyleBackColor = true;
            // 
            // AccessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(269, 285);
            this.Controls.Add(this.checkBoxSavePassword);
            this.Controls.Add(this.txtNumberTry);
            this.Controls.Add(this.txtTimeWait);
            this.Controls.Add(this.lblNumberTry);
            this.Controls.Add(this.lblTimeWait);
            this.Controls.Add(this.lblNetPassword);
            this.Controls.Add(this.txtNetPassword);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.cmdPass);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.lblInterface);
            this.Controls.Add(this.cboInterface);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.cmdConnect);
            this.Controls.Add(this.txtPassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccessForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Авторизация";
            this.Activated += new System.EventHandler(this.AccessForm_Activated);
            this.Load += new System.EventHandler(this.AccessForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AccessForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Controls created and placed by InitializeComponent; ChangeThisForm and ChangeLanguage
        /// later move, hide and relabel them.
        /// </summary>
        private System.Windows.Forms.TextBox	txtPassword;
        private System.Windows.Forms.Button		cmdConnect;
        private System.Windows.Forms.Label		lblPassword;
        private System.Windows.Forms.ComboBox	cboInterface;
        private System.Windows.Forms.Label		lblInterface;
        private System.Windows.Forms.TextBox	txtIP;
        private System.Windows.Forms.Label		lblIP;
        private System.Windows.Forms.Button		cmdPass;
        private System.Windows.Forms.Label		lblLanguage;
        private System.Windows.Forms.ComboBox	cboLanguage;
        private System.Windows.Forms.Label		lblNetPassword;
        private System.Windows.Forms.TextBox	txtNetPassword;
        private System.Windows.Forms.Label		lblTimeWait;
        private System.Windows.Forms.Label		lblNumberTry;
        private System.Windows.Forms.TextBox	txtTimeWait;
        private System.Windows.Forms.TextBox	txtNumberTry;
        private System.Windows.Forms.CheckBox checkBoxSavePassword;
    }
}
