// Stand-in for the Spider controller and its driver (spiderprotocol.dll), which are not on these
// machines: it simulates one controller in memory. The state is static, so every PLC_SPIDER_API
// instance of the process talks to the same controller, and it is kept under one lock because the
// UI thread, the status worker and the debug thread call at once. The nodes on the controller's bus
// are read from bus.txt beside this assembly. Nothing here touches a port or the network.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using LanguageLib;

namespace spiderprotocol
{
    public class PLC_SPIDER_API
    {
        public delegate byte[] ChangePassword();
        public ChangePassword ChangePasswordMethod;
        public byte[] Password;
        public char PlcInterface;
        public int PortNum;
        public string PlcIpAddress;
        public int PlcIpPort;
        public string PCIpAddress;
        public int PCIpPort;
        public int PlcTimeWaitAnswer;
        public int PlcNumberTryConnection;
        public string ErrorMessage;

        // A bus node: Address 0 means the node has no address yet and waits for one.
        class Node { public int TypeID; public long MAC; public int Address; }

        static readonly object sync = new object();
        static readonly List<Node> nodes = LoadBus();
        static int state;                       // 0 stop, 1 run, 2 pause
        static byte[] logic, firmware;
        static TimeSpan clockOffset;
        static Dictionary<int, int> ints = new Dictionary<int, int>();
        static Dictionary<int, double> flts = new Dictionary<int, double>();
        static Dictionary<long, int> fields = new Dictionary<long, int>();
        static Node answer;                     // node that answered the last SetDeviceAddress
        static bool addressTaken;               // the last SetDeviceAddress hit a held address

        static List<Node> LoadBus()
        {
            List<Node> list = new List<Node>();
            // CodeBase, not Location: a test runner may run a shadow copy of this assembly.
            string dir = Path.GetDirectoryName(new Uri(typeof(PLC_SPIDER_API).Assembly.CodeBase).LocalPath);
            foreach (string line in File.ReadAllLines(Path.Combine(dir, "bus.txt")))
            {
                string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3 || parts[0].StartsWith("#"))
                    continue;
                Node node = new Node();
                node.TypeID = Convert.ToInt32(parts[0]);
                node.MAC = Convert.ToInt64(parts[1], 16);
                node.Address = Convert.ToInt32(parts[2]);
                list.Add(node);
            }
            return list;
        }

        static Node NodeAt(int address)
        {
            return nodes.Find(n => n.Address == address && address > 0);
        }

        // Runs a job on the controller: only when the driver is open on it (a port, or the LAN for
        // GetInfo); the job may replace the "ok" with a DRIVER_ text and return false.
        bool Do(Func<bool> job, bool lan = false)
        {
            lock (sync)
            {
                if (PortNum <= 0 && !lan)
                    return Fail(LangErrorMessages.PORT_connection_failed);
                ErrorMessage = LangErrorMessages.DRIVER_ac_ok;
                return job();
            }
        }

        bool Fail(string message) { ErrorMessage = message; return false; }

        bool Save(string file, byte[] data)
        {
            if (data == null)
                return Fail(LangErrorMessages.DRIVER_no_data_to_read);
            try { File.WriteAllBytes(file, data); }
            catch { return Fail(LangErrorMessages.DRIVER_open_file_to_write_failed); }
            return true;
        }

        byte[] Load(string file)
        {
            try { return File.ReadAllBytes(file); }
            catch { Fail(LangErrorMessages.DRIVER_open_file_to_read_failed); return null; }
        }

        string NodeListText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Node n in nodes)
                sb.AppendLine(n.TypeID + " " + n.MAC.ToString("X16") + " " + n.Address);
            return sb.ToString();
        }

        string EthernetText()
        {
            return "ip=" + (PlcIpAddress ?? "192.168.0.100") + "\r\nmask=255.255.255.0\r\ngateway=192.168.0.1\r\nport="
                + (PlcIpPort > 0 ? PlcIpPort : 4000) + "\r\n";
        }

        public bool GetInfo(string file)
        {
            return Do(() => Save(file, Encoding.ASCII.GetBytes("[SPIDER PLC]\r\nversion=2.10\r\npio=true\r\nrtc=true\r\n"
                + "modem=true\r\nlan=true\r\nflash=true\r\nint_start=1000\r\nint_count=200\r\nfloat_start=2000\r\n"
                + "float_count=50\r\ntimer_start=3000\r\ntimer_count=50\r\n")), PlcInterface == 'l');
        }

        // No port is opened, so there is nothing to close.
        public void Close() { }

        public int GetState()
        {
            int result = -1;
            Do(() => { result = state; return true; });
            return result;
        }

        public bool SetStartState() { return Do(() => { state = 1; return true; }); }
        public bool SetPauseState() { return Do(() => { state = 2; return true; }); }
        public bool SetStopState() { return Do(() => { state = 0; return true; }); }

        public bool SetLogic(string file)
        {
            return Do(() => { byte[] data = Load(file); if (data != null) logic = data; return data != null; });
        }

        public bool GetLogic(string file) { return Do(() => Save(file, logic)); }
        public bool GetNodeList(string file) { return Do(() => Save(file, Encoding.UTF8.GetBytes(NodeListText()))); }
        public bool GetEthernetConfig(string file) { return Do(() => Save(file, Encoding.ASCII.GetBytes(EthernetText()))); }

        public bool GetZipConf(string file)
        {
            return Do(() =>
            {
                MemoryStream ms = new MemoryStream();
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    if (logic != null)
                        using (Stream s = zip.CreateEntry("PLC_Logic.bin").Open())
                            s.Write(logic, 0, logic.Length);
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry("PLC_NodeList.txt").Open()))
                        w.Write(NodeListText());
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry("PLC_Ethernet.txt").Open()))
                        w.Write(EthernetText());
                }
                return Save(file, ms.ToArray());
            });
        }

        // A restart leaves the controller stopped; the factory reset also drops everything written
        // to it (the bus nodes keep their addresses and values).
        public bool Reset() { return Do(() => { state = 0; return true; }); }

        public bool ResetTFD()
        {
            return Do(() =>
            {
                state = 0;
                logic = firmware = null;
                ints.Clear();
                flts.Clear();
                clockOffset = TimeSpan.Zero;
                return true;
            });
        }

        public bool ClearAllWIndex() { return Do(() => { firmware = null; return true; }); }
        public bool SetFirmware(string file)
        {
            return Do(() => { byte[] data = Load(file); if (data != null) firmware = data; return data != null; });
        }

        public bool GetFirmware(string file) { return Do(() => Save(file, firmware)); }

        // Commits the firmware written: the controller restarts on it, stopped.
        public bool WriteFirmware()
        {
            return Do(() =>
            {
                if (firmware == null)
                    return Fail(LangErrorMessages.DRIVER_no_data_to_read);
                state = 0;
                return true;
            });
        }

        public bool SetSysTime(DateTime time) { return Do(() => { clockOffset = time - DateTime.Now; return true; }); }

        public DateTime GetSysTime()
        {
            DateTime result = DateTime.MinValue;
            Do(() => { result = DateTime.Now + clockOffset; return true; });
            return result;
        }

        // The answer to SetDeviceAddress is read as a pair, ID then MAC; reading the MAC clears it,
        // so the next search starts from "nothing answered" (0).
        public int GetNewDeviceID()
        {
            int result = 0;
            Do(() => { result = addressTaken ? -1 : (answer != null ? answer.TypeID : 0); return true; });
            return result;
        }

        public long GetNewDeviceMAC()
        {
            long result = 0;
            Do(() => { result = answer != null ? answer.MAC : 0; answer = null; addressTaken = false; return true; });
            return result;
        }

        // A held address is refused by the bus (-1); otherwise the node waiting without an address
        // takes it. With no node waiting nothing answers.
        public bool SetDeviceAddress(int iface, int address)
        {
            return Do(() =>
            {
                Node waiting = nodes.Find(n => n.Address == 0);
                if (NodeAt(address) != null)
                    addressTaken = true;
                else if (waiting != null)
                {
                    waiting.Address = address;
                    answer = waiting;
                }
                return true;
            });
        }

        // A silent node is not a driver error: the controller answers "ok" and the value is -1.
        public int GetNodeVar(int iface, int address, int field)
        {
            int result = -1;
            Do(() =>
            {
                if (NodeAt(address) != null)
                    fields.TryGetValue(((long)address << 32) + field, out result);
                return true;
            });
            return result;
        }

        public bool SetNodeVar(int iface, int address, int field, int value)
        {
            return Do(() =>
            {
                if (NodeAt(address) == null)
                    return Fail(LangErrorMessages.DRIVER_badaddress);
                fields[((long)address << 32) + field] = value;
                return true;
            });
        }

        public int GetSpiderIntVar(int address)
        {
            int result = -1;
            Do(() => { ints.TryGetValue(address, out result); return true; });
            return result;
        }

        public double GetSpiderFltVar(int address)
        {
            double result = -1;
            Do(() => { flts.TryGetValue(address, out result); return true; });
            return result;
        }

        public bool SetSpiderIntVar(int address, int value) { return Do(() => { ints[address] = value; return true; }); }
        public bool SetSpiderFltVar(int address, double value) { return Do(() => { flts[address] = value; return true; }); }
    }
}
